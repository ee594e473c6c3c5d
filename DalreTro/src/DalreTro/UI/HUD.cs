using UnityEngine.UI;
using UnityEngine;

namespace DalreTro.UI
{
	/// <summary>
	/// This class holds the references to the Heads up zone of the game:
	/// player profiles, action controls, dialogs and the invite buttons.
	/// </summary>
	public class HudZone : MonoBehaviour
	{
		/// <summary>
		/// ID for this Layout Zone. This ZoneID is used to subscribe to certian events
		/// </summary>
		public const string ID = "HEADS_UP_DISPLAY";
		
		/// <summary>
		/// Manager to open and close the Dialogs
		/// </summary>
		public SettingsManager settingManager;
		
		/// <summary>
		/// Current player index. This is to keep a tab on whose Turn is it
		/// to Play
		/// </summary>
		public int currentPlayerIndex;
		
		/// <summary>
		/// Player Profiles are for updating the player's profile. This profile is referenced to get the 
		/// betting amount and assign to the bottom and top monetary sections
		/// </summary>
		public PlayerProfile[] playerProfiles;
		
		/// <summary>
		/// Bottom action controls are individual for every player and it is assigned with a playerAction
		/// We use the playerInteractionButtons to Invoke the playerAction base on the user's inout.
		/// </summary>
		public PokerActionManager[] actionControls;
		
		/// <summary>
		/// Opacity alpha for show mode
		/// </summary>
		public float showProfileAlpha;
		
		/// <summary>
		/// Opacity alpha for hide mode
		/// </summary>
		public float hideProfileAlpha;
		
		/// <summary>
		/// Amount in the pot gameobject is cached here.
		/// So that we can modify the transform of this top amount section
		/// </summary>
		public GameObject potAmount;
		
		/// <summary>
		/// Amount in the potForSquareDevices
		/// </summary>
		public GameObject potAmountForSquareDevice;
		
		/// <summary>
		/// Chat Screen Button 
		/// </summary>
		public GameObject chatBtn;
		
		/// <summary>
		/// The dialog manager classes manages the hud.
		/// </summary>
		public HudDialogManager dialogManager;
		
		/// <summary>
		/// Holds the chat shown once a game is over. It is kept apart from chatManager, which lists
		/// friends, online users and players at the same table.
		/// </summary>
		public AfterGameChatManager afterGameChatManager;
		
		/// <summary>
		/// The Chat screen Manager classes manages lsit of users who are friends,
		/// online, or just playing on the same table
		/// </summary>		
		public ChatManager chatManager;
		
		/// <summary>
		/// Whiel waiting for players shows a message, if the player wat to start
		/// the game now, click on a button to start the game now
		/// </summary>
		public WaitingForPlayers waitingForPlayers;
		
		/// <summary>
		/// SitNGo Dropdown message.
		/// </summary>
		public SitNGoDropDownMsg sngDropDownMsg, hsmDropDownMsg;
		
		/// <summary>
		/// Hand strength meter.
		/// </summary>
		public HandStrengthMeter handStrengthMeter;
		
		/// <summary>
		/// Achievement drop down.
		/// </summary>
		public AchievementDropDown achievementDropDown;
		
		/// <summary>
		/// The pre emptive button's container.
		/// </summary>
		public Transform preEmptiveBtnsContainer;
		
		/// <summary>
		/// The TipDealer propmpt.
		/// </summary>
		public Transform waitingTipDealer;
		
		/// <summary>
		/// The TipDealer prompt dropdown.
		/// </summary>
		public TipDealerDropDown tipDealerDropDown;
		
		/// <summary>
		/// The TipDealerbutton.
		/// </summary>
		public GameObject tipDealerButton;
		
		/// <summary>
		/// The start now button is a button which is an opportunity to the player to
		/// start the game now. Since all the things happens according to the timer,
		/// this button serves as the start game now.
		/// </summary>
		public GameObject startNowBtn;
		
		/// <summary>
		/// The roomID.
		/// </summary>
		public Text roomID;
		
		/// <summary>
		/// The added as frenemy drop down.
		/// </summary>
		public AddedAsFrenemyDropDown addedAsFrenemyDropDown;
		
		/// <summary>
		/// The invite frnd button_1.
		/// </summary>
		public GameObject inviteFrndBtn_1;
		
		/// <summary>
		/// The invite frnd button_2.
		/// </summary>
		public GameObject inviteFrndBtn_2;
		
		/// <summary>
		/// The invite frnd button_3.
		/// </summary>
		public GameObject inviteFrndBtn_3;
		
		/// <summary>
		/// The invite frnd button_4.
		/// </summary>
		public GameObject inviteFrndBtn_4;


		/// <summary>
		/// Hides the invite friend button.
		/// </summary>
		public void hideInviteBtns(){
			// Turns off all four invite buttons whatever the seat state is. Any button left
			// unassigned in the inspector throws here and stops the remaining buttons from being
			// hidden, so keep all four wired.
			inviteFrndBtn_1.SetActive(false);
			inviteFrndBtn_2.SetActive(false);
			inviteFrndBtn_3.SetActive(false);
			inviteFrndBtn_4.SetActive(false);
		}
	}
	
	/// <summary>
	/// Sent when the connectivity status for the current player changes.
	/// </summary>
	public struct HudInfo : UIInfo 
	{
		/// <summary>
		/// Value true if online else value false if offline
		/// </summary>
		public bool isOnline;
		
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		public string Id
		{
			get
			{
				// Every HUD message returns the same zone ID, so they all reach the subscribers of
				// this zone and a receiver has to tell them apart by type, not by Id. Changing
				// HudZone.ID reroutes all of these messages at once.
				return HudZone.ID;
			}
		}
		
		/// <summary>
		/// Creates an instance of HudInfo object
		/// </summary>
		/// <param name="isOnline">True if online else false.</param>		
		public HudInfo(bool isOnline)
		{
			// Only the connectivity flag is carried. The receiver has to work out which player it
			// refers to, since no index is sent.
			this.isOnline = isOnline;
		}	
	}
	
	/// <summary>
	/// Sent when bet is updated
	/// </summary>
	public struct TableInfo : UIInfo
	{
		/// <summary>
		/// The amount in the pot
		/// </summary>
		public double potAmount;
		
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}
		
		/// <summary>
		/// Constructor for this struct
		/// </summary>
		/// <param name="potAmount">
		/// A <see cref="System.Double"/> indicating the betting amount
		/// </param>
		public TableInfo(double potAmount)
		{
			// The pot is carried as a double, so very large or fractional amounts can lose
			// precision. Keep that in mind when comparing or summing pot values.
			this.potAmount = potAmount;
		}		
	}
	
	/// <summary>
	/// Sent when Tip Dealer is successful.
	/// </summary>
	public struct TipDealerSuccessfullInfo : UIInfo
	{
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}		
	}
	
	/// <summary>
	/// Sent when Hand is Completed.
	/// </summary>
	public struct HandCompleteInfo : UIInfo
	{
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}		
	}
	
	/// <summary>
	/// Sent when New Hand is started.
	/// </summary>
	public struct NewHandStartedInfo : UIInfo
	{
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}		
	}
	
	/// <summary>
	/// Sent when player is no longer at the table.
	/// </summary>
	public struct ClearProfileInfo : UIInfo
	{
		/// <summary>
		/// Seat index, where player was occupying.
		/// </summary>
		public int seatIndex;

		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}

		/// <summary>
		/// Constructor for this struct
		/// </summary>
		/// <param name="seatIndex">Seat index, where player was occupying.</param>
		public ClearProfileInfo(int seatIndex)
		{
			// The seat index is sent as it was given. This struct does not convert it between the
			// server's 1-based and the client's 0-based numbering.
			this.seatIndex = seatIndex;
		}		
	}
	
	/// <summary>
	/// Player state info.
	/// </summary>
	public struct PlayerStateInfo : UIInfo
	{
		/// <summary>
		/// The is active.
		/// </summary>
		public bool isActive;
		
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}
		
		/// <summary>
		/// Constructor for this struct
		/// </summary>
		/// <param name="isActive">Is true, when player is sitting on table else false.</param>
		public PlayerStateInfo(bool isActive)
		{
			// Only a seated or not-seated flag is sent, with no seat index.
			this.isActive = isActive;
		}

		
	}
	
	
	/// <summary>
	/// Sent Updates the player's Money, Profile, and his last action for user display
	/// </summary>
	public struct ProfileInfo : UIInfo
	{
		/// <summary>
		/// Users Display picture for his FB id.
		/// </summary>
		public Sprite displayPicture;
		
		/// <summary>
		/// Index of the player in the seat. This is 1 indexed to servers
		/// while the client uses 0 indexed
		/// </summary>
		public int playerIndex;
		
		/// <summary>
		/// Players userName
		/// </summary>
		public string playerName;
		
		/// <summary>
		/// Players Money remaining whether in table or outside
		/// </summary>
		public double playerMoney;
		
		/// <summary>
		/// Player performs an action when its his/her turn to play
		/// </summary>
		public PlayerAction playerAction;
		
		/// <summary>
		/// flag to indicate if image is already fetched
		/// </summary>
		public bool isImageFetched;
		
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}
		
		/// <summary>
		/// Constructor with displayPicture
		/// </summary>
		/// <param name="displayPicture">Display picture.</param>
		/// <param name="playerIndex">Player index.</param>
		/// <param name="playerName">Player name.</param>
		/// <param name="playerMoney">Player money.</param>
		/// <param name="playerAction">Player action.</param>
		public ProfileInfo(Sprite displayPicture,
		                   int playerIndex,
		                   string playerName,
		                   double playerMoney,
		                   PlayerAction playerAction,
		                   bool isImageFetched=false)
		{
			// Every field has to be assigned in a struct constructor, which is why each overload
			// sets all six fields, including the defaults.
			this.displayPicture = displayPicture;
			this.playerIndex = playerIndex;
			this.playerName = playerName;
			this.playerMoney = playerMoney;
			this.playerAction = playerAction;
			// isImageFetched defaults to false in all three overloads, so a caller has to pass
			// true on purpose to show that the picture is already loaded.
			this.isImageFetched = isImageFetched;
		}
		
		/// <summary>
		/// Constructor without display picture
		/// </summary>
		/// <param name="playerIndex">Player index.</param>
		/// <param name="playerName">Player name.</param>
		/// <param name="playerMoney">Player money.</param>
		/// <param name="playerAction">Player action.</param>
		public ProfileInfo(int playerIndex, 
		                   string playerName,
		                   double playerMoney,
		                   PlayerAction playerAction,
		                   bool isImageFetched=false)
		{
			// Sending null tells the receiver that no picture comes with this update. A picture
			// can still arrive later through DisplayPicInfo.
			this.displayPicture = null;
			this.playerIndex = playerIndex;
			this.playerName = playerName;
			this.playerMoney = playerMoney;
			this.playerAction = playerAction;
			this.isImageFetched = isImageFetched;
		}
		
		/// <summary>
		/// Constructor without display picture and player action
		/// </summary>
		/// <param name="playerIndex">Player index.</param>
		/// <param name="playerName">Player name.</param>
		/// <param name="playerMoney">Player money.</param>
		public ProfileInfo(int playerIndex,
		                   string playerName,
		                   double playerMoney,
		     			   bool isImageFetched = false)
		{
			this.displayPicture = null;
			this.playerIndex = playerIndex;
			this.playerName = playerName;
			this.playerMoney = playerMoney;
			// PlayerAction.NULL marks that no action came with this update. It is not a real
			// action choice.
			this.playerAction = PlayerAction.NULL;
			this.isImageFetched = isImageFetched;
		}				
	}
	
	/// <summary>
	/// Sent When Fetching from FB the image as it can be updated at a later stage from the first load
	/// </summary>
	public struct DisplayPicInfo : UIInfo
	{
		/// <summary>
		/// Player's Facebook ID 
		/// </summary>
		public string fbID;
		
		/// <summary>
		/// index of the Player From serevr, 1 indicates that player is occupying the zeroth zeat
		/// </summary>
		public int playerIndex;
	
		/// <summary>
		/// The player's Display Picture URL. 
		/// </summary>
		public string imgURL;
		
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}
		
		/// <summary>
		/// Constructor for this struct
		/// </summary>
		/// <param name="fbID">String indicating the Player's FB.ID</param>
		/// <param name="playerIndex">0 indexed sea tplace indentifier indicating number of players arounf table</param>
		/// <param name="imgURL">main url to FB profile pic If the player has never logged in via FB then the profile set will be default image</param>
		public DisplayPicInfo(string fbID, int playerIndex, string imgURL)
		{
			// A player who never logged in through Facebook gets a default image according to the
			// parameter notes. Do not assume fbID is always filled in.
			this.fbID = fbID;
			// The field comment here says the index comes from the server and is 1-based, while
			// the parameter comment calls it 0-based. Check which numbering the sender uses before
			// you index into playerProfiles, because getting it wrong shifts the picture onto the
			// wrong seat by one.
			this.playerIndex = playerIndex;
			this.imgURL = imgURL;
		}
	}
	
	/// <summary>
	/// HUD Invite frnd button info.
	/// </summary>
	public struct HUDInviteFrndBtnInfo : UIInfo
	{
		/// <summary>
		/// Indicates whether player already join or not
		/// </summary>
		public bool isPlayerJoin;
		
		/// <summary>
		/// Seat index of the player.
		/// </summary>
		public int seatIndex;
		
		
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}
		
		/// <summary>
		/// Constructor for this struct
		/// </summary>
		public HUDInviteFrndBtnInfo(int seatIndex, bool isPlayerJoin)
		{
			// The seat index and the joined flag are stored in the opposite order to how they are
			// declared. Callers pass the seat first, as the constructor's parameter order shows.
			this.seatIndex = seatIndex;
			this.isPlayerJoin = isPlayerJoin;
		}
	}
	
	/// <summary>
	/// Offline player info.
	/// </summary>
	public struct OfflinePlayerInfo : UIInfo
	{
		/// <summary>
		/// The seat index.
		/// </summary>
		public int seatIndex;
		
		/// <summary>
		/// The is player a male
		/// </summary>
		public bool isMale;
		
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}
		
		/// <summary>
		/// Constructor for this struct
		/// </summary>
		public OfflinePlayerInfo(int seatIndex, bool isMale)
		{
			// isMale is carried together with the seat index so the receiver has per-seat data for
			// an offline seat.
			this.seatIndex = seatIndex;
			this.isMale = isMale;
		}
	}
	
	/// <summary>
	/// Sent to show users cards.
	/// </summary>
	public struct CardInfo : UIInfo
	{
		/// <summary>
		/// Index of the player in the seat. This is 1 indexed to servers
		/// while the client uses 0 indexed
		/// </summary>
		public int playerIndex;
		
		/// <summary>
		/// Card Index.
		/// </summary>
		public int cardIndex;
		
		/// <summary>
		/// Sprite of the card.
		/// </summary>
		public Sprite sprite;
		
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}
		
		/// <summary>
		/// Constructor for the struct
		/// </summary>
		/// <param name="playerIndex">Player index.</param>
		/// <param name="cardIndex">Card index.</param>
		/// <param name="sprite">Sprite.</param>
		public CardInfo(int playerIndex, int cardIndex, Sprite sprite)
		{
			// playerIndex follows the server's 1-based numbering noted on the field, so the
			// receiver subtracts one before using it as a 0-based seat. For example, server seat 1
			// maps to playerProfiles[0].
			this.playerIndex = playerIndex;
			this.cardIndex = cardIndex;
			this.sprite = sprite;
		}
	}
	
	/// <summary>
	/// Sent to update the Winner Name in a Poker Table.
	/// </summary>
	public struct WinnerInfo : UIInfo
	{
		/// <summary>
		/// Index of the player in the seat.
		/// </summary>
		public int playerIndex;
		
		/// <summary>
		/// Unique Id of the event
		/// </summary>
		/// <value>HudZone.ID</value>
		public string Id
		{
			get
			{
				return HudZone.ID;
			}
		}
		
		/// <summary>
		/// Constructor for Winner Info.
		/// </summary>
		/// <param name="playerIndex">Player index.</param>
		public WinnerInfo(int playerIndex)
		{
			// The field comment does not say whether this index is 1-based or 0-based. Match it to
			// the numbering the sender uses, as with CardInfo.
			this.playerIndex = playerIndex;
		}
	}	
}
