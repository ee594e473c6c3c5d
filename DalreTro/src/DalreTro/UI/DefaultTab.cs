/*
 * Switches the assigned toggle on once, when this component starts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DalreTro.UI
{
	public class DefaultTab : MonoBehaviour {

		public Toggle defaultToggle;

		void Start()
		{
			defaultToggle.isOn = true;
		}
	}
}
