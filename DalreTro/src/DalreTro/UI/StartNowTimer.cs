/*
 * Runs a countdown shown as a shrinking fill on its Image plus a minutes:seconds label.
 * setStartTimer resets and starts it. Update advances it each frame. When the fill reaches zero,
 * Update stops the timer, shows 00:00 and raises PrivateTableTimerCompleteEvent. Pressing the
 * start button raises the same event type with a different message. Both paths hide the parent
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI{
	public class StartNowTimer : MonoBehaviour {

		private Image timerImg;
		public Text timer;

			bool startTimer;
		float totalTime;
		float timeElapsed;
		float remainingTime;

		private UIRoot uiRoot;

		void Awake(){
			uiRoot = GetComponentInParent<UIRoot> ();
		}
		void Start () {
			if (timerImg == null) {
				timerImg = GetComponent<Image>();
			}
		}

		void Update () {
			if(startTimer){
				timeElapsed+=Time.deltaTime;

				remainingTime = totalTime - timeElapsed;


				// Example: after 15 of 60 seconds the fill is 1 - 15/60 = 0.75.
				timerImg.fillAmount = 1-timeElapsed/totalTime;

				timer.text = getMinutes () + ":" + getSeconds ();

				// Completion is judged by the fill, not by remainingTime.
				if(timerImg.fillAmount <=0){
				
					setStartTimer(false,0);

					timer.text = "00:00";
					onTimerComplete();
				}
			}
		}

		string getMinutes(){
			// For 125 seconds remaining, minutes is 2 giving "02" and seconds is 125 % 60 = 5
			// giving "05", so the label reads 02:05.
			int min = (int)(remainingTime / 60);

			return "0" + min;
		}

		string getSeconds(){
			int seconds = (int)(remainingTime % 60);

			if (seconds < 10) 
			{
				return "0" + seconds;
			}
			return string.Empty + seconds;
		}

		public void setStartTimer(bool isStart, float time){
		
			// Looked up here as well because this can be called before Start has run.
			if (timerImg == null) {
				timerImg = GetComponent<Image>();
			}

			timerImg.fillAmount =1;

			startTimer = isStart;
			totalTime = time;
			timeElapsed = 0f;

			remainingTime = totalTime - timeElapsed;

			timer.text = getMinutes () + ":" + getSeconds ();

		}
		public void OnClickStartPrivateTable(){
			uiRoot.invokeEventListener (new PrivateTableTimerCompleteEvent("private table on click start button"));
			this.gameObject.transform.parent.gameObject.SetActive (false);
			Debug.Log ("on click start");
		}
		public void onTimerComplete(){
			uiRoot.invokeEventListener (new PrivateTableTimerCompleteEvent("private table start now timer complete"));
			this.gameObject.transform.parent.gameObject.SetActive (false);
			Debug.Log ("Time Complete");
		}
	}

}
