/*
 * Shows a player's picture, name, level, chip count and VIP badge from a UserProfileInfo. Its Id
 * is empty, so UIManager's hierarchy scan never registers it, and callers must drive it directly.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class UserProfile : MonoBehaviour, UIComponent {
		public RectTransform vipBag;
		public Image dp;
		public Text nameText;
		public Text leveltext;
		public Text chipsText;

		#region UIComponent implementation

		public string Id {
			get {
				return string.Empty;
			}
		}

		#endregion

		// Use this for initialization
		void Awake () {

		}

		public void updateUI (UIInfo uiInfo)
		{
			// Any other info type leaves the display unchanged, though showUI still activates the
			// object.
			if (!(uiInfo is UserProfileInfo))
				return;

			UserProfileInfo userProfileInfo = (UserProfileInfo)uiInfo;
			vipBag.gameObject.SetActive (userProfileInfo.isVip);
			// overrideSprite changes what is drawn without replacing the Image's assigned sprite.
			dp.overrideSprite = userProfileInfo.dp;
			nameText.text = userProfileInfo.name;
			leveltext.text = userProfileInfo.level;
			chipsText.text = MoneyFormat.toMillionFormat (userProfileInfo.chips);
		}


		public void onWindowFocusGain (bool focus)
		{
		}

		public void showUI (UIInfo uiInfo)
		{
			updateUI (uiInfo);
			gameObject.SetActive (true);
		}

		public void hideUI (UIInfo uiInfo)
		{
			gameObject.SetActive (false);
		}

	}


	public struct UserProfileInfo:UIInfo {

		public Sprite dp;
		public string name;
		public string level;
		public long chips;
		public bool isVip;

		public UserProfileInfo(Sprite dp,string name,string level,long chips,bool isVip){
			this.dp = dp;
			this.name = name;
			this.level = level;
			this.chips = chips;
			this.isVip = isVip;
		}

		/// <summary>
		/// Matches the five-argument constructor with isVip set to false.
		/// </summary>
		public UserProfileInfo(Sprite dp,string name,string level,long chips){
			this.dp = dp;
			this.name = name;
			this.level = level;
			this.chips = chips;
			this.isVip = false;
		}

		public string Id {
			get {
				return string.Empty;
			}
		}
	}


}
