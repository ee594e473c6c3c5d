/*
 * Info with no fields whose only content is the fixed user experiance dialog Id.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public struct UserExperianceInfo : UIInfo
    {
        public string Id { get { return "user experiance dialog"; } }
    }
}
