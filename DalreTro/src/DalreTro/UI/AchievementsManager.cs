/*
 * Drives the achievements screen from an AchievementInfo. The info holds per-track milestone
 * tiers, name and description maps keyed by a flat index string, and collectable counts. updateUI
 * matches each key against the inspector-wired Milestone and Collectable rows. It pushes a title,
 * a description and a multiplier label into each milestone row, and a slider range into each
 * collectable row. showUI refreshes the screen, activates it, lifts it above its siblings and
 * reparents the bubbles object behind its content; hideUI deactivates it and drops it to the
 * bottom. The back button raises an AchievementEvent through the parent UIRoot. Milestones is a
 * separate row component that sets its own multiplier label and recolours and reorders itself by
 * whether its tier is zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    /// <summary>
    /// A row component that works on its own: updateMilstones sets the label text, and the
    /// IS_ACTIVE setter it triggers recolours and reorders the row.
    /// </summary>
    public class Milestones : MonoBehaviour
    {
        /// <summary>
        /// Returned by ID; updateMilstones switches on its own id argument, not on this field.
        /// </summary>
        public string id;
        public Text multiple;
        private bool isActive;
        public string ID
        {
            get{ return id;}
        }
        /// <summary>
        /// Setting true paints the row image and the label white and moves the row to the first
        /// sibling slot, so active rows lead the parent's child order. Setting false applies one
        /// fixed RGB tint to both and sends the row to the last slot. The Image is fetched on every
        /// set, so the GameObject must carry one.
        /// </summary>
        private bool IS_ACTIVE 
        {
            get { return isActive; }
            set 
            { 
                isActive = value;

                if(isActive)
                {
                    GetComponent<Image>().color = Color.white;
                    multiple.color = Color.white;
                    transform.SetAsFirstSibling();
                }
                else
                {
                    GetComponent<Image>().color = new Color(96.0f/255, 31.0f/255, 10.0f/255);
                    multiple.color = new Color(96.0f/255, 31.0f/255, 10.0f/255);
                    transform.SetAsLastSibling();
                }

            }

        }
        

        /// <summary>
        /// The row's active state is updated as a side effect of computing the text, before the
        /// label is written.
        /// </summary>
        public void updateMilstones(string id,int achievmentNumber)
        {
            multiple.text = getAchievmentMultiplier(id,achievmentNumber);
        }

        /// <summary>
        /// A tier of 0 marks the row inactive and returns "X0" at once. Any other tier, including a
        /// negative one or an unknown track id, marks the row active before the track switch picks
        /// the text.
        /// </summary>
        private string getAchievmentMultiplier(string id, int achivmentNumber)
        {
            if(achivmentNumber == 0)
            {
                IS_ACTIVE = false;
                return "X0";
            }
            
            IS_ACTIVE = true;
            
            // Unknown track ids get "X0" but leave the row active, because IS_ACTIVE was already
            // set above.
            switch(id)
            {
                case "1":
                    return getPlayerMultilple(achivmentNumber);
                    
                case "2":
                    return getPokerChamp(achivmentNumber);

                case "3":
                    return getCoolStreak(achivmentNumber);

                case "4":
                    return getSNG(achivmentNumber);
                    
                case "5":
                    return getMillionaire(achivmentNumber);

                case "6":
                    return getBillionaire(achivmentNumber);

                case "7":
                    return getFiveHundredKChips(achivmentNumber);
                    
                case "8" :
                    return getBlackTie(achivmentNumber);
                
                default:
                    return "X0";
            }
        }
    
        /// <summary>
        /// Tiers 1 to 5 give X1, X10, X25, X50 and X100; any other tier falls to the default label.
        /// </summary>
        private string getPlayerMultilple(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X10";
            
                case 3:
                    return "X25";
            
                case 4:
                    return "X50";
            
                case 5:
                    return "X100";
                   
                default:
                    return "X0";
            }
        }
    
        private string getPokerChamp(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X10";
            
                case 3:
                    return "X25";
            
                case 4:
                    return "X50";
            
                case 5:
                    return "X100";
            
                default:
                    return "X 0";
            }
        }

        private string getCoolStreak(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X2";
                
                case 2:
                    return "X5";
            
                case 3:
                    return "X10";
            
                default:
                    return "X 0";
            }
        }

        private string getSNG(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X5";
            
                case 3:
                    return "X10";
                
                case 4:
                    return "X25";
            
                default:
                    return "X 0";
            }
        }
    
        private string getMillionaire(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X5";
            
                case 3:
                    return "X10";
            
                default:
                    return "X 0";
            }
        }

        private string getBillionaire(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X5";
            
                case 3:
                    return "X10";
            
                default:
                    return "X 0";
            }
        }
    
        /// <summary>
        /// This track's labels are chip amounts rather than small multipliers: tier 1 reads "X
        /// 500K" and tier 4 reads "X 1B".
        /// </summary>
        private string getFiveHundredKChips(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X 500K";
                
                case 2:
                    return "X 1M";
            
                case 3:
                    return "X 500M";
            
                case 4:
                    return "X 1B";

                default:
                    return "X 0";
            }
        }
    
        private string getBlackTie (int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X5";
            
                case 3:
                    return "X10";
                
                default:
                    return "X 0";
            }
        }
    }
    /// <summary>
    /// Screen controller for achievements; it needs a UIRoot among its parents for the back button
    /// and the wired row arrays for updates.
    /// </summary>
    public class AchievementsManager : MonoBehaviour, UIComponent
    {
        /// <summary>
        /// AchievementInfo.Id returns this same value, so the info and the screen report one id.
        /// </summary>
        public const string ID = "ACHIEVMENT_SCREEN";
        
        /// <summary>
        /// Each constant is the last flat key of the track before it, growing by the tier count of
        /// the track it closes: 5, 10, 13, 17, 20, 23, 27 and 30. Track "1" owns keys 1..5, track
        /// "2" keys 6..10, track "3" keys 11..13, and so on up to track "8" with keys 28..30. Each
        /// step equals the number of cases in that track's multiplier switch below, so changing a
        /// track's tier count means changing both.
        /// </summary>
        public const int POKER_CHAMP_INDEX = 5;
        public const int COOL_STREAK_INDEX = POKER_CHAMP_INDEX + 5;
        public const int SNG_INDEX = COOL_STREAK_INDEX + 3;
        public const int MILLIONAIRE_INDEX = SNG_INDEX + 4;
        public const int BILLIONAIRE_INDEX = MILLIONAIRE_INDEX + 3;
        public const int WIN_500_CHIPS_INDEX = BILLIONAIRE_INDEX + 3;
        public const int BLACK_TIE_INDEX = WIN_500_CHIPS_INDEX + 4;
        public const int AFTER_BLACK_TIE = BLACK_TIE_INDEX + 3;

        /// <summary>
        /// Rows are matched to milestone map keys by Milestone.id. A key with no matching row is
        /// skipped, and a row with no key keeps its old text.
        /// </summary>
        public Milestone[] milestonesArr;
        public Collectable[] collectablesArr;
        /// <summary>
        /// Shared background object; showUI moves it under this screen every time it opens.
        /// </summary>
        public GameObject bubbles;
        
        private UIRoot uiRoot;

        void Awake()
        {
            // Cached once; onClickBackBtn dereferences it, so the screen must sit below a UIRoot
            // when it wakes.
            uiRoot = GetComponentInParent<UIRoot>();
        }
        public void onWindowFocusGain(bool focus)
        {
        }

        /// <summary>
        /// Unity UI draws later siblings over earlier ones, so putting the bubbles first after
        /// reparenting keeps them behind every other child of this screen.
        /// </summary>
        private void SetBubblesAsBackground()
        {
            bubbles.transform.SetParent(transform);
            bubbles.transform.SetAsFirstSibling();
            bubbles.SetActive(true);
        }

        public void updateUI(UIInfo uiInfo)
        {
            // Any other UIInfo type is ignored, and the rows keep their previous content.
            if(uiInfo is AchievementInfo)
            {
                AchievementInfo info = (AchievementInfo)uiInfo;
                // Names are passed before descriptions here, the reverse of the AchievementInfo
                // constructor's parameter order.
                updateMileStones(info.milestones,info.mileStoneName,info.mileStonedescription);
                updateCollectables(info.collectables);
            }
        }

        /// <summary>
        /// The data is filled in before activation, so the first visible frame already shows
        /// current values. SetAsLastSibling then draws the screen above its siblings.
        /// </summary>
        public void showUI(UIInfo uiInfo)
        {
            updateUI(uiInfo);
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
            SetBubblesAsBackground();
        }

        /// <summary>
        /// Moving to the first sibling slot puts the hidden screen beneath its siblings in draw
        /// order.
        /// </summary>
        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
            transform.SetAsFirstSibling();
        }

        public string Id
        {
            get { return ID; }
        }

        /// <summary>
        /// Each map value is the tier the track holds. The name and description are looked up for
        /// the next tier (value + 1), while the multiplier shows the tier held (value). For
        /// example, track "3" at value 1 reads key 10 + 2 = "12" and shows "X2". Track "3" at value
        /// 3 gives 10 + 4 = 14, which is past its last key 13, so it shows "COOL STREAK", "ALL
        /// MILESTONES ACHIEVED." and "X10". The nested scan costs map size times array length.
        /// </summary>
        private void updateMileStones(IDictionary<string, int> map, IDictionary<string, string> name, IDictionary<string, string> description)
        {
            foreach (KeyValuePair<string, int> milestone in map)
            {
                for (int i = 0; i < milestonesArr.Length; i++)
                {
                    if (milestone.Key == milestonesArr[i].id)
                    {
                        milestonesArr[i].updateMileStone(getMileStoneName(milestone.Key, milestone.Value+1,name),
                            getMileStoneDescription(milestone.Key, milestone.Value+1,description),
                            getAchievmentMultiplier(milestone.Key,milestone.Value));

                        // Only the first row with a matching id is updated; a later duplicate in
                        // the array keeps its old text.
                        break;
                    }
                }
            }
        }
        
        
        /// <summary>
        /// The same track-to-table dispatch as in Milestones, but with no row-state side effect.
        /// </summary>
        private string getAchievmentMultiplier(string id, int achivmentNumber)
        {
            switch(id)
            {
                case "1":
                    return getPlayerMultilple(achivmentNumber);
                    
                case "2":
                    return getPokerChamp(achivmentNumber);
                    
                case "3":
                    return getCoolStreak(achivmentNumber);

                case "4":
                    return getSNG(achivmentNumber);
                    
                case "5":
                    return getMillionaire(achivmentNumber);

                case "6":
                    return getBillionaire(achivmentNumber);

                case "7":
                    return getFiveHundredKChips(achivmentNumber);
                    
                case "8" :
                    return getBlackTie(achivmentNumber);
                
                default:
                    return "X0";
            }
        }
        
        /// <summary>
        /// The flat key is the track's base constant plus the tier; a key past the track's block
        /// returns a fixed title instead. The name map must hold every key a track can reach below
        /// its cut-off, or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private string getMileStoneName(string id, int achivmentNumber ,IDictionary<string,string> name)
        {
            switch(id)
            {
                case "1":

                    // Track "1" reads the maps with the raw tier as the key. Above tier 5, a
                    // fixed title replaces the lookup.
                    if(achivmentNumber>5)
                    {
                        return "PLAYER";
                    }
                    
                    return name[achivmentNumber.ToString()];
                    
                case "2":

                    // The cut-off is compared against the offset key, not the tier number itself.
                    // Up to 10 the key is 5 + tier, so tier 3 reads key "8".
                    if (POKER_CHAMP_INDEX + achivmentNumber > COOL_STREAK_INDEX)
                        return "POKER CHAMP";
                    
                    return name[(POKER_CHAMP_INDEX+achivmentNumber).ToString()];

                case "3":
                    
                    // Tier 3 reads key 13, the last in this block; tier 4 gives 14, which is
                    // greater than SNG_INDEX and returns the title.
                    if (COOL_STREAK_INDEX + achivmentNumber > SNG_INDEX)
                        return "COOL STREAK";
                    
                    return name[(COOL_STREAK_INDEX + achivmentNumber).ToString()];

                case "4":
                    if (SNG_INDEX + achivmentNumber > MILLIONAIRE_INDEX)
                        return "SIT N GO";
                    
                    return name[(SNG_INDEX + achivmentNumber).ToString()];
                    
                case "5":
                    if (MILLIONAIRE_INDEX + achivmentNumber > BILLIONAIRE_INDEX)
                        return "MILLIONAIRE";
                    
                    return name[(MILLIONAIRE_INDEX + achivmentNumber).ToString()];

                case "6":
                    if (BILLIONAIRE_INDEX + achivmentNumber > WIN_500_CHIPS_INDEX)
                        return "BILLIONAIRE";
                    
                    return name[(BILLIONAIRE_INDEX + achivmentNumber).ToString()];

                case "7":
                    if (WIN_500_CHIPS_INDEX + achivmentNumber > BLACK_TIE_INDEX)
                        return "EARN CASH";
                    
                    return name[(WIN_500_CHIPS_INDEX + achivmentNumber).ToString()];
                    
                case "8" :
                    // AFTER_BLACK_TIE (30) closes the final block, so tier 3 reads key "30" and
                    // tier 4 returns the title.
                    if (BLACK_TIE_INDEX + achivmentNumber > AFTER_BLACK_TIE)
                        return "BLACK TIE";
                    
                    return name[(BLACK_TIE_INDEX + achivmentNumber).ToString()];
                
                default:
                    // Unknown track ids give an empty title rather than throwing.
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// Uses the same cut-offs as getMileStoneName, so a track past its block shows its fixed
        /// title and "ALL MILESTONES ACHIEVED." together. The description map needs the same keys
        /// as the name map.
        /// </summary>
        private string getMileStoneDescription(string id, int achivmentNumber ,IDictionary<string,string> description)
        {
            switch(id)
            {
                case "1":
                    
                    if (achivmentNumber > 5)
                    {
                        return "ALL MILESTONES ACHIEVED.";
                    }
                        
                    return description[achivmentNumber.ToString()];
                    
                case "2":

                    if (POKER_CHAMP_INDEX + achivmentNumber > COOL_STREAK_INDEX)
                        return "ALL MILESTONES ACHIEVED.";
                    
                    return description[(POKER_CHAMP_INDEX+achivmentNumber).ToString()];

                case "3":
                    
                    if (COOL_STREAK_INDEX + achivmentNumber > SNG_INDEX)
                        return "ALL MILESTONES ACHIEVED.";
                    
                    return description[(COOL_STREAK_INDEX + achivmentNumber).ToString()];

                case "4":
                    if (SNG_INDEX + achivmentNumber > MILLIONAIRE_INDEX)
                        return "ALL MILESTONES ACHIEVED.";
                    
                    return description[(SNG_INDEX + achivmentNumber).ToString()];
                    
                case "5":
                    if (MILLIONAIRE_INDEX + achivmentNumber > BILLIONAIRE_INDEX)
                        return "ALL MILESTONES ACHIEVED.";
                    
                    return description[(MILLIONAIRE_INDEX + achivmentNumber).ToString()];

                case "6":
                    if (BILLIONAIRE_INDEX + achivmentNumber > WIN_500_CHIPS_INDEX)
                        return "ALL MILESTONES ACHIEVED.";
                    
                    return description[(BILLIONAIRE_INDEX + achivmentNumber).ToString()];

                case "7":
                    if (WIN_500_CHIPS_INDEX + achivmentNumber > BLACK_TIE_INDEX)
                        return "ALL MILESTONES ACHIEVED.";
                    
                    return description[(WIN_500_CHIPS_INDEX + achivmentNumber).ToString()];
                    
                case "8" :
                    if (BLACK_TIE_INDEX + achivmentNumber > AFTER_BLACK_TIE)
                        return "ALL MILESTONES ACHIEVED.";
                    
                    return description[(BLACK_TIE_INDEX + achivmentNumber).ToString()];
                
                default:
                    return string.Empty;
            }
        }
        
        /// <summary>
        /// Tier 0, negative tiers and tiers above the track's top all fall to the default label.
        /// </summary>
        private string getPlayerMultilple(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X10";
            
                case 3:
                    return "X25";
            
                case 4:
                    return "X50";
            
                case 5:
                    return "X100";
                   
                default:
                    return "X0";
            }
        }
    
        private string getPokerChamp(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X10";
            
                case 3:
                    return "X25";
            
                case 4:
                    return "X50";
            
                case 5:
                    return "X100";

                default:
                    return "X0";
            }
        }

        private string getCoolStreak(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X2";
                
                case 2:
                    return "X5";
            
                case 3:
                    return "X10";

                default:
                    return "X0";
            }
        }

        private string getSNG(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X5";
            
                case 3:
                    return "X10";
                
                case 4:
                    return "X25";
                    
                default:
                    return "X0";
            }
        }
    
        private string getMillionaire(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X5";
            
                case 3:
                    return "X10";
            
                default:
                    return "X0";
            }
        }

        private string getBillionaire(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X5";
            
                case 3:
                    return "X10";
            
                default:
                    return "X 0";
            }
        }
    
        /// <summary>
        /// Tier 2 gives "X 1M"; tier 5 or more falls to the default.
        /// </summary>
        private string getFiveHundredKChips(int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X 500K";
                
                case 2:
                    return "X 1M";
            
                case 3:
                    return "X 500M";
            
                case 4:
                    return "X 1B";
                    
                default:
                    return "X0";
            }
        }
    
        private string getBlackTie (int achievmentNumber)
        {
            switch (achievmentNumber)
            {
                case 1:
                    return "X1";
                
                case 2:
                    return "X5";
            
                case 3:
                    return "X10";
                    
                default:
                    return "X0";
            }
        }
        
        /// <summary>
        /// Each value is the current count for one collectable id; the slider maximum comes from
        /// getMaxValueForHands. Unmatched keys are skipped, and only the first row with a matching
        /// id is updated.
        /// </summary>
        private void updateCollectables(IDictionary<string,int> map)
        {
            foreach (KeyValuePair<string,int> collectable in map)
            {
                for (int i = 0; i < collectablesArr.Length; i++)
                {
                    if (collectable.Key == collectablesArr[i].id)
                    {
                        collectablesArr[i].updateCollectable(new CollectableInfo(collectable.Value, getMaxValueForHands(collectable.Value)));
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Rounds a count up to the next fixed cap, reusing COOL_STREAK_INDEX (10) and
        /// BILLIONAIRE_INDEX (20) as plain numbers. For example, 7 gives 10, 15 gives 20 and 40
        /// gives 50. A value of 0 or less fails the first test but passes value &lt;= 20, so its
        /// cap is 20.
        /// </summary>
        private int getMaxValueForHands(int value)
        {
            if (value >= 1 && value <= COOL_STREAK_INDEX)
                return COOL_STREAK_INDEX;
            if (value <= BILLIONAIRE_INDEX)
                return BILLIONAIRE_INDEX;
            if (value <= 35)
                return 35;
            if (value <= 50)
                return 50;
            if (value <= 100)
                return 100;
            // Above 100 the cap is the value itself, so the slider is full and the label reads
            // n/n.
            return value;
        }
        
        public void onClickBackBtn()
        {   
            // This string equals AchievementEvent.BACK_BTN_CLICK, which listeners can compare
            // against.
            uiRoot.invokeEventListener(new AchievementEvent("back btn click"));
        }
        
        public void buttonClicDownkAnimation(GameObject obj)
        {
            // Shrinks the pressed object to 0.9 on x and y over half a second;
            // buttonClickUpAnimation tweens it back to 1.
            iTween.ScaleTo(obj, iTween.Hash("x", 0.9f, "y", 0.9f,"time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 1, "y", 1, "time", 0.5f));
        }
    }

    /// <summary>
    /// Payload for the achievements screen. The milestone map goes from track id to tier, the
    /// collectable map from id to count, and the name and description maps from flat index string
    /// to text.
    /// </summary>
    public struct AchievementInfo:UIInfo
    {
        public IDictionary<string, int> milestones;
        public IDictionary<string, int> collectables;
        public IDictionary<string, string> mileStonedescription;
        public IDictionary<string, string> mileStoneName;

        public AchievementInfo(IDictionary<string, int> milestones,
                               IDictionary<string, string> mileStonedescription,
                               IDictionary<string, string> mileStoneName,
                               IDictionary<string, int> collectables)
        {
            this.milestones = milestones;
            this.mileStonedescription = mileStonedescription;
            this.mileStoneName = mileStoneName;
            this.collectables = collectables;
        }

        public string Id
        {
            get { return AchievementsManager.ID; }
        }
    }

    /// <summary>
    /// A UI event whose id is the string given at construction.
    /// </summary>
    public struct AchievementEvent : UIEvent
    {
        private string mId;

        public AchievementEvent(string id)
        {
            mId = id;
        }

        public string Id
        {
            get { return mId; }
        }
        public const string BACK_BTN_CLICK = "back btn click"; 
    }
}
