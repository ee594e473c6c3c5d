/*
 * Makes a star twinkle on a timer. Start calls StartAnim after animStartTime seconds and then
 * every delay seconds. Each run fades the image alpha between 0 and 1 on a ping-pong loop and
 * rotates the image. OnUpdate writes each alpha and counts the times it hits exactly 0. On the
 * second hit it stops both named tweens and resets the count.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class MainScreenStarAnim : MonoBehaviour
    {
        private Image starImg;
        private Color color;
        private int count = 0;
        public int animStartTime;
        public int delay;

        // Use this for initialization
        void Start()
        {
            starImg = GetComponent<Image>();
            color = starImg.color;
            InvokeRepeating("StartAnim",animStartTime, delay);
        }
        
        private void StartAnim()
        {
            // The names let StopAnim end these two tweens later, since the ping-pong loop has no
            // end of its own.
            iTween.ValueTo(gameObject, iTween.Hash("name","fadeAnim","from",0,"to",1,"time",(float)0.5,"loopType", iTween.LoopType.pingPong,"onUpdate", "OnUpdate" ));
            iTween.RotateBy(gameObject,iTween.Hash("name","rotateAnim","z",1, "time" , 4));
        }
        
        private void StopAnim()
        {
            iTween.StopByName("fadeAnim");
            iTween.StopByName("rotateAnim");
        }
        
        private void OnUpdate(float alpha)
        {
            starImg.color = new Color(color.r,color.g,color.b,alpha);

            // Only an exact 0 counts as a hit.
            if (alpha == 0)
            {
                count++;
                if(count >= 2)
                {
                    StopAnim();
                    // Resetting lets the next scheduled StartAnim run get its own two hits before
                    // it stops.
                    count = 0;
                }
            }
        }
    }
}
