/*
 * Puts this object back at local position (1855, 0, 0) whenever it is enabled.
 */
using UnityEngine;

namespace DalreTro.UI
{
	public class FemaleHairsPositionReset : MonoBehaviour 
	{
		void OnEnable()
		{
			this.transform.localPosition = new Vector3(1855f, 0f, 0f); 
		}
	}
}
