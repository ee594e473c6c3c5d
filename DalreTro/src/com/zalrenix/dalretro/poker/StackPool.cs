/*
 * Keeps a reusable pool of coin-stack objects under one "stackPool" transform, parented to the
 * scene object tagged "poker_game". popStack reuses a pooled copy of the requested stack prefab
 * when one is found by name, or instantiates a new one. pushStack strips physics from a stack,
 * parents it back under the pool and deactivates it.
 */
using UnityEngine;
using com.zalrenix.dalretro.casino;
using com.zalrenix.dalretro.data;

namespace com.zalrenix.dalretro.poker {

	public class StackPool : ScriptableObject {
		private static StackPool _Instance = null;
		public static StackPool Instance {
			get {
				if (_Instance == null) {
					_Instance = CreateInstance<StackPool> ();
				}
				// The pool transform is created lazily on the first Instance read, so an object
				// tagged "poker_game" must exist at that moment.
				if (stackPool == null) {
					stackPool = new GameObject ("stackPool").transform;
					GameObject pokerGame = GameObject.FindGameObjectWithTag ("poker_game");
					stackPool.SetParent (pokerGame.transform);
				}
				return _Instance;
			}
		}

		private static Transform stackPool;

		public Transform popStack (int stackIndex) {
			Coin coin = PokerData.Instance.coin;
			// Instantiate names copies "<prefab>(Clone)", so this lookup matches copies made
			// earlier from the same prefab; only fresh copies get the currently selected coin
			// material.
			Transform stack = stackPool.Find (coin.stacks [stackIndex].name + "(Clone)");
			if (stack == null) {
				stack = Transform.Instantiate (coin.stacks [stackIndex]);
				stack.GetComponent<Renderer> ().material = PokerData.Instance.coin.materials [PokerData.Instance.coin.materialIndexCurrentlyUsing];
			}
			stack.gameObject.SetActive (true);
			return stack;
		}

		public void pushStack (Transform stack) {
			// Rigidbody and BoxCollider are removed so a pooled stack carries no physics when it
			// is reused.
			if (stack.GetComponent<Rigidbody> () != null) {
				Destroy (stack.GetComponent<Rigidbody> ());
			}
			if (stack.GetComponent<BoxCollider> () != null) {
				Destroy (stack.GetComponent<BoxCollider> ());
			}
			stack.SetParentReset (stackPool);
			stack.gameObject.SetActive (false);
		}
	}
}
