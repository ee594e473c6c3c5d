/*
 * Shows a price in priceTxt as the symbol, one space and the price string, for example "$ 0.99".
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class PriceLocalization : MonoBehaviour
    {
        public Text priceTxt;
        public string sku;

        public void SetLocalizePrice(string symbol, string price)
        {
            priceTxt.text = symbol + " " + price;
        }
    }
}
