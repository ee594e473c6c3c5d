/*
 * Zeroes the object's y and z position in both Update and LateUpdate, so only its x movement
 * survives each frame.
 */
using UnityEngine;

namespace com.zalrenix.dalretro.data
{
    public class FreezeTransform : MonoBehaviour
    {
        void Update()
        {
            transform.position = Vector3.right * transform.position.x;
        }

        private void LateUpdate()
        {
            transform.position = Vector3.right * transform.position.x;
        }
    }
}
