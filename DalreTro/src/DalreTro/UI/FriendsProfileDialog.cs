/*
 * Fills a friend's profile panel from a FriendsProfileDialogInfo. updateUI checks the info type,
 * unpacks its thirteen fields and hands them to SetUIParameters, which writes each one into its
 * Text or Image. Numbers are shown as plain ToString output, the level gets a "LEVEL " prefix, and
 * the picture replaces the image through overrideSprite. showUI and hideUI only toggle the active
 * state, so the content is whatever the latest updateUI call wrote.
 */
using UnityEngine;
using UnityEngine.UI;


namespace DalreTro.UI
{
    public class FriendsProfileDialog : MonoBehaviour, DialogComponent
    {
        public const string ID = "FRIENDS_PROFILE_DIALOG";
        //name of the friend
        public Text name;
        //the badge of the friend
        public Text badge;
        //no of achievments
        public Text achievments;
        //no of friends
        public Text friends;
        //bank chips
        public Text bankroll;
        //Total hands won
        public Text totalHandsWon;
        //Total hands lost
        public Text totalHandsLost;
        //Best hands won
        public Text bestHandsWon;
        //max chips won
        public Text maxChipsWon;
        //Total career chips won
        public Text careerWinning;
        //title of the game
        public Text gameType;
        public Text level;
        //profile pic
        public Image profilePic;


        /// <summary>
        /// Info of any other type returns without touching the fields, leaving the previous
        /// friend's data on screen.
        /// </summary>
        public void updateUI(UIInfo uiInfo)
        {
            if (!(uiInfo is FriendsProfileDialogInfo))
                return;

            FriendsProfileDialogInfo profileDialogInfo = (FriendsProfileDialogInfo)uiInfo;

            // Arguments follow the constructor's order, pic first and careerWinnings last; several
            // neighbouring parameters share a type, so a reordering that does not match
            // SetUIParameters would swap values without a compile error.
            SetUIParameters(profileDialogInfo.pic,profileDialogInfo.name, profileDialogInfo.badge,
                profileDialogInfo.gameType, profileDialogInfo.level, profileDialogInfo.achievments, profileDialogInfo.totalFrnds, profileDialogInfo.bankRoll, profileDialogInfo.totalHandsWon,
                profileDialogInfo.totalHandsLost, profileDialogInfo.bestHandsWon, profileDialogInfo.maxChipsWon, profileDialogInfo.careerWinnings);
        }
        
        public void onWindowFocusGain(bool focus)
        {
        }

        /// <summary>
        /// The info is not applied here; callers need updateUI first, or the panel keeps the
        /// previous profile or the scene's default texts.
        /// </summary>
        public void showUI(UIInfo uiInfo)
        {
            gameObject.SetActive(true);
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
        }
        
        public bool IsVisible
        {
            get { return gameObject.activeInHierarchy; }
        }

        public string Id { get { return ID; } }

        //function for setting values for UI
        private void SetUIParameters(Sprite pic, string name, string badge, string gameType, int level, int achievments, int totalFrnds, long bankRoll, int totalHandsWon
            ,int totalHandsLost, string bestHandsWon, long maxChipsWon, long careerWinnings)
        {
            // this.name is the Text field declared in this class, which hides the inherited object
            // name; the plain name is the parameter.
            this.name.text = name;
            this.badge.text = badge;
            this.gameType.text = gameType;
            // For level 7 the label reads "LEVEL 7".
            this.level.text = "LEVEL " + level.ToString();
            this.achievments.text = achievments.ToString();
            this.friends.text = totalFrnds.ToString();
            // Chip amounts are unformatted, so a bankroll of 2500000 appears as 2500000.
            this.bankroll.text = bankRoll.ToString();
            this.totalHandsWon.text = totalHandsWon.ToString();
            this.totalHandsLost.text = totalHandsLost.ToString();
            this.bestHandsWon.text = bestHandsWon;
            this.maxChipsWon.text = maxChipsWon.ToString();
            this.careerWinning.text = careerWinnings.ToString();
            // overrideSprite takes precedence over the Image's own sprite; a null pic falls back
            // to that sprite.
            this.profilePic.overrideSprite = pic;
        }
    }

    public struct FriendsProfileDialogInfo : UIInfo
    {
        public int achievments;
        public int totalFrnds;
        public int totalHandsLost;
        public int totalHandsWon;
        public int level;
        public string bestHandsWon;
        public string name;
        public string badge;
        public string gameType;
        public long maxChipsWon;
        public long bankRoll;
        public long careerWinnings;
        public Sprite pic;

        public FriendsProfileDialogInfo(Sprite pic, string name, string badge, string gameType, int level,
            int achievments, int totalFrnds, long bankRoll, int totalHandsWon, int totalHandsLost,
            string bestHandsWon, long maxChipsWon, long careerWinnings)
        {
            this.name = name;
            this.badge = badge;
            this.gameType = gameType;
            this.level = level;
            this.achievments = achievments;
            this.totalFrnds = totalFrnds;
            this.bankRoll = bankRoll;
            this.totalHandsWon = totalHandsWon;
            this.totalHandsLost = totalHandsLost;
            this.bestHandsWon = bestHandsWon;
            this.maxChipsWon = maxChipsWon;
            this.careerWinnings = careerWinnings;
            this.pic = pic;
            
        }

        public string Id { get { return FriendsProfileDialog.ID; } }

    }

    public struct FriendsProfileEvent : UIEvent
    {

        public string Id { get { return FriendsProfileDialog.ID; } }
    }
    
}
