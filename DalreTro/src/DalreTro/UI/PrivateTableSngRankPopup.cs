/*
 * Shows the end-of-game result for a private sit-and-go table and sends the player's next choice
 * to the parent UIRoot. showUI first fills the popup from a PrivateTableSitNGoRankInfo, then
 * activates it and moves it to the top of the draw order. updateUI picks the texts, background
 * sprite and visible buttons from the finishing rank. Each button handler raises a
 * PrivateTableSitNGoRankEvent with its own id string through the cached UIRoot.
 */
using UnityEngine;
using UnityEngine.UI;
using DalreTro.UI;

namespace DalreTro.UI
{
    public class PrivateTableSngRankPopup : MonoBehaviour,UIComponent
    {
        public const string ID = "private table sit n go rank popup";

        public Text playerRank;
        public Text rankText;
        public Text amtWon;
        public Text header;

        public GameObject chipsPanel;

        public GameObject tryLuckAgain;

        public GameObject startNew;

        public GameObject spectatorMode;

        public GameObject quitBtn;

        public Image background;

        public Sprite wonBg;

        public Sprite loseBg;
        /// <summary>
        /// Looked up once in Awake. The click handlers use it and assume the popup sits under a
        /// UIRoot.
        /// </summary>
        private UIRoot uiRoot;
        // Use this for initialization
        private void Awake()
        {
            this.uiRoot = this.GetComponentInParent<UIRoot>();
        }

        public void updateUI(UIInfo uiInfo)
        {
            // Any other UIInfo is ignored, so showUI then displays whatever an earlier call left
            // in place.
            if(uiInfo is PrivateTableSitNGoRankInfo)
            {
                PrivateTableSitNGoRankInfo pInfo = (PrivateTableSitNGoRankInfo)uiInfo;
                // The start-new button is shown for every rank before the rank-specific branches
                // run.
                startNew.SetActive(true);
                // The top two places never get the spectator and quit buttons. From third place
                // down, the info flag shows or hides both together. For example, rank 3 with
                // isSpectatorBtnShow true shows both.
                if (pInfo.rank<=2)
                {
                    spectatorMode.SetActive(false);
                    quitBtn.SetActive(false);
                }   
                else
                {
                    spectatorMode.SetActive(pInfo.isSpectatorBtnShow);
                    quitBtn.SetActive(pInfo.isSpectatorBtnShow);
                }
                
                // Only ranks 1 to 5 have a case. Any other rank matches nothing, so the texts,
                // sprite and panels keep their previous values.
                switch (pInfo.rank)
                {
                    case 1:
                        playerRank.text = "1st";
                        rankText.text = "YOU FINISHED IN 1st PLACE & Won";
                        header.text = "CONGRATULATIONS";
                        background.overrideSprite = wonBg;
                        // Only first place sets the chip amount and shows the chips panel. Every
                        // other case hides the panel and shows the try-again message instead.
                        amtWon.text = Utils.GetFormatedNumber(pInfo.amtWon)+" CHIPS";  
                                                      
                        chipsPanel.SetActive(true);
                        tryLuckAgain.SetActive(false);
                        
                        break;
                    // Second place uses the losing layout, just like ranks 3 to 5.
                    case 2:
                        playerRank.text = "2nd";
                        rankText.text = "YOU FINISHED IN 2nd PLACE";
                        header.text = "TOUGH LUCK";
                        background.overrideSprite = loseBg;
                        chipsPanel.SetActive(false);
                        tryLuckAgain.SetActive(true);
                        break;
                    case 3:
                        playerRank.text = "3rd";
                        rankText.text = "YOU FINISHED IN 3rd PLACE";
                        header.text = "TOUGH LUCK";
                        background.overrideSprite = loseBg;
                        chipsPanel.SetActive(false);
                        tryLuckAgain.SetActive(true);
                        break;
                    case 4:
                        playerRank.text = "4th";
                        rankText.text = "YOU FINISHED IN 4th PLACE";
                        header.text = "TOUGH LUCK";
                        background.overrideSprite = loseBg;
                        chipsPanel.SetActive(false);
                        tryLuckAgain.SetActive(true);
                        break;
                    case 5:
                        playerRank.text = "5th";
                        rankText.text = "YOU FINISHED IN 5th PLACE";
                        header.text = "TOUGH LUCK";
                        background.overrideSprite = loseBg;
                        chipsPanel.SetActive(false);
                        tryLuckAgain.SetActive(true);
                        break;

                }
            }
        }

        public void showUI(UIInfo uiInfo)
        {
            updateUI(uiInfo);
            this.gameObject.SetActive(true);
            // Moving the popup to the end of its parent's child list makes Unity UI draw it over
            // its siblings.
            this.transform.SetAsLastSibling();
        }
        public void hideUI(UIInfo uiInfo)
        {
            this.gameObject.SetActive(false);
        }

        public void onWindowFocusGain(bool focus){}

        /// <summary>
        /// None of the three click handlers hide the popup themselves.
        /// </summary>
        public void OnClickPlayAgain()
        {
           
            this.uiRoot.invokeEventListener(new PrivateTableSitNGoRankEvent("private table sit n go start new event"));
        }
        public void OnClickQuit()
        {
        
            this.uiRoot.invokeEventListener(new PrivateTableSitNGoRankEvent("private table sit n go on click quit"));
        }

        public void OnClickSpectatorMode()
        {
           
            this.uiRoot.invokeEventListener(new PrivateTableSitNGoRankEvent("private table sit n go on click spectator mode"));
        }

        public void close()
        {
            this.gameObject.SetActive(false);
        }

        /// <summary>
        /// These animations are meant to be wired to press and release on a button. iTween tweens
        /// the button's scale to 0.9 over half a second, then back to 1.
        /// </summary>
        public void buttonClickDownAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }
        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
        public string Id
        {
            get
            {
                return ID;
            }
        }
    }
}
