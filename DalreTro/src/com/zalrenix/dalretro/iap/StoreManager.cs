using com.zalrenix.dalretro.data;
using DalreTro.UI;
using OnePF;
using UnityEngine;
using UnityEngine.UI;

namespace com.zalrenix.dalretro.iap
{
	/// <summary>
	/// The in-app store screen; StoreZone holds its pack prices and waiting screen. A pack is
	/// bought through OpenIAB, and only a purchase the store reports paid goes on, as
	/// PurchaseEvent, to be verified by the game server; the verified result comes back as
	/// PurchaseSuccessInfo.
	/// </summary>
	[RequireComponent(typeof(StoreZone))]
	public class StoreManager : MonoBehaviour, UIComponent
	{
		public const string ID = "inapp_store";

		public MiniProfile miniProfile;
		public Text bankroll;
		public GameObject offers;
		public StoreOfferTabsManager offerTabs;
		public StoreOfferHeaderManager offerHeader;

		private StoreZone zone;
		private UIRoot uiRoot;

		void Awake()
		{
			zone = GetComponent<StoreZone>();
			uiRoot = GetComponentInParent<UIRoot>();
			OpenIABEventManager.queryInventorySucceededEvent += zone.localizePrize;
			OpenIABEventManager.purchaseSucceededEvent += OnPurchaseSucceeded;
			OpenIABEventManager.purchaseFailedEvent += OnPurchaseFailed;
		}

		void OnDestroy()
		{
			OpenIABEventManager.queryInventorySucceededEvent -= zone.localizePrize;
			OpenIABEventManager.purchaseSucceededEvent -= OnPurchaseSucceeded;
			OpenIABEventManager.purchaseFailedEvent -= OnPurchaseFailed;
		}

		public string Id { get { return ID; } }

		public void onWindowFocusGain(bool focus)
		{
		}

		/// <summary>
		/// Opening the store also asks the billing service for the packs' local prices.
		/// </summary>
		public void showUI(UIInfo uiInfo)
		{
			gameObject.SetActive(true);
			transform.SetAsLastSibling();
			updateUI(uiInfo);
			string[] skus = new string[zone.localizedArr.Length];
			for (int i = 0; i < skus.Length; i++) {
				skus[i] = zone.localizedArr[i].sku;
			}
			OpenIAB.queryInventory(skus);
		}

		public void hideUI(UIInfo uiInfo)
		{
			offerHeader.StopTimer();
			gameObject.SetActive(false);
		}

		public void updateUI(UIInfo uiInfo)
		{
			if (uiInfo is StoreInfo) {
				StoreInfo info = (StoreInfo)uiInfo;
				miniProfile.updateProfileInfo(info.profile);
				bankroll.text = MoneyFormat.toMillionFormat(info.bankroll);
				offers.SetActive(info.isOfferAvailable);
				if (info.isOfferAvailable) {
					offerTabs.UpdateMultiplierTextboxs(info.iapOffers);
					offerHeader.InitTimer(info.endTime, info.startTime);
				}
			} else if (uiInfo is StoreInfoUpdate) {
				bankroll.text = MoneyFormat.toMillionFormat(((StoreInfoUpdate)uiInfo).bankroll);
			} else if (uiInfo is PurchaseSuccessInfo) {
				zone.waitingScreen.SetActive(false);
				bankroll.text = MoneyFormat.toMillionFormat(((PurchaseSuccessInfo)uiInfo).bankroll);
				UIManager.Instance.showUI(new PurchaseSuccessfulInfo());
			}
		}

		/// <summary>
		/// A pack's buy button, with that pack's SKU.
		/// </summary>
		public void OnClickBuy(string sku)
		{
			zone.waitingScreen.SetActive(true);
			OpenIAB.purchaseProduct(sku);
		}

		public void OnClickBack()
		{
			uiRoot.invokeEventListener(new StoreScreenEvents(StoreScreenEvents.BACK_BTN_CLICK));
		}

		private void OnPurchaseSucceeded(Purchase purchase)
		{
			uiRoot.invokeEventListener(new PurchaseEvent(purchase));
		}

		private void OnPurchaseFailed(int errorCode, string error)
		{
			zone.waitingScreen.SetActive(false);
		}

		public struct StoreInfo : UIInfo
		{
			public MiniProfileInfo profile;
			public double bankroll;
			public bool isOfferAvailable;
			public CasinoData.IAPOffer[] iapOffers;
			public long endTime, startTime;

			public StoreInfo(MiniProfileInfo profile, double bankroll, bool isOfferAvailable, CasinoData.IAPOffer[] iapOffers, long endTime, long startTime)
			{
				this.profile = profile;
				this.bankroll = bankroll;
				this.isOfferAvailable = isOfferAvailable;
				this.iapOffers = iapOffers;
				this.endTime = endTime;
				this.startTime = startTime;
			}

			public string Id { get { return ID; } }
		}

		public struct StoreInfoUpdate : UIInfo
		{
			public double bankroll;

			public StoreInfoUpdate(double bankroll)
			{
				this.bankroll = bankroll;
			}

			public string Id { get { return ID; } }
		}

		/// <summary>
		/// The server's verification result (0 is valid) and the bankroll after the purchase.
		/// </summary>
		public struct PurchaseSuccessInfo : UIInfo
		{
			public int value;
			public double bankroll;

			public PurchaseSuccessInfo(int value, double bankroll)
			{
				this.value = value;
				this.bankroll = bankroll;
			}

			public string Id { get { return ID; } }
		}
	}
}
