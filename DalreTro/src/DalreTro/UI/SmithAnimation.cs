/*
 * Plays one of two idle animations on this object's Animator at random, right after Start and then
 * every five seconds. Disabling stops the repetition, and since Start runs only once, re-enabling
 * does not restart it.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class SmithAnimation : MonoBehaviour
    {
        public const int CAP_ANIMATION = 0;
        public const int HAND_CUFF_ANIMATION = 1;

        Animator anim;

        // Use this for initialization
        void Start()
        {
            anim = GetComponent<Animator>();
            InvokeRepeating("PlayAnimations", 0.0f, 5.0f);
        }

        void OnDisable()
        {
            CancelInvoke("PlayAnimations");
        }

        void PlayAnimations()
        {
            // Random.Range with integers excludes the upper bound, so i is 0 or 1 and each trigger
            // has an even chance.
            int i = Random.Range(0, 2);
            if (i == CAP_ANIMATION)
            {
                anim.SetTrigger("cap");
            }
            else if (i == HAND_CUFF_ANIMATION)
            {
                anim.SetTrigger("handcuff");
            }
        }
    }
}
