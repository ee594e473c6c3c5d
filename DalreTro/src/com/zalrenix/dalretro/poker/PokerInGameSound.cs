/*
 * Keeps one shared array of poker clips, filled slot by slot by a coroutine that a component's
 * Start launches, and plays them through whatever AudioSource a caller passes in. PlaySound maps
 * table events such as deals, wins and turns to fixed slots. PlayPokerPlayerSound picks one of
 * four voice sets and hands off to a per-set method that maps betting actions to slots. Both stop
 * the source first, so each source carries one sound at a time. AdjustMusic works separately on
 * the static ambient source, pausing or resuming it by C.isMusic. Destroy drops the array and asks
 * Resources to unload unused assets.
 */
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.util;
using UnityEngine;

namespace com.zalrenix.dalretro.poker
{
    /// <summary>
    /// Loads poker sound clips into one static array shared by all callers; each sound is chosen by
    /// a fixed index into the configured sound list.
    /// </summary>
    public class PokerInGameSound : MonoBehaviour
    {
        /// <summary>
        /// Static, so the clips loaded by one instance serve the static Play methods everywhere.
        /// </summary>
        static AudioClip[] audioClips;
        /// <summary>
        /// Public and static, so whichever code assigns it decides which source AdjustMusic pauses
        /// and resumes for every caller.
        /// </summary>
        public static AudioSource ambientSoundAudioSource;
        void Start()
        {
            // Sized from the configured list so slot i holds the clip for sounds[i]; a second
            // instance's Start replaces the array, dropping clips already loaded, and reloads them
            // all.
            audioClips = new AudioClip[PokerData.Instance.pokerSounds.sounds.Length];
            LoadAudioClips();
        }

        void LoadAudioClips()
        {
            StartCoroutine(LoadPlayerAudioClipsAsync());
        }

        System.Collections.IEnumerator LoadPlayerAudioClipsAsync()
        {
            var pokerData = PokerData.Instance;
            int totalAudioClips = pokerData.pokerSounds.sounds.Length;

            ResourceRequest resourceRequest = null;

            // Loads one clip at a time; until a clip finishes, its slot is still null.
            for (int index = 0; index < totalAudioClips; index++)
            {
                // Each entry is a Resources path; only one request is in flight at a time, so
                // slots fill in list order.
                resourceRequest = Resources.LoadAsync<AudioClip>(pokerData.pokerSounds.sounds[index]);
                while (!resourceRequest.isDone)
                {
                    // Polls once per frame until the request completes.
                    yield return new WaitForEndOfFrame();
                }

                // The as cast yields null for a missing asset or one that is not an AudioClip,
                // leaving that slot null for good.
                audioClips[index] = (resourceRequest.asset as AudioClip);
            }
        }
        public static void PlaySound(AudioSource audioSource, string action)
        {
            // A null source is accepted and ignored, so callers made before their source exists
            // play nothing.
            if (!C.isSound || audioSource == null)
            {
                return;
            }

            // Each source plays one clip at a time; a new sound cuts off the one before.
            if (audioSource.isPlaying)
            {
                // Stop runs before the action is matched, so an action matching no branch below
                // still silences the source and plays nothing.
                audioSource.Stop();
            }

            // Hole and community deals share clip 0.
            if (action == "distribute_hole_cards")
            {
                audioSource.clip = audioClips[0];
                audioSource.Play();
            }
            else if (action == "distribute_community_cards")
            {
                audioSource.clip = audioClips[0];
                audioSource.Play();
            }
            else if (action == "win")
            {
                // Slot 1 has no action here, and slots 5 to 28 belong to the voice sets; with
                // these fixed indices the sounds list needs at least 34 entries, or a branch
                // reaching past its end throws.
                audioSource.clip = audioClips[2];
                audioSource.Play();
            }
            else if (action == "all_in")
            {
                audioSource.clip = audioClips[3];
                audioSource.Play();
            }
            else if (action == "throw_coins")
            {
                audioSource.clip = audioClips[4];
                audioSource.Play();
            }
            else if (action == "player_turn")
            {
                audioSource.clip = audioClips[29];
                audioSource.Play();
            }
            else if (action == "fold")
            {
                audioSource.clip = audioClips[30];
                audioSource.Play();
            }
            else if (action == "check")
            {
                audioSource.clip = audioClips[31];
                audioSource.Play();
            }
            else if (action == "user_joined")
            {
                audioSource.clip = audioClips[32];
                audioSource.Play();
            }
            else if (action == "time_left")
            {
                audioSource.clip = audioClips[33];
                audioSource.Play();
            }
        }
        /// <summary>
        /// typeIndex picks the voice set, 0 male and 1 female; soundType 0 picks the first voice
        /// and any other value the second. Other typeIndex values play nothing.
        /// </summary>
        public static void PlayPokerPlayerSound(AudioSource audioSource, string action, int typeIndex, int soundType)
        {
            // Same gate as PlaySound: C.isSound false or a null source plays nothing.
            if (!C.isSound || audioSource == null)
            {
                return;
            }
            // A null source returns above, so the voice methods below always get a source.
            if (audioSource.isPlaying)
            {
                audioSource.Stop();
            }

            // Example: typeIndex 1, soundType 0 and action call go to PlayFirstFemaleSound and
            // slot 7; typeIndex 0, soundType 2 and action raise go to PlaySecondMaleSound and slot
            // 28.
            switch (typeIndex)
            {
                case 0:
                    if (soundType == 0)
                        PlayFirstMaleSound(audioSource, action);
                    else
                        PlaySecondMaleSound(audioSource, action);
                    break;

                case 1:
                    if (soundType == 0)
                        PlayFirstFemaleSound(audioSource, action);
                    else
                        PlaySecondFemaleSound(audioSource, action);
                    break;
            }
        }

        /// <summary>
        /// Second male set, slots 23 to 28, in the order all_in, bet, call, check, fold, raise that
        /// every voice set follows.
        /// </summary>
        static void PlaySecondMaleSound(AudioSource audioSource, string action)
        {
            // The null checks skip clips that have not finished loading yet.
            if (action == "all_in" && audioClips[23] != null)
            {
                audioSource.clip = audioClips[23];
                audioSource.Play();
            }
            else if (action == "bet" && audioClips[24] != null)
            {
                audioSource.clip = audioClips[24];
                audioSource.Play();
            }
            else if (action == "call" && audioClips[25] != null)
            {
                audioSource.clip = audioClips[25];
                audioSource.Play();
            }
            else if (action == "check" && audioClips[26] != null)
            {
                audioSource.clip = audioClips[26];
                audioSource.Play();
            }
            else if (action == "fold" && audioClips[27] != null)
            {
                audioSource.clip = audioClips[27];
                audioSource.Play();
            }
            else if (action == "raise" && audioClips[28] != null)
            {
                audioSource.clip = audioClips[28];
                audioSource.Play();
            }
        }

        /// <summary>
        /// First male set, slots 17 to 22.
        /// </summary>
        static void PlayFirstMaleSound(AudioSource audioSource, string action)
        {
            // An action outside the six names, or one whose slot is still null, leaves the source
            // stopped by the caller and silent.
            if (action == "all_in" && audioClips[17] != null)
            {
                audioSource.clip = audioClips[17];
                audioSource.Play();
            }
            else if (action == "bet" && audioClips[18] != null)
            {
                audioSource.clip = audioClips[18];
                audioSource.Play();
            }
            else if (action == "call" && audioClips[19] != null)
            {
                audioSource.clip = audioClips[19];
                audioSource.Play();
            }
            else if (action == "check" && audioClips[20] != null)
            {
                audioSource.clip = audioClips[20];
                audioSource.Play();
            }
            else if (action == "fold" && audioClips[21] != null)
            {
                audioSource.clip = audioClips[21];
                audioSource.Play();
            }
            else if (action == "raise" && audioClips[22] != null)
            {
                audioSource.clip = audioClips[22];
                audioSource.Play();
            }
        }



        /// <summary>
        /// Second female set, slots 11 to 16.
        /// </summary>
        static void PlaySecondFemaleSound(AudioSource audioSource, string action)
        {
            if (action == "all_in" && audioClips[11] != null)
            {
                audioSource.clip = audioClips[11];
                audioSource.Play();
            }
            else if (action == "bet" && audioClips[12] != null)
            {
                audioSource.clip = audioClips[12];
                audioSource.Play();
            }
            else if (action == "call" && audioClips[13] != null)
            {
                audioSource.clip = audioClips[13];
                audioSource.Play();
            }
            else if (action == "check" && audioClips[14] != null)
            {
                audioSource.clip = audioClips[14];
                audioSource.Play();
            }
            else if (action == "fold" && audioClips[15] != null)
            {
                audioSource.clip = audioClips[15];
                audioSource.Play();
            }
            else if (action == "raise" && audioClips[16] != null)
            {
                audioSource.clip = audioClips[16];
                audioSource.Play();
            }
        }

        /// <summary>
        /// First female set, slots 5 to 10.
        /// </summary>
        static void PlayFirstFemaleSound(AudioSource audioSource, string action)
        {
            if (action == "all_in" && audioClips[5] != null)
            {
                audioSource.clip = audioClips[5];
                audioSource.Play();
            }
            else if (action == "bet" && audioClips[6] != null)
            {
                audioSource.clip = audioClips[6];
                audioSource.Play();
            }
            else if (action == "call" && audioClips[7] != null)
            {
                audioSource.clip = audioClips[7];
                audioSource.Play();
            }
            else if (action == "check" && audioClips[8] != null)
            {
                audioSource.clip = audioClips[8];
                audioSource.Play();
            }
            else if (action == "fold" && audioClips[9] != null)
            {
                audioSource.clip = audioClips[9];
                audioSource.Play();
            }
            else if (action == "raise" && audioClips[10] != null)
            {
                audioSource.clip = audioClips[10];
                audioSource.Play();
            }
        }

        /// <summary>
        /// Needs ambientSoundAudioSource to be set before any call.
        /// </summary>
        public static void AdjustMusic()
        {
            // With C.isMusic false the ambient source is paused, keeping its position for a later
            // resume.
            if (!C.isMusic)
            {
                ambientSoundAudioSource.Pause();
            }
            else
            {
                ambientSoundAudioSource.UnPause();
                ambientSoundAudioSource.Play();
            }
        }

        void Destroy()
        {
            // Clears the shared array for all callers, so no clip is reachable until another
            // instance's Start allocates and reloads it.
            audioClips = null;
            // Frees the clips once the static array no longer holds them.
            Resources.UnloadUnusedAssets();
        }
    }
}
