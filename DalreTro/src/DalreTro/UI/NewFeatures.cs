/*
 * Runs a popup that offers a download. showUI resets the panels and, when given a
 * NewFeaturesDownloadInfo, stores the asset count and index. The skip and download buttons send a
 * NewFeaturesEvent carrying that index through the parent UIRoot. Later updateUI calls do one of
 * two things: a timeout switches to the timeout panel, and progress updates add up into the slider
 * until it fills and the object turns itself off. Each info struct below returns NewFeatures.ID as
 * its Id so that it reaches this popup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class NewFeatures : MonoBehaviour, UIComponent
    {
        public const string ID = "new featues";
        /// <summary>
        /// Found among the parents in Awake. The click handlers dispatch their events through it.
        /// </summary>
        private UIRoot uiRoot;
        public GameObject progressBar, popupPanel, timeOutPopup;
        public Slider downloadProgress;
        public Text progressPercent;
        /// <summary>
        /// Divisor for the summed progress. showUI sets it from a NewFeaturesDownloadInfo, and
        /// hideUI sets it to -1.
        /// </summary>
        int assetCount;
        /// <summary>
        /// Sent back in every NewFeaturesEvent so the listener can tell which asset the buttons
        /// refer to.
        /// </summary>
        int assetIndex;
        /// <summary>
        /// Running total of progress increments. Only reset() zeroes it; OnEnable leaves it as it
        /// is.
        /// </summary>
        float progress;
        /// <summary>
        /// Controls close(). It is true while an offer or a timeout is shown and false while
        /// progress updates arrive, so close() does nothing during a download.
        /// </summary>
        bool isClosable = false;

        // Use this for initialization
        void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }



        /// <summary>
        /// Restores the offer layout every time the object becomes active, whichever path activated
        /// it.
        /// </summary>
        void OnEnable()
        {
            popupPanel.SetActive(true);
            progressBar.SetActive(false);
            timeOutPopup.SetActive(false);
            downloadProgress.value = 0;
        }

        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is RequestTimeOutInfo)
            {
                // A timeout lets the user close the popup again and leaves only the timeout panel
                // visible.
                isClosable = true;
                popupPanel.SetActive(false);
                progressBar.SetActive(false);
                downloadProgress.minValue = 0;
                downloadProgress.maxValue = 1;
                downloadProgress.value = 0;
                timeOutPopup.SetActive(true);
            }
            else if (uiInfo is NewFeaturesDownloadProgressInfo)
            {
                var info = (NewFeaturesDownloadProgressInfo)uiInfo;
                // Closing is blocked from the first progress update on, and the offer panel gives
                // way to the progress bar.
                isClosable = false;
                if (popupPanel.activeSelf)
                {
                    popupPanel.SetActive(false);
                }
                if (!progressBar.activeSelf)
                {
                    progressBar.SetActive(true);
                }
                // Progress is summed across updates and divided by assetCount, so each update is
                // expected to be a fraction of one asset. For example, with assetCount 4, updates
                // totalling 2.5 give a bar value of 0.625. The sum is reset when a new offer is
                // shown.
                progress += info.progress;
                downloadProgress.minValue = 0;
                downloadProgress.maxValue = 1;
                downloadProgress.value = progress / assetCount;
                // Truncates the percentage to two decimals instead of rounding. For example, a
                // value of 0.625678 becomes 6256.78, then int 6256, then 62.56.
                progressPercent.text = ((int)(downloadProgress.value * 10000) / 100f).ToString();
                // Approximate float comparison; the popup hides itself once the bar reaches 1.
                if (Mathf.Approximately(downloadProgress.value, 1))
                {
                    // This turns the object off directly, so hideUI does not run and assetIndex
                    // and assetCount keep their values.
                    this.gameObject.SetActive(false);
                }
            }
        }

        void reset()
        {
            popupPanel.SetActive(true);
            progressBar.SetActive(false);
            timeOutPopup.SetActive(false);
            downloadProgress.value = 0;
            progress = 0;
        }

        public void showUI(UIInfo uiInfo)
        {
            // Runs first so that the panel state and progress sum of a previous download do not
            // carry over. If the info is another type, the asset fields and isClosable keep their
            // earlier values.
            reset();
            if (uiInfo is NewFeaturesDownloadInfo)
            {
                var info = (NewFeaturesDownloadInfo)uiInfo;
                isClosable = true;
                assetCount = info.assetCount;
                assetIndex = info.assetIndex;
            }
            gameObject.SetActive(true);
            // Moves the popup to the end of its parent's children so it draws above its siblings.
            transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            assetIndex = -1;
            assetCount = -1;
            gameObject.SetActive(false);
        }

        public void onWindowFocusGain(bool focus)
        {}

        public string Id
        {
            get
            {
                return ID;
            }
        }

        public void OnClickSkip()
        {
            // The literal equals NewFeaturesEvent.ON_CLICK_SKIP_BTN, which listeners can compare
            // against Id.
            uiRoot.invokeEventListener(new NewFeaturesEvent("on click skip btn new feature", assetIndex));
        }

        public void OnClickDownload()
        {
            uiRoot.invokeEventListener(new NewFeaturesEvent("on click download btn new feature", assetIndex));
        }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            // Shrinks the pressed button to 90% over half a second. buttonClickUpAnimation
            // restores it to full size.
            iTween.ScaleTo(obj, iTween.Hash("x", .9f, "y", .9f, "time", .5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", .5f));
        }

        public void close()
        {
            if (isClosable)
            {
                gameObject.SetActive(false);
            }
        }
    }

    public struct NewFeaturesInfo : UIInfo
    {
        public string text;
        public NewFeaturesInfo(string text)
        {
            this.text = text;
        }
        public string Id
        {
            get { return NewFeatures.ID; }
        }
    }

    /// <summary>
    /// Carries no data. Its type alone selects the timeout branch in updateUI.
    /// </summary>
    public struct RequestTimeOutInfo : UIInfo
    {
        public string Id
        {
            get { return NewFeatures.ID; }
        }
    }

    public struct NewFeaturesDownloadProgressInfo : UIInfo
    {
        /// <summary>
        /// An increment added to the running sum, not an absolute fraction of the whole download.
        /// </summary>
        public float progress;
        public NewFeaturesDownloadProgressInfo(float progress)
        {
            this.progress = progress;
        }
        public string Id
        {
            get { return NewFeatures.ID; }
        }
    }

    public struct NewFeaturesDownloadInfo : UIInfo
    {
        public int assetCount;
        public int assetIndex;
        public NewFeaturesDownloadInfo(int assetCount, int assetIndex)
        {
            this.assetCount = assetCount;
            this.assetIndex = assetIndex;
        }

        public string Id
        {
            get { return NewFeatures.ID; }
        }
    }

    /// <summary>
    /// Id is whatever string was passed in, usually one of the two constants below.
    /// </summary>
    public struct NewFeaturesEvent : UIEvent
    {
        public const string ON_CLICK_SKIP_BTN = "on click skip btn new feature";
        public const string ON_CLICK_DOWNLOAD_BTN = "on click download btn new feature";
        public string id;
        public int assetIndex;
        public NewFeaturesEvent(string id, int assetIndex)
        {
            this.id = id;
            this.assetIndex = assetIndex;
        }
        public string Id
        {
            get { return id; }
        }
    }
}
