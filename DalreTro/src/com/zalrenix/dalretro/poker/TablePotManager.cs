/*
 * Animates chip bags across the poker table: gathering seat bets into the pot, paying winnings
 * from the pot to a seat, and sending a tip to the dealer position. Each move runs as a coroutine
 * that steps the bag toward its target each fixed update. On arrival it returns the bag's stacks
 * to StackPool and the bag to BagPool. Pot and seat totals are shown through
 * StackManager.updatePot.
 */
using UnityEngine;
using System.Collections;
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.poker {

	public class TablePotManager : MonoBehaviour {
		public StackManager stackManager;
		public TableZone tableZone;
		public Transform pot;

		public void collectActionMoney (double potMoney) {
			for (int i = 0; i < tableZone.seatsZone.Length; i++) {
				Transform stackZone = tableZone.seatsZone [i].stackZone;
				// The child count is read before any coroutine reparents a bag; that reparenting
				// is deferred by a frame in MoveBagTowardPot, so GetChild(j) stays valid through
				// this loop.
				int count = stackZone.childCount;
				for (int j = 0; j < count; j++) {
					StartCoroutine (MoveBagTowardPot (stackZone.GetChild (j)));
				}
			}
			stackManager.updatePot (potMoney);
		}

		IEnumerator MoveBagTowardPot (Transform bag) {
			// StartCoroutine runs up to the first yield at once, so reparenting here would shift
			// the seat's child indices mid-loop.
			yield return null;
			bag.SetParent (transform);
			while (bag.position != pot.position) {
				bag.position = Vector3.MoveTowards (bag.position, pot.position, Time.deltaTime * 2);
				yield return new WaitForFixedUpdate ();	
			}
			int count = bag.childCount;
			// pushStack reparents each stack away, so index 0 is always the next remaining child.
			for (int i = 0; i < count; i++) {
				StackPool.Instance.pushStack (bag.GetChild (0));
			}
			BagPool.Instance.pushBag (bag);
		}

		public void distributePlayerMoney (PlayerInfo pInfo, double potMoney) {
			distributePlayerMoney (pInfo.seatIndex, pInfo.gameResult.payOut, pInfo.playingMoney, potMoney);
		}

		public void distributePlayerMoney (int seatIndex, double winMoney, double playingMoney, double potMoney) {
			StartCoroutine (MoveMoneyTowardPlayer (seatIndex, winMoney, playingMoney, potMoney));
		}

		/// <summary>
		/// Builds a bag holding stacks for winMoney at the table stake, sets the pot display to the
		/// remaining potMoney, and moves the bag at 1 unit per deltaTime-second to the seat. Only
		/// after arrival is the seat's display set to playingMoney.
		/// </summary>
		IEnumerator MoveMoneyTowardPlayer (int seatIndex, double winMoney, double playingMoney, double potMoney) {
			Transform bag = BagPool.Instance.popBag ();
			bag.SetParentReset (pot);
			stackManager.GetStackOutOfClone (winMoney, RefreshTableInfo.Instance.tableStake, bag);
			stackManager.updatePot (potMoney);

			// The seat's sixth stack transform is the bag's destination.
			Transform player = tableZone.seatsZone[seatIndex].stackManager.stacks [5]; 
			while (bag.position != player.position) {
				bag.position = Vector3.MoveTowards (bag.position, player.position, Time.deltaTime);
				yield return new WaitForFixedUpdate ();	
			}
			int count = bag.childCount;
			for (int i = 0; i < count; i++) {
				StackPool.Instance.pushStack (bag.GetChild (0));
			}
			BagPool.Instance.pushBag (bag);
			tableZone.seatsZone [seatIndex].stackManager.updatePot (playingMoney);
		}

		public IEnumerator MoveTipTowardsDealer (Transform bag) {
			yield return null;
			bag.SetParent (transform);
			// Seat zone 3's seventh stack transform is the dealer target; tips travel at 3 units
			// per second.
			Transform dealer = tableZone.seatsZone [3].stackManager.stacks [6];
			while (bag.position != dealer.position) {
				bag.position = Vector3.MoveTowards (bag.position, dealer.position, Time.deltaTime * 3);
				yield return new WaitForFixedUpdate ();	
			}
			int count = bag.childCount;
			for (int i = 0; i < count; i++) {
				StackPool.Instance.pushStack (bag.GetChild (0));
			}
			BagPool.Instance.pushBag (bag);;
		}
	}
}
