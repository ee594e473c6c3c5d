/*
 * Server-update popup that switches between a play-later message and a play-other-games message. A
 * caller shows it with an updateServerInfo, whose fields pick the visible panel and decide whether
 * the OK button appears. They also decide whether close may hide it, and the info is kept so close
 * can read it later. Pressing OK only raises an updateServerEvent through the parent UIRoot and
 * leaves hiding to whoever handles it.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class UpdatingServer : MonoBehaviour, UIComponent
    {
        public const string ID = "updating server popup";
        private UIRoot uiRoot;
        /// <summary>
        /// Stays at its default until updateUI gets an updateServerInfo, so before that
        /// isPopupClosable is false and close does nothing.
        /// </summary>
        private updateServerInfo info;

        public GameObject playAfterSomeTime;
        public GameObject playOtherGames;
        public GameObject okBtn;

        private void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }

        public void updateUI(UIInfo uiInfo)
        {
            // Any other UIInfo type is ignored, leaving the panels, the OK button and the stored
            // info unchanged.
            if (uiInfo is updateServerInfo)
            {
                info = (updateServerInfo)uiInfo;
                okBtn.SetActive(info.isOkBtnVisible);
                // Any PopupType value without a case here leaves both panels in their previous
                // state.
                switch (info.type)
                {
                    case PopupType.PLAY_AFTER_SOME_TIME:
                        playOtherGames.SetActive(false);
                        playAfterSomeTime.SetActive(true);
                        break;
                    case PopupType.PLAY_OTHER_GAMES:
                        playOtherGames.SetActive(true);
                        playAfterSomeTime.SetActive(false);
                        break;
                }
            }
        }

        public void showUI(UIInfo uiInfo)
        {
            updateUI(uiInfo);
            this.gameObject.SetActive(true);
            // Moves the popup last among its siblings so it draws over the rest of the UI.
            this.transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            this.gameObject.SetActive(false);
        }

        public void onWindowFocusGain(bool focus)
        {
        }

        public void close()
        {
            if(info.isPopupClosable) {
                this.gameObject.SetActive(false);
            }
        }

        public void onClickOK()
        {
            // The literal equals updateServerEvent.ON_CLICK_OK; the popup itself stays open.
            uiRoot.invokeEventListener(new updateServerEvent("on click update server ok"));
        }

        public void buttonClickDownAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", .9f, "y", .9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }

        public string Id
        {
            get { return ID; }
        }
    }

    public struct updateServerInfo : UIInfo
    {
        public PopupType type;
        public bool isOkBtnVisible;
        public bool isPopupClosable;

        public updateServerInfo(PopupType type,bool isOkBtnVisible,bool isPopupClosable)
        {
            this.type = type;
            this.isOkBtnVisible = isOkBtnVisible;
            this.isPopupClosable = isPopupClosable;
        }

        public string Id
        {
            get { return UpdatingServer.ID; }
        }
    }

    public struct updateServerEvent : UIEvent
    {
        public const string ON_CLICK_OK = "on click update server ok";

        private string eventID;

        public updateServerEvent(string eventID)
        {
            this.eventID = eventID;
        }

        public string Id
        {
            get { return eventID; }
        }
    }
}
