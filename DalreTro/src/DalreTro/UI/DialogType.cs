/*
 * A value type wrapping an int code for a dialog kind, with presets -1 for None, 0 for
 * Interactable and 1 for NonInteractable. Equals, GetHashCode and both operators compare only that
 * code, so any two instances with the same number are equal.
 */
namespace DalreTro.UI
{
	public struct DialogType
	{
		private int mType;

		public DialogType(int mType)
		{
			this.mType = mType;
		}

		public static DialogType None
		{
			get
			{
				return new DialogType(-1);
			}
		}

		public static DialogType Interactable
		{
			get
			{
				return new DialogType(0);
			}
		}

		public static DialogType NonInteractable
		{
			get
			{
				return new DialogType(1);
			}
		}

		public int type
		{
			get
			{
				return this.mType;
			}
		}
		public override bool Equals (object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (object.ReferenceEquals(this, obj))
			{
				return true;
			}
			// Only a boxed DialogType can match; a boxed int with the same code is not equal.
			if (obj.GetType() != typeof(DialogType))
			{
				return false;
			}
			DialogType other = (DialogType)obj;
			return this.mType == other.mType;
		}

		public override int GetHashCode ()
		{
			return this.mType.GetHashCode();
		}

		public static bool operator == (DialogType lhs, DialogType rhs)
		{
			return lhs.type == rhs.type;

		}

		public static bool operator != (DialogType lhs, DialogType rhs)
		{
			return lhs.type != rhs.type;
		}

	}
}
