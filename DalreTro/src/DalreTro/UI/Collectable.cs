/*
 * Fills one collectable row. updateCollectable sets the slider range from 0 to the given maximum,
 * moves the slider to the current value and writes "value/max" into the level label;
 * CollectableInfo carries those two numbers.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class Collectable : MonoBehaviour
    {
        public string id;
        public Slider slider;
        public Text level;
    
        public string COLLECTABLE_ID { get{ return id;} }

        public void updateCollectable(CollectableInfo info)
        {
            slider.minValue = 0;
            // The range is set before the value, so the slider clamps the new value against the
            // new range rather than the old one.
            slider.maxValue = info.sliderMaxValue;
            slider.value = info.sliderValue;
            level.text = info.sliderValue +"/"+ info.sliderMaxValue;
        }
    
    }
    public struct CollectableInfo
    {
        public int sliderMaxValue;
        public int sliderValue;

        /// <summary>
        /// The value comes before the maximum, unlike the field order above.
        /// </summary>
        public CollectableInfo(int sliderValue, int sliderMaxValue)
        {
            this.sliderValue    = sliderValue;
            this.sliderMaxValue = sliderMaxValue;
        }
    }
    
    
}
