namespace com.zalrenix.dalretro.poker
{
	/// <summary>
	/// Seat indices into TableZone.seatsZone, clockwise from the local player's seat; the dealer
	/// stands at the middle seat (TablePotManager tips toward seatsZone[3]).
	/// </summary>
	public enum SeatsCount
	{
		BOTTOM_SEAT, BOTTOM_LEFT_SEAT, TOP_LEFT_SEAT, MID_SEAT, TOP_RIGHT_SEAT, BOTTOM_RIGHT_SEAT,
		DEALER_SEAT = MID_SEAT
	}
}
