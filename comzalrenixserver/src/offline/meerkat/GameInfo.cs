/*
 * Declares a view of one poker hand that players and observers query: stage flags, pots and side
 * pots, blinds, seat rotation, money and status per seat, and betting format. It offers only
 * getters and query methods, none that set state, so callers read the game through it without
 * changing it.
 */
using System;
namespace com.zalrenix.server.offline.meerkat
{
	public interface GameInfo
	{
		String  LogDirectory { get; } 
		String  GameID       { get; }
		
		int    Stage         { get; }
		bool   PreFlop       { get; }
		bool   PostFlop      { get; }
		bool   Flop          { get; }
		bool   Turn          { get; }
		bool   River         { get; }
		
		/// <summary>
		/// These helpers take a seat number and return another one, letting callers walk around the
		/// table seat by seat.
		/// </summary>
		int    nextPlayer(int seat);
		int    nextSeat(int seat);
		int    previousPlayer(int seat);
		int    nextActivePlayer(int seat);

		Hand    Board     { get; }
		double  Ante      { get; }
		double  TotalPotSize { get; }
		double  MainPotSize  { get; }
		int NumSidePots { get; }

		/// <summary>
		/// A side pot is read by number through getSidePotSize, and NumSidePots gives how many
		/// there are.
		/// </summary>
		double   getSidePotSize(int potnumber);
		double   SmallBlindSize { get; }
		double   BigBlindSize   { get; }
		double   CurrentBetSize { get; }
		
		int      ButtonSeat      { get; }
		int      SmallBlindSeat  { get; }
		int      BigBlindSeat    { get; }
		
		int      CurrentPlayerSeat  { get; }
		
		double     getEligiblePot(int bot);

		int    NumPlayers           { get; }
		int    NumActivePlayers     { get; }
		int    NumberOfAllInPlayers{ get; }
		int    NumActivePlayersNotAllIn { get; } 
		
		int    NumToAct             { get; }
		int    Unacted              { get; }

		int    NumSeats     { get; }
		double   Stakes     { get; }
		/// <summary>
		/// getPlayer is overloaded, so a player can be found either by seat number or by name.
		/// </summary>
		PokerPlayer    getPlayer(int seat);
		PokerPlayer    getPlayer(String name);
		double   getBetsToCall(int seat);
		double   getAmountToCall(int seat);
		double   getBankRoll(int seat);
		double   getBankRollAtRisk(int seat);
		String getPlayerName(int seat);
		int    getPlayerSeat(String playername);

		bool   canRaise(int seat);
		bool   inGame(int seat);
		bool   isActive(int seat);
		bool   isCommitted(int seat);

		int    NumWinners  { get; }
		bool   GameOver    { get; }

    int NumRaises {get;}
    double  MinRaise {get;}
    double  Rake  { get;}
    

    bool    NoLimit { get; }
    bool    FixedLimit { get; }
    bool    PotLimit { get; }
    bool    Simulation { get; }
    bool    ZipMode { get; }
    bool    ReverseBlinds { get; }
	}
}
