/*
 * Swaps the regular UI canvas for its own camera while the avatar picker is active, and reports
 * the chosen gender to the parent UIRoot. showUI/hideUI and the OnEnable/OnDisable callbacks apply
 * the same swap, so activating the object directly has the same effect as going through the
 * UIComponent methods. updateUI ignores its input.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class SelectAvatarScreen : MonoBehaviour,UIComponent
    {
        public const string ID = "select your avatar screen";

        UIRoot root;
        public GameObject uiCanvas;
        public GameObject camera;

        void Awake()
        {
            root = GetComponentInParent<UIRoot>();
        }

        public void OnEnable()
        {
            // The object is already active when OnEnable runs, so this call changes nothing; the
            // canvas and camera swap is what matters.
            gameObject.SetActive(true);
            uiCanvas.SetActive(false);
            camera.SetActive(true);
        }

        public void onWindowFocusGain(bool focus)
        {

        }

        public void OnDisable()
        {
            uiCanvas.SetActive(true);
            // Also runs when a parent is deactivated, leaving this object inactive in its own
            // right afterwards.
            gameObject.SetActive(false);
            camera.SetActive(false);
        }

        public void updateUI(UIInfo uiInfo)
        {

        }

        public void showUI(UIInfo uiInfo)
        {
            gameObject.SetActive(true);
            uiCanvas.SetActive(false);
            camera.SetActive(true);
        }

        public void hideUI(UIInfo uiInfo)
        {
            // Deactivating the object triggers OnDisable, which repeats the same three steps.
            uiCanvas.SetActive(true);
            gameObject.SetActive(false);
            camera.SetActive(false);
        }

        public string Id
        {
            get
            {
                return ID;
            }
        }

        public void OnClickMale()
        {
            root.invokeEventListener(new SelectAvatarEvent(SelectAvatarEvent.MALE));
        }

        public void OnClickFemale()
        {
            root.invokeEventListener(new SelectAvatarEvent(SelectAvatarEvent.FEMALE));
        }
    }
}
