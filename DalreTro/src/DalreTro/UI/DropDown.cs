/*
 * Shows a notification panel that slides from a hidden position, whose y equals the panel's
 * height, to its resting position. It waits stayTime seconds, then slides back and deactivates.
 * showUI fills the panel from a DropDownInfo and starts OPEN; Update then moves it through OPEN,
 * STAY, CLOSE and NONE using Vector2.MoveTowards. hideUI, the close button and an upward drag all
 * switch straight to CLOSE. For private-table invites, ignore and join buttons replace the close
 * button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
namespace DalreTro.UI
{
    public class DropDown : MonoBehaviour, UIComponent
    {
        public const string ID = "drop_down";

        public const string MILESTONE_COMPLETED = "Milestone Completed";
        public const string COLLECTABLE_EARNED = "Collectable Earned";

        /// <summary>
        /// Payload for showUI; the shorter constructors set isOnline and isPrivateTable to false
        /// and sprite to null, because a struct constructor must assign every field.
        /// </summary>
        public struct DropDownInfo : UIInfo
        {
            public Sprite sprite;
            public bool isOnline;
            public bool isPrivateTable;
            public string title;
            public string message;

            public DropDownInfo(Sprite sprite,bool isOnline, bool isPrivateTable, string title, string message)
            {
                this.sprite = sprite;
                this.isOnline = isOnline;
                this.isPrivateTable = isPrivateTable;
                this.title = title;
                this.message = message;
            }
            public DropDownInfo(Sprite sprite,bool isOnline, string title, string message)
            {
                this.sprite = sprite;
                this.isOnline = isOnline;
                this.isPrivateTable = false;
                this.title = title;
                this.message = message;
            }
           
            public DropDownInfo(Sprite sprite, string title, string message)
            {
                this.isPrivateTable = false;
                this.sprite = sprite;
                this.isOnline = false;
                this.title = title;
                this.message = message;
            }

            public DropDownInfo(string title, string message)
            {
                this.isPrivateTable = false;
                this.isOnline = false;
                this.sprite = null;
                this.title = title;
                this.message = message;
            }

            public string Id
            {
                get
                {
                    return DropDown.ID;
                }
            }
        }

        public enum DropDownState
        {
            NONE,
            OPEN,
            STAY,
            CLOSE
        };

        public Image displayPic;
        public Image onlineImage;
        public Text titleText;
        public Text messageText;
        public Button ignoreButton;
        public Button joinButton;
        public Button closeButton;
        public Sprite overrideSprite;

        [Range(0.1f, 1f)]
        public float toggleSpeed = 0.5f;
        public float stayTime = 3f;
        float remainingTime;

        DropDownInfo info;

        private DropDownState mState;

        private RectTransform rectTrans;
        private Vector2 openPos;
        private Vector2 closePos;
        private float maxToggleSpeed = 2000f;

        private void Awake()
        {
            rectTrans = GetComponent<RectTransform>();
            // Starts in OPEN with the panel moved to closePos, so an enabled panel slides in
            // during its first frames even without a showUI call.
            mState = DropDownState.OPEN;
            // The position set in the scene becomes the open position; the closed position keeps
            // that x and sets y to the panel's height.
            openPos = rectTrans.anchoredPosition;
            closePos = openPos;
            closePos.y = rectTrans.rect.height;
            rectTrans.anchoredPosition = closePos;
            remainingTime = stayTime;
        }

        public void onWindowFocusGain(bool focus)
        {
        
        }

        private void Update()
        {
            gameObject.SetActive(true);
            switch (mState)
            {
                case DropDownState.NONE: gameObject.SetActive(false); break;
                case DropDownState.OPEN:
                {
						// OPEN ends only once y is 0 or below, so this relies on openPos.y being
						// at most 0.
						if (rectTrans.anchoredPosition.y > 0f)
						{
							// MoveTowards moves a fixed distance each frame without overshooting:
							// speed 0.5 at 0.016 s gives 0.5 × 2000 × 0.016 = 16 units.
							float step = toggleSpeed * maxToggleSpeed * Time.deltaTime;
							rectTrans.anchoredPosition = Vector2.MoveTowards(rectTrans.anchoredPosition, openPos,step);
						}
						else
						{
							mState = DropDownState.STAY;
							remainingTime = stayTime;
						}
						break;
                    }
                    
                case DropDownState.STAY:
                    {
						// The countdown continues until the remaining time is below zero, so a
						// value of exactly 0 still waits one more frame.
						if (remainingTime < 0f)
						{
							mState = DropDownState.CLOSE;
						}
						else
						{
							remainingTime -= Time.deltaTime;
						}
					}
                   
                    break;
                case DropDownState.CLOSE:
                {
					// CLOSE compares against the current rect height and stops once the panel
					// reaches it; NONE then deactivates the panel.
					if (rectTrans.anchoredPosition.y < rectTrans.rect.height)
					{
						float step = toggleSpeed * maxToggleSpeed * Time.deltaTime;
						rectTrans.anchoredPosition = Vector2.MoveTowards(rectTrans.anchoredPosition, closePos,step);
					}
					else
					{
						mState = DropDownState.NONE;
					}
					break;
                }
            }
        }

        public void updateUI(UIInfo uiInfo)
        {
            // Null or other info types are ignored and the previous contents stay; the debug show
            // entry passes null and so reshows the old contents.
            if (!(uiInfo is DropDownInfo))
            {
                return;
            }

            info = (DropDownInfo)uiInfo;

            // Both the Image component and its GameObject follow whether a sprite was given.
            displayPic.enabled = info.sprite != null;

            if (info.sprite != null)
            {
                displayPic.gameObject.SetActive(true);
                displayPic.overrideSprite = info.sprite;
            }
            else
            {
                displayPic.gameObject.SetActive(false);
            }
            onlineImage.enabled = info.isOnline;
            titleText.text = info.title;
            messageText.text = info.message;
            // Private-table invites get the ignore and join buttons and hide the close button;
            // every other notice shows only the close button.
            ignoreButton.gameObject.SetActive(info.isPrivateTable);
            joinButton.gameObject.SetActive(info.isPrivateTable);
            closeButton.gameObject.SetActive(!info.isPrivateTable);
        }

        public void showUI(UIInfo uiInfo)
        {
            updateUI(uiInfo);
            gameObject.SetActive(true);
            // Restarts from the closed position even mid-slide, so repeated showUI calls replay
            // the whole animation.
            rectTrans.anchoredPosition = closePos;
            mState = DropDownState.OPEN;
        }

        public void hideUI(UIInfo uiInfo)
        {
            mState = DropDownState.CLOSE;
        }

        public void OnClickCloseButton()
        {
            mState = DropDownState.CLOSE;
        }

		[ContextMenu("show")]//for debug
		private void show()
		{
			showUI(null);
		}
		[ContextMenu("hide")]//for debug
		private void hide()
		{
			hideUI(null);
		}

		public void onDrag(BaseEventData e)
		{
			if (e is PointerEventData)
			{
				Vector2 delta = ((PointerEventData)e).delta;

				// Only an upward drag that is more vertical than horizontal dismisses the panel;
				// e.g. delta (3, 10) hides it, while (10, 3) or (0, -10) do not.
				if (delta.y > 0f && Mathf.Abs(delta.x) < Mathf.Abs(delta.y))
				{
					hideUI(null);
				}
			}
		}



		public string Id
        {
            get
            {
                return DropDown.ID;
            }
        }

    }
}
