namespace com.zalrenix.dalretro.poker
{
	/// <summary>
	/// Marks the poker table's managers (PokerManager, PokerDealer).
	/// </summary>
	public interface IPoker
	{
	}
}
