/*
 * Popup offering the two private-table modes; each button sends a PrivateTableSelectModeEvent with
 * its MODE_TYPE through the parent UIRoot and then closes. showUI ignores its info and updateUI
 * does nothing.
 */
using UnityEngine;
using DalreTro.UI;

namespace DalreTro.UI
{
    public class PrivateTableSelectMode : MonoBehaviour, UIComponent
    {
        public const string ID = "private table select mode popup";

        private UIRoot uiRoot;

        public GameObject holdemBtn;
        public GameObject sitNGo;

        private void Awake()
        {
            uiRoot = GetComponentInParent<UIRoot>();
        }

        private void OnEnable()
        {
            // 0.8 is the resting scale: the press animation shrinks to 0.7 and release returns to
            // 0.8, so this resets any scale left by an interrupted press.
            holdemBtn.transform.localScale = Vector3.one * 0.8f;
            sitNGo.transform.localScale = Vector3.one * 0.8f;
        }

        public void updateUI(UIInfo uiInfo)
        {
            
        }

        public void showUI(UIInfo uiInfo)
        {
            gameObject.SetActive(true);
            transform.SetAsLastSibling();
        }

        public void hideUI(UIInfo uiInfo)
        {
            gameObject.SetActive(false);
        }

        public void onWindowFocusGain(bool focus)
        {
            
        }

        public string Id
        {
            get { return ID; }
        }

        public void onClickHoldem()
        {
            uiRoot.invokeEventListener(new PrivateTableSelectModeEvent(MODE_TYPE.private_table_holdem));
            // The event is raised before closing, so the listener runs while the popup is still
            // active.
            Close();
        }

        public void onClickSitNGo()
        {
            uiRoot.invokeEventListener(new PrivateTableSelectModeEvent(MODE_TYPE.private_table_sng));
            Close();
        }

        public void Close()
        {
            gameObject.SetActive(false);
        }

        public void buttonClicDownkAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.5f));
        }

        public void buttonClickUpAnimation(GameObject obj)
        {
            iTween.ScaleTo(obj, iTween.Hash("x", 0.8f, "y", 0.8f, "time", 0.5f));
        }

    }
}
