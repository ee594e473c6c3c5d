/*
 * Recycles "bag" objects through a lazily created singleton whose pool is a parent transform under
 * the object tagged poker_game. popBag activates the first pooled child, or a new empty object if
 * the pool is empty. pushBag moves a bag back under the pool and deactivates it. Going through
 * Instance makes sure the pool parent exists before either call.
 */
using com.zalrenix.dalretro.network;
using UnityEngine;
using UnityEngine.Events;

using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.util;
using DalreTro.UI;

namespace com.zalrenix.dalretro.poker
{
    public class BagPool : ScriptableObject
    {
        public const string NAME = "bag";

        private static BagPool _Instance;
        public static BagPool Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = CreateInstance<BagPool>();
                }
                // This is checked separately from _Instance, so the pool parent is recreated
                // whenever the static reference reads as null.
                if (bagPool == null)
                {
                    bagPool = new GameObject("bagPool").transform;
                    GameObject pokerGame = GameObject.FindGameObjectWithTag("poker_game");
                    bagPool.SetParent(pokerGame.transform);
                }
                return _Instance;
            }
        }

        private static Transform bagPool;

        public Transform popBag()
        {
            // The popped bag stays under the pool until the caller reparents it, so the next pop
            // would return it again.
            var go = bagPool.childCount > 0 ? bagPool.GetChild(0) : new GameObject(NAME).transform;
            go.gameObject.SetActive(true);
            return go;
        }

        public void pushBag(Transform bag)
        {
            bag.SetParentReset(bagPool);
            bag.gameObject.SetActive(false);
        }

    }
}
