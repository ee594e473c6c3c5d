/*
 * Makes an image pulse. On start it remembers the image's colour and runs an endless ping-pong
 * tween of alpha between 1 and 0.3, each way taking 2 seconds. Each update rebuilds the colour
 * with the new alpha.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
    public class MainScreenFadeAnim : MonoBehaviour
    {
        private Image baseImg;
        private Color color;
        
        // Use this for initialization
        void Start()
        {
            baseImg = gameObject.GetComponent<Image>();
            color = baseImg.color;
            FadeAnim();
        }
        
        private void FadeAnim()
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", (float) 1, "to", (float) 0.3, "time", (int) 2, "loopType",iTween.LoopType.pingPong,"onUpdate", "OnUpdate"));
        }
        
        /// <summary>
        /// Called by name through iTween's onUpdate; it keeps the original RGB and replaces only
        /// the alpha.
        /// </summary>
        private void OnUpdate(float alpha)
        {
            baseImg.color = new Color(color.r,color.g,color.b,alpha) ;
        }
    }
}
