/*
 * Runs the turn timer. UpdateProgress sets the duration and picks one of two color palettes.
 * Update then drains the filled image from full to empty over that many seconds, shows the whole
 * seconds left and tints the bar by range. When the bar empties, it disables itself and hides the
 * player action UI and the HUD animation.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

namespace DalreTro.UI
{	
	public class ProgressBar : MonoBehaviour {

		[Serializable]
		public class ProgressBarColor {
			public Color color;
			[DualRange(0, 1)]
			public Vector2 range;
		}

		public Image progressBar;
		public Text progressText;
		private ProgressBarColor[] progressColors;
		public ProgressBarColor[] normalProgressColors;
		public ProgressBarColor[] againTurnProgressColors;

		private float progress;
		private float remainingProgress;

		private float revealOffset;

		private UIRoot uiRoot;
		private bool isTurnOnceAgain;

		void Awake() {
			uiRoot = GetComponentInParent<UIRoot> ();
		}

		// Use this for initialization
		void Start () {
			UpdateProgress (progress, isTurnOnceAgain);
			progressBar.type = Image.Type.Filled;
			progressBar.fillAmount = 0;
		}
		
		// Update is called once per frame
		void Update () {
			if (revealOffset < 1) {
				revealOffset += Time.deltaTime / progress;
				progressBar.fillAmount = 1 - revealOffset;
				remainingProgress -= Time.deltaTime;
				progressText.text = ((int)remainingProgress).ToString ();

				for (int i = 0; i < progressColors.Length; i++) {
					float min = progressColors [i].range.x;
					float max = progressColors [i].range.y;
					float deltaRaito = 1.0f / (max - min);
					// Blends toward a band's color by how far revealOffset is into its range: a
					// range of 0.5 to 1 at 0.75 lerps halfway.
					if (revealOffset >= min && revealOffset <= max) {
						progressBar.color = Color.Lerp (progressBar.color, progressColors [i].color, (revealOffset - min) * deltaRaito);
					}
				}

				if (revealOffset >= 1f) {
					revealOffset = 1;
					progressBar.fillAmount = 0;
					// This is looked up before SetActive(false), because GetComponentInParent
					// skips inactive objects.
					HudManager hudManager = GetComponentInParent<HudManager> ();
					gameObject.SetActive (false);

					//this line is written to ensure that if power up is active
					//and the turn is finished for power up player then we should hide
					//the player action ui
					UIManager.Instance.hideUI (PlayerActionInfo.NULL);
					hudManager.anim.Hide ();
				}
			}
		}

		public void UpdateProgress(float value, bool isTurnOnceAgain) {
			if (value >= 0) {
				this.isTurnOnceAgain = isTurnOnceAgain;

				if (isTurnOnceAgain) {
					progressColors = againTurnProgressColors;
				} else {
					progressColors = normalProgressColors;
				}

				// The extra second makes the truncated countdown start at value and end near 1:
				// value 10 first shows 10, and about 1 when the bar empties.
				remainingProgress = value + 1;
				revealOffset = 0;
				progress = value;
				gameObject.SetActive (value > 0);
			}
		}
	}
}
