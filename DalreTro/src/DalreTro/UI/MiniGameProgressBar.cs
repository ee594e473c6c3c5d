/*
 * Defines four payload structs for a double-or-nothing screen and a countdown bar that drains over
 * a set number of seconds. Each struct carries plain values and reports the same Id string.
 * UpdateProgress sets the duration and shows or hides the bar. Update then empties the fill,
 * counts down the shown seconds and tints the bar by phase. When time runs out the bar hides
 * itself and raises an "on time complete" event through the UIRoot found in Awake.
 */
using UnityEngine;
using UnityEngine.UI;
namespace DalreTro.UI
{
    public struct DoubleOrNothingWinningMultiplesInfo : UIInfo
    {
        public float winByCard;
        public float winBySuit;
        public float winByColor;

        public DoubleOrNothingWinningMultiplesInfo(float winByCard, float winBySuit, float winByColor)
        {
            this.winByCard = winByCard;
            this.winBySuit = winBySuit;
            this.winByColor = winByColor;
        }

        /// <summary>
        /// All four info structs return this identical Id string.
        /// </summary>
        public string Id
        {
            get
            {
                return "double or nothing game screen";
            }
        }
    }
    public struct DoubleOrNothingBtnsInfo : UIInfo
    {
        public Sprite dp;
        public float time;

        public DoubleOrNothingBtnsInfo(Sprite dp, float time)
        {
            this.dp = dp;
            this.time = time;
        }

        public string Id
        {
            get
            {
                return "double or nothing game screen";
            }
        }
    }

    public struct DoubleOrNothingWinningInfo : UIInfo
    {
        public double winningAmount;
        public bool isWon;
        public int winningType;
        public float time;

        public DoubleOrNothingWinningInfo(double winningAmount, bool isWon, int winningType, float time)
        {
            this.winningAmount = winningAmount;
            this.isWon = isWon;
            this.winningType = winningType;
            this.time = time;
        }

        public string Id
        {
            get
            {
                return "double or nothing game screen";
            }
        }
    }

    public struct DoubleOrNothingBetAmountInfo : UIInfo
    {
        public double betAmt;
        
        public DoubleOrNothingBetAmountInfo(double betAmt)
        {
            this.betAmt = betAmt;
        }

        public string Id
        {
            get
            {
                return "double or nothing game screen";
            }
        }
    }
    public class MiniGameProgressBar : MonoBehaviour
    {
        public Image progressBar;
        public Text progressText;
        public ProgressBarColor[] progressColors;
        [System.Serializable]
        public class ProgressBarColor
        {
            public Color color;
            [DualRange(0f, 1f)]
            public Vector2 range;
        }
        /// <summary>
        /// Countdown length in seconds; it divides each frame step in Update.
        /// </summary>
        private float progress;
        /// <summary>
        /// Seconds left, started one above the duration so the truncated display begins at the full
        /// count.
        /// </summary>
        private float remainingProgress;
        /// <summary>
        /// Fraction of the countdown elapsed, from 0 to 1; at 1 Update stops working.
        /// </summary>
        private float revealOffset;
        private UIRoot uiRoot;
        
        private void Awake()
        {
            // Cached once, because OnTimeComplete needs it after the countdown ends.
            uiRoot = GetComponentInParent<UIRoot>();
        }
        private void Start()
        {
            // Applies whatever duration is stored; with the default of 0 this hides the bar.
            UpdateProgress(progress);
            progressBar.type = Image.Type.Filled;
            progressBar.fillAmount = 0;
        }
        private void Update()
        {
            if (revealOffset < 1)
            {
                // With progress 4 at 60 fps, each frame adds about 0.004, so the fraction reaches
                // 1 after roughly 4 seconds.
                revealOffset += Time.deltaTime / progress;
                progressBar.fillAmount = 1 - revealOffset;
                remainingProgress -= Time.deltaTime;
                progressText.text = ((int)remainingProgress).ToString();

                for (int i = 0; i < progressColors.Length; i++)
                {
                    float min = progressColors[i].range.x;
                    float max = progressColors[i].range.y;
                    // Scales the elapsed fraction to 0–1 inside this color's range: for range
                    // 0.5–1 and offset 0.75, the blend factor is 0.5.
                    float divisor = (1 / (max - min));
                    if (revealOffset >= min && revealOffset <= max)
                    {
                        // Blends from the bar's current color each frame, so the tint moves
                        // gradually.
                        progressBar.color = Color.Lerp(progressBar.color, progressColors[i].color, ((revealOffset - min)) * divisor);
                    }
                }

                if (revealOffset >= 1)
                {
                    // Clamped so later frames skip the countdown block and the event fires once.
                    revealOffset = 1;
                    progressBar.fillAmount = 0;
                    gameObject.SetActive(false);
                    OnTimeComplete();
                }

            }
        }

        private void OnTimeComplete()
        {
            uiRoot.invokeEventListener(new DoubleOrNothingScreenEvent("on time complete"));
        }
        public void UpdateProgress(float value)
        {
            // Negative values are ignored and leave the current countdown untouched.
            if (value >= 0)
            {
                // For value 5 the text shows 5 at once, then 4 after one second.
                remainingProgress = value + 1;
                revealOffset = 0;
                progress = value;
                gameObject.SetActive(value > 0);
            }
        }
    }
}
