/*
 * Renders a seat's chips as pooled stack objects placed in a fixed array of table slots. Money
 * becomes a chip count: money over the small blind, rounded up and capped at slots times
 * maxInStack. updatePot splits that count into stack types across slots. updateStack and
 * updateStackIntoChips fill a single slot. movePotInBag, updateStackIntoChips and
 * GetStackOutOfClone hand stacks to a caller's bag for animation. pushStacks empties slots by
 * returning their children to StackPool.
 */
using UnityEngine;
using System;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.poker
{


public class StackManager: MonoBehaviour {

    public Transform[] stacks;

    /// <summary>
    /// For example, 6 slots with maxInStack 10 cap the display at 60 chips.
    /// </summary>
    int maxChipsOnTable{  get{ return stacks.Length * PokerData.Instance.coin.maxInStack;}}


    public void movePotInBag( Transform bag, bool worldPositionStays = true )
    {
        for( int i = 0; i < stacks.Length; i ++ )
        {
            Transform stack = stacks[ i ];
            int childs = stack.childCount;
            for( int j = 0; j < childs; j ++ )
            {
                // Reparenting removes the child, so index 0 is always the next one; childs is
                // cached first.
                stack.GetChild( 0 ).SetParent( bag, worldPositionStays );
            }
        }

    }

    public void updateStackIntoChips( Transform bag , int stackTableIndex, double playingMoney )
    {
        int count = getCoinsInStack( stackTableIndex, playingMoney);

        // Empties the slot, fills it with count base stacks, arranges them, then moves exactly
        // those count stacks into the bag.
        pushStacks( stackTableIndex );

        //create the stacks in the table postion
        for( int i = 0; i < count; i ++ )
        {
            Transform tempStack = StackPool.Instance.popStack( 0);
            tempStack.SetParentReset( stacks[ stackTableIndex ] );
        }

        stacks[ stackTableIndex ].ArrangeChilds();

        for( int i = 0; i < count; i ++ )
        {
            Transform tempStack = stacks[ stackTableIndex ].GetChild( 0);
            tempStack.SetParent( bag, true);
        }

    }

    public void updateStack( int stackTableIndex , int pullCoins, PlayerInfo pInfo)
    {
        int count = getCoinsInStack( stackTableIndex, pInfo.currentMoney);
        // Shows the coins left in this slot after the pulled ones are removed.
        updateStack( stackTableIndex, count - pullCoins);
    }
    public void updateStack( int stackTableIndex, int coinInStack)
    {
        CDebug.Poker.Log( "Update Stack" );

        PokerData pokerData = PokerData.Instance;

        //this is the maximum coins which can be in view
        coinInStack = coinInStack > pokerData.coin.maxInStack ? pokerData.coin.maxInStack : coinInStack;

        pushStacks(stackTableIndex);
        //-1 because it is index , this is getting type of stack should be added

        int index = coinInStack - 1;
        if( index >= 0 && index < pokerData.coin.stacks.Length)
            StackPool.Instance.popStack(index ).SetParentReset( stacks[ stackTableIndex ]);
    }

    public void updatePot( double playingMoney )
    {
        RefreshTableInfo refreshTable = RefreshTableInfo.Instance;
        updatePot( playingMoney, refreshTable.tableStake );
    }

    public void updatePot(double playingMoney, Stake tableStake )
    {
        int count = getPlayingChipCount( playingMoney, tableStake );
        PokerData pokerData = PokerData.Instance;

        int stacksUsed = 0;

        int stackTypeCount = pokerData.coin.stacks.Length;
        // Greedy split from the largest type down, where type i counts as i chips and type 0 as 1.
        // With types 0 to 3 and a count of 8, this places two type 3 stacks and one type 2.
        for( int i = stackTypeCount - 1; i >= 0; i -- )
        {
            int k = i;
            k = ( k > 0 )? k: 1;
            int temp = count / k;
            count -= temp*k;

            // Placement stops when the slots run out, and any remaining count is dropped.
            for( int j = 0; j < temp && stacksUsed < stacks.Length ; j ++, stacksUsed ++)
            {
                // A slot that already holds this type is kept as is, but it still counts as used.
                if( isStackOnTable( i, stacksUsed ) ) continue;
                pushStacks( stacksUsed );
                StackPool.Instance.popStack( i ).SetParentReset( stacks[ stacksUsed ] );
            }
        }

        // Empties every slot past the ones just filled.
        for( int i = stacksUsed; i < stacks.Length; i ++)
        {
            pushStacks( i );
        }
    }

    public int getPlayingChipCount( double money )
    {
        return getPlayingChipCount( money, RefreshTableInfo.Instance.tableStake );
    }

    public int getPlayingChipCount( double money, Stake stake )
    {
        
        double count = System.Math.Ceiling( money / stake.sB );

        return count > maxChipsOnTable ?  maxChipsOnTable: (int)count;
    }

    bool isStackOnTable( int stackIndex , int stackTableIndex )
    {
        PokerData pokerData = PokerData.Instance;
         string  stackName = pokerData.coin.stacks[ stackIndex ].name;
        foreach( Transform t in stacks[ stackTableIndex] )
        {
            // Matches by name substring, so pooled instances must carry their prefab's name.
            if( t.name.Contains( stackName ) )
                return true;
        }
        return false;
    }

    void pushStacks( int stackTableIndex )
    {
        foreach( Transform t in stacks[ stackTableIndex ] )
        {
            StackPool.Instance.pushStack( t );
        }
    }

    int getCoinsInStack( int stackTableIndex, double playingMoney)
    {
        return getCoinsInStack( stackTableIndex, playingMoney, RefreshTableInfo.Instance.tableStake );
    }
    int getCoinsInStack( int stackTableIndex, double playingMoney, Stake stake)
    {
        // A slot index past the array needs no coins.
        if( stackTableIndex >= stacks.Length) return 0;
        PokerData pokerData = PokerData.Instance;
        int maxStackCoins = pokerData.coin.maxInStack;
        
        int chipsInCount = (int)System.Math.Ceiling( playingMoney / stake.sB );
        int chipsInView = chipsInCount > maxChipsOnTable ?  maxChipsOnTable: chipsInCount;

        //find how many coins need to be show in given stack
        int noOfChipsRequired = chipsInView - stackTableIndex * maxStackCoins;

        // With maxInStack 10 and 25 chips, slots 0 to 3 get 10, 10, 5 and 0.
        return noOfChipsRequired < 0 ? 0: (noOfChipsRequired / maxStackCoins) > 0 ? maxStackCoins: (noOfChipsRequired % maxStackCoins);
    }

    /// <summary>
    /// Uses the same greedy split as updatePot, but neither clears nor checks slots. Each new stack
    /// is posed at its slot, then moved into the bag keeping its world pose.
    /// </summary>
    public void GetStackOutOfClone( double winMoney, Stake tableStake, Transform  bag)
    {
        int count = getPlayingChipCount( winMoney, tableStake );
        PokerData pokerData = PokerData.Instance;

        int stacksUsed = 0;
        Transform temp = null;

        int stackTypeCount = pokerData.coin.stacks.Length;
        for( int i = stackTypeCount - 1; i >= 0; i -- )
        {
            int k = i;
            k = ( k > 0 )? k: 1;
            int coinsCount = count / k;
            count -= coinsCount*k;

            for( int j = 0; j < coinsCount && stacksUsed < stacks.Length; j ++, stacksUsed ++)
            {
                temp = StackPool.Instance.popStack( i );
                temp.SetParentReset( stacks[ stacksUsed ] );
                temp.SetParent(bag);
            }
        }
    }

}
}
