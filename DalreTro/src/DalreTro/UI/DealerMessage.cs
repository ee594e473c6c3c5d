/*
 * Slides a dealer message banner in from the right, holds it for maxStayTime seconds, slides it
 * out to the left, then deactivates itself. showUI with a DealerMessageInfo sets the text, moves
 * the banner to its start position and enters START. Update then moves through START, STAY, END
 * and NONE, one check per frame. hideUI clears the text and switches to NONE, which deactivates
 * the object on the next Update.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class DealerMessage : MonoBehaviour, UIComponent
    {
        public const string ID = "delaer_message";
        public enum AnimState
        {
            NONE,
            START,
            STAY,
            END
        };

        public float maxStayTime;
        private float remainingTime;

        public RectTransform container;
        
        private RectTransform rectTrans;
        public Text dealerMsg;
        [Range(0.1f, 1f)]
        public float animationSpeed = 0.5f;
        private float maxSpeed = 100f;
        private AnimState state;

        Vector2 startPos;
        Vector2 stayPos;
        Vector2 endPos;

        private void Awake()
        {
            rectTrans = GetComponent<RectTransform>();
            state = AnimState.END;
        }

        public void onWindowFocusGain(bool focus)
        {

        }

        private void Start()
        {
            // The off-screen distance is the container's width scaled by its pivot x, plus the
            // banner's own width; e.g. width 800, pivot 0.5 and banner 200 give 600, so the banner
            // starts at x 600 and ends at x -600, keeping its current y.
            float wd = container.rect.width * container.pivot.x + rectTrans.rect.width;
            startPos = new Vector2(wd,rectTrans.anchoredPosition.y);
            // The hold position is the anchored origin on both axes, while the start and end
            // positions keep the banner's y.
            stayPos = Vector2.zero;
            endPos = new Vector2(-wd, rectTrans.anchoredPosition.y);

            rectTrans.anchoredPosition = startPos;
            state = AnimState.NONE;
            remainingTime = maxStayTime;
        }

        private void OnDisable()
        {
            rectTrans.anchoredPosition = endPos;
            state = AnimState.NONE;
        }
        private void Update()
        {
            switch (state)
            {
                // Deactivating stops further Update calls and triggers OnDisable, which parks the
                // banner at the end position.
                case AnimState.NONE: gameObject.SetActive(false); break;
                case AnimState.START:
                    {
                        if (rectTrans.anchoredPosition.x > stayPos.x)
                        {
                            // The step is a Lerp fraction per frame: speed 0.5 at 0.016 s gives
                            // 0.8, covering 80% of the remaining gap; Vector2.Lerp clamps
                            // fractions above 1 to a full jump.
                            float step = animationSpeed * maxSpeed * Time.deltaTime;
                            rectTrans.anchoredPosition = Vector2.Lerp(rectTrans.anchoredPosition, stayPos, step);

                            // Lerp only approaches its target, so once x falls below one frame's
                            // delta time the banner snaps exactly to the hold position.
                            if (rectTrans.anchoredPosition.x < Time.deltaTime)
                            {
                                rectTrans.anchoredPosition = stayPos;
                            }
                        }
                        else
                        {
                            remainingTime = maxStayTime;
                            state = AnimState.STAY;
                        }
                    }
                    break;
                case AnimState.STAY:
                    {
                        // Counts down by frame time; END begins on the first frame after the
                        // remaining time reaches zero or below.
                        if (remainingTime > 0)
                        {
                            remainingTime -= Time.deltaTime;
                        }
                        else
                        {
                            state = AnimState.END;
                        }
                    }
                    break;
                case AnimState.END:
                    {
                        if (rectTrans.anchoredPosition.x > endPos.x)
                        {
                            float step = animationSpeed * maxSpeed * Time.deltaTime;
                            rectTrans.anchoredPosition = Vector2.Lerp(rectTrans.anchoredPosition, endPos, step);
                        }
                        else
                        {
                            state = AnimState.NONE;
                        }
                    }
                    break;
            }

        }
        public void updateUI(UIInfo uiInfo)
        {
            rectTrans.anchoredPosition = startPos;
            // The cast is direct, so any other UIInfo type throws here; showUI checks the type
            // before calling this.
            dealerMsg.text = ((DealerMessageInfo)uiInfo).Message;
            state = AnimState.START;
        }

        public void showUI(UIInfo uiInfo)
        {
            if (!(uiInfo is DealerMessageInfo))
            {
                return;
            }
            updateUI(uiInfo);
            gameObject.SetActive(true);
        }

        public void hideUI(UIInfo uiInfo)
        {
            dealerMsg.text = string.Empty;
            state = AnimState.NONE;
        }

        public string Id
        {
            get
            {
                return ID;
            }
        }
    }

    /// <summary>
    /// Carries the banner text; its Id returns DealerMessage.ID, the same value the component
    /// reports.
    /// </summary>
    public struct DealerMessageInfo : UIInfo
    {
        string mMessage;
        public DealerMessageInfo(string message)
        {
            mMessage = message;
        }
        public string Id
        {
            get
            {
                return DealerMessage.ID;
            }
        }

        public string Message
        {
            get
            {
                return mMessage;
            }
        }
    }
}
