/*
 * Moves this object to a fixed local position each time it is enabled.
 */
using UnityEngine;

namespace DalreTro.UI
{
	public class ClothPositionReset : MonoBehaviour {

		void OnEnable()
		{
			this.transform.localPosition = new Vector3 (2380, 0, 0);
		}
	}
}
