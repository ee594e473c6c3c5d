using UnityEngine;

using UnityEngine.UI;

namespace DalreTro.UI
{

    /// <summary>
    /// This is a custom slider script that adds up and down buttons to increase the slider value 
    /// along with the slider's handle
    /// </summary>
    public class CustomSlider : MonoBehaviour {

        //The main unity slider in the scene
        public Slider slider;
        //the slider's up button to increase its value
        public Button upButton;
        //the slider's down button to decrease its value
        public Button downButton;
        //the offset by which to in/decrease the slider
        public int offset = 1;

        // Use this for initialization
        void Awake()
        {
            //get the slider if its default value is null
            if (!slider)
                slider = GetComponentInChildren<Slider>();

            //add slider listener
            slider.onValueChanged.AddListener(onValueChanged);

            //set the slider value as whole numbers
            slider.wholeNumbers = true;

            // An offset below 1 is raised to 1, so the buttons always move the slider by at least
            // one whole step.
            offset = offset < 1 ? 1 : offset;

            upButton.onClick.AddListener(onUp);
            downButton.onClick.AddListener(onDown);
        }

        //when the slider's value changes, see if it is at one of its limits
        //(min or max) then decide to toggle the associalted button on or off
        public void onValueChanged(float value)
        {
            // Each button is disabled only when the value sits exactly on its own limit.
            downButton.interactable = !(value == slider.minValue);
            upButton.interactable = !(value == slider.maxValue);
        }

        //when the up button is pressed, increment the slider and see if
        //it's max limit has been reached so toggle off the up button
        public void onUp()
        {
            // Unity's Slider clamps the value to its range, so a step larger than the room left
            // stops at the max.
            if(slider.value < slider.maxValue)
            {
                slider.value += offset;
                // Called explicitly so the button state is refreshed even if the value setter does
                // not raise the event.
                onValueChanged(slider.value);
            }
        }

        //when the down button is pressed, decrement the slider and see if
        //it's min limit has been reached so toggle off the down button
        public void onDown()
        {
            if (slider.value > slider.minValue)
            {
                slider.value -= offset;
                onValueChanged(slider.value);
            }
        }
    }
}
