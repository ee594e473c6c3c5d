/*
 * Each time the object is enabled, resets its local position to (0, -385, 0).
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class HandRankPositionReset : MonoBehaviour
    {

        void OnEnable()
        {
            transform.localPosition = new Vector3(0, -385, 0);
        }
    }
}
