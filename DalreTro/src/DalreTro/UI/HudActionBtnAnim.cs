/*
 * Slides an action-button group vertically with iTween. Awake parks it at world y = -10, and
 * ShowActionButtons eases it up to the height of its parent's origin. HideActionButtons tells the
 * manager about the action at once, eases the group back down, and calls manager.HideActionButtons
 * when the move ends. Hide does the same move with no callbacks.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class HudActionBtnAnim : MonoBehaviour
    {
        
        private void Awake()
        {
            // The object with this name is placed directly in world space; any other object turns
            // the same world point into its parent's local space.
            if(transform.name == "pre_emptive_btns_container")
            {
                transform.position = new Vector3(transform.position.x, -10, transform.position.z);
            }
            else
            {
                transform.localPosition = transform.parent.InverseTransformPoint(new Vector3(transform.position.x,-10, transform.position.z));
            }
        }
        public void ShowActionButtons()
        {
            // The target is the parent's origin in world space, so the group settles level with
            // its parent.
            iTween.MoveTo(gameObject,iTween.Hash("y",transform.parent.TransformPoint(Vector3.zero).y,"time",0.5f,"easeType",iTween.EaseType.easeOutExpo));
        }
        
        public void HideActionButtons(PokerActionManager manager)
        {
            manager.OnButtonAction();
            // iTween calls the onComplete method by name on this GameObject, so
            // OnHideActionBtnComplete must keep that exact name and receive the manager as its
            // parameter.
            iTween.MoveTo(gameObject, iTween.Hash("y", -10, "time", 1, "easeType", iTween.EaseType.easeOutExpo, "onComplete", "OnHideActionBtnComplete", "onCompleteParams", manager));
        }
        
        public void OnHideActionBtnComplete(PokerActionManager manager)
        {
            manager.HideActionButtons();
        }

        public void Hide()
        {
            iTween.MoveTo(gameObject, iTween.Hash("y", -10, "time", 1, "easeType", iTween.EaseType.easeOutExpo));
        }
    }
}
