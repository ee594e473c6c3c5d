/*
 * Gives a popup a short scale punch: outward by 0.1 on x and y over 0.6 seconds when enabled, and
 * inward by the same amount when disabled.
 */
using UnityEngine;

namespace DalreTro.UI 
{
    public class PopupAnimation : MonoBehaviour 
    {
        private void OnEnable() 
        {
            iTween.PunchScale(gameObject,iTween.Hash("x",(float)0.1,"y",(float)0.1,"time",(float)0.6));
        }

        private void OnDisable()
        {
            iTween.PunchScale(gameObject,iTween.Hash("x",(float)-0.1,"y",(float)-0.1,"time",(float)0.6));
        }
    }
}
