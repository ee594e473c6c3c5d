/*
 * Holds scene references to the dialog background, help dialog, two toggles and profile dialog,
 * which HudDialogManager reads.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class HudDialogZone : MonoBehaviour
	{
		public Image background;
        public RectTransform helpDialog;
        public Toggle settingsToggle;
        public Toggle chatToggle;
		
		public UserProfileComparisonDialog userProfileDialog;
	}
}
