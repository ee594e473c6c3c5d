
/*
 * Defines the store's product identifiers in two families, with and without an "iap_" prefix.
 * Given a OnePF Inventory, it sends each PriceLocalization entry the localized currency code and
 * price value for its SKU.
 */
using OnePF;


using UnityEngine;

namespace DalreTro.UI
{
    public class StoreZone : MonoBehaviour
    {
        /// <summary>
        /// These prefixed IDs are the values StoreOfferTabsManager matches against offer product
        /// IDs.
        /// </summary>
        public const string STORE_SKU_FIVE_BILLION 	     = "iap_5000000000chips";
        public const string STORE_SKU_ONE_BILLION 	     = "iap_1000000000chips";
        public const string STORE_SKU_TWO_HUNDRED_MILLION = "iap_200000000chips";
        public const string STORE_SKU_TWENTY_MILLION      = "iap_20000000chips";
        public const string STORE_SKU_TWO_MILLION 	     = "iap_2000000chips";
        public const string STORE_SKU_ONE_MILLION 		 = "iap_1000000chips";
        public const string STORE_SKU_TWO_HUNDRED_K       = "iap_200000chips";
        public const string STORE_SKU_FIFTY_K             = "iap_50000chips";

        /// <summary>
        /// The same chip amounts without the "iap_" prefix.
        /// </summary>
        public const string SKU_FIVE_BILLION 	    = "5000000000chips";
        public const string SKU_ONE_BILLION 	    = "1000000000chips";
        public const string SKU_TWO_HUNDRED_MILLION = "200000000chips";
        public const string SKU_TWENTY_MILLION      = "20000000chips";
        public const string SKU_TWO_MILLION 		= "2000000chips";
        public const string SKU_ONE_MILLION 		= "1000000chips";
        public const string SKU_TWO_HUNDRED_K       = "200000chips";
        public const string SKU_FIFTY_K             = "50000chips";

        public PriceLocalization[] localizedArr;
        public GameObject waitingScreen;

        public void localizePrize(Inventory inventry)
        {
            foreach (PriceLocalization plc in localizedArr)
            {
                // Details are fetched before the HasDetails check and are used only when the
                // inventory has details for this SKU.
                SkuDetails skuDet = inventry.GetSkuDetails(plc.sku);

                // Entries whose SKU has no details are skipped, so they get no localized price
                // from this call.
                if(inventry.HasDetails(plc.sku))
                {
                    plc.SetLocalizePrice(skuDet.CurrencyCode, skuDet.PriceValue);
                }
            }
        }
    }
}
