/*
 * Signs the player in according to CasinoData's game mode, as a Facebook, guest or offline user,
 * and fills UserInfo with the resulting id, name and country. Callers register a completion
 * callback in handleAuth. Each successful path ends in invokeListner, which fires every registered
 * callback once and then clears them. Failed Facebook login or profile fetch shows the launch
 * screen again without calling any callback, so the registered callbacks wait for a later success.
 */
using UnityEngine;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.fb;
using com.zalrenix.dalretro.util;
using DalreTro.UI;
using DalreTro.Server;
using UnityEngine.Events;
using Facebook.Unity;

namespace com.zalrenix.dalretro.casino
{
	public class AuthManager : MonoBehaviour, ICasino, ILogIn
	{
		UnityEvent authEvent = new UnityEvent ();

		public AuthManager ()
		{
		}

		void Start ()
		{
			
		}

		/// <summary>
		/// In offline mode the Facebook SDK is not initialized; otherwise loginFB forces the
		/// Facebook path whatever the current game mode.
		/// </summary>
		public void handleAuth (UnityAction onAuthCompleted, bool loginFB = false)
		{
			authEvent.AddListener (onAuthCompleted);
			if (CasinoData.Instance.gameMode == GameMode.OFFLINE) {
				HandleLogIn ();
			} else {
				FbUtil.Instance.Init (() => {
				
					if (loginFB) {
						onFbLogIn ();
					} else {
						HandleLogIn ();
					}
				});
			}
		}

		public void HandleLogIn ()
		{
			switch (CasinoData.Instance.gameMode) {
			case GameMode.FB:
				onFbLogIn ();
				break;
			case GameMode.GUEST:
				onGuestLogIn ();
				break;
			case GameMode.OFFLINE:
				onOfflineLogin ();
				break;
			}
		}

		void invokeListner ()
		{
			authEvent.Invoke ();
			authEvent.RemoveAllListeners ();
		}

		private void onFbLogIn ()
		{
			FbUtil.Instance.Init (() => {
				if (FbUtil.Instance.IsLoggedIn) {
					FetchMyInfo ();
				} else {
					FbUtil.Instance.Login ((result) => {
						if (!FB.IsLoggedIn) {
							CDebug.Error (" Login in Fb Failed ");
							UIManager.Instance.showUI (ScreenInfo.LaunchScreenInfo(false));
						} else {
							FetchMyInfo ();
						}
					
					});	
				}

			});

		}

		/// <summary>
		/// Reads the profile, marks the game mode as FB, and only after the picture request
		/// returns, with or without a texture, fires the callbacks.
		/// </summary>
		private void FetchMyInfo ()
		{
			FB.API ("/me?fields=id,first_name,email", HttpMethod.GET, (IGraphResult graphResult) => {
				// On error no listener is invoked; the launch screen is shown again.
				if (graphResult.Error != null) {
					CDebug.Error (graphResult.Error);
					UIManager.Instance.showUI (ScreenInfo.LaunchScreenInfo(false));
				} else {
					UserInfo uInfo = UserInfo.Instance;

					uInfo.authId = AccessToken.CurrentAccessToken.UserId;
					uInfo.selectedAuthType = AuthType.FB;
					uInfo.playerInfo.country = uInfo.deviceCountry;
					uInfo.playerInfo.playerName = (string)graphResult.ResultDictionary ["first_name"];

					// Email is optional in the Graph result; first_name is read without such a
					// check.
					if (graphResult.ResultDictionary.ContainsKey ("email")) {
						uInfo.eMailId = (string)graphResult.ResultDictionary ["email"];
					}

					CasinoData.Instance.gameMode = GameMode.FB;
					FB.API ("/me/picture?type=large", HttpMethod.GET, (IGraphResult userImageResult) => {
						if (userImageResult.Texture != null) {
							uInfo.playerInfo.image = FbUtil.Instance.GetSpriteFromTexture (userImageResult.Texture);
						}
						invokeListner ();

					});
				}
				
			}
			);
		}

		private void onGuestLogIn ()
		{
			UserInfo uInfo = UserInfo.Instance;
			uInfo.authId = uInfo.deviceUniqueId;
			uInfo.selectedAuthType = AuthType.GUEST;
			uInfo.playerInfo.country = uInfo.deviceCountry;
			// The name uses the last four characters of the device id, e.g. id "a1b2c3d4" gives
			// "Guest_c3d4"; an id shorter than four characters makes Substring throw.
			string playerName = AuthType.GUEST_DEFAULT_PREFIX + "_" + uInfo.authId.Substring (uInfo.authId.Length - 4);
			uInfo.playerInfo.playerName = playerName;
			invokeListner ();
		}

		/// <summary>
		/// Same as guest login, including the GUEST auth type.
		/// </summary>
		void onOfflineLogin ()
		{
			UserInfo uInfo = UserInfo.Instance;
			uInfo.authId = uInfo.deviceUniqueId;
			uInfo.selectedAuthType = AuthType.GUEST;
			uInfo.playerInfo.country = uInfo.deviceCountry;
			string playerName = AuthType.GUEST_DEFAULT_PREFIX + "_" + uInfo.authId.Substring (uInfo.authId.Length - 4);
			uInfo.playerInfo.playerName = playerName;
			invokeListner ();

		}

	}
}
