/*
 * Plays the assigned clip once through this object's AudioSource whenever the required Button is
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace DalreTro.UI
{
    [RequireComponent(typeof(Button))]
    public class PlayOneShot : MonoBehaviour
    {
        
        private AudioSource audioSource;
        public AudioClip clip;

        // Use this for initialization
        void Start()
        {
            // Fetched once in Start; the listener reads this field on each click.
            audioSource = GetComponent<AudioSource>();
            var button = GetComponent<Button>();
            button.onClick.AddListener(() =>
            {
                audioSource.PlayOneShot(clip);
            });
        }
    }
}
