// Stand-in for the frame loop of Unity's player: lifecycle messages, coroutines, Invoke timers, Time and the main-thread SynchronizationContext.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitForFixedUpdate : YieldInstruction
	{
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string method;
		internal object wait;
		internal float resumeAt;
		internal int yieldFrame;
		internal bool yieldAtEnd, done;
		internal Coroutine waiter;
	}

	public static class FrameLoop
	{
		// Runs posted callbacks at the next frame on the frame loop's thread, as Unity's own context does.
		sealed class Context : SynchronizationContext
		{
			public override void Post (SendOrPostCallback callback, object state)
			{
				lock (posted)
					posted.Enqueue (() => callback (state));
			}

			public override void Send (SendOrPostCallback callback, object state)
			{
				if (loopThread == null || loopThread == Thread.CurrentThread) {
					callback (state);
					return;
				}
				using (var sent = new ManualResetEventSlim ()) {
					Post (s => {
						try {
							callback (s);
						} finally {
							sent.Set ();
						}
					}, state);
					sent.Wait ();
				}
			}

			public override SynchronizationContext CreateCopy () { return this; }
		}

		internal sealed class Timer
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float at, rate;
		}

		static readonly Context context = new Context ();
		static readonly Queue<Action> posted = new Queue<Action> ();
		static volatile Thread loopThread;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly List<Object> pendingDestroy = new List<Object> ();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> messages = new Dictionary<KeyValuePair<Type, string>, MethodInfo> ();
		static readonly Stopwatch clock = Stopwatch.StartNew ();
		static double lastFrame = -1;
		static int frame;
		static bool atEndOfFrame;
		static volatile bool stopping, quitting;

		public static void Install ()
		{
			if (!(SynchronizationContext.Current is Context))
				SynchronizationContext.SetSynchronizationContext (context);
		}

		public static void Step ()
		{
			Install ();
			loopThread = Thread.CurrentThread;
			double now = clock.Elapsed.TotalSeconds;
			Time.deltaTime = lastFrame < 0 ? 1 / 60f : (float)Math.Min (now - lastFrame, 1 / 3.0);
			Time.time += Time.deltaTime;
			lastFrame = now;
			frame++;
			while (true) {
				Action callback;
				lock (posted) {
					if (posted.Count == 0)
						break;
					callback = posted.Dequeue ();
				}
				try {
					callback ();
				} catch (Exception e) {
					Debug.LogException (e);
				}
			}
			foreach (MonoBehaviour b in pendingStart.ToArray ()) {
				if (b.destroyed || b.isActiveAndEnabled)
					pendingStart.Remove (b);
				if (b.destroyed || !b.isActiveAndEnabled)
					continue;
				b.started = true;
				var routine = SendMessage (b, "Start") as IEnumerator;
				if (routine != null)
					b.StartCoroutine (routine);
			}
			// No FixedUpdate message is sent, and coroutines waiting on WaitForFixedUpdate resume
			// once a frame before Update; Unity runs its fixed step on its own timer, zero or more
			// times a frame, and calls FixedUpdate each time.
			ResumeCoroutines (typeof (WaitForFixedUpdate));
			Broadcast ("Update");
			RunTimers ();
			ResumeCoroutines (null);
			Broadcast ("LateUpdate");
			// OnGUI is called once a frame here, always as a repaint; Unity calls it at least
			// twice a frame, for layout and repaint, and again for each input event.
			Broadcast ("OnGUI");
			atEndOfFrame = true;
			ResumeCoroutines (typeof (WaitForEndOfFrame));
			atEndOfFrame = false;
			DestroyPending ();
		}

		public static void Run ()
		{
			stopping = false;
			double next = clock.Elapsed.TotalSeconds;
			while (!stopping && !quitting) {
				Step ();
				next = Pace (next);
			}
		}

		public static bool RunUntil (Func<bool> done, float timeoutSeconds)
		{
			double end = clock.Elapsed.TotalSeconds + timeoutSeconds, next = clock.Elapsed.TotalSeconds;
			while (!done () && clock.Elapsed.TotalSeconds < end) {
				Step ();
				next = Pace (next);
			}
			return done ();
		}

		// Sleeps until the next frame is due, about 60 frames a second.
		static double Pace (double next)
		{
			next += 1 / 60.0;
			double wait = next - clock.Elapsed.TotalSeconds;
			if (wait > 0)
				Thread.Sleep (TimeSpan.FromSeconds (wait));
			else
				next = clock.Elapsed.TotalSeconds;
			return next;
		}

		public static void Stop () { stopping = true; }

		public static void Reset ()
		{
			foreach (GameObject g in objects.ToArray ())
				if (!g.destroyed && g.tf.parentTf == null)
					DestroyNow (g);
			objects.Clear ();
			behaviours.Clear ();
			pendingStart.Clear ();
			timers.Clear ();
			coroutines.Clear ();
			pendingDestroy.Clear ();
			lock (posted)
				posted.Clear ();
			lastFrame = -1;
			frame = 0;
			Time.time = Time.deltaTime = 0;
			stopping = quitting = false;
			PlayerPrefs.Forget ();
			Resources.Clear ();
		}

		internal static void Quit ()
		{
			if (quitting)
				return;
			quitting = true;
			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (!b.destroyed && b.awoken)
					SendMessage (b, "OnApplicationQuit");
			PlayerPrefs.Save ();
		}

		static void Broadcast (string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (!b.destroyed && b.started && b.isActiveAndEnabled)
					SendMessage (b, message);
		}

		internal static MethodInfo FindMethod (Type type, string name, int parameterCount)
		{
			for (; type != null && type != typeof (Object); type = type.BaseType)
				foreach (MethodInfo m in type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && (parameterCount < 0 || m.GetParameters ().Length == parameterCount))
						return m;
			return null;
		}

		// Calls a message such as Awake on the target, private or not; an exception is logged and the caller goes on.
		internal static object SendMessage (object target, string message)
		{
			var key = new KeyValuePair<Type, string> (target.GetType (), message);
			MethodInfo method;
			lock (messages)
				if (!messages.TryGetValue (key, out method))
					messages [key] = method = FindMethod (target.GetType (), message, 0);
			return method == null ? null : Call (target, method);
		}

		static object Call (object target, MethodInfo method)
		{
			try {
				return method.Invoke (target, null);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException, target as Object);
				return null;
			}
		}

		// Wakes (on) or puts to sleep (off) the behaviours of an object whose activeInHierarchy changed, and its active children.
		internal static void Propagate (GameObject g, bool on)
		{
			foreach (Component c in g.components.ToArray ()) {
				var b = c as MonoBehaviour;
				if (b == null || g.activeInHierarchy != on)
					continue;
				if (on) {
					b.Wake ();
				} else {
					b.Sleep ();
					StopCoroutines (x => ReferenceEquals (x.owner, b));
				}
			}
			foreach (Transform child in g.tf.children.ToArray ())
				if (child.go.active)
					Propagate (child.go, on);
		}

		internal static void Register (GameObject g)
		{
			Add (g);
			if (g.active)
				Propagate (g, true);
		}

		static void Add (GameObject g)
		{
			objects.Add (g);
			foreach (Component c in g.components)
				if (c is MonoBehaviour)
					behaviours.Add ((MonoBehaviour)c);
			foreach (Transform child in g.tf.children)
				Add (child.go);
		}

		internal static void QueueDestroy (Object o)
		{
			if (!pendingDestroy.Contains (o))
				pendingDestroy.Add (o);
		}

		static void DestroyPending ()
		{
			if (pendingDestroy.Count == 0)
				return;
			Object[] doomed = pendingDestroy.ToArray ();
			pendingDestroy.Clear ();
			foreach (Object o in doomed)
				DestroyNow (o);
			behaviours.RemoveAll (b => b.destroyed);
			objects.RemoveAll (g => g.destroyed);
		}

		static void DestroyNow (Object o)
		{
			var g = o as GameObject;
			var c = o as Component;
			if (o.destroyed || c is Transform)
				return;
			if (g != null) {
				Teardown (g);
				if (g.tf.parentTf != null)
					g.tf.parentTf.children.Remove (g.tf);
			} else if (c != null) {
				Teardown (c);
				c.go.components.Remove (c);
			} else {
				o.destroyed = true;
			}
		}

		static void Teardown (GameObject g)
		{
			foreach (Component c in g.components.ToArray ())
				Teardown (c);
			g.destroyed = true;
			foreach (Transform child in g.tf.children.ToArray ())
				Teardown (child.go);
		}

		static void Teardown (Component c)
		{
			var b = c as MonoBehaviour;
			if (b != null) {
				b.Sleep ();
				if (b.awoken)
					SendMessage (b, "OnDestroy");
			}
			c.destroyed = true;
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (!owner.go.activeInHierarchy) {
				Debug.LogError ("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine, method = method };
			coroutines.Add (c);
			Advance (c);
			return c;
		}

		internal static void StopCoroutines (Predicate<Coroutine> match)
		{
			foreach (Coroutine c in coroutines)
				if (match (c))
					c.done = true;
		}

		static void ResumeCoroutines (Type phase)
		{
			foreach (Coroutine c in coroutines.ToArray ()) {
				if (c.owner.destroyed)
					c.done = true;
				if (!c.done && Ready (c, phase))
					Advance (c);
			}
			coroutines.RemoveAll (c => c.done);
		}

		// null phase: after Update, where yield null, WaitForSeconds, WWW and AsyncOperation resume (never in the frame they were yielded).
		static bool Ready (Coroutine c, Type phase)
		{
			object wait = c.wait;
			if (wait is Coroutine)
				return false;
			if (wait is WaitForEndOfFrame)
				return phase == typeof (WaitForEndOfFrame) && !(c.yieldFrame == frame && c.yieldAtEnd);
			if (c.yieldFrame >= frame)
				return false;
			if (wait is WaitForFixedUpdate)
				return phase == typeof (WaitForFixedUpdate);
			if (phase != null)
				return false;
			if (wait is WaitForSeconds)
				return Time.time >= c.resumeAt;
			if (wait is WWW)
				return ((WWW)wait).isDone;
			if (wait is AsyncOperation)
				return ((AsyncOperation)wait).isDone;
			return true;
		}

		static void Advance (Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogException (e, c.owner);
				Finish (c, true);
				return;
			}
			if (c.done)
				return;
			if (!more) {
				Finish (c, false);
				return;
			}
			c.wait = c.routine.Current;
			c.yieldFrame = frame;
			c.yieldAtEnd = atEndOfFrame;
			var seconds = c.wait as WaitForSeconds;
			if (seconds != null)
				c.resumeAt = Time.time + seconds.seconds;
			var child = c.wait as Coroutine;
			if (child != null && child.done)
				c.wait = null;
			else if (child != null)
				child.waiter = c;
		}

		// A finished nested coroutine resumes the one waiting on it; one that threw ends it too.
		static void Finish (Coroutine c, bool failed)
		{
			c.done = true;
			Coroutine waiter = c.waiter;
			if (waiter == null || waiter.done)
				return;
			if (failed)
				Finish (waiter, true);
			else
				Advance (waiter);
		}

		internal static void AddTimer (MonoBehaviour owner, string method, float time, float rate)
		{
			timers.Add (new Timer { owner = owner, method = method, at = Time.time + time, rate = rate });
		}

		static void RunTimers ()
		{
			foreach (Timer t in timers.ToArray ()) {
				if (t.owner.destroyed)
					timers.Remove (t);
				if (t.owner.destroyed || Time.time < t.at || !timers.Contains (t))
					continue;
				if (t.rate < 0)
					timers.Remove (t);
				else
					t.at += t.rate;
				MethodInfo method = FindMethod (t.owner.GetType (), t.method, 0);
				if (method == null)
					Debug.LogError ("Trying to Invoke method: " + t.owner.GetType ().Name + "." + t.method + " couldn't be called.");
				else
					Call (t.owner, method);
			}
		}
	}
}
