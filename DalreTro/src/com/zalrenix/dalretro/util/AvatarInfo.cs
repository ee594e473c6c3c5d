namespace com.zalrenix.dalretro.util
{
	/// <summary>
	/// An avatar's look: info is the dress string (AvatarData.getMyAvatarInfo layout) and typeIndex
	/// the AvatarData.avatarTypes entry (0 male, 1 female). Equal when both fields are equal.
	/// </summary>
	[System.Serializable]
	public struct AvatarInfo
	{
		public string info;
		public int typeIndex;

		public AvatarInfo(string info, int typeIndex)
		{
			this.info = info;
			this.typeIndex = typeIndex;
		}

		public static bool operator ==(AvatarInfo a, AvatarInfo b)
		{
			return a.info == b.info && a.typeIndex == b.typeIndex;
		}

		public static bool operator !=(AvatarInfo a, AvatarInfo b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return obj is AvatarInfo && this == (AvatarInfo)obj;
		}

		public override int GetHashCode()
		{
			return (info ?? string.Empty).GetHashCode() ^ typeIndex;
		}
	}
}
