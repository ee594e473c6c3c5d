// Stand-in for Unity's audio, animation, physics, particle and canvas components and the Android bridge: they keep state or do nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		public bool mute { get; set; }

		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop or Pause; in Unity it turns false again when a
		/// non-looping clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }

		public void PlayOneShot (AudioClip clip) {}

		public void Stop () { isPlaying = false; }

		public void Pause () { isPlaying = false; }

		public void UnPause () { isPlaying = true; }
	}

	public class Animator : Behaviour
	{
		public void SetTrigger (string name) {}

		public void ResetTrigger (string name) {}
	}

	public class AnimationState
	{
		public float speed { get; set; } = 1;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();

		/// <summary>
		/// Any name gets a state, made on first use; Unity gives null for a name that has no clip.
		/// </summary>
		public AnimationState this [string name] {
			get {
				AnimationState state;
				if (!states.TryGetValue (name, out state))
					states [name] = state = new AnimationState ();
				return state;
			}
		}

		public bool Play () { return true; }
	}

	public class ParticleSystem : Component
	{
		public Color startColor { get; set; } = Color.white;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic { get; set; }

		public void AddRelativeForce (Vector3 force) {}
	}

	public class Rigidbody2D : Component
	{
	}

	public class BoxCollider : Component
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
	}

	// No Java here: every call returns the type's default.
	public class AndroidJavaObject : IDisposable
	{
		public AndroidJavaObject (string className, params object[] args) {}

		public void Call (string methodName, params object[] args) {}

		public ReturnType Call<ReturnType> (string methodName, params object[] args) { return default (ReturnType); }

		public ReturnType CallStatic<ReturnType> (string methodName, params object[] args) { return default (ReturnType); }

		public FieldType GetStatic<FieldType> (string fieldName) { return default (FieldType); }

		public void Dispose () {}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) {}
	}
}
