// Stand-in for Unity's UnityEngine.Events: UnityAction delegates and UnityEvents holding runtime listeners.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	/// <summary>
	/// Keeps only runtime listeners, invoked in the order added; unlike Unity, these events hold
	/// and invoke no persistent, Inspector-set listeners.
	/// </summary>
	public delegate void UnityAction ();

	public delegate void UnityAction<T0> (T0 arg0);

	public delegate void UnityAction<T0, T1> (T0 arg0, T1 arg1);

	[Serializable]
	public abstract class UnityEventBase
	{
		readonly List<Delegate> calls = new List<Delegate> ();

		protected void Add (Delegate call) { calls.Add (call); }

		protected void Remove (Delegate call) { calls.RemoveAll (c => c.Equals (call)); }

		// Listeners added or removed while the event runs take effect from the next Invoke.
		protected Delegate[] Calls { get { return calls.ToArray (); } }

		public void RemoveAllListeners () { calls.Clear (); }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener (UnityAction call) { Add (call); }

		public void RemoveListener (UnityAction call) { Remove (call); }

		public void Invoke ()
		{
			foreach (UnityAction call in Calls)
				call ();
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener (UnityAction<T0> call) { Add (call); }

		public void RemoveListener (UnityAction<T0> call) { Remove (call); }

		public void Invoke (T0 arg0)
		{
			foreach (UnityAction<T0> call in Calls)
				call (arg0);
		}
	}
}
