using UnityEngine;
using DalreTro.UI;
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.ui
{
	/// <summary>
	/// Root of the edit-avatar mannequin resource (ScreenManager.avatarMannequinName): one
	/// AvatarMannequin per avatar type, indexed like AvatarInfo.typeIndex. Only the player's current
	/// type is shown, and every call goes to that one.
	/// </summary>
	public class AvatarMannequinsManager : MonoBehaviour
	{
		public AvatarMannequin[] avatarMannequins;

		AvatarMannequin currentMannequin {
			get { return avatarMannequins[UserInfo.Instance.playerInfo.avatarInfo.typeIndex]; }
		}

		void Awake()
		{
			foreach (AvatarMannequin mannequin in avatarMannequins)
				mannequin.gameObject.SetActive(mannequin == currentMannequin);
		}

		/// <summary>
		/// Called before the type index changes; OnAvatarSwitch shows the new type after it.
		/// </summary>
		public void DisablePreviousAvatar()
		{
			currentMannequin.gameObject.SetActive(false);
		}

		public void OnAvatarSwitch()
		{
			currentMannequin.gameObject.SetActive(true);
		}

		public void OnClothesChanged(ArticleSelectedEvent.CHANGE_TYPE changedType, string avatarInfoTry)
		{
			currentMannequin.OnClothesChanged(changedType, avatarInfoTry);
		}

		public void UseDress(string avatarInfoUse)
		{
			currentMannequin.UseDress(avatarInfoUse);
		}

		public void OnPurchaseDone()
		{
			currentMannequin.OnPurchaseDone();
		}
	}
}
