/*
 * Tilts this object by slant on Awake, then resets each direct child of content to zero world
 * rotation so the items stay upright.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class SlantedScroll : MonoBehaviour
    {

        public Transform content;

        public Vector3 slant;

        void Awake()
        {

            transform.Rotate(slant);

            for (int i = 0; i < content.childCount; i++)
            {
                content.GetChild(i).rotation = Quaternion.Euler(Vector3.zero);
            }

        }

    }
}
