/*
 * Shows a pre-emptive move toggle's state using sprite pairs and text effects, and reports the
 * change to the parent UIRoot as a PreEmptiveMoveEvent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class PreEmptiveBtnToggler : MonoBehaviour {

		public const string NONE = "";
		public string btnType;
		public Image light;
		public Image btn;
		public Sprite[] lightImgs;
		public Sprite[] btnImgs;
		public Text text;

		private UIRoot root;

		void Awake() {
			root = GetComponentInParent<UIRoot> ();
		}

		public void OnToggleChange(bool isOn) {
			// Index 0 of both sprite arrays is the on look and index 1 the off look. Turning the
			// toggle off sends an empty move instead of btnType.
			if (isOn) {
				light.overrideSprite = lightImgs [0];
				btn.overrideSprite = btnImgs [0];
				text.GetComponent<Gradient> ().enabled = true;
				text.GetComponent<Outline> ().enabled = true;
				root.invokeEventListener (new PreEmptiveMoveEvent (btnType));
			} else {
				light.overrideSprite = lightImgs [1];
				btn.overrideSprite = btnImgs [1];
				text.GetComponent<Gradient> ().enabled = false;
				text.GetComponent<Outline> ().enabled = false;
				root.invokeEventListener (new PreEmptiveMoveEvent (string.Empty));
			}
		}
	}
}
