/*
 * Shows three child objects one after another at a quarter, half and three quarters of each
 * one-second cycle, then hides all three and restarts the timer, so they appear in sequence over
 * and over.
 */
namespace DalreTro.UI {
using UnityEngine;

public class LoadingText : MonoBehaviour {

    private float time;
    private float speed = 1f;

    void Update () {

        if(time > speed/4) {
            transform.GetChild(0).gameObject.SetActive(true);
        }
        if(time  > speed / 2) {
            transform.GetChild(1).gameObject.SetActive(true);
        }
        if (time > 3 * speed / 4) {
            transform.GetChild(2).gameObject.SetActive(true);
        }
        if(time > speed) {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            transform.GetChild(2).gameObject.SetActive(false);
            time = 0f;
        }
        time += Time.deltaTime;
    }
}
}    
