/*
 * A concrete, serializable UnityEvent type, so the inspector can hold UIEvent listeners.
 */
using UnityEngine;
using UnityEngine.Events;


namespace DalreTro.UI
{
	[System.Serializable]
	public class UIEventListener : UnityEvent<UIEvent> {
		public override string ToString(){		
			return string.Format( "[UIEventListener]");
		}				
	};
}
