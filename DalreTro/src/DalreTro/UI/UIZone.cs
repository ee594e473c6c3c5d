/*
 * Holds references to the two canvases and to shared UI prefabs and panels, and activates the exit
 * dialog whenever Escape is pressed.
 */
using UnityEngine;

namespace DalreTro.UI
{
    public class UIZone : MonoBehaviour {

        public Canvas interactableCanvas;

        public Canvas nonInteractableCanvas;

        public RectTransform alertDialogPrefab;
        
        public RectTransform store;

        public RectTransform hud;

		public GameObject exitDialog;

		void Update(){
			if (Input.GetKeyDown (KeyCode.Escape)) {
				exitDialog.SetActive (true);
			}
		}

    }
}
