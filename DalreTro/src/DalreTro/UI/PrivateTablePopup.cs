/*
 * Lets the player create a private table or join one by typed text, showing the bankroll and
 * reacting to room-state replies. updateUI takes two kinds of info: PrivateTablePopupInfo sets the
 * bankroll text, and PrivateTablePopupRoomStateDropDownInfo picks a message and opens the
 * drop-down. Button clicks become PrivateTablePopupEvent objects sent through the parent UIRoot,
 * the join event carrying the input text. Enabling and disabling reset the input and the join
 * button's state.
 */
using UnityEngine;
using DalreTro.UI;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class PrivateTablePopup : MonoBehaviour, UIComponent
    {
        public const string ID = "private table popup";
        private UIRoot uiRoot;
        public Text bankroll;
        public InputField editText;

        public Text dropDownText;
        public TipDealerDropDown roomStateDropDown;
        public Button joinBtn;
        /// <summary>
        /// Set only in Awake, so it marks whether the object has ever been active.
        /// </summary>
        private bool isAwake = false;

        private void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
            isAwake = true;
        }


        private void OnEnable()
        {
            // Disables join each time the popup opens, since the field starts empty.
            onInputValueChange("");
        }
        private void OnDisable()
        {
            // Clears the field on close so the next opening starts blank.
            editText.text = "";
        }

        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is PrivateTablePopupInfo)
            {
                PrivateTablePopupInfo privateTablePopupInfo = (PrivateTablePopupInfo)uiInfo;

                // Below one million the plain number formatter is used, otherwise the million
                // formatter.
                if (privateTablePopupInfo.bankroll < 1000000)
                {
                    bankroll.text = Utils.GetFormatedNumber(privateTablePopupInfo.bankroll).ToString();
                }
                else
                {
                    bankroll.text = MoneyFormat.toMillionFormat(privateTablePopupInfo.bankroll);
                }
            }
            else if (uiInfo is PrivateTablePopupRoomStateDropDownInfo)
            {
                // showUI calls updateUI before SetActive, so on a first show from an inactive
                // object Awake has not run yet and this info is dropped.
                if (!isAwake)
                    return;

                PrivateTablePopupRoomStateDropDownInfo joinRoomStateDropDownInfo = (PrivateTablePopupRoomStateDropDownInfo)uiInfo;
                // Any status other than the three below leaves the text and drop-down untouched.
                if (joinRoomStateDropDownInfo.status == ROOM_STATUS.room_destroyed)
                {
                    dropDownText.text = "OOPS IT SEEMS LIKE, THIS ROOM IS NO MORE AVAILABLE TO JOIN.";
                    roomStateDropDown.showDropDown();
                }
                else if (joinRoomStateDropDownInfo.status == ROOM_STATUS.room_full)
                {
                    dropDownText.text = "YOU CAN'T JOIN THIS ROOM AS THIS ROOM IS ALREADY FULL.";
                    roomStateDropDown.showDropDown();
                }
                else if (joinRoomStateDropDownInfo.status == ROOM_STATUS.room_started)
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
        }

        public void onWindowFocusGain(bool focus)
        {
            
        }

        public string Id
        {
            get { return ID; }
        }

        public void OnClickCreateTable()
        {
            uiRoot.invokeEventListener(new PrivateTablePopupEvent("private table on click create table"));
        }

        public void OnClickJoin()
        {
            // Sends whatever is in the field; join is only interactable when it is non-empty.
            uiRoot.invokeEventListener(new PrivateTablePopupEvent("private table on click join", editText.text));
        }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
        public void close()
        {
            gameObject.SetActive(false);
        }

        public void onInputValueChange(string text)
        {
            // Any non-empty text, spaces included, enables join.
            this.joinBtn.interactable = text.Length > 0;
        }
    }
}
