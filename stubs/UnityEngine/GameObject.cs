// Stand-in for Unity's GameObject, Component and Behaviour: components, activation, lookup by name and tag.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Component : Object
	{
		[ThreadStatic] internal static GameObject owner;
		[NonSerialized] internal GameObject go;

		public Component () { go = owner; }

		public GameObject gameObject { get { return go; } }

		public Transform transform { get { return go.transform; } }

		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T> () { return go.GetComponent<T> (); }

		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T> (); }

		public T GetComponentInParent<T> () { return go.GetComponentInParent<T> (); }

		public T[] GetComponentsInChildren<T> () { return go.GetComponentsInChildren<T> (); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				var behaviour = this as MonoBehaviour;
				if (behaviour != null && go != null && go.activeInHierarchy)
					behaviour.EnabledChanged ();
			}
		}

		internal bool isActiveAndEnabled { get { return isEnabled && go.activeInHierarchy; } }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal Transform tf;
		internal bool active = true;

		public GameObject (string name) : this (name, typeof (Transform))
		{
			FrameLoop.objects.Add (this);
		}

		internal GameObject (string name, Type transformType)
		{
			FrameLoop.Install ();
			this.name = name;
			tf = (Transform)CreateComponent (transformType);
		}

		public GameObject gameObject { get { return this; } }

		public Transform transform { get { return tf; } }

		public int layer { get; set; }

		public string tag { get; set; } = "Untagged";

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (tf.parentTf == null || tf.parentTf.go.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				FrameLoop.Propagate (this, !was);
		}

		internal Component CreateComponent (Type type)
		{
			GameObject saved = Component.owner;
			Component.owner = this;
			Component component;
			try {
				component = (Component)Activator.CreateInstance (type, true);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			} finally {
				Component.owner = saved;
			}
			component.go = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		internal Component AddComponent (Type type)
		{
			foreach (RequireComponent require in type.GetCustomAttributes (typeof (RequireComponent), true))
				foreach (Type needed in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
					if (needed != null && GetComponent (needed) == null)
						AddComponent (needed);
			if (typeof (Transform).IsAssignableFrom (type))
				return type.IsInstanceOfType (tf) ? tf : tf.ReplaceWith (type);
			Component component = CreateComponent (type);
			Serializer.Init (component, 0);
			var behaviour = component as MonoBehaviour;
			if (behaviour != null) {
				FrameLoop.behaviours.Add (behaviour);
				if (activeInHierarchy)
					behaviour.Wake ();
			}
			return component;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components)
				if (c is T)
					return (T)(object)c;
			return default (T);
		}

		internal Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c))
					return c;
			return null;
		}

		public Component GetComponent (string type)
		{
			foreach (Component c in components)
				if (c.GetType ().Name == type || c.GetType ().FullName == type)
					return c;
			return null;
		}

		public T GetComponentInChildren<T> ()
		{
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found [0] : default (T);
		}

		public T[] GetComponentsInChildren<T> ()
		{
			var found = new List<T> ();
			if (activeInHierarchy)
				Collect (this, found);
			return found.ToArray ();
		}

		static void Collect<T> (GameObject g, List<T> found)
		{
			foreach (Component c in g.components)
				if (c is T)
					found.Add ((T)(object)c);
			foreach (Transform child in g.tf.children)
				if (child.go.active)
					Collect (child.go, found);
		}

		/// <summary>
		/// Parents are searched whether active or not; Unity's form without includeInactive skips
		/// inactive objects.
		/// </summary>
		public T GetComponentInParent<T> ()
		{
			for (Transform t = tf; t != null; t = t.parentTf) {
				T found = t.go.GetComponent<T> ();
				if (found != null)
					return found;
			}
			return default (T);
		}

		/// <summary>
		/// The name is compared whole, so a path such as parent/child finds nothing here; Unity's
		/// Find also walks such paths.
		/// </summary>
		public static GameObject Find (string name)
		{
			return FrameLoop.objects.Find (g => !g.destroyed && g.name == name && g.activeInHierarchy);
		}

		/// <summary>
		/// A tag that was never declared simply gives null here, where Unity throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FrameLoop.objects.Find (g => !g.destroyed && g.tag == tag && g.activeInHierarchy);
		}

		internal static GameObject CloneTree (GameObject source, Dictionary<Object, Object> map)
		{
			var clone = new GameObject (source.name, source.tf.GetType ());
			clone.active = source.active;
			clone.tag = source.tag;
			clone.layer = source.layer;
			map [source] = clone;
			map [source.tf] = clone.tf;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map [c] = clone.CreateComponent (c.GetType ());
			foreach (Transform child in source.tf.children) {
				GameObject childClone = CloneTree (child.go, map);
				childClone.tf.parentTf = clone.tf;
				clone.tf.children.Add (childClone.tf);
			}
			return clone;
		}
	}
}
