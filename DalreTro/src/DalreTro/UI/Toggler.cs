/*
 * Switches the Gradient and Outline effects on the same GameObject around a press: OnPointerDown
 * turns them on and OnPointerUp off, while the welcomePopup pair does the reverse. Both components
 * must be present, or GetComponent returns null and the call throws.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class Toggler : MonoBehaviour
    {
        public void OnPointerDown()
        {
            GetComponent<Gradient>().enabled = true;
            GetComponent<Outline>().enabled = true;
        }

        public void OnPointerUp()
        {
            GetComponent<Gradient>().enabled = false;
            GetComponent<Outline>().enabled = false;
        }

        public void welcomePopupOnPointerDown()
        {
            GetComponent<Gradient>().enabled = false;
            GetComponent<Outline>().enabled = false;    
        }

        public void welcomePopupOnPointerUp()
        {
            GetComponent<Gradient>().enabled = true;
            GetComponent<Outline>().enabled = true;    
        }
    }
}
