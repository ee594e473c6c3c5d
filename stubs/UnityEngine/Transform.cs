// Stand-in for Unity's Transform and RectTransform: hierarchy, sibling order and position/rotation/scale.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform parentTf;
		internal readonly List<Transform> children = new List<Transform> ();
		public Quaternion localRotation { get; set; } = Quaternion.identity;

		public Vector3 localPosition { get; set; }

		public Vector3 localScale { get; set; } = Vector3.one;

		public Transform parent { get { return parentTf; } set { SetParent (value); } }

		public Transform root { get { return parentTf == null ? this : parentTf.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }

		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }

		public Transform Find (string name)
		{
			Transform found = this;
			foreach (string part in name.Split ('/')) {
				found = found.children.Find (c => c.go.name == part);
				if (found == null)
					return null;
			}
			return found;
		}

		public Transform FindChild (string name) { return Find (name); }

		public void SetAsFirstSibling () { MoveInParent (0); }

		public void SetAsLastSibling () { MoveInParent (-1); }

		void MoveInParent (int index)
		{
			if (parentTf == null)
				return;
			parentTf.children.Remove (this);
			parentTf.children.Insert (index < 0 ? parentTf.children.Count : index, this);
		}

		public void SetParent (Transform parent) { SetParent (parent, true); }

		public void SetParent (Transform parent, bool worldPositionStays)
		{
			if (parent == null)
				parent = null; // a destroyed parent counts as none
			if (ReferenceEquals (parent, parentTf))
				return;
			Vector3 worldPosition = position, worldScale = lossyScale;
			Quaternion worldRotation = rotation;
			bool was = go.activeInHierarchy;
			if (parentTf != null)
				parentTf.children.Remove (this);
			parentTf = parent;
			if (parent != null)
				parent.children.Add (this);
			if (worldPositionStays) {
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = parent == null ? Vector3.one : parent.lossyScale;
				localScale = new Vector3 (Divide (worldScale.x, parentScale.x), Divide (worldScale.y, parentScale.y), Divide (worldScale.z, parentScale.z));
			}
			if (was != go.activeInHierarchy)
				FrameLoop.Propagate (go, !was);
		}

		static float Divide (float a, float b) { return b == 0 ? 0 : a / b; }

		/// <summary>
		/// Private here, while Unity exposes lossyScale publicly.
		/// </summary>
		Vector3 lossyScale {
			get {
				Vector3 p = parentTf == null ? Vector3.one : parentTf.lossyScale, s = localScale;
				return new Vector3 (p.x * s.x, p.y * s.y, p.z * s.z);
			}
		}

		public Vector3 position {
			get { return parentTf == null ? localPosition : parentTf.TransformPoint (localPosition); }
			set { localPosition = parentTf == null ? value : parentTf.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentTf == null ? localRotation : parentTf.rotation * localRotation; }
			set { localRotation = parentTf == null ? value : Quaternion.Inverse (parentTf.rotation) * value; }
		}

		public Vector3 TransformPoint (Vector3 point)
		{
			Vector3 s = localScale;
			Vector3 p = localPosition + localRotation * new Vector3 (point.x * s.x, point.y * s.y, point.z * s.z);
			return parentTf == null ? p : parentTf.TransformPoint (p);
		}

		public Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 p = Quaternion.Inverse (localRotation) * ((parentTf == null ? point : parentTf.InverseTransformPoint (point)) - localPosition);
			Vector3 s = localScale;
			return new Vector3 (Divide (p.x, s.x), Divide (p.y, s.y), Divide (p.z, s.z));
		}

		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers); }

		public void Rotate (Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis (angle, axis); }

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis (angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}

		public void LookAt (Transform target)
		{
			Vector3 forward = target.position - position;
			if (forward != Vector3.zero)
				rotation = Quaternion.LookRotation (forward, Vector3.up);
		}

		// Unity turns a Transform into a RectTransform when a UI component needs one.
		internal Transform ReplaceWith (Type type)
		{
			go.components.Remove (this);
			var replacement = (Transform)go.CreateComponent (type);
			go.components.Remove (replacement);
			go.components.Insert (0, replacement);
			go.tf = replacement;
			replacement.localPosition = localPosition;
			replacement.localRotation = localRotation;
			replacement.localScale = localScale;
			replacement.parentTf = parentTf;
			if (parentTf != null)
				parentTf.children [parentTf.children.IndexOf (this)] = replacement;
			foreach (Transform child in children) {
				child.parentTf = replacement;
				replacement.children.Add (child);
			}
			destroyed = true;
			return replacement;
		}
	}

	public class RectTransform : Transform
	{
		/// <summary>
		/// Here this is just the x and y of localPosition; Unity measures anchoredPosition from the
		/// anchor reference point, so the two agree only when that point sits at the parent's
		/// pivot.
		/// </summary>
		public Vector2 anchoredPosition {
			get { return new Vector2 (localPosition.x, localPosition.y); }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}

		public Vector2 sizeDelta { get; set; }

		public Vector2 pivot { get; set; } = new Vector2 (0.5f, 0.5f);

		/// <summary>
		/// Only sizeDelta and pivot are used; Unity also adds the span between the anchors to the
		/// width and height, so this matches Unity only when the anchors coincide.
		/// </summary>
		public Rect rect { get { return new Rect (-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }
	}
}
