namespace com.zalrenix.dalretro.casino
{
	/// <summary>
	/// Marks the casino's managers and data assets.
	/// </summary>
	public interface ICasino
	{
	}
}
