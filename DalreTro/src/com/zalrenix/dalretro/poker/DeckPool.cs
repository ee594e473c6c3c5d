/*
 * Builds decks from a prefab and hands out card planes kept as children of a deck transform.
 * popCard reuses the deck's first child or instantiates a new card, then lifts it by half the
 * deck's rendered height. pushCard and shuffleDeck reset cards under a parent and deactivate them.
 * The singleton is created on first access.
 */
using com.zalrenix.dalretro.network;
using UnityEngine;
using UnityEngine.Events;

using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.util;
using DalreTro.UI;

namespace com.zalrenix.dalretro.poker
{
    public class DeckPool : ScriptableObject
    {
        public static Transform NewDeck(Transform parent, WorldInfo wInfo)
        {
            var data = PokerData.Instance;

            var go = Instantiate(data.card.deck);

            go.SetParentReset(parent);
            go.SetWorldInfo(wInfo);

            return go;
        }

        private static DeckPool _Instance;
        public static DeckPool Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = CreateInstance<DeckPool>();
                }
                return _Instance;
            }
        }

        public Transform popCard(Transform parent)
        {
            Transform t;
            if (parent.childCount > 0)
            {
                t = parent.GetChild(0);
            }
            else
            {
                var data = PokerData.Instance;
                t = Instantiate(data.card.planeCard);
            }
            t.gameObject.SetActive(true);
            t.SetParentReset(parent);

            // This requires a Renderer on parent, and the bounds are in world space. For a deck
            // 0.2 units tall, the card is raised 0.1 above where SetParentReset left it.
            var extents = parent.GetComponent<Renderer>().bounds.size;
            t.position += Vector3.up * (extents.y / 2);

            return t;
        }

        public void pushCard(Transform parent, Transform card)
        {
            card.SetParentReset(parent);
            card.gameObject.SetActive(false);
        }

        public void shuffleDeck(Transform parent)
        {
            // Enumerating a Transform yields only its direct children.
            foreach (var item in parent)
            {
                ((Transform)item).Reset();
                ((Transform)item).gameObject.SetActive(false);
            }
        }
    }
}
