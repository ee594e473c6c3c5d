/*
 * Fills eight store offer tabs from an array of IAP offers. Each offer's product ID picks a fixed
 * tab index, from the five-billion SKU at 0 down to the fifty-thousand SKU at 7. At that index it
 * sets the multiplier label, the claimed slider and the percentage label. The three inspector
 * arrays are used in parallel and need at least eight entries each. Offers with other product IDs
 * are skipped. Tabs with no matching offer keep their earlier values, and if two offers share an
 * ID, the later one wins.
 */
using com.zalrenix.dalretro.data;


using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class StoreOfferTabsManager : MonoBehaviour
    {
        public Text[] multiplierTextBoxs;
        public Slider[] claimedSliders;
        public Text[] slidersPerc;

        public void UpdateMultiplierTextboxs(CasinoData.IAPOffer[] iapOffers)
        {
            // A null array throws here; an empty array leaves every tab as it was.
            int len = iapOffers.Length;
            CasinoData.IAPOffer offer;
            float percetage = 0f;

            for (int i=0; i < len; i++)
            {
                offer = iapOffers [i];
                // claimedPercentage runs on a 0 to 100 scale; dividing by 100 gives the slider
                // value, so 45 becomes 0.45, which fills 45% of a slider ranged 0 to 1.
                percetage = offer.claimedPercentage/100f;

                // Product IDs are compared with StoreZone's "iap_"-prefixed SKU constants, not the
                // unprefixed ones.
                switch (offer.productID)
                {
                    case (StoreZone.STORE_SKU_FIVE_BILLION):
                        {
                             // The multiplier is shown with an X suffix, so 3 becomes "3X".
                             multiplierTextBoxs [0].text = offer.multiplier + "X";
                             claimedSliders [0].value = percetage;
                             // The label multiplies the fraction back by 100, so 0.45 shows as
                             // "45% CLAIMED".
                             slidersPerc [0].text = (percetage*100f) + "% CLAIMED";
                        }
                        break;
                    case (StoreZone.STORE_SKU_ONE_BILLION):
                        {
                             multiplierTextBoxs [1].text = offer.multiplier + "X";
                             // These branches recompute the same fraction already held in
                             // percetage.
                             claimedSliders [1].value = (offer.claimedPercentage/100f);
                             slidersPerc [1].text = (percetage*100f) + "% CLAIMED";
                        }
                        break;
                    case (StoreZone.STORE_SKU_TWO_HUNDRED_MILLION):
                        {
                             multiplierTextBoxs [2].text = offer.multiplier + "X";
                             claimedSliders [2].value = (offer.claimedPercentage/100f);
                             slidersPerc [2].text = (percetage*100f) + "% CLAIMED";
                        }
                        break;
                    case (StoreZone.STORE_SKU_TWENTY_MILLION):
                        {
                             multiplierTextBoxs [3].text = offer.multiplier + "X";
                             claimedSliders [3].value = (offer.claimedPercentage/100f);
                             slidersPerc [3].text = (percetage*100f) + "% CLAIMED";
                        }
                        break;
                    case (StoreZone.STORE_SKU_TWO_MILLION):
                        {
                             multiplierTextBoxs [4].text = offer.multiplier + "X";
                             claimedSliders [4].value = (offer.claimedPercentage/100f);
                             slidersPerc [4].text = (percetage*100f) + "% CLAIMED";
                        }
                        break;
                    case (StoreZone.STORE_SKU_ONE_MILLION):
                        {
                             multiplierTextBoxs [5].text = offer.multiplier + "X";
                             claimedSliders [5].value = (offer.claimedPercentage/100f);
                             slidersPerc [5].text = (percetage*100f) + "% CLAIMED";
                        }
                        break;
                    case (StoreZone.STORE_SKU_TWO_HUNDRED_K):
                        {

                             multiplierTextBoxs [6].text = offer.multiplier + "X";
                             claimedSliders [6].value = (offer.claimedPercentage/100f);
                             slidersPerc [6].text = (percetage*100f) + "% CLAIMED";
                        }
                        break;
                    case (StoreZone.STORE_SKU_FIFTY_K):
                        {
                             multiplierTextBoxs [7].text = offer.multiplier + "X";
                             claimedSliders [7].value = (offer.claimedPercentage/100f);
                             slidersPerc [7].text = (percetage*100f) + "% CLAIMED";
                        }
                        break;

                }
            }
        }
    }
}
