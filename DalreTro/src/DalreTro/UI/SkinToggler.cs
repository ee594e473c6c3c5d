/*
 * Marks this skin swatch as chosen by showing its own Image and hiding the three other swatch
 * Images, then passes the chosen article's TabProperty to EditAvatarScreenManager.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class SkinToggler : MonoBehaviour 
	{
		public GameObject skin_1;
		public GameObject skin_2;
		public GameObject skin_3;
		public EditAvatarScreenManager manager; 

		public void onClickSkin()
		{
			// Nothing happens when this Image is already shown, so clicking again, or
			// EditAvatarScreenZone selecting the current skin, does not notify the manager a
			// second time.
			if (! this.GetComponent<Image>().enabled)
			{
				this.GetComponent<Image>().enabled = true; 
				skin_1.GetComponent<Image>().enabled = false; 
				skin_2.GetComponent<Image>().enabled = false; 
				skin_3.GetComponent<Image>().enabled = false;

				TabProperty tab = this.GetComponent<TabProperty>(); 
				manager.onClickArticle(tab.articleID , true); 
				manager.SetActualDressCode(tab , false , false); 
			}
		}
	}
}
