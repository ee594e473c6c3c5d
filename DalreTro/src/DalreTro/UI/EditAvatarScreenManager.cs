/*
 * Runs the avatar editor screen. updateUI passes an EditAvatarScreenInformation's outfit code to
 * both string manipulators, builds an EditAvatarScreenInfo from sManupulator's parsed slots, and
 * hands it to the zone. After that, info is the live state. onClickArticle updates info and
 * sManupulator when a tab is toggled. OnClickBuyOrUse relabels the button, then SetActualDressCode
 * updates info, refreshes the zone and updates aManupulator, which raises the purchase-or-use
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class EditAvatarScreenManager : MonoBehaviour, UIComponent {

		public const string ID = "edit avatar screen manager";
		public const int MALE = 0;
		public const int FEMALE = 1;
		private UIRoot uiRoot;
		public EditAvatarScreenZone zone;
		public StringManupulator sManupulator;
		public ActualClothesStringManupulator aManupulator;
		public Toggle gender;
		public DropDownAnim dropDown;

		/// <summary>
		/// Because info is a field, assignments such as info.maleDress.hatID change the stored
		/// struct itself, not a copy.
		/// </summary>
		private EditAvatarScreenInfo info;
		private EditAvatarScreenInformation information;
		bool isAwake = false;
		bool isDefaultDress = false;
		void Awake()
		{
			uiRoot = GetComponentInParent<UIRoot> ();
			isAwake = true;

		}

		/// <summary>
		/// The zone's toggles are disabled whenever this screen is disabled, hideUI included.
		/// </summary>
		void OnDisable()
		{
			zone.disableToggles();
		}

		public void onWindowFocusGain(bool focus)
		{
			uiRoot.invokeEventListener (new EditAvatarWindowFocusChangeEvent (focus));
		}

		public void updateUI(UIInfo uiInfo)
		{

			// Any other UIInfo type is ignored.
			if (uiInfo is EditAvatarScreenInformation) 
			{
				information = (EditAvatarScreenInformation)uiInfo;

				if (information.isPurchaseVarified) {
					// showUI calls this before activating the object, so Awake may not have run
					// yet and uiRoot is fetched here when needed.
					if(uiRoot == null)
						uiRoot = GetComponentInParent<UIRoot> ();
					uiRoot.invokeEventListener (new PurchaseVarifiedDoneEvent ());
					dropDown.startInAnim ();
				}

				// MALE switches the toggle on and FEMALE switches it off. Any other genderBit
				// leaves the toggle as it is and still takes the female branch below.
				if (information.genderBit == MALE) {
					gender.isOn = true;
				} else if (information.genderBit == FEMALE) {
					gender.isOn = false;
				}

				// Both manipulators must parse the code before info is built, because the IDs
				// below are read from sManupulator's slot arrays.
				this.sManupulator.setCode (information.code);
				this.aManupulator.setCode (information.code);


				// Only the chosen gender's dress struct is filled; the other one is default, so
				// all its IDs are 0.
				if (information.genderBit == MALE) {
					info = new EditAvatarScreenInfo(
						information.bankroll,
						information.genderBit,
						new DefaultDressMale(zone.getMaleDressIDFromERM(sManupulator.maleDressERM), zone.getMaleHatIDFromERM(sManupulator.maleHatERM),
							zone.getMaleGlassIDFromERM(sManupulator.maleGlassERM), zone.getMaleSkinIDFromERM(sManupulator.maleSkinERM)),
						information.dress, 
						information.skin, 
						information.capOrHairLong, 
						information.glassOrHairShort);
				} else {
					info = new EditAvatarScreenInfo (information.bankroll, 
						information.genderBit, 
						new DefaultDressFemale(zone.getfemaleDressIDFromERM(sManupulator.femaleDressERM), zone.getfemaleLongHairsIDFromERM(sManupulator.femaleLongHairsERM),
							zone.getfemaleShortHairsIDFromERM(sManupulator.femaleShortHairsERM), zone.getfemaleSkinIDFromERM(sManupulator.femaleSkinERM)),
						information.dress, 
						information.skin, 
						information.capOrHairLong, 
						information.glassOrHairShort);
				}

				zone.updateUI (info);
			}

		}

		public void showUI(UIInfo uiInfo)
		{
			updateUI (uiInfo);
			gameObject.SetActive (true);
			// Last sibling draws this screen above its siblings; hideUI moves it back to first.
			this.transform.SetAsLastSibling ();
		}

		public void hideUI (UIInfo uiInfo)
		{
			gameObject.SetActive (false);
			this.transform.SetAsFirstSibling ();
		}

		public void OnClickBackBtn()
		{
			uiRoot.invokeEventListener (new EditAvatarButtonsClickEvent (EditAvatarButtonsClickEvent.BACK_BTN_CLICK));
		}

		public void OnClickStoreBtn()
		{
			uiRoot.invokeEventListener (new EditAvatarButtonsClickEvent (EditAvatarButtonsClickEvent.STORE_BTN_CLICK));
		}

		public void onClickArticle(int id, bool isSelected)
		{
			// Clicks before Awake are ignored.
			if (!isAwake)
				return;

			// Types the zone does not map change nothing. This path updates only info and
			// sManupulator and does not refresh the zone.
			switch (zone.getTypeFromID (id)) {
			case EditAvatarScreenZone.ArticleType.MALE_DRESS:
				info.maleDress.clotheID = id;
				sManupulator.setMaleDressERM (zone.getMaleDressERMFromID (id));
				break;
			case EditAvatarScreenZone.ArticleType.MALE_HAT:
				// Deselecting a hat or glasses tab stores and applies ID 0 instead of the tab's
				// ID.
				if (!isSelected) {
					id = 0;
				}
				info.maleDress.hatID = id;
				sManupulator.setMaleHatERM (zone.getMaleHatERMFromID (id));
				break;
			case EditAvatarScreenZone.ArticleType.MALE_GLASSES:
				if (!isSelected) {
					id = 0;
				}
				info.maleDress.glassID = id;
				sManupulator.setMaleGlassERM (zone.getMaleGlassERMFromID (id));
				break;
			case EditAvatarScreenZone.ArticleType.MALE_SKIN:
				info.maleDress.skinID = id;
				sManupulator.setMaleSkinERM (zone.getMaleSkinERMFromID (id));
				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_DRESS:
				info.femaleDress.dressID = id;
				sManupulator.setFemaleDressERM (zone.getfemaleDressERMFromID (id));
				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_SKIN:
				info.femaleDress.skinID = id;
				sManupulator.setFemaleSkinERM (zone.getfemaleSkinERMFromID (id));
				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_LONG_HAIRS:
				// Long and short hair are exclusive, so choosing one sets the other's ID to 0.
				info.femaleDress.longHairsID = id;
				info.femaleDress.shortHairsID = 0;
				sManupulator.setFemaleLongHairsERM (zone.getfemaleLongHairsERMFromID (id));
				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_SHORT_HAIRS:
				info.femaleDress.shortHairsID = id;
				info.femaleDress.longHairsID = 0;
				sManupulator.setFemaleShortHairsERM (zone.getfemaleShortHairsERMFromID (id));
				break;
			}
		}

		public void OnClickBuyOrUse(Text txt)
		{			
			// The tab is found among the label's parents, so the label must sit under a
			// TabProperty.
			TabProperty tabProp = ((Component)txt).gameObject.GetComponentInParent<TabProperty> ();
			bool remove = false;
			bool isPurchase = false;
			string textValue = string.Empty;
			// The label is matched case-insensitively. "using" or an unknown label leaves both
			// flags false, so SetActualDressCode still reapplies the article as a non-purchase.
			if (txt.text.ToLower () == "buy") {
				remove = false;
				isPurchase = true;
				textValue = "buy";
			} else if (txt.text.ToLower () == "use") {
				remove = false;
				isPurchase = false;
				textValue = "use";
			} else if (txt.text.ToLower () == "remove") {
				remove = true;
				isPurchase = false;
				textValue = "remove";
			} else if (txt.text.ToLower () == "using") {
				//Do Noting
				remove = false;
				isPurchase = false;
				textValue = "using";
			}
			// SetText runs first and reads info.bankroll; SetActualDressCode then changes info and
			// raises the event.
			SetText (tabProp, txt, textValue);
			SetActualDressCode (tabProp, remove, isPurchase);
		}

		public void SetText(TabProperty property, Text text, string textValue)
		{
			if (!isAwake)
				return;

			int articleID = property.articleID;

			switch (zone.getTypeFromID (articleID)) {
			case EditAvatarScreenZone.ArticleType.MALE_DRESS:
				// A purchase relabels only when the bankroll covers the price. With bankroll 500,
				// a price of 600 leaves the label unchanged, while a price of 400 shows "USING".
				if ((textValue == "buy" && info.bankroll >= property.price) || textValue == "use") {
					text.text = "USING";
				}
				break;
			case EditAvatarScreenZone.ArticleType.MALE_HAT:
				// For hats and glasses, a successful buy or use shows "REMOVE"; removing shows
				// "USE" and switches the tab's Toggle off.
				if (textValue == "buy" && info.bankroll >= property.price) {
					text.text = "REMOVE";
				} else if (textValue == "use") {
					text.text = "REMOVE";
				} else if (textValue == "remove") {
					text.text = "USE";
					property.GetComponent<Toggle> ().isOn = false;
				}
				break;
			case EditAvatarScreenZone.ArticleType.MALE_GLASSES:
				if (textValue == "buy" && info.bankroll >= property.price) {
					text.text = "REMOVE";
				} else if (textValue == "use") {
					text.text = "REMOVE";
				} else if (textValue == "remove") {
					text.text = "USE";
					property.GetComponent<Toggle> ().isOn = false;
				}
				break;
			// Skin tabs get no label change.
			case EditAvatarScreenZone.ArticleType.MALE_SKIN:

				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_DRESS:
				if ((textValue == "buy" && info.bankroll >= property.price) || textValue == "use") {
					text.text = "USING";
				}
				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_SKIN:

				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_LONG_HAIRS:
				if ((textValue == "buy" && info.bankroll >= property.price) || textValue == "use") {
					text.text = "USING";
				}
				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_SHORT_HAIRS:
				if ((textValue == "buy" && info.bankroll >= property.price) || textValue == "use") {
					text.text = "USING";
				}
				break;
			}

		}

		public void SetActualDressCode(TabProperty property, bool remove, bool isPurchase)
		{
			if (!isAwake)
				return;
			int articleID = property.articleID;

			switch (zone.getTypeFromID (articleID)) {
			case EditAvatarScreenZone.ArticleType.MALE_DRESS:
				info.maleDress.clotheID = articleID;
				zone.updateUI (info);
				// aManupulator stores the slot and, once awake, rebuilds its code and raises the
				// event with this article ID and purchase flag.
				aManupulator.setMaleDressERM (zone.getMaleDressERMFromID (articleID), articleID, isPurchase);
				break;
			case EditAvatarScreenZone.ArticleType.MALE_HAT:
				if (remove) {
					// On removal, ID 0 is applied and is also the article ID carried by the event.
					articleID = 0;
				}
				info.maleDress.hatID = articleID;
				zone.updateUI (info);
				aManupulator.setMaleHatERM (zone.getMaleHatERMFromID (articleID), articleID, isPurchase);
				break;
			case EditAvatarScreenZone.ArticleType.MALE_GLASSES:
				if (remove) {
					articleID = 0;
				}
				info.maleDress.glassID = articleID;
				zone.updateUI (info);
				aManupulator.setMaleGlassERM (zone.getMaleGlassERMFromID (articleID), articleID, isPurchase);
				break;
			case EditAvatarScreenZone.ArticleType.MALE_SKIN:
				// Skin cases do not call zone.updateUI.
				info.maleDress.skinID = articleID;
				aManupulator.setMaleSkinERM (zone.getMaleSkinERMFromID (articleID), articleID, isPurchase);
				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_DRESS:
				info.femaleDress.dressID = articleID;
				zone.updateUI (info);
				aManupulator.setFemaleDressERM (zone.getfemaleDressERMFromID (articleID), articleID, isPurchase);
				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_SKIN:
				info.femaleDress.skinID = articleID;
				aManupulator.setFemaleSkinERM (zone.getfemaleSkinERMFromID (articleID), articleID, isPurchase);
				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_LONG_HAIRS:
				info.femaleDress.longHairsID = articleID;
				info.femaleDress.shortHairsID = 0;
				zone.updateUI (info);
				aManupulator.setFemaleLongHairsERM (zone.getfemaleLongHairsERMFromID (articleID), articleID, isPurchase);
				break;
			case EditAvatarScreenZone.ArticleType.FEMALE_SHORT_HAIRS:
				info.femaleDress.shortHairsID = articleID;
				info.femaleDress.longHairsID = 0;
				zone.updateUI (info);
				aManupulator.setFemaleShortHairsERM (zone.getfemaleShortHairsERMFromID (articleID), articleID, isPurchase);
				break;
			}
		}

		public void buttonClicDownkAnimation(GameObject obj)
		{
			// Shrinks the object to 0.9 over half a second; buttonClickUpAnimation scales it back
			// to 1. Only x and y are set.
			iTween.ScaleTo(obj, iTween.Hash(
				"x", 0.9f, 
				"y", 0.9f,
				"time", 0.5f));
		}

		public void buttonClickUpAnimation(GameObject obj)
		{
			iTween.ScaleTo(obj, iTween.Hash(
				"x", 1, 
				"y", 1,
				"time", 0.5f));
		}

		/// <summary>
		/// This is the same constant that EditAvatarScreenInformation.Id returns.
		/// </summary>
		public string Id {
			get {
				return ID;
			}
		}
	}

	public struct EditAvatarButtonsClickEvent : UIEvent
	{
		public const string BACK_BTN_CLICK = "back button click";
		public const string STORE_BTN_CLICK = "store btn click";

		private string mid;

		/// <summary>
		/// Id is the string passed in, such as BACK_BTN_CLICK or STORE_BTN_CLICK; a default value
		/// has a null Id.
		/// </summary>
		public EditAvatarButtonsClickEvent(string id)
		{
			this.mid = id;
		}

		public string Id {
			get {
				return mid;
			}
		}
	}

	public struct EditAvatarWindowFocusChangeEvent : UIEvent
	{
		public const string EDIT_AVATAR_WINDOW_FOUCS_CHANGE = "edit avatar window focus change";
		public bool focus;

		public EditAvatarWindowFocusChangeEvent(bool focus)
		{
			this.focus = focus;
		}

		public string Id {
			get {
				return EDIT_AVATAR_WINDOW_FOUCS_CHANGE;
			}
		}

	}

	public struct EditAvatarScreenInformation :UIInfo
	{
		/// <summary>
		/// Outfit code in the comma-and-'#' form that both manipulators parse.
		/// </summary>
		public string code;
		public double bankroll;
		public int genderBit;
		/// <summary>
		/// When true, updateUI raises PurchaseVarifiedDoneEvent and starts the drop-down animation.
		/// </summary>
		public bool isPurchaseVarified;
		public Article[] dress;
		public Article[] skin;
		public Article[] capOrHairLong;
		public Article[] glassOrHairShort;

		public EditAvatarScreenInformation(string code, double bankroll, int genderBit, bool isPurchaseVarified, Article[] dress, Article[] skin, Article[] capOrHairLong, Article[] glassOrHairShort)	{
			
			this.bankroll = bankroll;
			this.genderBit = genderBit;
			this.isPurchaseVarified = isPurchaseVarified;
			this.dress = dress;
			this.skin = skin;
			this.capOrHairLong = capOrHairLong;
			this.glassOrHairShort = glassOrHairShort;
			this.code = code;
		}

		public string Id {
			get {
				return (EditAvatarScreenManager.ID);
			}
		}
	}

	/// <summary>
	/// Each constructor fills one gender's dress struct and sets the other to default, so its IDs
	/// are 0.
	/// </summary>
	public struct EditAvatarScreenInfo
	{
		public double bankroll;
		public int genderBit;
		public DefaultDressMale maleDress;
		public DefaultDressFemale femaleDress;
		public Article[] dress;
		public Article[] skin;
		public Article[] capOrHairLong;
		public Article[] glassOrHairShort;

		public EditAvatarScreenInfo(double bankroll, int genderBit, DefaultDressMale maleDress, Article[] dress, Article[] skin, Article[] capOrHairLong, Article[] glassOrHairShort) {
			this.bankroll = bankroll;
			this.genderBit = genderBit;
			this.maleDress = maleDress;
			this.femaleDress = default(DefaultDressFemale);
			this.dress = dress;
			this.skin = skin;
			this.capOrHairLong = capOrHairLong;
			this.glassOrHairShort = glassOrHairShort;
		}

		public EditAvatarScreenInfo(double bankroll, int genderBit, DefaultDressFemale femaleDress, Article[] dress, Article[] skin, Article[] capOrHairLong, Article[] glassOrHairShort) {
			this.bankroll = bankroll;
			this.genderBit = genderBit;
			this.maleDress = default(DefaultDressMale);
			this.femaleDress = femaleDress;
			this.dress = dress;
			this.skin = skin;
			this.capOrHairLong = capOrHairLong;
			this.glassOrHairShort = glassOrHairShort;
		}
	}

	/// <summary>
	/// hatID and glassID are set to 0 when the item is deselected or removed.
	/// </summary>
	public struct DefaultDressMale {
		public int clotheID;
		public int hatID;
		public int glassID;
		public int skinID;
		public DefaultDressMale(int clotheID, int hatID, int glassID, int skinID) {
			this.clotheID = clotheID;
			this.hatID = hatID;
			this.glassID = glassID;
			this.skinID = skinID;
		}
	}

	/// <summary>
	/// Setting longHairsID or shortHairsID sets the other to 0.
	/// </summary>
	public struct DefaultDressFemale {
		public int dressID;
		public int longHairsID;
		public int shortHairsID;
		public int skinID;
		public DefaultDressFemale(int dressID, int longHairsID, int shortHairsID, int skinID) {
			this.dressID = dressID;
			this.longHairsID = longHairsID;
			this.shortHairsID = shortHairsID;
			this.skinID = skinID;
		}
	}


	/// <summary>
	/// Serializable, so Unity can store Article values in serialized fields and show them in the
	/// inspector.
	/// </summary>
	[System.Serializable]
	public struct Article
	{
		public int articleID;
		public int element;
		public int render;
		public int material;
		public int price;
		public string articleDesc;
		public bool isOwned;
		public int discount;

		public Article(int articleID, int element, int render, int material, int price, string articleDesc, bool isOwned, int discount)
		{
			this.articleID = articleID;
			this.element = element;
			this.render = render;
			this.material = material;
			this.price = price;
			this.articleDesc = articleDesc;
			this.isOwned = isOwned;
			this.discount = discount;
		}
	}

}
