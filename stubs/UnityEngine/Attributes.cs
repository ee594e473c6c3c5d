// Stand-in for Unity's script attributes; only SerializeField and RequireComponent change what the stand-in does.
using System;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0, m_Type1, m_Type2;

		public RequireComponent (Type requiredComponent) { m_Type0 = requiredComponent; }

		public RequireComponent (Type requiredComponent, Type requiredComponent2) : this (requiredComponent) { m_Type1 = requiredComponent2; }

		public RequireComponent (Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this (requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
	}

	public abstract class PropertyAttribute : Attribute
	{
	}

	public sealed class HeaderAttribute : PropertyAttribute
	{
		/// <summary>
		/// Unity's HeaderAttribute, RangeAttribute and TextAreaAttribute keep their arguments in
		/// fields; these constructors drop them.
		/// </summary>
		public HeaderAttribute (string header) {}
	}

	public sealed class RangeAttribute : PropertyAttribute
	{
		public RangeAttribute (float min, float max) {}
	}

	public sealed class TextAreaAttribute : PropertyAttribute
	{
		public TextAreaAttribute (int minLines, int maxLines) {}
	}

	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) {}
	}

	public sealed class ContextMenu : Attribute
	{
		public ContextMenu (string itemName) {}
	}
}
