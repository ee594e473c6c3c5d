using UnityEngine;

namespace com.zalrenix.dalretro.poker
{
	/// <summary>
	/// The wrist bones of a built avatar (AvatarForm's wrist paths); playingWrist is the hand that
	/// carries chips.
	/// </summary>
	public struct AvatarBodyParts
	{
		public Transform leftWrist;
		public Transform rightWrist;
		public Transform playingWrist;
	}
}
