/*
 * Defines the messages for a heads-up hand strength meter and the component that draws it. All
 * three info structs report the Id "HEADS_UP_DISPLAY", so a receiver tells them apart by type.
 * HandStrengthMeter tweens its slider and percentage label to a new strength, switches between the
 * slider panel and an off label, and raises a click event through the parent UIRoot.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public struct HandStrengthInfo : UIInfo
    {
        public float strength;
        public HandStrengthInfo(float strength)
        {
           // Truncates toward zero at four decimal places; e.g. 0.123456 becomes 1234 and then
           // 0.1234.
           int perThousand = (int)(strength * 10000f);
            this.strength = perThousand / 10000f;
        }

        public string Id
        {
            get
            {
                return "HEADS_UP_DISPLAY";
            }
        }
    }
    public struct HandStrengthToggleInfo : UIInfo
    {
        public bool isOn;
        public HandStrengthToggleInfo(bool isOn)
        {
            this.isOn = isOn;
        }

        public string Id
        {
            get
            {
                return "HEADS_UP_DISPLAY";
            }
        }
    }
    public struct HandStrengthPurchaseInfo : UIInfo
    {
        public bool isPurchased;
        public HandStrengthPurchaseInfo(bool isPurchased)
        {
            this.isPurchased = isPurchased;
        }

        public string Id
        {
            get
            {
                return "HEADS_UP_DISPLAY";
            }
        }
    }

    public struct HandStrengthMeterClickEvent : UIEvent
    {
        private string eventID;
        public const string ON_CLICK_HSM = "on click hsm";

        public HandStrengthMeterClickEvent(string eventID)
        {
            this.eventID = eventID;
        }

        public string Id
        {
            get
            {
                return eventID;
            }
        }
    }
    public class HandStrengthMeter : MonoBehaviour
    {
        public const int TIME_TO_FILL_COMPLETE_STRENGTH_METER = 2;
        public Slider slider;
        public Text strength;
        public GameObject hsmOffTxt;
        public GameObject sliderPanel;
        UIRoot uiRoot;

        private void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }
		public void updateHandStrength(HandStrengthInfo info)
        {
            slider.minValue = 0f;
            slider.maxValue = 1f;
            // The tween lasts as many seconds as the strength changes, so 0 to 1 takes 1 second
            // and 0.2 to 0.7 takes 0.5 seconds; an unchanged value gives a zero-length tween.
            float animationTime = Mathf.Abs(info.strength - slider.value);
            // iTween calls updateSlider by name on this GameObject at each step, so renaming that
            // method stops the updates.
            iTween.ValueTo(gameObject, iTween.Hash("from", slider.value, "to", info.strength, "time", animationTime, "easeType", iTween.EaseType.linear, "onUpdate", "updateSlider"));
           
        }

        void updateSlider(float value)
        {
            // The label shows the value times 100 followed by a percent sign, e.g. 0.5 gives
            // "50%"; values in the middle of a tween can show long decimals.
            strength.text = (value * 100f) + "%";
            slider.value = value;
        }

        public void OnToggleChangeHandStrengthMeter(bool isOn)
        {
			sliderPanel.SetActive (isOn);
            hsmOffTxt.SetActive(!isOn);
        }
        
        public void onClickHandStrengthMeter()
        {
            // This literal equals ON_CLICK_HSM, so listeners can compare the event Id against that
            // constant.
            uiRoot.invokeEventListener(new HandStrengthMeterClickEvent("on click hsm"));
        }
    }
}
