/*
 * Holds leaderboard row data and a casino-entrance component that, once the visit finishes, waits
 * one second and then tells the ScreenManager. The manager is found at Start through the object
 * tagged CASINO_MANAGERS.
 */
using UnityEngine;
using System.Collections;
using com.zalrenix.dalretro.util;

namespace com.zalrenix.dalretro.ui
{
    public struct LeaderBoardData
    {
        public Sprite image;

        public int rank;
        public string fbId;
        public string country;
        public double bankRoll;

        public string playerName;
        public string levelName;

        /// <summary>
        /// The arguments come in a different order from the fields; rank follows country, not
        /// image.
        /// </summary>
        public LeaderBoardData(Sprite image, string fbId, string playerName, double bankRoll, string country, int rank, string levelName)
        {
            this.image = image;
            this.rank = rank;
            this.fbId = fbId;
            this.country = country;
            this.bankRoll = bankRoll;
            this.playerName = playerName;
            this.levelName = levelName;
        }
    }

    public class VisitCasino : MonoBehaviour
    {
        public Animator leftGateAnim;
        public Animator rightGateAnim;

        public ScreenManager screenManager;

        public void Start()
        {
            GameObject casino_manager = GameObject.FindGameObjectWithTag(CUnityTags.CASINO_MANAGERS);
            if (casino_manager != null)
            {
                // If no tagged object exists, screenManager keeps whatever was assigned in the
                // Inspector.
                screenManager = casino_manager.GetComponent<ScreenManager>();
            }
        }

        public void openDooor()
        {
        }

        public void stopLookAt()
        {
        }

        public void onVisitCasinoComplete()
        {
            StartCoroutine(deActiveCashScreen());
        }

        /// <summary>
        /// Waits one second of scaled game time before notifying screenManager; it is started by
        /// onVisitCasinoComplete.
        /// </summary>
        IEnumerator deActiveCashScreen()
        {
            yield return new WaitForSeconds(1);
            screenManager.onVisitCasinoCompleted();
        }

        public void OnEnteredInCasino()
        {
        }
    }
}
