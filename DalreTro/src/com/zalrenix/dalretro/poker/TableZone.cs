/*
 * Holds a poker table's scene references (community cards, blind buttons, pot manager, seat zones)
 * and sets the table's felt texture on Awake from the user's game type. Most game types trigger an
 * asynchronous asset-bundle fetch that replaces the texture when it completes.
 */
using UnityEngine;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.assetBundles;

namespace com.zalrenix.dalretro.poker {
	public class TableZone : MonoBehaviour {
		public Transform communityCard;
		public Transform sbButton;
		public Transform bbButton;
		public TablePotManager tablePotManager;
		public SeatZone[] seatsZone;
		public Material tableMaterial;

		void Awake () {
			SetTableMaterial ();
		}

		void SetTableMaterial () {
			// The default texture is applied first, so the table is textured while any bundle
			// fetch is pending.
			tableMaterial.mainTexture = PokerData.Instance.tableTexture;

			// Each game type maps to a bundle index and asset index; "cash_games" and unrecognised
			// types keep the default texture.
			switch (UserInfo.Instance.gameType) {
			case "sng_billionaire":
				GetTableTexture (3, 0, tableMaterial);
				break;
			case "sng_millionaire":
				GetTableTexture (2, 1, tableMaterial);
				break;
			case "sit_and_go_game":
			case "pvt_table_sng":
				GetTableTexture (0, 1, tableMaterial);
				break;
			case "sng_black_tie":
				GetTableTexture (4, 0, tableMaterial);
				break;
			case "cash_games":
				tableMaterial.mainTexture = PokerData.Instance.tableTexture;
				break;
			case "double_or_nothing_game":
				GetTableTexture (1, 0, tableMaterial);
				break;
			default:
				tableMaterial.mainTexture = PokerData.Instance.tableTexture;
				break;
			}
		}

		public void GetTableTexture (int assetBundleIndex, int assetIndex, Material material) {
			// The AssetBundleManager is looked up on the object tagged "casino_managers", which
			// must exist; the loaded asset is cast to Texture in the callback.
			GameObject casinoManagers = GameObject.FindGameObjectWithTag ("casino_managers");
			AssetBundleManager assetBundleManager = casinoManagers.GetComponent<AssetBundleManager> ();
			assetBundleManager.GetAsset (new AssetBundleManager.AssetRequestInfo (assetBundleIndex, assetIndex, 1, new AssetBundleManager.OnFetchingComplete (delegate(Object asset) {
				material.mainTexture = (Texture)asset;
			})));
		}

		public int playerSeatsCount {
			get {
				// One fewer than the number of seat zones, e.g. 10 zones give 9.
				return seatsZone.Length - 1;
			}
		}

		public SeatZone dealerSeatZone {
			get {
				// Indexes seatsZone directly with PokerData's dealerSeatIndex, with no range
				// check.
				return seatsZone [PokerData.Instance.dealerSeatIndex];
			}
		}
	}
}
