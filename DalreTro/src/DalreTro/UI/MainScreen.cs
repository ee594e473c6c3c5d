/*
 * Drives the lobby's main menu: it shows the player's mini profile, bankroll and notification
 * badge from the info structs passed to updateUI. It switches one panel between three button
 * layouts: the main menu, the mini-games sub-menu and the events sub-menu. Each click handler
 * wraps a string constant in a MainScreenEvent and passes it to the parent UIRoot, which leaves
 * the response to listeners elsewhere. The online flag in the last MainScreenInfo decides which
 * table buttons and bottom buttons are usable. showUI must run before the screen is enabled, so
 * that info is filled when OnEnable reads it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class MainScreen : MonoBehaviour, UIComponent
	{
		public const string ID = "main_screen";

        /// <summary>
        /// Found in Awake with GetComponentInParent, so this screen must sit under a UIRoot in the
        /// hierarchy; every click event goes out through it.
        /// </summary>
        private UIRoot uiRoot;

		public GameObject bubbles;
        public MiniProfile miniProfile;
        public Text bankroll;
		public Text notificationCount;
		public GameObject header, bottom;
		public GameObject achievments,leaderboard,invitefriend,settings,notifications;
		public GameObject freeSpin,Don,  holdemBtn, miniGameBtn,sitNGoBtn, blackTie ,events, millioaire, billioaire ,editAvatar
		,back_1,back_2 ,privateTable, bouncePoker, moreGamesButton;
        private UIManager manager;
		private MainScreenInfo info;
		public GameObject notificationPopup;

        /// <summary>
        /// True while the main layout is showing; updateUI reads it so that a data refresh does not
        /// bring back main-menu buttons over an open sub-menu.
        /// </summary>
        private bool isOnMainScreen = true;

        private void Awake()
        {
            // Awake runs before the first OnEnable, so both references are ready before any
            // animation or click.
            uiRoot = GetComponentInParent<UIRoot>();
            manager = GetComponentInParent<UIManager>();
        }

        private void OnEnable()
        {
			// Sets the header to y 10, then eases it back to its placed position over one second;
			// the bottom bar does the same from y -10.
			iTween.MoveFrom(header, iTween.Hash("y", 10, "time", 1, "easeType", iTween.EaseType.easeOutExpo));
			iTween.MoveFrom(bottom, iTween.Hash("y", -10, "time", 1, "easeType", iTween.EaseType.easeOutExpo));
			// Relies on info already holding the latest MainScreenInfo, which showUI ensures by
			// calling updateUI before SetActive(true).
			activateLeaderBoardButton(info.isOnline);
        }

        private void OnDisable()
        {
			// Hides the badge's parent object, so a stale count is not shown when the screen next
			// opens; the next MainScreenNotificationInfo turns it on again.
			notificationCount.transform.parent.gameObject.SetActive(false);

		    // Puts back the main layout on the way out, so the screen never reopens inside the
		    // mini-games or events sub-menu.
		    onClickBack_2();
		}

	    public void onWindowFocusGain(bool focus)
	    {
	    }

        /// <summary>
        /// Data for a full refresh; its Id resolves to MainScreen.ID, so it is routed to this
        /// screen.
        /// </summary>
        public struct MainScreenInfo : UIInfo
        {
            public MiniProfileInfo miniProfileInfo;
            public double bankRoll;
            public bool isOnline;

            public MainScreenInfo(MiniProfileInfo miniProfileInfo, double bankRoll, bool isOnline)
            {
                this.miniProfileInfo = miniProfileInfo;
                this.bankRoll = bankRoll;
                this.isOnline = isOnline;
            }

            public string Id
            {
                get
                {
                    return MainScreen.ID;
                }
            }
        }

	    public struct MainScreenNotificationInfo : UIInfo
	    {
			public int notificationCount;

		    public MainScreenNotificationInfo(int notificationCount)
		    {
			    this.notificationCount = notificationCount;
		    }
		    public string Id
		    {
			    get
			    {
				    // Inside the nested struct, ID resolves to MainScreen.ID, so both info types
				    // carry the same Id and updateUI tells them apart by type.
				    return ID;
			    }
		    }
	    }

        private void SetBubblesAsBackground()
        {
            // Reparents the shared bubbles object under this screen and makes it the first child,
            // so Unity UI draws it behind every other child as a backdrop.
            bubbles.transform.SetParent(transform);
            bubbles.transform.SetAsFirstSibling();
            bubbles.SetActive(true);
        }

	    public struct MainScreenEvent : UIEvent
	    {
		    public const string ON_CLICK_MINI_PROFILE = "on click mini profile";
		    public const string ON_CLICK_BANK_ROLL = "on click bank roll";
		    public const string ON_CLICK_FREE_CHIPS = "on click free chips";
		    public const string ON_CLICK_EDIT_AVTAR = "on click edit avtar";
		    public const string ON_CLICK_LEADERBOARD = "on click leaderboard";
		    public const string ON_CLICK_NOTIFICATION = "on click notification";
		    public const string ON_CLICK_ACHIEVMENTS = "on click achievments";
		    public const string ON_CLICK_INVITE_FRIENDS = "on click invite friends";
		    public const string ON_CLICK_SETTINGS = "on click settings";
            public const string ON_CLICK_FREE_SPIN = "on click free spin"; 
		    public const string ON_CLICK_POKER = "on click POKER";
		    public const string ON_CLICK_SIT_N_GO = "on click SIT N GO";
            public const string ON_CLICK_EXIT = "on click exit";
            public const string ON_CLICK_DON = "on click don";
            public const string ON_CLICK_MILLIONAIRE = "on click millionaire main screen";
            public const string ON_CLICK_BILLIONAIRE = "on click billionaire main screen";
            public const string ON_CLICK_BLACK_TIE = "on click black tie main screen";
            public const string ON_CLICK_PRIVATE_TABLE = "on click private table";
            public const string ON_CLICK_BOUNCE_POKER = "on click bounce poker";
            public const string ON_CLICK_MORE_GAMES = "on click more games";
			
		    private string mID;

		    public MainScreenEvent(string mID)
		    {
			    this.mID = mID;
		    }
		    public string Id
		    {
			    get
			    {
				    return mID;
			    }
		    }
	    }

        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is MainScreenInfo)
            {
                info = (MainScreenInfo)uiInfo;
                miniProfile.updateProfileInfo(info.miniProfileInfo);
                bankroll.text = info.bankRoll.GetFormatedNumber();

                // In a sub-menu these three buttons must stay hidden; onClickBack_2 applies the
                // online flag again when the player returns.
                if(isOnMainScreen)
                {
                    sitNGoBtn.SetActive(info.isOnline);
                    privateTable.SetActive(info.isOnline);
                    // Bounce poker is the offline counterpart: online shows sit-n-go and private
                    // table, offline shows only bounce poker.
                    bouncePoker.SetActive(!info.isOnline);
                }
            }
            else if (uiInfo is MainScreenNotificationInfo)
            {
                MainScreenNotificationInfo notificationInfo = (MainScreenNotificationInfo)uiInfo;
                // A count of 0 hides the whole badge. A count of 3 shows it with the text "3".
                notificationCount.transform.parent.gameObject.SetActive(notificationInfo.notificationCount != 0);
                notificationCount.text = notificationInfo.notificationCount.ToString();
            }
        }

		private void ActiveBottomButtons( bool isActive)
		{
			// Only the RGB of the leaderboard image is used here; the alpha is replaced below.
			var currentColor= leaderboard.GetComponent<Image>().color;

			activateLeaderBoardButton(isActive);
			// Unlike the four online-only buttons, settings ignores the online flag: offline with
			// isActive true, leaderboard, achievements, invite and notifications get alpha 0 and
			// no clicks, while settings stays visible and clickable.
			settings.GetComponent<Image>().color = new Color(currentColor.r, currentColor.g, currentColor.b,  isActive ? 1 : 0 );

			settings.GetComponent<Button>().interactable =  isActive ;
		}

		/// <summary>
		/// Shows the leaderboard, achievements, invite-friends and notifications buttons only when
		/// activate is true and the player is online. Otherwise it sets their alpha to 0 and turns
		/// off clicks, so they stay in the layout but are invisible. All four take the
		/// leaderboard's current RGB.
		/// </summary>
		private void activateLeaderBoardButton(bool activate){
			var currentColor= leaderboard.GetComponent<Image>().color;
			leaderboard.GetComponent<Image>().color = new Color(currentColor.r, currentColor.g, currentColor.b,  (activate && info.isOnline) ? 1 : 0 );
			leaderboard.GetComponent<Button>().interactable =  activate && info.isOnline;

			achievments.GetComponent<Image>().color = new Color(currentColor.r, currentColor.g, currentColor.b,  (activate && info.isOnline) ? 1 : 0 );
			achievments.GetComponent<Button>().interactable =  activate && info.isOnline;

			invitefriend.GetComponent<Image>().color = new Color(currentColor.r, currentColor.g, currentColor.b,  (activate && info.isOnline) ? 1: 0 );
			invitefriend.GetComponent<Button>().interactable =  activate && info.isOnline;

			notifications.GetComponent<Image>().color = new Color(currentColor.r, currentColor.g, currentColor.b, (activate && info.isOnline) ? 1 : 0 );
			notifications.GetComponent<Button>().interactable =  activate && info.isOnline;
		}

        public void showUI(UIInfo uiInfo)
        {
            updateUI(uiInfo);
            // Moving to last sibling draws this screen on top of its siblings; hideUI reverses
            // this by moving it to first.
            transform.SetAsLastSibling();
            SetBubblesAsBackground();
            gameObject.SetActive(true);
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
            transform.SetAsFirstSibling();
        }

        public string Id
        {
            get
            {
                return ID;
            }
        }

        public void onClickUserProfile()
        {
            uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_MINI_PROFILE));
        }

        public void onClickChips()
        {
            uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_BANK_ROLL));
        }

		/// <summary>
		/// Swaps in the mini-games layout: only free spin, double-or-nothing and the second back
		/// button remain, and the bottom buttons are faded out and disabled.
		/// </summary>
		public void onClickMiniGames(){

            isOnMainScreen = false;

			holdemBtn.SetActive(false);
			moreGamesButton.SetActive(false);
			sitNGoBtn.SetActive(false);
			miniGameBtn.SetActive(false);
			privateTable.SetActive(false);
			editAvatar.SetActive(false);
			events.SetActive(false);
			blackTie.SetActive(false);
			billioaire.SetActive(false);
			millioaire.SetActive(false);

			back_1.SetActive(false);


			freeSpin.SetActive(true);
			Don.SetActive(true);
			back_2.SetActive(true);

            bouncePoker.SetActive(false);

			ActiveBottomButtons(false);
		}

		/// <summary>
		/// Same as onClickMiniGames, but it swaps in the black tie, millionaire and billionaire
		/// event buttons instead.
		/// </summary>
		public void OnClickEvents(){
            isOnMainScreen = false;

			holdemBtn.SetActive(false);
			moreGamesButton.SetActive(false);
			sitNGoBtn.SetActive(false);
			miniGameBtn.SetActive(false);
			privateTable.SetActive(false);
			editAvatar.SetActive(false);
			events.SetActive(false);

			back_1.SetActive(false);
			Don.SetActive(false);
			freeSpin.SetActive(false);


			blackTie.SetActive(true);
			billioaire.SetActive(true);
			millioaire.SetActive(true);

			back_2.SetActive(true);

            bouncePoker.SetActive(false);
			ActiveBottomButtons(false);
		}

		public void onClickMillionare(){
			uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_MILLIONAIRE));	
		}

		public void onClickBillionare(){
			uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_BILLIONAIRE));	
		}

		public void onClickBlackTie(){
			uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_BLACK_TIE));	
		}

		public void onClickFreeChips()
		{
			uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_FREE_CHIPS));
		}

		public void onClickDoubleOrNothing(){
			uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_DON));
		}

		/// <summary>
		/// Restores the main layout from either sub-menu. Sit-n-go and private table show only when
		/// online and bounce poker only when offline, matching updateUI. It also clears the
		/// sub-menu flag and re-enables the bottom buttons.
		/// </summary>
		public void onClickBack_2(){
			holdemBtn.SetActive(true);
			moreGamesButton.SetActive(true);
			sitNGoBtn.SetActive(info.isOnline);
			miniGameBtn.SetActive(true);
			privateTable.SetActive(info.isOnline);
			editAvatar.SetActive(true);
			events.SetActive(true);

			back_1.SetActive(true);


			Don.SetActive(false);
			freeSpin.SetActive(false);


			blackTie.SetActive(false);
			millioaire.SetActive(false);
			billioaire.SetActive(false);

			back_2.SetActive(false);

            isOnMainScreen = true;

            bouncePoker.SetActive(!info.isOnline);
			ActiveBottomButtons(true);
		}

        public void onClickEditAvatar()
        {
            uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_EDIT_AVTAR));
        }

        public void onClickPrivateTable()
        {
            uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_PRIVATE_TABLE));
        }

        public void onClickLeaderboard()
        {
            uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_LEADERBOARD));
        }
	    public void onClickNotification()
	    {
		    uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_NOTIFICATION));
	    }
        public void onClickAchievments()
        {
            uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_ACHIEVMENTS));
        }
        public void onClickInviteFriends()
        {
            uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_INVITE_FRIENDS));
        }

        public void onClickSettings()
        {
            uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_SETTINGS));
        }
		public void onClickFreeSpin()
		{
			uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_FREE_SPIN));
		}
		public void onClickPoker()
		{
			uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_POKER));
		}
		public void onClickSitNGo()
		{
			uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_SIT_N_GO));
		}	

		public void OnClickExit(){
			uiRoot.invokeEventListener(new MainScreenEvent (MainScreenEvent.ON_CLICK_EXIT));
		}

        public void onClickBouncePoker()
        {
            uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_BOUNCE_POKER));
        }

        public void onClickMoreGamesButtons()
        {
            uiRoot.invokeEventListener(new MainScreenEvent(MainScreenEvent.ON_CLICK_MORE_GAMES));
        }

        /// <summary>
        /// Shrinks the pressed button to 90% over half a second; buttonClickUpAnimation scales it
        /// back to 100% on release.
        /// </summary>
        public void buttonClicDownkAnimation(GameObject obj){
			iTween.ScaleTo(obj,iTween.Hash("x",0.9f,"y",0.9f,"time",0.5f));
		}

		public void buttonClickUpAnimation(GameObject obj){
			iTween.ScaleTo(obj, iTween.Hash ("x", 1f, "y", 1f, "time", 0.5f));
		}
    }
}
