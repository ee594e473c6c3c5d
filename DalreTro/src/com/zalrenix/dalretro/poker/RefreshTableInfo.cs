/*
 * Holds the client's single shared snapshot of table state as a lazily created ScriptableObject,
 * which Clear replaces with a fresh empty one. Listeners such as PokerPlayer read fields like
 * targetPlayerIndex and dealerAction when a server event fires. updateTableData rebuilds the
 * seat-position maps around the local user and rewrites each player's seatIndex.
 */
using UnityEngine;
using System.Collections.Generic;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.data;

namespace com.zalrenix.dalretro.poker
{
public class RefreshTableInfo: ScriptableObject {
    static RefreshTableInfo _Instance;

    public string tableId;
    public string tableColor;
    public double tableCost;
    public Stake tableStake;

    public Stake preiousTableStake;

    public List<string> communityCards = new List<string>();
    public List<PlayerInfo> playerLeftList = new List<PlayerInfo>();

    public Dictionary<int, PlayerInfo> playersInfo = new Dictionary<int, PlayerInfo>();
    /// <summary>
    /// playerChart maps on-screen seat position to server player index, and seatChart maps the
    /// reverse; updateTableData fills both together.
    /// </summary>
    public Dictionary<int, int> playerChart = new Dictionary<int, int>();
    public Dictionary<int, int> seatChart = new Dictionary<int, int>();


    public string dealerAction;



    public int sbPlayerIndex;
    public int bbPlayerIndex;
    public int isServerGoingUnderMaintenance;


    public double currentBet;

    public double potAmount;
    public string gameStage;
    public string winHandName;

    /// <summary>
    /// -1 means no tip is waiting to be animated.
    /// </summary>
    public int playerIndexWhoTippedDealer = -1;

    public int targetPlayerIndex;

    public string roomName;

    public int dealerIndex = -1;

    public bool isTableWaiting;

    public static RefreshTableInfo Instance{
        get{
            if( _Instance == null) {
                _Instance = CreateInstance< RefreshTableInfo >();
            }
            return _Instance;

        }
    }

    public static void Clear()
    {
        // The old snapshot is dropped, so later reads of Instance see only empty state.
        _Instance = null;
        _Instance = CreateInstance< RefreshTableInfo >();
    }

    ~RefreshTableInfo()
    {
        CDebug.Casino.Log(" RefreshTableData is Destroyed " );
    }

    public PlayerInfo getPlayerInfo( int seatIndex )
    {
        // Throws KeyNotFoundException for a position with no player.
        return playersInfo[ playerChart[ seatIndex ]];
    }

    public void updateTableData()
    {
        PokerData pokerData = PokerData.Instance;
        int maxPlayers = pokerData.maxPlayerOnTable;
        int mapIndex = UserInfo.Instance.playerInfo.playerIndex;

        playerChart.Clear();
        seatChart.Clear();

        // Rotates server indices so the local user sits at position 0 and skips the dealer's
        // position. With 6 players, mapIndex 2 and dealerSeatIndex 3, indices 2, 3, 4, 5, 0, 1 map
        // to positions 0, 1, 2, 4, 5, 6.
        for( int i = 0; i < maxPlayers; i++ )
        {
            int playerPosIndex = 0;
            if( i > mapIndex ) playerPosIndex = i - mapIndex;
            else if( i < mapIndex ) playerPosIndex = i + maxPlayers - mapIndex;

            if( playerPosIndex >= pokerData.dealerSeatIndex ) playerPosIndex ++;

            playerChart.Add( playerPosIndex, i );
            seatChart.Add( i, playerPosIndex );

        }

        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        // Updates the singleton's players. Each playerIndex must be below maxPlayers, or the
        // seatChart lookup throws.
        foreach(PlayerInfo mInfo in refreshTable.playersInfo.Values )
        {
            mInfo.seatIndex = seatChart[ mInfo.playerIndex ];
        }

    }


}
}
