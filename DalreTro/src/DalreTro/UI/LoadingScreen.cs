/*
 * Full-screen loading indicator: while it is active it spins loadingImg. showUI raises it above
 * its siblings, and hideUI hides it and moves it to the back. Any info passed to it is ignored.
 */
using UnityEngine;
using DalreTro.UI;

namespace DalreTro.UI
{
	public class LoadingScreen : MonoBehaviour , UIComponent {

		public const string ID = "loading screen";
		public Transform loadingImg;
        // Update is called once per frame
        void Update()
        {
            // Turns 180 degrees per second about its own centre, one full turn every two seconds.
            loadingImg.RotateAround(loadingImg.position, Vector3.back, 180 * Time.deltaTime);
        }

        public void updateUI(UIInfo uiInfo)
		{

		}
		public void showUI (UIInfo uiInfo)
		{
			this.gameObject.SetActive(true);
			this.transform.SetAsLastSibling();
		}
		public void hideUI(UIInfo uiInfo)
		{
			this.gameObject.SetActive(false);
			transform.SetAsFirstSibling();
		}
		public void onWindowFocusGain(bool focus) {}

        public string Id
        {
            get
            {
				return ID;
            }
        }
    }

	/// <summary>
	/// Carries no data, only the loading screen's id.
	/// </summary>
	public struct LoadingScreenInfo : UIInfo
	{
		public string Id
		{
			get
			{
				return LoadingScreen.ID;
			}
		}
	}
}
