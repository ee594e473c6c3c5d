/*
 * Poker table setup is kept in a Resources asset that is loaded by type name on first Instance
 * access and created through C.CreateAsset when missing. It holds the coin and card prefabs, the
 * player shader, textures, sounds and table limits. The nested serializable classes and structs
 * describe card motion, coin stacks and their patterns, stakes and bet tables. maxSeat is derived
 * from maxPlayerOnTable.
 */
using UnityEngine;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.data {
	public class PokerData : ScriptableObject, ICasino, IData {
		static PokerData _Instance = null;
		/// <summary>
		/// Inspector-assigned prefab groups; the properties on Coin read them directly.
		/// </summary>
		public Coin			coin;
		public Card			card;

		[Header("Player Data")]
		public Shader	playerShader;
		public Texture	bg;
		public Texture	tableTexture;
		public PokerSounds pokerSounds;

		[HideInInspector]
		public int isServerGoingUndermaintenance;

		public string pokerResourcePath = "poker_game";

		/// <summary>
		/// The inspector keeps this between 2 and 5.
		/// </summary>
		[Range(2, 5)]
		[Header("Poker Table Data")]
		public int maxPlayerOnTable = 5;

		[Range(0, 5)]
		public int dealerSeatIndex = 3;

		/// <summary>
		/// This attribute applies to tableButtonSpeed below.
		/// </summary>
		[Range(1f, 100f)]

		public float tableButtonSpeed = 4f;

		public static PokerData Instance {
			get {
				if (_Instance == null) {
					string name = typeof(PokerData).Name;
					_Instance = Resources.Load(name) as PokerData;
					if (_Instance == null) {
						_Instance = ScriptableObject.CreateInstance <PokerData>();
						C.CreateAsset(_Instance, name);
					}
				}
				return _Instance;
			}
		}

		public void reset () {
			CDebug.Warn (" Reset in not implemented in "+ typeof(PokerData).Name );
		}

		/// <summary>
		/// One more than the player limit: the default 5 gives 6, which matches dealerSeatIndex's
		/// 0–5 range.
		/// </summary>
		public int maxSeat {
			get { return maxPlayerOnTable + 1; }
		}
	}

	[System.Serializable]
	public class Card {
		public Transform deck;
		public Transform planeCard;
		public Transform bendCard;
		public WorldInfo[] smithDeckOffset;

		public CardAction holeAction;

		public CardAction communityAction;
	}

	[System.Serializable]
	public class CardAction {
		public Vector3 gap = Vector3.zero;

		[Range(1f, 100f)]
		public float Speed = 12f;

		[Range(1f, 360f)]
		public float rotationSpeed = 360f;

		[Range(1f, 100f)]
		public float scalingSpeed = 12f;
	}

	[System.Serializable]
	public class Coin {
		[HideInInspector]
		public int materialIndexCurrentlyUsing;
		public Transform[] stacks;
		public Material[] materials;
		public StackPatterns[] stackPatterns;
		public int maxPullCoins = 5;
		public int mediumBetCoins = 12; 
		public int largeBetCoins = 50;
		public Vector3 throwForce = new Vector3(0f, 50f, 50f);

		/// <summary>
		/// Equals the number of stack transforms assigned.
		/// </summary>
		public int maxInStack {
			get { return stacks.Length; }
		}

		/// <summary>
		/// Reads the first stack's MeshRenderer bounds, so stacks must be non-empty and that
		/// transform must have a MeshRenderer. Renderer.bounds is in world space.
		/// </summary>
		public Vector3 size {
			get { return stacks[0].GetComponent<MeshRenderer>().bounds.size; }
		}
	}

	[System.Serializable]
	public class StackPatterns {
		public CoinsStack[] coinsStack;
	}

	[System.Serializable]
	public class CoinsStack {
		/// <summary>
		/// Both ints carry AssetNames with a folder and a type string for the inspector.
		/// </summary>
		[AssetNames("models/game_play/common", "stack")]
		public int index;

		[AssetNames("models/game_play/common/materials", "chip_stack")]
		public int materialIndex;
	}

	[System.Serializable]
	public struct Stake {
		/// <summary>
		/// Two doubles filled through the constructor in the order sB, bB.
		/// </summary>
		public double sB;
		public double bB;

		public Stake (double sB, double bB) {
			this.sB = sB;
			this.bB = bB;
		}
	}

	[System.Serializable]
	public struct DoubleOrNothingBets {
		/// <summary>
		/// One list of bet amounts plus three float multipliers.
		/// </summary>
		public double[] bets;
		public float colorMultiple;
		public float suitMultiple;
		public float exactCardMultiple;

		public DoubleOrNothingBets (double[] bets, float colorMultiple, float suitMultiple, float exactCardMultiple) {
			this.bets = bets;
			this.colorMultiple = colorMultiple;
			this.suitMultiple = suitMultiple;
			this.exactCardMultiple = exactCardMultiple;
		}
	}

	[System.Serializable]
	public class PokerSounds {
		public string[] sounds;
	}
}
