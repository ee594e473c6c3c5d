/*
 * Hides this object while the toggle is on and shows it while off.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class ToggleBackground : MonoBehaviour
    {
        public void OnToggle(bool on)
        {
            gameObject.SetActive(!on);
        }
    }
}
