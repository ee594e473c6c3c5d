// Stand-in for Unity's UnityEngine.Object and ScriptableObject: identity, the destroyed-equals-null rule, Instantiate, Destroy.
using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		readonly int id = Interlocked.Increment (ref lastId);
		[NonSerialized] string objectName = "";
		[NonSerialized] internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>
		/// Internal here, while Unity's GetInstanceID is public and can be called from scripts.
		/// </summary>
		internal int GetInstanceID () { return id; }

		static bool IsDead (Object o) { return ReferenceEquals (o, null) || o.destroyed; }

		public static bool operator == (Object x, Object y)
		{
			bool xDead = IsDead (x), yDead = IsDead (y);
			return xDead || yDead ? xDead && yDead : ReferenceEquals (x, y);
		}

		public static bool operator != (Object x, Object y) { return !(x == y); }

		public static implicit operator bool (Object o) { return !IsDead (o); }

		public override bool Equals (object other) { return (other == null || other is Object) && this == (Object)other; }

		public override int GetHashCode () { return id; }

		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		public static T Instantiate<T> (T original) where T : Object { return (T)Instantiate ((Object)original); }

		public static Object Instantiate (Object original)
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			var map = new Dictionary<Object, Object> ();
			var component = original as Component;
			var source = component != null ? component.gameObject : original as GameObject;
			if (source == null) {
				var copy = (Object)Serializer.Create (original.GetType ());
				map [original] = copy;
				Serializer.Copy (original, copy, map, 0);
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject clone = GameObject.CloneTree (source, map);
			foreach (var pair in map)
				if (pair.Key is Component)
					Serializer.Copy (pair.Key, pair.Value, map, 0);
			clone.name = source.name + "(Clone)";
			clone.transform.position = source.transform.position;
			clone.transform.rotation = source.transform.rotation;
			FrameLoop.Register (clone);
			// A placeholder the host keeps inactive as an asset comes to life as an active instance.
			if (Resources.Load (source.name) == source)
				clone.SetActive (true);
			return map [original];
		}

		public static void Destroy (Object obj)
		{
			if (!IsDead (obj))
				FrameLoop.QueueDestroy (obj);
		}

		public static void DestroyObject (Object obj) { Destroy (obj); }
	}

	public class ScriptableObject : Object
	{
		public static T CreateInstance<T> () where T : ScriptableObject { return (T)CreateInstance (typeof (T)); }

		internal static ScriptableObject CreateInstance (Type type)
		{
			var instance = (ScriptableObject)Serializer.Create (type);
			Serializer.Init (instance, 0);
			FrameLoop.SendMessage (instance, "Awake");
			FrameLoop.SendMessage (instance, "OnEnable");
			return instance;
		}
	}
}
