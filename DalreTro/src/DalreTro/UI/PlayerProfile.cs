using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	/// <summary>
	/// One seat's profile on the HUD: picture, name, chips, last action, cards, winner mark, turn
	/// timer and chat bubble. Tapping it asks for that player's profile.
	/// </summary>
	public class PlayerProfile : MonoBehaviour
	{
		/// <summary>
		/// Pictures downloaded for the seats, by seat index.
		/// </summary>
		public static Dictionary<int, Sprite> profileImgs = new Dictionary<int, Sprite>();

		public int seatIndex;
		public Image displayPic;
		public Sprite maleBotPic, femaleBotPic;
		public Text playerName, playerMoney, lastAction;
		public Image[] cards;
		public GameObject winner;
		public ProgressBar progressBar;
		public PopupManager chatPopup;

		private UIRoot uiRoot;

		void Awake()
		{
			uiRoot = GetComponentInParent<UIRoot>();
		}

		public void UpdateProfile(ProfileInfo info)
		{
			gameObject.SetActive(true);
			playerName.text = info.playerName;
			playerMoney.text = MoneyFormat.toMillionFormat(info.playerMoney);
			lastAction.text = info.playerAction.action == null ? string.Empty : info.playerAction.action.Replace('_', ' ').ToUpper();
			if (info.displayPicture != null) {
				SetPicture(info.displayPicture);
			}
		}

		public void SetPicture(Sprite picture)
		{
			displayPic.overrideSprite = picture;
			profileImgs[seatIndex] = picture;
		}

		public void SetBotPicture(bool isMale)
		{
			displayPic.overrideSprite = isMale ? maleBotPic : femaleBotPic;
		}

		public void SetAlpha(float alpha)
		{
			Color color = displayPic.color;
			color.a = alpha;
			displayPic.color = color;
		}

		public void ShowCard(int cardIndex, Sprite card)
		{
			cards[cardIndex].overrideSprite = card;
			cards[cardIndex].gameObject.SetActive(true);
		}

		public void ResetHand()
		{
			foreach (Image card in cards) {
				card.gameObject.SetActive(false);
			}
			winner.SetActive(false);
		}

		/// <summary>
		/// The seat is empty again: its hand, picture and profile are hidden.
		/// </summary>
		public void Clear()
		{
			ResetHand();
			profileImgs.Remove(seatIndex);
			gameObject.SetActive(false);
		}

		public void OnClickProfile()
		{
			HudManager.seatIndex = seatIndex;
			uiRoot.invokeEventListener(new PlayerProfileEvent(seatIndex));
		}
	}
}
