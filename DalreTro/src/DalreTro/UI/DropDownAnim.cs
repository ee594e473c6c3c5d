/*
 * Slides the object in from 100 units above its resting position, waits two seconds, slides it
 * back up, then hides it and puts it back at rest. initPos holds the resting position captured at
 * the start, and isAnimStart makes further startInAnim calls do nothing until OnOutAnimComplete
 * clears it.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class DropDownAnim : MonoBehaviour
    {
        private Vector3 initPos;
        private bool isAnimStart;

        public void startInAnim()
        {
            if (!isAnimStart)
            {
                isAnimStart = true;
                gameObject.SetActive(true);
                initPos = transform.position;
                iTween.MoveFrom(gameObject, iTween.Hash("y", initPos.y + 100, "time", 0.5f, "easeType", iTween.EaseType.easeOutExpo, "onComplete", "OnInAnimComplete"));
            }
        }

        public void OnInAnimComplete()
        {
            Invoke("startOutAnim", 2f);
        }

        public void startOutAnim()
        {
            // Jumping to the raised point first makes MoveFrom run from initPos.y up to it.
            transform.position = new Vector3(initPos.x, initPos.y+100, initPos.z);
            iTween.MoveFrom(gameObject, iTween.Hash("y", initPos.y, "time", 0.5f, "easeType", iTween.EaseType.easeInExpo, "onComplete", "OnOutAnimComplete"));
        }

        public void OnOutAnimComplete()
        {
            gameObject.SetActive(false);
            transform.position = initPos;
            isAnimStart = false;
        }
    }
}
