/*
 * UI component that cycles a signal image through a sprite list every 0.3 seconds while its object
 * is active; showing it activates it and moves it above its siblings, and hiding it deactivates it
 * and stops the cycle.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class ConnectingInternet : MonoBehaviour, UIComponent
	{
		public const string ID = "connecting internet";

		UIRoot uiRoot;
        public Sprite[] signalsImg;
        public Image signal;
        private int count = 0;

        private void Awake()
		{
			uiRoot = GetComponentInParent<UIRoot>();
		}

        private void OnEnable()
        {
            InvokeRepeating("AnimateSignals", 0, 0.3f);
        }

        private void OnDisable()
        {
            // Cancelling here stops the repeating call once the object is hidden; count is kept,
            // so the cycle resumes where it stopped.
            CancelInvoke("AnimateSignals");
        }

        public void updateUI(UIInfo uiInfo)
        {
        }

        public void onWindowFocusGain(bool focus)
		{
		}

        void AnimateSignals()
        {
            signal.overrideSprite = signalsImg[count];
            count++;
            if(count == signalsImg.Length)
            {
                count = 0;
            }
        }

        public void showUI(UIInfo uiInfo)
		{
			updateUI(uiInfo);
			gameObject.SetActive(true);
			transform.SetAsLastSibling();
		}

		public void hideUI(UIInfo uiInfo)
		{
			gameObject.SetActive(false);
		}

		public string Id { get { return ID; } }
	}
}
