/*
 * Slide-in player profile panel that can compare another player's stats with the local player's. A
 * UserProfileComparisonDialogInfo fills a mini profile and two stat columns, then tweens the panel
 * into view; entry 0 of its profile array is the other player and entry 1 is the local player.
 * When seatIndex is 0, the other player's column is hidden and openOtherProfileTxt is shown
 * instead. An AddFriendBtnStateChangeInfo only switches the add-friend button to its FRIENDS
 * state. Clicking that button sends a UserProfileAddFrndEvent through the parent UIRoot.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DalreTro.UI;
using System.Collections.Generic;
using PokerGame;

namespace DalreTro.UI
{
public class UserProfileComparisonDialog : MonoBehaviour, UIComponent {
    public const string ID = "USER_PROFILE_COMPARISON_DIALOG";

    /// <summary>
    /// Add-friend button states read by setAddFrndState; ComparablePlayerProfileInfo defaults to
    /// DONT_SHOW.
    /// </summary>
    public const int DONT_SHOW = 0;
    public const int FRIENDS = 1;
    public const int ADD_FRIENDS = 2;
    

    public Text myName, playerName, myLevel, playerLevel, myBankroll, playerBankroll, myTotalHandsWon, playerTotalHandsWon,
                 myWinningPercent, playerWinningPercent, myMaxChipsWon, playerMaxChipsWon, myAvgWinnings, playerAvgWinnings,
                 myHighestStakes, playerHighestStakes, mySitNGoWins, playerSitNGoWins, myBlackTieWins, playerBlackTieWins,
                 myMillionaireWins, playerMillionaireWins, myBillionaireWins, playerBillionaireWins, myBestHandName, playerBestHandName;

    public Image myDP, playerDP;
    public Text openOtherProfileTxt;
    public Text btnTxt;
    public Text addFrndTxt;
    public Button addFrndBtn;

    /// <summary>
    /// Card image slots are filled in order from a profile's bestHandCards, so each array needs at
    /// least as many slots as the cards passed in; the parent of playerBestHand's first slot is the
    /// row that setPlayerDefaultVaue shows and hides.
    /// </summary>
    public Image[] myBestHand, playerBestHand;
    public Transform myMileStonesContainer, playerMileStonesContainer;
    public Sprite DefaultImage;

    public Transform stats;

    /// <summary>
    /// Info from the latest comparison update; onClickaddFrnd reads its first profile, so this must
    /// be set before that button is clicked.
    /// </summary>
    UserProfileComparisonDialogInfo info;

    public Image miniProfileDP;
    public Text miniProfileName, miniProfileBankroll, miniProfileLevel, miniProfileHandsWon, miniProfileWinningPercent;
    public GameObject comparisonProfile;

    RectTransform rectTrans;

    #region Unity_lifecycle

    UserProfileComparisonDialogInfo pInfo = new UserProfileComparisonDialogInfo(); 

    private UIRoot uiRoot;


    private void Awake()
    {
        uiRoot = GetComponentInParent<UIRoot>();
    }

    // Use this for initialization
    void Start() {

        rectTrans = GetComponent<RectTransform>();
    }

    private void OnEnable()
    {
        // Each enable puts the stats block and both milestone containers back at fixed local y
        // positions, keeping their x and z.
        stats.localPosition = new Vector3(stats.localPosition.x, 326.00f, stats.localPosition.z);
        myMileStonesContainer.localPosition = new Vector3(myMileStonesContainer.localPosition.x, -787.00f, myMileStonesContainer.localPosition.z);
        playerMileStonesContainer.localPosition = new Vector3(playerMileStonesContainer.localPosition.x, -787.00f, playerMileStonesContainer.localPosition.z);
    }
    #endregion

    #region UIComponent implementation


    public void updateUI(UIInfo uiInfo)
    {
        // Info types other than the two handled here are ignored.
        if (uiInfo is UserProfileComparisonDialogInfo)
        {
            info = (UserProfileComparisonDialogInfo)uiInfo;

            // The mini profile always shows entry 0; the array needs at least two entries for
            // either branch below.
            setMiniProfile(info.playersProfile[0]);
           
            // A non-zero seat fills both columns and uses the other player's friend state; seat 0
            // fills only the local column, sets a default picture and shows openOtherProfileTxt.
            if (info.seatIndex != 0)
            {
                setAddFrndState(info.playersProfile[0].addFrndBtnState);
                setPlayerProfile(info.playersProfile[0]);
                setMyProfile(info.playersProfile[1]);
                btnTxt.text = "COMPARE";
            }
            else
            {
                setAddFrndState(DONT_SHOW);
                setMyProfile(info.playersProfile[1]);
                playerDP.overrideSprite =DefaultImage ;
                setPlayerDefaultVaue(false);
                btnTxt.text = "VIEW PROFILE";
            }

            // When called from showUI, this tween starts before the object is activated.
            showProfileBox(true);
        }
        else if(uiInfo is AddFriendBtnStateChangeInfo)
        {
            // Only moves the button to FRIENDS; no profile data changes.
            setAddFrndState(FRIENDS);
        }
    }

    /// <summary>
    /// A value of true shows every other-player field and hides openOtherProfileTxt, and false does
    /// the reverse; playerBestHand must have at least one entry.
    /// </summary>
    private void setPlayerDefaultVaue(bool isOn) {
        openOtherProfileTxt.gameObject.SetActive(!isOn);
        playerName.gameObject.SetActive(isOn);
        playerBankroll.gameObject.SetActive(isOn);
        playerLevel.gameObject.SetActive(isOn);
        playerTotalHandsWon.gameObject.SetActive(isOn);
        playerWinningPercent.gameObject.SetActive(isOn);
        playerMaxChipsWon.gameObject.SetActive(isOn);
        playerAvgWinnings.gameObject.SetActive(isOn);
        playerHighestStakes.gameObject.SetActive(isOn);
        playerSitNGoWins.gameObject.SetActive(isOn);
        playerBlackTieWins.gameObject.SetActive(isOn);
        playerMillionaireWins.gameObject.SetActive(isOn);
        playerBillionaireWins.gameObject.SetActive(isOn);
        playerBestHandName.gameObject.SetActive(isOn);
        playerBestHand[0].gameObject.transform.parent.gameObject.SetActive(isOn);
        playerMileStonesContainer.gameObject.SetActive(isOn);
    }


    private void setMiniProfile(ComparablePlayerProfileInfo info)
    {
        miniProfileDP.overrideSprite = info.dp;
        miniProfileName.text = info.name;
        miniProfileLevel.text = info.level+"";
        miniProfileBankroll.text = Utils.GetFormatedNumber(info.bankroll);
        miniProfileHandsWon.text = info.totalHandsWon + "/" + info.totalHandsPlayed;
        miniProfileWinningPercent.text = info.winningPercentage + "%";
    }
	private void setMyProfile(ComparablePlayerProfileInfo info)
    {
        myName.text = info.name;
        myBankroll.text = "$ "+Utils.GetFormatedNumber(info.bankroll);
        myLevel.text = ""+info.level;
        myTotalHandsWon.text = info.totalHandsWon + "/" + info.totalHandsPlayed;
        myWinningPercent.text = info.winningPercentage + "%";
        myMaxChipsWon.text = "$ "+Utils.GetFormatedNumber(info.maxChipsWon);
        // avgWinnings is already cut to two decimals by the profile constructor, so it is shown
        // without number formatting.
        myAvgWinnings.text = "$ "+info.avgWinnings;
        myHighestStakes.text = info.smallBlind + "/" + info.bigBlind;
        mySitNGoWins.text = "" + info.sitNGoWon;
        myBlackTieWins.text = "" + info.blackTieWon;
        myMillionaireWins.text = "" + info.millionaireWon;
        myBillionaireWins.text = "" + info.billionaireWon;
        myBestHandName.text = GetBestHandWinString(info.bestHand);
        myDP.overrideSprite = info.dp;
         setMyCards(info.bestHandCards);
        SetMyMileStones(info.achievements);
	}


    void setMyCards(string[] cards)
    {

        // Indexes myBestHand by card position, so cards.Length must not exceed the slot count;
        // slots beyond cards.Length keep their old sprites.
        for (int i = 0; i < cards.Length; i++)
        {
            // Each card code is appended to the cards_thumbnail folder to form a Resources sprite
            // path.
            myBestHand[i].overrideSprite = Resources.Load<Sprite>("cards_thumbnail/" + cards[i]);
        }
    }

    /// <summary>
    /// Coroutine form of a sprite load into an Image; it runs only when started with
    /// StartCoroutine.
    /// </summary>
    IEnumerator loadImageAsync(string path, Image img)
    {
        Sprite sprite = null;
        sprite = Resources.Load<Sprite>(path);

        while (sprite == null)
            yield return new WaitForEndOfFrame();

        img.overrideSprite = sprite;
    }

    /// <summary>
    /// For each achievement, scans the container's direct children for a Milestones component with
    /// the same id and updates the first match. Keys with no matching child are skipped, and
    /// children whose id is absent keep their previous values. Every child must carry a Milestones
    /// component.
    /// </summary>
    void SetMyMileStones(IDictionary<string, int> milstones)
    {
        foreach (var item in milstones)
        {
            foreach (var go in myMileStonesContainer)
            {
                if (((Transform)go).GetComponent<Milestones>().id == item.Key)
                {
                    ((Transform)go).GetComponent<Milestones>().updateMilstones(item.Key, item.Value);
                    break;
                }
            }
        }
    }


   

    /// <summary>
    /// Turns the other player's fields back on first, since an earlier seat-0 update may have
    /// hidden them.
    /// </summary>
    void setPlayerProfile(ComparablePlayerProfileInfo info) {

         setPlayerDefaultVaue(true);



        playerName.text = info.name;
        playerBankroll.text ="$ "+ Utils.GetFormatedNumber(info.bankroll);
        playerLevel.text = "" + info.level;
        playerTotalHandsWon.text = info.totalHandsWon + "/" + info.totalHandsPlayed;
        playerWinningPercent.text = info.winningPercentage + "%";
        playerMaxChipsWon.text ="$ "+  Utils.GetFormatedNumber(info.maxChipsWon);
        playerAvgWinnings.text = "$ "+info.avgWinnings;
        playerHighestStakes.text = info.smallBlind + "/" + info.bigBlind;
        playerSitNGoWins.text = "" + info.sitNGoWon;
        playerBlackTieWins.text = "" + info.blackTieWon;
           playerMillionaireWins.text = "" + info.millionaireWon;
           playerBillionaireWins.text = "" + info.billionaireWon;
           playerBestHandName.text = GetBestHandWinString(info.bestHand);
           playerDP.overrideSprite = info.dp;
           setPlayerCards(info.bestHandCards);
           SetPlayerMileStones(info.achievements);
    }


    /// <summary>
    /// Same slot rules as setMyCards, applied to playerBestHand.
    /// </summary>
    void setPlayerCards(string[] cards)
    {

        for (int i = 0; i < cards.Length; i++)
        {
            playerBestHand[i].overrideSprite = Resources.Load<Sprite>("cards_thumbnail/" + cards[i]);
        }
    }

    /// <summary>
    /// Same matching as SetMyMileStones, against the other player's container.
    /// </summary>
    void SetPlayerMileStones(IDictionary<string, int> milstones)
    {
        foreach (var item in milstones)
        {
            foreach (var go in playerMileStonesContainer)
            {
                if (((Transform)go).GetComponent<Milestones>().id == item.Key)
                {
                    ((Transform)go).GetComponent<Milestones>().updateMilstones(item.Key, item.Value);
                    break;
                }
            }
        }
    }

    #region UIComponent implementation

    public void showUI(UIInfo uiInfo)
    {
        // Data is applied before activation, so OnEnable's position resets run after the new
        // content is set.
        updateUI(uiInfo);

        gameObject.SetActive(true);
    }

    public void hideUI(UIInfo uiInfo)
    {
        // The comparison view is closed too, so the next show starts without it.
        comparisonProfile.SetActive(false);
        gameObject.SetActive(false);
    }

    #endregion

    #region Getters_And_Setters

    public string Id {
        get {
            return ID;
        }
    }

    #endregion
    public void onWindowFocusGain(bool focus)
    {

    }

    public void showProfileBox(bool isOn)
    {
        // rectTrans may still be null if updateUI runs before Start.
        if (rectTrans == null) {
            rectTrans = GetComponent<RectTransform>();
        }
        if (isOn==true)
        {

            // Tweens only x, to the parent-space offset screenWidth/2 - width/2 converted to world
            // space; with screenWidth 1280 and width 400, that offset is 440.
            iTween.MoveTo(this.gameObject,iTween.Hash("x",transform.parent.TransformPoint(new Vector3((CanvasDimentions.screenWidth/2 - rectTrans.rect.width/2), 0, 0)).x, "time", 0.2f, "easeType", iTween.EaseType.easeInExpo));
        }
        else
        {
            // Hiding uses screenWidth/2 + width/2, so 1280 and 400 give 840, exactly one panel
            // width past the shown position.
            iTween.MoveTo(this.gameObject,iTween.Hash("x",transform.parent.TransformPoint(new Vector3((rectTrans.rect.width/2 + CanvasDimentions.screenWidth/2), 0, 0)).x, "time", 0.2f, "easeType", iTween.EaseType.easeInExpo));
        }
    }


    #region UI_Interacrions

    public void onClickComparison()
    {
        // Only reveals the comparison view; its content was already filled by updateUI.
        comparisonProfile.SetActive(true);
    }
    public void onClickBackOnComparisonProfile()
    {
        // Going back closes the comparison view and also slides the whole panel out.
        onClickCross();
    }

    public void onClickaddFrnd()
    {
        // Sends the other player's fbiD, taken from entry 0 of the latest info.
        uiRoot.invokeEventListener(new UserProfileAddFrndEvent(info.playersProfile[0].fbiD));
    }

    public void onClickCross()
    {
        comparisonProfile.SetActive(false);
        // Slides the panel off-screen but leaves the object active; hideUI is what deactivates it.
        showProfileBox(false);
    }

    public void buttonClickDownAnimation(GameObject obj)
    {
        // Shrinks the pressed object to 90% over half a second; buttonClickUpAnimation scales it
        // back to 1.
        iTween.ScaleTo(obj, iTween.Hash("x", .9f, "y", .9f, "time", .5f));
    }
    public void buttonClickUpAnimation(GameObject obj)
    {
        iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", .5f));
    }

    #endregion
    #endregion

	public void setAddFrndState(int state)
    {
        // Values other than the three constants leave the button unchanged.
        switch (state)
        {
            case DONT_SHOW:
                addFrndBtn.gameObject.SetActive(false);
                break;
            case FRIENDS:
                addFrndBtn.gameObject.SetActive(true);
                addFrndBtn.interactable = false;
                addFrndTxt.text = "FRIENDS";
                break;
            case ADD_FRIENDS:
                addFrndBtn.gameObject.SetActive(true);
                addFrndBtn.interactable = true;
                addFrndTxt.text = "ADD FRIEND";
                break;
        }
    }

    /// <summary>
    /// Maps a BestHand.hand value, stored as an int in ComparablePlayerProfileInfo.bestHand, to a
    /// caption; any value without a case gives "Not won yet".
    /// </summary>
    public static string GetBestHandWinString(int bestHandWin)
    {
        switch (bestHandWin)
        {
            case (int)BestHand.hand.HIGH_CARD:
                return "Won by High Card";
            case (int)BestHand.hand.PAIR:
                return "Won by a Pair";
            case (int)BestHand.hand.TWO_PAIR:
                return "Won by two Pair";
            case (int)BestHand.hand.THREE_OF_A_KIND:
                return "Won by three of a kind";
            case (int)BestHand.hand.STRAIGHT:
                return "Won by Straight";
            case (int)BestHand.hand.FLUSH:
                return "Won by Flush";
            case (int)BestHand.hand.FULL_HOUSE:
                return "Won by Full House";
            case (int)BestHand.hand.FOUR_OF_A_KIND:
                return "Won by four of a kind";
            case (int)BestHand.hand.STRAIGHT_FLUSH:
                return "Won by Straight Flush";
            default:
                return "Not won yet";

        }
    }
}

/// <summary>
/// Passed to the dialog's showUI or updateUI; entry 0 of playersProfile is the other player, entry
/// 1 is the local player, and seatIndex 0 means only the local column is filled.
/// </summary>
public struct UserProfileComparisonDialogInfo : UIInfo
{
    public int seatIndex;
    public ComparablePlayerProfileInfo [] playersProfile;

    public UserProfileComparisonDialogInfo(int seatIndex, ComparablePlayerProfileInfo[] playersProfile)
    {
        this.seatIndex = seatIndex;
        this.playersProfile = playersProfile;
    }

    public string Id
    {
        get
        {
            return UserProfileComparisonDialog.ID;
        }
    }
}

/// <summary>
/// Carries no data; its type alone tells updateUI to mark the add-friend button as FRIENDS.
/// </summary>
public struct AddFriendBtnStateChangeInfo : UIInfo
{
    public string Id
    {
        get
        {
            return UserProfileComparisonDialog.ID;
        }
    }
}

/// <summary>
/// Stats for one column of the dialog; the constructor cuts two values to two decimals and derives
/// sample cards from bestHand.
/// </summary>
public struct ComparablePlayerProfileInfo
{
    public string name;
    public string fbiD;
    public double bankroll, maxChipsWon, avgWinnings, smallBlind, bigBlind;
    public int level, totalHandsWon, totalHandsPlayed, sitNGoWon, blackTieWon, millionaireWon, billionaireWon;
    public int bestHand;
    public float winningPercentage;
    public Sprite dp;

    public string[] bestHandCards;

    public IDictionary<string, int> achievements;

    /// <summary>
    /// One of DONT_SHOW, FRIENDS or ADD_FRIENDS; the dialog reads it only for entry 0.
    /// </summary>
    public int addFrndBtnState;

    public ComparablePlayerProfileInfo(string name, int bestHand, double bankroll, double maxChipsWon, double avgWinnings,
        double smallBlind, double bigBlind, int level, int totalHandsWon, int totalHandsPlayed, int sitNGoWon, int blackTieWon,
        int millionaireWon, int billionaireWon, float winningPercentage, Sprite dp, IDictionary<string, int> achievements, 
        string fbiD, int addFrndBtnState = UserProfileComparisonDialog.DONT_SHOW )
    {
        this.name = name;
        this.bestHand = bestHand;
        this.bankroll = bankroll;
        this.maxChipsWon = maxChipsWon;
        // Multiplying by 100 and casting to int drops the digits past two decimals toward zero:
        // 12.349 becomes 1234, then 12.34, and -1.239 becomes -123, then -1.23.
        int intAvgWinnings = (int)(avgWinnings * 100d);
        this.avgWinnings = intAvgWinnings / 100d;// round of the value upto 2 decimal places
        this.smallBlind = smallBlind;
        this.bigBlind = bigBlind;
        this.level = level;
        this.totalHandsWon = totalHandsWon;
        this.totalHandsPlayed = totalHandsPlayed;
        this.sitNGoWon = sitNGoWon;
        this.blackTieWon = blackTieWon;
        this.millionaireWon = millionaireWon;
        this.billionaireWon = billionaireWon;
        // The same two-decimal cut applies to the percentage: 56.789 becomes 5678, then 56.78.
        int value = (int)(winningPercentage * 100f);
        this.winningPercentage = (float)value / (float)100; // round of the value upto 2 decimal places
        this.dp = dp;
        this.fbiD = fbiD;
        this.achievements = achievements;

        bestHandCards = new string[5];
        this.addFrndBtnState = addFrndBtnState;

        // The shown cards are a fixed sample hand for the bestHand category, not cards the player
        // actually held.
        bestHandCards = getBestHandCards(bestHand);

    }


    /// <summary>
    /// Returns five card codes per hand category, later joined to the cards_thumbnail resource
    /// path; an unmatched category gives an array of five null entries.
    /// </summary>
    string[] getBestHandCards(int bestHandWin)
    {
        switch (bestHandWin)
        {
            case (int)BestHand.hand.HIGH_CARD:
                return new string[]{
                    "as","6s","td","3c","5h"
                };
            case (int)BestHand.hand.PAIR:
                return new string[]{
                    "as","ah","td","3c","5h"
                };
            case (int)BestHand.hand.TWO_PAIR:
                return new string[]{
                    "as","ah","td","tc","5h"
                };
            case (int)BestHand.hand.THREE_OF_A_KIND:
                return new string[]{
                    "as","ah","ad","3c","5h"
                };
            case (int)BestHand.hand.STRAIGHT:
                return new string[]{
                    "5s","6h","7d","8c","9h"
                };
            case (int)BestHand.hand.FLUSH:
                return new string[]{
                    "2s","6s","ts","qs","ks"
                };
            case (int)BestHand.hand.FULL_HOUSE:
                return new string[]{
                    "as","ah","ad","kc","kh"
                };
            case (int)BestHand.hand.FOUR_OF_A_KIND:
                return new string[]{
                    "as","ah","ad","ac","5h"
                };
            case (int)BestHand.hand.STRAIGHT_FLUSH:
                return new string[]{
                    "9s","ts","js","qs","ks"
                };
            default:
                return new string[5];

        }
    }
}

/// <summary>
/// Raised when the add-friend button is clicked; Id is always ON_CLICK_ADD_FRND, and fBiD names the
/// player to add.
/// </summary>
public struct UserProfileAddFrndEvent : UIEvent
{
    public const string ON_CLICK_ADD_FRND = "on click user profile add frnd";
    
    public string fBiD;

    public UserProfileAddFrndEvent(string fBiD)
    {
        this.fBiD = fBiD;
    }

    public string Id
    {
        get
        {
            return ON_CLICK_ADD_FRND;
        }
    }
}
}
