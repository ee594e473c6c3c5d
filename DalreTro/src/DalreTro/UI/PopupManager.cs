/*
 * Shows a chat message popup that fades out and then hides itself. showUI takes the lifetime from
 * info.time, or from the inspector time when info.time is not positive.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class PopupManager : MonoBehaviour {

		public Text message;
		private Image img;
		[Range(1, 5)]
		public float time = 1;
		private float remainingTime;

		// Use this for initialization
		void Start () {
			img = GetComponent<Image> ();
		}
		
		// Update is called once per frame
		void Update () {
			if (remainingTime <= 0) {
				gameObject.SetActive (false);
			}
			else if (remainingTime > 0) {
				remainingTime -= Time.deltaTime;
				// Alpha equals the seconds left, so a 3 second popup fades from 3 to 0 before
				// Update disables it.
				img.color = new Color (img.color.r, img.color.g, img.color.b, remainingTime);
			}
		}

		public void updateUI(ChatMSGInfo info) {
			message.text = info.message;
		}

		public void showUI(ChatMSGInfo info) {
			gameObject.SetActive (true);
			updateUI (info);
			remainingTime = info.time > 0 ? info.time : time;
		}

		public void hideUI() {
			gameObject.SetActive (false);
		}
	}
}
