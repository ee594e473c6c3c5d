// Stand-in for Unity's UnityEngine.UI: the components hold their state and raise their events; nothing is drawn.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	/// <summary>
	/// Empty in this stub; Unity's VertexHelper holds the vertices, colours and indices of the mesh
	/// being built for a graphic.
	/// </summary>
	public class VertexHelper
	{
	}

	[RequireComponent (typeof (RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;

		/// <summary>
		/// Does nothing here, while Unity's SetVerticesDirty queues the graphic for a mesh rebuild.
		/// </summary>
		public virtual void SetVerticesDirty () {}
	}

	public class Text : Graphic
	{
		string value = "";

		public virtual string text { get { return value; } set { this.value = value ?? ""; } }
	}

	public class Image : Graphic
	{
		public enum Type
		{
			Simple,
			Sliced,
			Tiled,
			Filled
		}

		Sprite overriding;
		float fill = 1;

		public Sprite sprite { get; set; }

		public Sprite overrideSprite { get { return overriding != null ? overriding : sprite; } set { overriding = value; } }

		public Type type { get; set; }

		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		protected Graphic graphic { get { return GetComponent<Graphic> (); } }

		public abstract void ModifyMesh (VertexHelper vh);
	}

	[RequireComponent (typeof (RectTransform))]
	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
	}

	public class Button : Selectable
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent ();
	}

	public class Toggle : Selectable
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		public ToggleEvent onValueChanged = new ToggleEvent ();
		bool on;

		public bool isOn {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				onValueChanged.Invoke (value);
			}
		}
	}

	public class InputField : Selectable
	{
		string value = "";

		public string text { get { return value; } set { this.value = value ?? ""; } }
	}

	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float>
		{
		}

		float min, max = 1, current;
		bool whole;

		public RectTransform fillRect { get; set; }

		public RectTransform handleRect { get; set; }

		public SliderEvent onValueChanged { get; set; } = new SliderEvent ();

		public float minValue { get { return min; } set { min = value; Set (current); } }

		public float maxValue { get { return max; } set { max = value; Set (current); } }

		public bool wholeNumbers { get { return whole; } set { whole = value; Set (current); } }

		public float value { get { return whole ? Mathf.Round (current) : current; } set { Set (value); } }

		// Clamped to [minValue, maxValue], rounded for wholeNumbers; onValueChanged only when it changes.
		void Set (float input)
		{
			float v = input < min ? min : input > max ? max : input;
			if (whole)
				v = Mathf.Round (v);
			if (v == current)
				return;
			current = v;
			onValueChanged.Invoke (v);
		}
	}

	/// <summary>
	/// Only stores its settings in this stub; Unity's GridLayoutGroup also arranges the child
	/// RectTransforms in a grid.
	/// </summary>
	public class GridLayoutGroup : UIBehaviour
	{
		public enum Constraint
		{
			Flexible,
			FixedColumnCount,
			FixedRowCount
		}

		public Constraint constraint { get; set; }

		public int constraintCount { get; set; } = 2;
	}
}
