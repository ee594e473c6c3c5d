/*
 * Restyles an article tab when its toggle changes and passes the choice to
 * EditAvatarScreenManager. Switching on turns on the text effects and the buy button and shows bgs
 * 0 and 1; switching off turns them off and shows bgs 2 and 3.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class DressToggler : MonoBehaviour {

		public Text price;
		public Text buy;
		public Image priceBg;
		public Image buyBg;
		public Sprite[] bgs;

		public EditAvatarScreenManager manager;
		public Button buyBtn;

		public void onValueChange(bool isOn)
		{
			price.GetComponent<Gradient> ().enabled = isOn;
			price.GetComponent<Outline> ().enabled = isOn;
			buy.GetComponent<Gradient> ().enabled = isOn;
			buy.GetComponent<Outline> ().enabled = isOn;

			// The button is found by the child name "buy_btn" on every change, so that child must
			// keep this name.
			var btn = this.transform.FindChild ("buy_btn").GetComponent<Button> ();

			btn.interactable = isOn;

			// 0 pbg, 1 bbg, 2 picsb, 3 picsa

			if (isOn) {
				priceBg.overrideSprite = bgs [0];
				buyBg.overrideSprite = bgs [1];
			} else {
				priceBg.overrideSprite = bgs[2];
				buyBg.overrideSprite = bgs[3];
			}

			// Func Part

			if (isOn) {
				manager.onClickArticle (this.GetComponent<TabProperty> ().articleID, isOn);
			} else {
				// Deselection reaches the manager only for article types 1005 and 1007; for other
				// types nothing is sent.
				if (this.GetComponent<TabProperty> ().articleType == 1005 || this.GetComponent<TabProperty> ().articleType == 1007) { // Then reset to the default
					manager.onClickArticle (this.GetComponent<TabProperty> ().articleID, isOn);
				}
			}
		}
	}
}
