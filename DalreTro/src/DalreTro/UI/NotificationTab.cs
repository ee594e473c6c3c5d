/*
 * Draws one notification row: the sender's name, a time stamp and a profile picture loaded through
 * the Facebook Graph API. It also turns pointer down and up into a long-press gesture. A press
 * held past the threshold checks the row's box, tints it and asks the parent NotificationPopup to
 * show its clear button. The static isLongPress flag is shared with NotificationPopup, which uses
 * it to ignore the click at the end of a long press.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Facebook.Unity;
using com.zalrenix.dalretro.fb;

namespace DalreTro.UI
{
    public class NotificationTab : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        private const float LONG_PRESS_TIME = 0.8f;//(seconds)
        /// <summary>
        /// Both tints share alpha 122/255; selected is the darker one, and NotificationPopup
        /// restores normal after a click.
        /// </summary>
        public static Color normalColor = new Color(255 / 255.0f, 183 / 255.0f, 0 / 255.0f, 122 / 255.0f);
        public static Color selectedColor = new Color(122 / 255.0f, 88 / 255.0f, 0 / 255.0f, 122 / 255.0f);
        /// <summary>
        /// Static, so it is shared by all tabs; only one press is tracked at a time.
        /// </summary>
        public static bool isLongPress = false;
        public Image dp;
        public Text content;
        public Text time;
        /// <summary>
        /// Copied from info so NotificationPopup's click handler can read it straight off the
        /// component.
        /// </summary>
        public string notificationID;
        public Toggle checkBox;
        public NotificationTabInfo info;

        private bool pointerDown;
        private float btnPressTime;

        public void updateNotification(NotificationTabInfo info)
        {
            this.info = info;
            FetchImage(info.url);
            content.text = info.name.ToUpper() +" REQUESTED\nYOU TO JOIN PRIVATE TABLE.";
            notificationID = info.notificationID;
            time.text = "TIME : "+info.time;
        }

        public void FetchImage(string imageURL)
        {
            // An empty or null URL leaves the prefab's default picture in place.
            if (string.IsNullOrEmpty(imageURL)) return;
            FB.API(imageURL, HttpMethod.GET, delegate (IGraphResult result)
            {
                if (result.Error != null)
                {
                    Debug.LogError(result.Error);
                    return;
                }
                if (result.Texture != null)
                {
                    Sprite mSprite = FbUtil.Instance.GetSpriteFromTexture(result.Texture);
                    // The request finishes later, and Unity's null check also catches an Image
                    // destroyed when the list was rebuilt.
                    if (dp != null)
                        dp.overrideSprite = mSprite;
                }
            });
        }


        public void Update()
        {
            if (pointerDown)
            {
                btnPressTime += Time.deltaTime;
                // Counts held time frame by frame; at 60 frames per second the 0.8-second
                // threshold is passed after about 49 frames. Clearing pointerDown stops the timer,
                // so each press fires at most once.
                if (btnPressTime > LONG_PRESS_TIME)
                {
                    isLongPress = true;
                    pointerDown = false;
                    onLongPress();
                }
            }
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            pointerDown = true;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            pointerDown = false;
            // The timer resets only on release, so each new press starts from zero.
            btnPressTime = 0;
        }

        void onLongPress()
        {
            // Show checkbox
            checkBox.gameObject.SetActive(true);
            checkBox.isOn = true;
            GetComponent<Image>().color = selectedColor;
            // Requires this tab to sit under a NotificationPopup in the hierarchy.
            GetComponentInParent<NotificationPopup>().showClearBtn();
            // Tell notification popup to show bottom clear button
        }

    }

    /// <summary>
    /// Plain data for one row; notificationID is what gets reported back when the row is opened or
    /// deleted.
    /// </summary>
    public struct NotificationTabInfo
    {
        public string notificationID;
        public string name;
        public string url;
        public string time;

        public NotificationTabInfo(string notificationID,string name, string url, string time)
        {
            this.notificationID = notificationID;
            this.name = name;
            this.url = url;
            this.time = time;
        }
    }
}
