/*
 * Finds the parent NotificationPopup in Awake so that OnAnimComplete can call its HideLeaderBoard.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class NotificationAnim : MonoBehaviour {
        NotificationPopup obj;
        void Awake()
        {
            obj = gameObject.GetComponentInParent<NotificationPopup>();
        }

        public void OnAnimComplete()
        {
            obj.HideLeaderBoard();
        }
    }
}
