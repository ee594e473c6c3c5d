/*
 * Slides a notification banner down from just above the top of the canvas, holds it for three
 * seconds, then slides it back up. Awake parks it off-screen, showHandStrengthMeterDropDown sets
 * the text and starts the descent, and iTween's completion callback schedules the return through
 * Invoke.
 */
using DalreTro.UI;
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class AddedAsFrenemyDropDown : MonoBehaviour
    {
        private RectTransform rectTrans;
        public Text text;

        void Awake()
        {
            rectTrans = transform.GetComponent<RectTransform>();
            // Places the banner so its bottom edge sits at the canvas top, hidden until
            // showDropDown runs.
            transform.localPosition = new Vector3(transform.localPosition.x, CanvasDimentions.screenHeight / 2 + rectTrans.rect.height / 2, 0);
        }

        public void showHandStrengthMeterDropDown(string addedBy)
        {
            addedBy = addedBy.ToUpper();
            text.text = addedBy +  " ADDED YOU AS FRIEND.";
            showDropDown();
        }

        public void showDropDown()
        {
            // The local target is converted through the parent because iTween.MoveTo works in
            // world space by default; with a screenHeight of 1920 and a 100-high banner the local
            // target y is 960 - 50 = 910, so the banner's top meets the canvas top.
            iTween.MoveTo(gameObject, iTween.Hash("y", transform.parent.TransformPoint(new Vector3(transform.localPosition.x, CanvasDimentions.screenHeight / 2 - rectTrans.rect.height / 2, 0)).y, "time", 0.5f, "easeType", iTween.EaseType.easeInExpo, "OnComplete", "onComplete"));
        }

        public void onComplete()
        {
            Invoke("hideDropDown", 3f);
        }

        public void hideDropDown()
        {
            iTween.MoveTo(gameObject, iTween.Hash("y", transform.parent.TransformPoint(new Vector3(transform.localPosition.x, CanvasDimentions.screenHeight / 2 + rectTrans.rect.height / 2, 0)).y, "time", 0.3f, "easeType", iTween.EaseType.easeInExpo));
        }
    }
}
