/*
 * Counts down on a filled image. The bar starts full and empties linearly over progress seconds,
 * while the text shows the whole seconds left and the colour blends toward each progressColors
 * entry whose 0–1 range contains the elapsed fraction. StartTimer or upDateTimer activate the
 * object and set the duration, and enabling resets the elapsed fraction. When the fraction reaches
 * 1, the object deactivates, asks UIManager to hide with PlayerActionInfo.NULL and tells the
 * parent RejoinZone the timer completed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class ProgressBarTimer : MonoBehaviour {

        [System.Serializable]  
        public class ProgressBarColor
        {
            public Color color;
            [DualRange(0.0f, 1.0f)]
            public Vector2 range;
        }

        
        //progress bar image
        public Image progressBar;
        //progress text
        public Text progressText;
        //progress bar details colors
        public ProgressBarColor[] progressColors;

        //progress value
        private float progress = 0;
        //remaining progress value
        private float remainingProgress;
        //reveal offset value
        private float revealOffset;
        //the rejoin dialog
        private RejoinDialog dialog;
        //rejoin zone
        private RejoinZone zone;

        void Awake()
        {
            zone = GetComponentInParent<RejoinZone>();
        }

        void OnEnable(){

            UpdateProgress(progress);
            progressBar.type = Image.Type.Filled;
            progressBar.fillAmount = 0;
        }

        // Update is called once per frame
        void Update()
        {
            //timer has not finished yet
            if (revealOffset < 1)
            {
                // revealOffset is the elapsed fraction; with progress 10 and a 0.02 s frame it
                // grows by 0.002. A progress of 0 makes the step infinite, so the timer completes
                // on the first frame.
                revealOffset += Time.deltaTime / progress;
                progressBar.fillAmount = 1f - revealOffset;
                remainingProgress -= Time.deltaTime;
                progressText.text =  ((int)remainingProgress).ToString();

                for (int i = 0; i < progressColors.Length; i++)
                {
                    var points = progressColors[i].range;

                    var start = points.x;
                    var end = points.y;
                    var mult = 1f / (end - start);

                    if (revealOffset >= start && revealOffset <= end)
                    {
                        // Lerps from the current colour, so the blend compounds frame by frame;
                        // with a range of 0.5–1, a fraction of 0.75 gives a factor of (0.75-0.5)*2
                        // = 0.5.
                        progressBar.color = Color.Lerp(progressBar.color, progressColors[i].color, (revealOffset - start) * mult);
                    }
                }
                // Clamping to 1 keeps the countdown branch from running again until UpdateProgress
                // resets the fraction, which OnEnable does on the next activation.
                if (revealOffset >= 1)
                {
                    revealOffset = 1;
                    progressBar.fillAmount = 0;
                    gameObject.SetActive(false);
                    UIManager.Instance.hideUI(PlayerActionInfo.NULL);
                    zone.OnTimerComplete();
                }
            }
        }

        //update timer with new value
        public void upDateTimer(RejoinDialogInfo info,RejoinDialog dialog)
        {
            this.dialog = dialog;
            gameObject.SetActive(true);
            progress = remainingProgress = info.timer;
        }

        //start the timer
        public void StartTimer(int time)
        {
            gameObject.SetActive(true);
            progress = remainingProgress = time;
        }

        //update the progress bar
        public void UpdateProgress(float value)
        {
            if (value >= 0)
            {
                // The extra second makes the label start at the full count: for value 10,
                // remaining is 11 and the first frames show 10.
                remainingProgress = value + 1;
                progress = value;
                revealOffset = 0;
            }
        }


    }
}
