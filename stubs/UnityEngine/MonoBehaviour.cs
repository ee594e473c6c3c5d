// Stand-in for Unity's MonoBehaviour: lifecycle messages, coroutines and Invoke timers (run by FrameLoop).
using System;
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, live, started;

		// Awake once, then OnEnable, as Unity does when the object becomes active.
		internal void Wake ()
		{
			if (!awoken) {
				awoken = true;
				FrameLoop.pendingStart.Add (this);
				FrameLoop.SendMessage (this, "Awake");
			}
			if (enabled && !live && !destroyed && go.activeInHierarchy) {
				live = true;
				FrameLoop.SendMessage (this, "OnEnable");
			}
		}

		internal void Sleep ()
		{
			if (live) {
				live = false;
				FrameLoop.SendMessage (this, "OnDisable");
			}
		}

		internal void EnabledChanged ()
		{
			if (enabled)
				Wake ();
			else
				Sleep ();
		}

		public Coroutine StartCoroutine (IEnumerator routine) { return FrameLoop.StartCoroutine (this, routine, null); }

		public Coroutine StartCoroutine (string methodName) { return StartCoroutine (methodName, null); }

		public Coroutine StartCoroutine (string methodName, object value)
		{
			var method = FrameLoop.FindMethod (GetType (), methodName, -1);
			if (method == null) {
				Debug.LogError ("Coroutine '" + methodName + "' couldn't be started!");
				return null;
			}
			var routine = (IEnumerator)method.Invoke (this, method.GetParameters ().Length == 0 ? null : new[] { value });
			return FrameLoop.StartCoroutine (this, routine, methodName);
		}

		public void StopCoroutine (IEnumerator routine) { FrameLoop.StopCoroutines (c => ReferenceEquals (c.owner, this) && c.routine == routine); }

		public void StopCoroutine (string methodName) { FrameLoop.StopCoroutines (c => ReferenceEquals (c.owner, this) && c.method == methodName); }

		public void StopAllCoroutines () { FrameLoop.StopCoroutines (c => ReferenceEquals (c.owner, this)); }

		public void Invoke (string methodName, float time) { FrameLoop.AddTimer (this, methodName, time, -1); }

		public void InvokeRepeating (string methodName, float time, float repeatRate) { FrameLoop.AddTimer (this, methodName, time, repeatRate); }

		public void CancelInvoke () { FrameLoop.timers.RemoveAll (t => ReferenceEquals (t.owner, this)); }

		public void CancelInvoke (string methodName) { FrameLoop.timers.RemoveAll (t => ReferenceEquals (t.owner, this) && t.method == methodName); }

		public bool IsInvoking (string methodName) { return FrameLoop.timers.Exists (t => ReferenceEquals (t.owner, this) && t.method == methodName); }
	}
}
