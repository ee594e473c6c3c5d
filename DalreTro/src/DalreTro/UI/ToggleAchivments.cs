/*
 * Switches the milestone and collectable panels from two toggles. Each handler shows or hides its
 * own panel and turns its label's Outline and Gradient components on or off to match. Neither
 * handler touches the other panel, so only one panel shows at a time only if the toggles
 * themselves keep it so.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class ToggleAchivments : MonoBehaviour
    {

        public GameObject milestones;
        public GameObject collectables;
        public GameObject milestoneTxt;
        public GameObject collectableTxt;
        public void OnCollectablesValueChange(bool isOn)
        {
            collectables.SetActive(isOn);
            // Both labels must carry Outline and Gradient components, or GetComponent returns null
            // here.
            collectableTxt.GetComponent<Outline>().enabled = isOn;
            collectableTxt.GetComponent<Gradient>().enabled = isOn;
        }
        public void OnMilestoneValueChange(bool isOn)
        {
            milestones.SetActive(isOn);
            milestoneTxt.GetComponent<Outline>().enabled = isOn;
            milestoneTxt.GetComponent<Gradient>().enabled = isOn;
        }
    }
}
