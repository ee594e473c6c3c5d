/*
 * Shows the player's notifications as a sliding panel with one tab per notification. A click on a
 * tab sends its id to UIRoot. A long press on a tab, detected in NotificationTab, marks it for
 * clearing. The clear and clear-all buttons remove the selected or all tabs and report the removed
 * ids in one DELETED_NOTIFICATION_LIST event. The same component also shows a drop-down message
 * when a room can no longer be joined.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using com.zalrenix.dalretro.fb;

namespace DalreTro.UI
{
    public class NotificationPopup : MonoBehaviour, UIComponent
    {
        public const string ID = "notification popup";
        public UIRoot uiRoot;
        public Transform container;
        public GameObject panel;
        public GameObject loading;
        public Transform prefabTab;
        public Text dropDownText;
        public TipDealerDropDown roomStateDropDown;
        public GameObject clear, clearAll;

        /// <summary>
        /// Set in Awake; room-state messages that arrive before then are dropped.
        /// </summary>
        private bool isAwake = false;

        void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
            isAwake = true;
        }

        void OnEnable()
        {
            // I dont know why the content doesnot get positioned at the uppper while reopening so I have to manually position it to the left.
            transform.SetAsLastSibling();
            // Snaps the panel to its resting x of 639.5 before the slide-in, so a panel left
            // offset by the hide animation does not start in the wrong place.
            panel.transform.localPosition = new Vector3(639.5f, 0, 0);
            iTween.MoveFrom(panel, iTween.Hash("x", 15, "time ", 0.1f, "easeType", iTween.EaseType.easeOutExpo));
        }

        void OnDisable()
        {
            // Tabs are destroyed on close and rebuilt from the next NotificationInfo, so the list
            // never holds stale entries.
            container.DestroyChilds();
        }

        public void onWindowFocusGain(bool focus)
        {
        } 

        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is NotificationInfo)
            {
                NotificationInfo info = (NotificationInfo)uiInfo;
                loading.SetActive(false);
                clear.SetActive(false);
                // Clear-all shows only when there is at least one tab; clear stays hidden until a
                // long press selects a tab.
                clearAll.SetActive(info.tabInfo.Length > 0);
                populateNotification(info.tabInfo);
            }
            else if (uiInfo is RoomStateDropDownInfo)
            {
                if (!isAwake) return;
                RoomStateDropDownInfo info = (RoomStateDropDownInfo)uiInfo;
                // Only these three statuses produce a message; any other status leaves the
                // drop-down untouched.
                if (info.status == ROOM_STATUS.room_destroyed)
                {
                    dropDownText.text = "OOPS IT SEEMS LIKE, THIS ROOM IS NO MORE AVAILABLE TO JOIN.";
                    roomStateDropDown.showDropDown();
                }
                else if (info.status == ROOM_STATUS.room_full)
                {
                    dropDownText.text = "YOU CAN'T JOIN THIS ROOM AS THIS ROOM IS ALREADY FULL.";
                    roomStateDropDown.showDropDown();
                }
                else if (info.status == ROOM_STATUS.room_started)
                {
                    dropDownText.text = "OOPS THE SIT N GO HAS BEEN ALREADY STARTED.";
                    roomStateDropDown.showDropDown();
                }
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
            transform.SetAsFirstSibling();
        }

        /// <summary>
        /// Rebuilds the list from scratch. Each prefab is filled in and reset to unit scale, then
        /// parented with worldPositionStays false so it takes the container's layout space.
        /// </summary>
        public void populateNotification(NotificationTabInfo[] tabInfo)
        {
            container.DestroyChilds();
            for (int i = 0; i < tabInfo.Length; i++)
            {
                Transform notificationTab = Instantiate(prefabTab) as Transform;
                notificationTab.GetComponent<NotificationTab>().updateNotification(tabInfo[i]);
                notificationTab.localScale = Vector3.one;
                notificationTab.SetParent(container, false);
                notificationTab.GetComponent<Button>().onClick.AddListener(
                () =>
                {
                    // A long press sets the shared static flag, and the click that follows the
                    // same press is swallowed. Resetting the flag afterwards lets the next normal
                    // tap go through.
                    if (!NotificationTab.isLongPress)
                    {
                        onClickNotification(notificationTab.GetComponent<NotificationTab>().notificationID, notificationTab.GetComponent<NotificationTab>().checkBox);
                        // Undoes the selected tint that onLongPress applied, whichever branch
                        // onClickNotification takes.
                        notificationTab.GetComponent<Image>().color = NotificationTab.normalColor;
                    }
                    NotificationTab.isLongPress = false;

                });
            }
        }

        public void DeleteNotifications()
        {
            if (container.childCount == 0) return;

            List<string> list = new List<string>();
            // Destroy is deferred to the end of the frame, so the children can be walked and
            // destroyed in the same loop.
            foreach (Transform child in container)
            {
                NotificationTab tab = child.GetComponent<NotificationTab>();
                list.Add(tab.info.notificationID);
                Destroy(child.gameObject);
            }
            // The ids go out in one batch with an empty notificationID, since no single
            // notification is meant.
            uiRoot.invokeEventListener(new NotificationEvent(string.Empty, NotificationEvent.DELETED_NOTIFICATION_LIST, list));
            clear.SetActive(false);
            clearAll.SetActive(false);
        }

        public void OnClickHideButton()
        {
            // Slides the panel to x 15 over 0.2 seconds. When the slide ends, iTween sends the
            // named OnAnimComplete message.
            iTween.MoveTo(panel, iTween.Hash("x", 15, "time", 0.2f,
             "easeType", iTween.EaseType.easeInExpo, "onComplete", "OnAnimComplete"));
        }

        public void HideLeaderBoard()
        {
            // Resets the slide offset so the panel is at rest when it is next opened.
            panel.transform.localPosition = new Vector3(639.5f, 0, 0);
            hideUI(new NotificationInfo());
            uiRoot.invokeEventListener(new NotificationEvent(NotificationEvent.ON_CLICK_HIDE_NOTIFICATIONS));
        }

        public void onClickNotification(string notificationID, Toggle chkBox)
        {
            // A tap on a checked tab clears its selection instead of opening it; only unchecked
            // tabs raise ON_CLICK_NOTIFICATION.
            if(chkBox.isOn)
            {
                chkBox.isOn = false;
                chkBox.gameObject.SetActive(false);
                hideClearBtnVisibilty();
            }
            else
                uiRoot.invokeEventListener(new NotificationEvent(notificationID, NotificationEvent.ON_CLICK_NOTIFICATION, null));
        }

        public void clearSelectedNotification()
        {
            List<string> list = new List<string>();
            foreach (Transform child in container)
            {
                NotificationTab tab = child.GetComponent<NotificationTab>();
                // Only checked tabs are removed. The event is still sent when none are checked,
                // carrying an empty list.
                if (tab.checkBox.isOn)
                {
                    list.Add(tab.info.notificationID);
                    Destroy(child.gameObject);
                }
            }
            uiRoot.invokeEventListener(new NotificationEvent(string.Empty,NotificationEvent.DELETED_NOTIFICATION_LIST, list));
            clear.SetActive(false);
        }

        void hideClearBtnVisibilty()
        {
            foreach(Transform child in container)
            {
                NotificationTab tab = child.GetComponent<NotificationTab>();
                // If any tab is still checked, the clear button must stay, so the method returns
                // early.
                if (tab.checkBox.isOn) return;
            }
            clear.SetActive(false);
        }

        public void showClearBtn()
        {
            clear.SetActive(true);
        }

        public void clearAllNotification()
        {
            // Removes the tabs from view only; no event is raised here, unlike
            // DeleteNotifications.
            container.DestroyChilds();
        }

        public string Id
        {
            get { return ID; }
        }
    }

    public struct NotificationInfo : UIInfo
    {
        public NotificationTabInfo[] tabInfo;

        public NotificationInfo(NotificationTabInfo[] tabInfo)
        {
            this.tabInfo = tabInfo;
        }

        public string Id
        {
            get
            {
                return "notification popup";
            }
        }
    }

    public struct NotificationEvent : UIEvent
    {
        public const string ON_CLICK_NOTIFICATION = "on click notification";
        public const string ON_CLICK_HIDE_NOTIFICATIONS = "on click hide notification popup";
        public const string DELETED_NOTIFICATION_LIST = "deleted notifications list";
        public List<string> notificationList;
        public string notificationID;
        public string eventID;

        /// <summary>
        /// For events that carry no notification, such as hiding the popup.
        /// </summary>
        public NotificationEvent(string eventID)
        {
            this.notificationID = string.Empty;
            this.eventID = eventID;
            this.notificationList = null;
        }
        public NotificationEvent(string notificationID, string eventID,List<string> notificationList)
        {
            this.notificationID = notificationID;
            this.eventID = eventID;
            this.notificationList = notificationList;
        }
        public string Id
        {
            get
            {
                return eventID;
            }
        }
    }
}
