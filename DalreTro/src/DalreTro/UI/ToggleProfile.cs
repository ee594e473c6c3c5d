/*
 * Slides a profile panel in and out with a Toggle. Awake records the panel's placed position as
 * on, moves it one width to the left as off and starts it there. OnClick, also reached through On
 * and Off, hides myProfile while the toggle is on and arms Update. Update then moves the panel
 * toward the matching position at toggleSpeed times 5000 units per second until it arrives.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI{
	[RequireComponent(typeof(Toggle))]
	public class ToggleProfile : MonoBehaviour
	{
		public RectTransform profile; 
		public Image myProfile;
		private Toggle toggle;
		private Vector2 offPosition;
		private Vector2 onPosition;
		private bool clicked = false;

		[Range(0.1f, 1.0f)]
		public float toggleSpeed = 0.5f;
		private float maxSpeed = 5000.0f;
		// Use this for initialization
		void Awake ()
		{
			float width = profile.rect.width;
			onPosition = profile.anchoredPosition;

			// The off x is minus the panel width, not on.x minus the width; a 400 wide panel rests
			// at x -400.
			offPosition = new Vector2 (-width, profile.anchoredPosition.y);
			profile.anchoredPosition = offPosition;


			toggle = GetComponent<Toggle> ();
		}

		// Update is called once per frame
		void Update ()
		{
			if (clicked) {
				if (toggle.isOn) {
					if (profile.anchoredPosition.x < onPosition.x) {
						// At toggleSpeed 0.5 and 60 frames per second, each step is 0.5 * 5000 /
						// 60, about 41.7 units. MoveTowards never overshoots, so the x comparison
						// ends and clicked clears.
						float taw = toggleSpeed * maxSpeed * Time.deltaTime; 
						profile.anchoredPosition = Vector2.MoveTowards (profile.anchoredPosition, onPosition, taw);
					} else {
						clicked = false;
					}
				} else if (profile.anchoredPosition.x > offPosition.x) {
					float taw = toggleSpeed * maxSpeed * Time.deltaTime;
					profile.anchoredPosition = Vector2.MoveTowards (profile.anchoredPosition, offPosition, taw);
				} else {
					clicked = false;
				}
			}
		}

		public bool isOn(){
			return toggle.isOn;
		}

		public void On() {
			// Returns early when already on, so the slide is not restarted; Off does the same for
			// the off state.
			if (toggle.isOn) {
				return;
			}
			toggle.isOn = true;
			OnClick ();
		}

		public void Off() {
			if (!toggle.isOn) {
				return;
			}
			toggle.isOn = false;
			OnClick ();
		}

		public void OnClick ()
		{
			myProfile.gameObject.SetActive (!toggle.isOn);
			clicked = true;
		}
	}

}
