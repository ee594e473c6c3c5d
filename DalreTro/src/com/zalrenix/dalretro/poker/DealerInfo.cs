/*
 * Defines an empty ScriptableObject type whose New method creates instances through
 * ScriptableObject.CreateInstance.
 */
using com.zalrenix.dalretro.util;
using UnityEngine;

namespace com.zalrenix.dalretro.poker
{
    public class DealerInfo : ScriptableObject
    {

        public static DealerInfo New()
        {
            return ScriptableObject.CreateInstance<DealerInfo>();
        }

        ~DealerInfo()
        {
        }

    }

}
