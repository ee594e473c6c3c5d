/*
 * Draws the full player profile (picture, level, XP bar, login label, bankroll, hand statistics
 * and milestones) from a CompleteUserProfileInfo, and turns button presses into events sent to the
 * parent UIRoot. showUI refreshes the contents first and only then activates the screen and brings
 * it to the front. Every click handler only raises an event; navigation is left to whoever listens
 * on UIRoot. On each enable it also pulls the shared bubbles object under itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class CompleteUserProfile : MonoBehaviour, UIComponent
    {
        public const string ID = "COMPLETE USER PROFILE";
        UIRoot uiRoot;

        public Image dp;
        public Slider bar;
        public Text name;
        public Text levelName;
        public Text level;
        public Text login;

        public Text bankroll;
        public Text donHandsWon;
        public Text totalHandsWon;
        public Text winningPercent;
        public Text maxChipsWon;
        public Text lifeTimeEarnings;
        public Text totalSitnGoHandsWon;

        public Milestones[] milestonesArr;
        public GameObject bubbles;

        public GameObject fbContainer;

        void Awake()
        {
            // The UIRoot is looked up once here; every click handler depends on it, so the screen
            // must sit under a UIRoot.
            uiRoot = GetComponentInParent<UIRoot>();
        }

        void OnEnable()
        {
            // Reparents the bubbles object under this screen and makes it the first sibling, so it
            // is drawn behind the rest of the profile.
            bubbles.transform.SetParent(transform);
            bubbles.transform.SetAsFirstSibling();
            bubbles.SetActive(true);
        }

        public void onWindowFocusGain(bool focus)
        {

        }

        public void updateUI(UIInfo uiInfo)
        {
            if (uiInfo is CompleteUserProfileInfo)
            {
                CompleteUserProfileInfo info = (CompleteUserProfileInfo)uiInfo;

                dp.overrideSprite = info.pInfo.displayPic;
                name.text = info.pInfo.name;
                levelName.text = info.pInfo.levelName;
                level.text = info.pInfo.level.ToString();
                bar.minValue = 0;
                bar.maxValue = 1;
                // The bar shows progress within the current level as a 0 to 1 fraction: xp 250
                // with maxXp 100 gives 50 / 100 = 0.5. These are floats, so a maxXp of 0 yields
                // NaN rather than an exception.
                bar.value = (info.pInfo.xp % info.pInfo.maxXp) / (info.pInfo.maxXp);

                // The Facebook area is visible only when the info reports the player as online.
                fbContainer.SetActive(info.isOnline);

                if(info.isLogin)
                {
                    login.text = "Logout";
                }
                else
                {
                    login.text = "Login";
                }
                bankroll.text = Utils.GetFormatedNumber(info.pInfo.bankroll);
                donHandsWon.text = info.pStats.totalDonHandsPlayed.ToString();
                totalSitnGoHandsWon.text = info.pStats.totalSitNGoHandsWon.ToString() + "/" + info.pStats.totalSitNGoHandsPlayed.ToString();
                totalHandsWon.text = info.pStats.totalHandsWon.ToString() + "/" + info.pStats.totalHandsPlayed.ToString();
                // Rounds to two decimals: 56.789 becomes 5678.9, then 5679, then 56.79.
                winningPercent.text = Mathf.Round(info.pStats.winningPercentage * 100) / 100 + "%";
                maxChipsWon.text = "$ " + MoneyFormat.toMillionFormat(info.pStats.maxChipsWon);
                lifeTimeEarnings.text = "$ " + MoneyFormat.toMillionFormat(info.pStats.lifeTimeEarnings);

                updateMilstones(info.pMilestones.milestones);
            }
        }

        /// <summary>
        /// For each milestone key, searches milestonesArr linearly and updates only the first
        /// element with the same id; keys with no matching element are ignored, and a null
        /// dictionary throws when the loop starts.
        /// </summary>
        void updateMilstones(IDictionary<string, int> milestones)
        {
            foreach(KeyValuePair<string ,int> pair in milestones)
            {
                foreach(Milestones milestone in milestonesArr)
                {
                    if(pair.Key == milestone.id)
                    {
                        milestone.updateMilstones(pair.Key, pair.Value);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Updating before activating means the screen never appears with stale values;
        /// SetAsLastSibling draws it above its siblings.
        /// </summary>
        public void showUI(UIInfo uiInfo)
        {
            updateUI(uiInfo);
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
        }

        public string Id
        {
            get
            {
                return ID;
            }
        }

        public void onClickBackBtn()
        {
            // The strings passed to CompleteUserProfileEvent match its constants, so listeners can
            // compare Id against them.
            uiRoot.invokeEventListener(new CompleteUserProfileEvent("on click back btn"));
        }

        public void onClickEditAvatar()
        {
            // Raises a MainScreen event instead of a profile event, so avatar editing is handled
            // by main-screen listeners.
            uiRoot.invokeEventListener(new MainScreen.MainScreenEvent("on click edit avtar"));
        }

        public void onClickFB()
        {
            uiRoot.invokeEventListener(new CompleteUserProfileEvent("on click facebook"));
        }

        public void onClickBuyChips()
        {
            uiRoot.invokeEventListener(new CompleteUserProfileEvent("on click buy chips"));
        }

        public void onClickManageFriends()
        {
            uiRoot.invokeEventListener(new CompleteUserProfileEvent("on click manage friends"));
        }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            // Shrinks the pressed button to 90% over half a second; buttonClickUpAnimation scales
            // it back to full size.
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
    }
}
