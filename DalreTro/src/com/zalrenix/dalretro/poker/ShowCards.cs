/*
 * Moves every card from bag into cardZone, keeping world poses. Reading child 0 each pass works
 * because reparenting removes that child from bag.
 */
using UnityEngine;
using com.zalrenix.dalretro.server;

namespace com.zalrenix.dalretro.poker
{
public class ShowCards: MonoBehaviour {
    public Transform bag;
    public Transform cardZone;

    public void showCardComplete()
    {
        int childs = bag.childCount;
        for( int i = 0; i < childs; i ++ )
        {
            Transform child = bag.GetChild( 0 );
            child.SetParent( cardZone, true );
        }
    }

}
}
