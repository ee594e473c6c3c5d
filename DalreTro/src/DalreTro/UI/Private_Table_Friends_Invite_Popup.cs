/*
 * Lists friends as toggle tabs for inviting them to, or removing them from, a private table. A
 * PrivateTableInviteFrndsInfo sizes the grid and creates one FriendProfile tab per friend, each
 * wired to OnFriendSelectionStateChange. That handler keeps selectedFrnds up to date and switches
 * the button pair of the mode set by info.btn. Invite and confirmed remove both send selectedFrnds
 * in a PrivateTableInviteFrndsEvent. A RemoveSelectedFrndsInfo then destroys the toggled tabs.
 * Closing, hiding or disabling runs resetGame, which clears tabs, selection, buttons and
 * FriendProfile's static online count.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections.Generic;

namespace DalreTro.UI
{
    public class PrivateTableFriendsInvitePopup : MonoBehaviour, UIComponent
    {
        public const string ID = "private table friends invite popup";
        UIRoot uiRoot;
        public Transform frndsTabsContainer;
        public Transform profileTabPrefab;
        /// <summary>
        /// Fetched from frndsTabsContainer on the first updateUI and kept after that.
        /// </summary>
        GridLayoutGroup gridLayout;
        public Text onlineFrndsCount;
        public GameObject inviteBtnEnabled;
        public GameObject inviteBtnDisabled;
        public GameObject removeBtnEnabled;
        public GameObject removeBtnDisbaled;

        /// <summary>
        /// Shown friend count. It is set to the list length when tabs are added, decremented for
        /// each removed tab and zeroed by resetGame.
        /// </summary>
        int totalFriends;
        public GameObject confirmRemoveDialog;
        /// <summary>
        /// The last list info received. Its btn decides which button pair
        /// UpdateButtonsAfterFriendSelection switches.
        /// </summary>
        PrivateTableInviteFrndsInfo info;
        /// <summary>
        /// Keyed by playerID, so selecting the same friend twice leaves a single entry. Events pass
        /// this same instance, so resetGame's Clear also empties what a listener holds.
        /// </summary>
        public IDictionary<string, FriendInfo> selectedFrnds = new Dictionary<string, FriendInfo>();

        // Use this for initialization
        void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }


        /// <summary>
        /// Clearing here as well means tabs and selection never survive deactivation, whatever
        /// turned the object off.
        /// </summary>
        void OnDisable()
        {
            resetGame();
        }

        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is PrivateTableInviteFrndsInfo)
            {
                info = (PrivateTableInviteFrndsInfo)uiInfo;
                // Only the disabled button of the chosen mode shows at first, because nothing is
                // selected yet.
                inviteBtnDisabled.SetActive(info.btn == BTN_TO_SHOW.invite);
                removeBtnDisbaled.SetActive(info.btn == BTN_TO_SHOW.remove);

                if (gridLayout == null)
                {
                    gridLayout = frndsTabsContainer.GetComponent<GridLayoutGroup>();
                }
                var count = info.friendList.Length;
                gridLayout.constraint = GridLayoutGroup.Constraint.FixedColumnCount;
                // Column count is the friend count capped at 3. For example, 2 friends give 2
                // columns, and 7 friends give 3 columns over 3 rows.
                if (count < 3)
                {
                    gridLayout.constraintCount = count;
                }
                else
                {
                    gridLayout.constraintCount = 3;
                }
                // Existing tabs are not removed here. Only resetGame clears them, so a second list
                // info adds to the grid.
                addChildToGridLayout(info);
            }
            else if (uiInfo is RemoveSelectedFrndsInfo)
            {
                removeSelectedFrnds();
            }
            else if (uiInfo is PrivateTableInviteFrndsCloseInfo)
            {
                close();
            }
        }

        void addChildToGridLayout(PrivateTableInviteFrndsInfo info)
        {
            foreach (var frndInfo in info.friendList)
            {
                var toggleTab = Instantiate(profileTabPrefab);
                toggleTab.name = "tab";
                toggleTab.localScale = Vector3.one;
                var profile = toggleTab.GetComponent<FriendProfile>();
                profile.setUI(frndInfo);
                profile.SetFriendSelectionStateListner(OnFriendSelectionStateChange);
                // Passing false makes the tab take the layout's local placement instead of keeping
                // its world transform.
                toggleTab.SetParent(frndsTabsContainer, false);
            }
            totalFriends = info.friendList.Length;
            UpdateTotalFriends();
        }

        void UpdateTotalFriends()
        {
            // Picks the singular wording only for exactly one friend.
            if (totalFriends == 1)
            {
                onlineFrndsCount.text = "YOU HAVE " + totalFriends + " FRIEND.";
            }
            else
            {
                onlineFrndsCount.text = "YOU HAVE " + totalFriends + " FRIENDS.";
            }
        }

        public void OnFriendSelectionStateChange(FriendInfo friendInfo, bool isOn)
        {
            if (isOn)
            {
                // Assigning through the indexer adds a new entry or replaces an existing one
                // without throwing.
                selectedFrnds[friendInfo.playerID] = friendInfo;
            }
            else if (selectedFrnds.ContainsKey(friendInfo.playerID))
            {
                selectedFrnds.Remove(friendInfo.playerID);
            }

            UpdateButtonsAfterFriendSelection();
        }

        void UpdateButtonsAfterFriendSelection()
        {
            // Only the pair for the current mode is switched. The other pair stays off, as
            // resetGame left it.
            switch (info.btn)
            {
                case BTN_TO_SHOW.invite:
                    if (selectedFrnds.Count > 0)
                    {
                        inviteBtnEnabled.SetActive(true);
                        inviteBtnDisabled.SetActive(false);
                    }
                    else
                    {
                        inviteBtnEnabled.SetActive(false);
                        inviteBtnDisabled.SetActive(true);
                    }
                    break;
                case BTN_TO_SHOW.remove:
                    if (selectedFrnds.Count > 0)
                    {
                        removeBtnEnabled.SetActive(true);
                        removeBtnDisbaled.SetActive(false);
                    }
                    else
                    {
                        removeBtnEnabled.SetActive(false);
                        removeBtnDisbaled.SetActive(true);
                    }
                    break;
            }
        }

        public void showUI(UIInfo uiInfo)
        {
            // The info is applied before activation, and any info type handled by updateUI also
            // acts here.
            updateUI(uiInfo);
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
            resetGame();
        }

        public void onWindowFocusGain(bool focus)
        {}

        public void onClickBack()
        {
            close();
        }

        public string Id
        {
            get
            {
                return ID;
            }
        }

        public void OnClickInvite()
        {
            // The literal equals PrivateTableInviteFrndsEvent.ON_CLICK_INVITE_BTN.
            uiRoot.invokeEventListener(new PrivateTableInviteFrndsEvent(selectedFrnds, "private table on click invite friends"));
        }

        public void OnClickRemoveSelectedFrnds()
        {
            // Removal needs confirmation. Yes sends the remove event, and No only hides this
            // dialog.
            confirmRemoveDialog.SetActive(true);
        }

        public void OnClickRemoveFriendsYes()
        {
            HideConfirmRemoveDialog();
            uiRoot.invokeEventListener(new PrivateTableInviteFrndsEvent(selectedFrnds, "private table on click remove selected frnds"));
        }

        public void OnClickRemoveFriendsYesNo()
        {
            HideConfirmRemoveDialog();
        }


        void HideConfirmRemoveDialog()
        {
            // Hides the dialog through its own FriendsConfirmRemoveDialog.close instead of
            // deactivating it here.
            confirmRemoveDialog.GetComponent<FriendsConfirmRemoveDialog>().close();
        }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", .9f, "y", .9f, "time", .5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", .5f));
        }

        public void close()
        {
            gameObject.SetActive(false);
            resetGame();
        }

        void resetGame()
        {
            frndsTabsContainer.DestroyChilds();
            selectedFrnds.Clear();
            // A static field shared by every FriendProfile, so it starts from zero for the next
            // list.
            FriendProfile.numOfOnlineFrnds = 0;
            confirmRemoveDialog.SetActive(false);
            totalFriends = 0;
            inviteBtnEnabled.SetActive(false);
            inviteBtnDisabled.SetActive(false);
            removeBtnEnabled.SetActive(false);
            removeBtnDisbaled.SetActive(false);
        }

        void removeSelectedFrnds()
        {
            // Reads each tab's Toggle state rather than selectedFrnds. Unity's Destroy takes
            // effect at the end of the frame, so the loop can keep iterating the container.
            foreach (Transform tab in frndsTabsContainer)
            {
                var isOn = tab.GetComponent<Toggle>().isOn;
                if (isOn)
                {
                    Destroy(tab.gameObject);
                    // For example, with 5 friends and 2 toggled, the text becomes "YOU HAVE 3
                    // FRIENDS."
                    totalFriends --;
                }
            }
            UpdateTotalFriends();
        }
    }

    public struct PrivateTableInviteFrndsInfo : UIInfo
    {
        public FriendInfo[] friendList;
        /// <summary>
        /// Chooses between invite mode and remove mode for the button pairs.
        /// </summary>
        public BTN_TO_SHOW btn;
        public PrivateTableInviteFrndsInfo(FriendInfo[] friendList, BTN_TO_SHOW btn)
        {
            this.friendList = friendList;
            this.btn = btn;
        }
        public string Id
        {
            get { return PrivateTableFriendsInvitePopup.ID; }
        }
    }

    /// <summary>
    /// Carries no data. Its type alone makes updateUI remove the toggled tabs.
    /// </summary>
    public struct RemoveSelectedFrndsInfo : UIInfo
    {
        public string Id
        {
            get { return PrivateTableFriendsInvitePopup.ID; }
        }
    }

    public struct PrivateTableInviteFrndsEvent : UIEvent
    {
        public const string ON_CLICK_INVITE_BTN = "private table on click invite friends";
        public const string ON_CLICK_REMOVE_SELECTED_FRNDS = "private table on click remove selected frnds";
        /// <summary>
        /// Holds a reference to the popup's own dictionary, not a separate collection.
        /// </summary>
        public IDictionary<string, FriendInfo> selectedFrndst;
        string id;
        public PrivateTableInviteFrndsEvent(IDictionary<string, FriendInfo> selectedFrnds, string id)
        {
            selectedFrndst = selectedFrnds;
            this.id = id;
        }
        public string Id
        {
            get { return id; }
        }
    }

    /// <summary>
    /// Carries no data. Its type alone makes updateUI close the popup.
    /// </summary>
    public struct PrivateTableInviteFrndsCloseInfo : UIInfo
    {
        public string Id
        {
            get { return PrivateTableFriendsInvitePopup.ID; }
        }
    }
}
