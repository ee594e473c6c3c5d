using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    /// <summary>
    /// Rejoin window: the player picks a buy-in as a multiple of the minimum stake before the
    /// countdown ends, or quits.
    /// </summary>
    public class RejoinDialog : MonoBehaviour, DialogComponent
    {
        //quit rejoin button name
        public const string QUIT = "quit";
        //play rejoin button name
        public const string PLAY = "play";
        //rejoin dialog id name
        public const string ID = "rejoin_dialog";

        [Header("header variables")]
        //level panel to display level
        public Text levelText;
        //money panel to display bankroll
        public Text moneyText;

        [Header("BuyIn panel variables")]
        //buy In panel
        public RectTransform buyInPanel;
        //slider to buy the chips
        public Slider buyInSlider;
        //slider text
        public Text buyInAmountText;
        //play resume button
        public Button playButton;
        //progress bar to decrease the timer
        public ProgressBarTimer progressBar;
        public GameObject background;

        //a reference to the Canvas component
        private UIRoot uiRoot;
        //store the rejoin info
        private RejoinDialogInfo dialogInfo;
        //store the final amount to buy 
        private long mbuyInAmount;

        //return dialog is visible or not
        public bool IsVisible { get { return gameObject.activeInHierarchy; } }
        //return rejoin id
        public string Id { get { return ID; } }

        void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
            // Registered once in Awake, so the handler lives as long as the object does.
            buyInSlider.onValueChanged.AddListener(OnBuyInValueChanged);
        }

        public void onWindowFocusGain(bool focus)
        {
        }

        void OnEnable()
        {
            // The backdrop is tied to this dialog's active state.
            background.SetActive(true);
            background.transform.SetAsFirstSibling();
        }

        void OnDisable()
        {
            background.SetActive(false);
        }

        //update the rejoin dialog
        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is RejoinDialogInfo)
            {
                this.dialogInfo = (RejoinDialogInfo)uiInfo;
                //set the level
                levelText.text = "Level " + dialogInfo.level.ToString();
                //set the bankroll
                moneyText.text = MoneyFormat.toMillionFormat(dialogInfo.bankroll);
                //set the slider min limit
                buyInSlider.minValue = 20;

                int amount = (int)((long)20 * dialogInfo.stakesMin); //minimum buy-in amount
                // For whole multiples the remainder is 0, so the buy-in is unchanged; for example,
                // 1000 % 50 = 0.
                mbuyInAmount = amount - (amount % dialogInfo.stakesMin);

                //check for bankroll is less than the calculate amount
                string color = "#ffffffff";
                // A buy-in above the bankroll turns the text red and disables Play, so Play can
                // only send an amount the bankroll covers.
                if (amount > dialogInfo.bankroll)
                {
                    color = "#ff0000ff";
                    playButton.interactable = false;
                }
                else
                {
                    playButton.interactable = true;
                }

                //set the slider amount
                buyInAmountText.text = string.Format("<color={0}>${1}</color>", color, mbuyInAmount.ToString());

                // Every update restarts the countdown with the info's timer value.
                progressBar.upDateTimer((RejoinDialogInfo)uiInfo, this);
            }
            else if (uiInfo is RejoinScreenVisibilityInfo)
            {
                // Only a hide request is handled here; a visible flag of true does nothing.
                if (!((RejoinScreenVisibilityInfo)uiInfo).isVisible)
                {
                    gameObject.SetActive(false);
                }
            }
        }

        //show the rejoin dialog
        public void showUI(UIInfo uiInfo)
        {
            // Visibility-only infos cannot open the dialog; only full rejoin info can.
            if (!(uiInfo is RejoinDialogInfo))
                return;

            //update UI with info's text messages
            updateUI(uiInfo);

            //activate UI component
            gameObject.SetActive(true);

            //Make it the topmost UI component in lieu of any other
            //overlapping UI component. This achieves two things: First,
            //since the UI components are rendered based on their order in
            //the scene graph, this call forces the dialog UI to be topmost
            //in rendering. Second, since UIRoot uses Unity's GraphicsRaycaster
            //to handle input event distribution, touch ray casting will only touch
            //the first UI component it comes across; therefore, making an active
            //dialog topmost will allow it to receive input touch events first
            GetComponent<RectTransform>().SetAsLastSibling();
        }

        //hide dialog
        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
        }

        //change the slider amount
        public void OnBuyInValueChanged(float sliderValue)
        {
            // The slider value is a multiplier of the minimum stake. For example, 35 × 50 gives
            // 1750.
            long amount = (long)((double)sliderValue * dialogInfo.stakesMin);

            string color = "#ffffffff";
            if (amount > dialogInfo.bankroll)
            {
                color = "#ff0000ff";
                playButton.interactable = false;
            }
            else
            {
                playButton.interactable = true;
            }
            mbuyInAmount = amount - (amount % dialogInfo.stakesMin);
            //update the amount
            buyInAmountText.text = string.Format("<color={0}>${1}</color>", color, mbuyInAmount.ToString());

        }

        //in case of time out quit the rejoin
        public void OnTimerComplete()
        {
            // When the timer runs out it is treated the same as the player pressing Quit.
            OnClickQuit();
        }

        //call while clicking play button
        public void OnClickPlay()
        {
            // Sends the last amount set by updateUI or the slider.
            uiRoot.invokeEventListener(new RejoinEvent(mbuyInAmount, PLAY));
        }

        //quit the rejoin
        public void OnClickQuit()
        {
            // Quit always carries a buy-in of 0.
            uiRoot.invokeEventListener(new RejoinEvent(0, QUIT));
        }
        
    }
    //rejoin struct which holds values to be sent across the game rules
    public struct RejoinDialogInfo : UIInfo 
    {
        

        /// <summary>
        /// The constructor sets this to Interactable; the NULL instance keeps the enum default.
        /// </summary>
        public DialogType type;
        public long stakesMin;
        public int level;
        public double bankroll;
        public int timer;
        public RejoinDialogInfo(long stakesMin,int level,double bankroll,int timer)
        {
            this.stakesMin = stakesMin;
            type = DialogType.Interactable;
            this.level = level;
            this.bankroll = bankroll;
            this.timer = timer;
        }

        public string Id { get { return RejoinDialog.ID; } }


        /// <summary>
        /// Returns an all-default instance in which every number is zero.
        /// </summary>
        public static RejoinDialogInfo NULL
        {
            get
            {
                RejoinDialogInfo dialogInfo = default(RejoinDialogInfo);
                return dialogInfo;
            }
        }
    }

    /// <summary>
    /// Event reporting which rejoin button was pressed, together with the chosen buy-in.
    /// </summary>
    public struct RejoinEvent : UIEvent
    {
        private string whichBtn;

        private long mBuyinAmount;
    
        public RejoinEvent(long mBuyinAmount,string whichBtn)
        {
            this.whichBtn = whichBtn;
            this.mBuyinAmount = mBuyinAmount;
        }

        public string Id { get { return whichBtn; } }

        public long buyinAmount { get { return mBuyinAmount;}}
        
    }



}
