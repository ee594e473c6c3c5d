/*
 * Puts this object back at local position (2641, 0, 0) whenever it is enabled.
 */
using UnityEngine;

namespace DalreTro.UI
{
	public class MaleAccessoryPositionReset : MonoBehaviour 
	{
		void OnEnable()
		{
			this.transform.localPosition = new Vector3(2641f, 0f, 0f); 
		}
	}
}
