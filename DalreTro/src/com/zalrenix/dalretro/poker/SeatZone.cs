/*
 * Scene anchors for one table seat: chair, card and chip transforms and its StackManager.
 * avatarTargets index 0 is the on-chair point and index 1 the position behind the chair.
 */
using UnityEngine;

namespace com.zalrenix.dalretro.poker
{
public class SeatZone: MonoBehaviour {
	public int seatId;

	public Transform chair, card, showCardBag, buttonZone, tablePot, stackZone;
	public StackManager stackManager;

	public Transform[] bendCards;

	public Transform[] avatarTargets;

    public void hideBendCards()
    {
        foreach( Transform t in bendCards)
            t.gameObject.SetActive( false );
    }

    public Transform onChair{
        get{ return avatarTargets[0];}
    }

    public Vector3 backChair
    {
        get{ return avatarTargets[1].position;}
    }
}
}
