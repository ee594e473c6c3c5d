/*
 * Forwards a button click to the assigned Spin component's SpinWheel.
 */
using UnityEngine;

namespace DalreTro.UI{
public class CydanexSpinWheel : MonoBehaviour {

	public Spin spin;
	public void OnSpinWheel()
	{
		spin.SpinWheel ();
	}
}
}
