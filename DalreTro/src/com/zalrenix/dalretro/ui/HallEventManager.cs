using UnityEngine;

namespace com.zalrenix.dalretro.ui
{
	/// <summary>
	/// Sits on the casino hall resource (ScreenManager.casinoMirageInner); turns the hall's camera
	/// back on when the player returns to the hall from a table.
	/// </summary>
	public class HallEventManager : MonoBehaviour
	{
		public GameObject hallCamera;

		public void ActivateHallCamera()
		{
			hallCamera.SetActive(true);
		}
	}
}
