/*
 * Converts an outfit code to and from per-slot int arrays. setCode splits the text at the comma
 * into a male and a female section, parses each '#' list into a bits array and cuts it into
 * three-value slot groups, with {0} for an empty optional slot. getCode joins the arrays back into
 * text and reparses it through setCode. Each set…ERM method replaces one slot and, after Awake,
 * rebuilds the code and raises an ActualDressPurchaseOrUseEvent that carries it.
 */
using UnityEngine;

namespace DalreTro.UI
{
	public class ActualClothesStringManupulator : MonoBehaviour {

		public UIRoot uiRoot;

		public string code;
		public string[] m_f;
		public int[] maleBits;
		public int[] femaleBits;

		public int[] maleDressERM;
		public int[] maleSkinERM;
		public int[] maleHatERM;
		public int[] maleGlassERM;

		public int[] femaleDressERM;
		public int[] femaleSkinERM;
		public int[] femaleLongHairsERM;
		public int[] femaleShortHairsERM;

		/// <summary>
		/// Until Awake has set uiRoot, the setters only store the array; they neither rebuild code
		/// nor raise an event.
		/// </summary>
		bool isAwake = false;
		EditAvatarScreenZone zone;

		void Awake()
		{
			uiRoot = GetComponentInParent<UIRoot> ();
			isAwake = true;
		}



		public void setCode(string code)
		{
			this.code = code;
			seprateMaleFemaleCode (code);
		}

		//Female and Male code Sepration
		public void seprateMaleFemaleCode(string code)
		{
			// Needs at least two comma sections, or m_f[1] is out of range; the 0 or 1 prefix of
			// each section stays in as bit 0.
			m_f = code.Split (new string[]{","}, System.StringSplitOptions.None);
			extractMaleBitsFromCode (m_f [0]);
			extractFemaleBitsFromCode (m_f [1]);
		}

		// Male Section extraction
		public void extractMaleBitsFromCode(string maleCode)
		{
			// Every value is followed by '#', so Split leaves an empty last entry that the loop
			// skips by stopping at Length - 1; "0#1#2#" gives {0,1,2}. A value with no trailing
			// '#' is dropped the same way, and a non-numeric piece makes int.Parse throw.
			string[] s = maleCode.Split (new char[] {'#'});
			this.maleBits = new int[s.Length - 1];
			for (int i = 0; i < s.Length - 1; i++) {
				this.maleBits [i] = int.Parse (s[i]);
			}
			fillERMForMale (maleBits);
		}

		//Male Section Extraction ends here.

		public void fillERMForMale (int[] maleBits)
		{
			// Bit 0 is the section prefix, so dress takes bits 1–3 and skin bits 4–6.
			this.maleDressERM = new int[3];
			this.maleSkinERM = new int[3];
			for (int i = 0; i < 3; i++) {
				this.maleDressERM [i] = maleBits [i + 1];
				this.maleSkinERM [i] = maleBits [i + 4];
			}

			// Hat and glasses positions shift. A 0 at bit 7 means hat {0}, and glasses start at
			// bit 8. Otherwise the hat takes bits 7–9 and glasses start at bit 10. Example: bits
			// 7–10 of 0,5,6,7 give hat {0} and glasses {5,6,7}.
			if (maleBits [7] == 0) {
				this.maleHatERM = new int[]{ 0 };

				if (maleBits [8] == 0) {
					this.maleGlassERM = new int[]{0};

				} else {
					this.maleGlassERM = new int[3];
					for (int i = 0; i < 3; i++) {
						this.maleGlassERM [i] = maleBits [i + 8];
					}
				}
			} else {
				this.maleHatERM = new int[3];
				for (int i = 0; i < 3; i++) {
					this.maleHatERM [i] = maleBits [i + 7];
				}

				if (maleBits [10] == 0) {
					this.maleGlassERM = new int[]{0};

				} else {
					this.maleGlassERM = new int[3];
					for (int i = 0; i < 3; i++) {
						this.maleGlassERM [i] = maleBits [i + 10];
					}
				}
			}

		}

		// Female Sectoin Extraction
		public void extractFemaleBitsFromCode(string femaleCode)
		{
			string[] s = femaleCode.Split (new char[] {'#'});
			this.femaleBits = new int[s.Length - 1];
			for (int i = 0; i < s.Length - 1; i++) {
				this.femaleBits [i] = int.Parse (s[i]);
			}
			fillERMForfemale (femaleBits);
		}

		public void fillERMForfemale (int[] femaleBits)
		{
			// The female order is skin at bits 1–3 and then dress at bits 4–6, which is the order
			// getCode writes them.
			this.femaleSkinERM = new int[3];
			this.femaleDressERM = new int[3];
			this.femaleShortHairsERM = new int[3];
			for (int i = 0; i < 3; i++) {
				this.femaleSkinERM [i] = femaleBits [i + 1];
				this.femaleDressERM [i] = femaleBits [i + 4];

			}

			// Long and short hair are exclusive. A 0 at bit 7 gives long hair {0} and reads short
			// hair from bits 8–10. Otherwise long hair takes bits 7–9 and short hair is set to {0}
			// without reading more bits.
			if (femaleBits [7] == 0) {
				this.femaleLongHairsERM = new int[]{ 0 };

				for (int i = 0; i < 3; i++) {
					this.femaleShortHairsERM [i] = femaleBits [i + 8];
				}
			} else {
				this.femaleLongHairsERM = new int[3];
				for (int i = 0; i < 3; i++) {
					this.femaleLongHairsERM [i] = femaleBits [i + 7];
				}
				this.femaleShortHairsERM = new int[]{ 0 };
			}
		}

		public string getCode()
		{
			// The order here must match the parse order above; an empty slot {0} writes a single
			// "0#", which is exactly what the parser tests.
			this.code = "0#" + addHashBetweenERM(this.maleDressERM) + addHashBetweenERM(this.maleSkinERM) 
				+ addHashBetweenERM(this.maleHatERM) + addHashBetweenERM(this.maleGlassERM) + ",1#" + addHashBetweenERM(this.femaleSkinERM) + addHashBetweenERM(this.femaleDressERM)
				+ addHashBetweenERM(this.femaleLongHairsERM) + addHashBetweenERM(this.femaleShortHairsERM);
			
			// Reparsing replaces every ERM field with new arrays. Example: dress {1,2,3}, skin
			// {4,5,6}, hat {0} and glasses {0} give "0#1#2#3#4#5#6#0#0#".
			setCode(this.code);
			return this.code;
		}

		/// <summary>
		/// Appends '#' after every value, the last one included; an empty array returns an empty
		/// string.
		/// </summary>
		public string addHashBetweenERM(int[] arr)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder ();
			for (int i = 0; i < arr.Length; i++) {
				sb.Append (arr [i]);
				sb.Append ("#");
			}
			return sb.ToString ();
		}




		// Send the code back to the watcher 
		public void setMaleDressERM(int[] mDressERM, int artID, bool isPurchased)
		{
			this.maleDressERM = mDressERM;
			if(isAwake)
				uiRoot.invokeEventListener (new ActualDressPurchaseOrUseEvent(getCode(), artID, isPurchased));
		}
		public void setMaleSkinERM(int[] mSkinERM, int artID, bool isPurchased)
		{
			this.maleSkinERM = mSkinERM;
			if(isAwake)
				uiRoot.invokeEventListener (new ActualDressPurchaseOrUseEvent(getCode(), artID, isPurchased));
		}
		public void setMaleHatERM(int[] mHatERM, int artID, bool isPurchased)
		{
			this.maleHatERM = mHatERM;
			if(isAwake)
				uiRoot.invokeEventListener (new ActualDressPurchaseOrUseEvent(getCode(), artID, isPurchased));
		}
		public void setMaleGlassERM(int[] mGlassERM, int artID, bool isPurchased)
		{
			this.maleGlassERM = mGlassERM;
			if(isAwake)
				uiRoot.invokeEventListener (new ActualDressPurchaseOrUseEvent(getCode(), artID, isPurchased));
		}

		// --------------------------------------------------------------
		public void setFemaleDressERM(int[] fDressERM, int artID, bool isPurchased)
		{
			this.femaleDressERM = fDressERM;
			if(isAwake)
				uiRoot.invokeEventListener (new ActualDressPurchaseOrUseEvent(getCode(), artID, isPurchased));
		}
		public void setFemaleSkinERM(int[] fSkinERM, int artID, bool isPurchased)
		{
			this.femaleSkinERM = fSkinERM;
			if(isAwake)
				uiRoot.invokeEventListener (new ActualDressPurchaseOrUseEvent(getCode(), artID, isPurchased));
		}
		public void setFemaleLongHairsERM(int[] fLongHairsERM, int artID, bool isPurchased)
		{
			// Setting long hair resets short hair to {0}, so the pair stays exclusive as
			// fillERMForfemale expects.
			this.femaleLongHairsERM = fLongHairsERM;
			this.femaleShortHairsERM = new int[]{ 0 };
			if(isAwake)
				uiRoot.invokeEventListener (new ActualDressPurchaseOrUseEvent(getCode(), artID, isPurchased));
		}

		public void setFemaleShortHairsERM(int[] fShortHairsERM, int artID, bool isPurchased)
		{
			this.femaleShortHairsERM = fShortHairsERM;
			this.femaleLongHairsERM = new int[]{ 0 };
			if(isAwake)
				uiRoot.invokeEventListener (new ActualDressPurchaseOrUseEvent(getCode(), artID, isPurchased));
		}



	}

	/// <summary>
	/// Raised by every setter with the rebuilt code, the article ID and the purchase flag; Id is
	/// the same constant each time.
	/// </summary>
	public struct ActualDressPurchaseOrUseEvent : UIEvent
	{
		public const string ACTUAL_DRESS_SELECTED_EVENT = "actual dress selected event";

		public string code;
		public int articleID;
		public bool isPurchase;

		public ActualDressPurchaseOrUseEvent(string code, int articleID, bool isPurchase)
		{
			this.code = code;
			this.articleID = articleID;
			this.isPurchase = isPurchase;
		}

		public string Id{
			get {
				return ACTUAL_DRESS_SELECTED_EVENT;
			}
		}
	}
}
