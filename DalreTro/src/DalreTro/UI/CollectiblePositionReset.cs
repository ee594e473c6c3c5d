/*
 * Each time the object is enabled, it snaps back to one fixed local position, undoing any movement
 * since it was last shown.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class CollectiblePositionReset : MonoBehaviour
    {
        private void OnEnable()
        {
            transform.localPosition = new Vector3(0,-491,0);
        }
    }
}
