using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Advertisements;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.util;

namespace com.zalrenix.dalretro.ad
{
	/// <summary>
	/// Shows the rewarded video ads. Of the vendors in ADData only Unity Ads has an SDK in the game;
	/// its game id is the appID of its ADData.adVendorInfo entry (indexed by vendor id).
	/// </summary>
	public class ADManager : MonoBehaviour
	{
		// The reward an ad is watched for (ScreenManager.HandleADResult).
		public const int WATCH_AD_TYPE_GENERAL = ADData.REWARD_TYPE_AD_REWARD;
		public const int WATCH_AD_TYPE_SPIN_WHEEL = ADData.REWARD_TYPE_TIME_DEDUCTION;
		public const int WATCH_AD_TYPE_INCREASE_XP = ADData.REWARD_TYPE_INCREASE_XPS;
		public const int WATCH_AD_TYPE_HSM = ADData.REWARD_TYPE_HSM;

		public bool isADAvailable {
			get { return Advertisement.isInitialized && Advertisement.IsReady (); }
		}

		/// <summary>
		/// Called online once my_info has brought the vendor priority (vendor ids, best first).
		/// </summary>
		public void Init (string adVendorPriority)
		{
			CDebug.Casino.Log (" Ad vendor priority : " + adVendorPriority);
			InitUnityAds ();
		}

		public void ShowAD (UnityAction onDone)
		{
			ShowAD (WATCH_AD_TYPE_GENERAL, onDone);
		}

		/// <summary>
		/// Offline play never calls Init, so the first ad starts the SDK. onDone runs only for an ad
		/// watched to the end.
		/// </summary>
		public void ShowAD (int type, UnityAction onDone)
		{
			InitUnityAds ();
			if (!isADAvailable) {
				CDebug.Warn (" No ad ready for reward type " + type);
				return;
			}
			ShowOptions options = new ShowOptions ();
			options.resultCallback = (ShowResult result) => {
				if (result == ShowResult.Finished) {
					onDone ();
				} else {
					CDebug.Warn (" Ad " + result + " for reward type " + type);
				}
			};
			Advertisement.Show (options);
		}

		void InitUnityAds ()
		{
			if (Advertisement.isInitialized)
				return;
			ADVendorInfo[] vendors = ADData.Instance.adVendorInfo;
			Advertisement.Initialize (vendors.Length > ADData.UNITY_ADS ? vendors[ADData.UNITY_ADS].appID : string.Empty, false);
		}
	}
}
