/*
 * Parses and rebuilds an avatar code. The male half comes before a comma and the female half after
 * it; each half is a '#'-separated list of integers ending in '#'. setCode splits and parses the
 * halves into bit arrays and then into three-value groups. getCode joins the groups back and
 * re-parses the result. Each setter replaces one group and, after Awake, raises an
 * ArticleSelectedEvent carrying the rebuilt code.
 */
using UnityEngine;
namespace DalreTro.UI{
	public class StringManupulator : MonoBehaviour {

		public UIRoot uiRoot;
		/// <summary>
		/// Before Awake has run, the setters only store the array and raise no event.
		/// </summary>
		private bool isAwake;
		private EditAvatarScreenZone zone;
		public string code;
		public string[] m_f;
		public int[] maleBits,femaleBits;
		public int[] maleDressERM;
		public int[] maleSkinERM;
		public int[] maleHatERM,maleGlassERM;


		public int[] femaleDressERM;
		public int[] femaleSkinERM;
		public int[] femaleLongHairsERM, femaleShortHairsERM;
		void Awake () {
			uiRoot = GetComponentInParent<UIRoot>();
			isAwake = true;
		}
	

		public void setCode(string code){
			this.code = code;
			seprateMaleFemaleCode(code);

		}

		public void seprateMaleFemaleCode(string code) {

			// Needs at least two comma parts: part 0 is male and part 1 is female. Any further
			// parts are ignored.
			m_f = code.Split(',');

			extractMaleBitsFromCode(m_f[0]);
			extractFemaleBitsFromCode(m_f[1]);

		}
		public void extractMaleBitsFromCode(string maleCode){
			string[] temp = maleCode.Split('#');
			// The trailing '#' leaves an empty last element, which is skipped. For example,
			// "0#1#2#" gives [0,1,2]. int.Parse throws on any non-numeric part.
			maleBits = new int[temp.Length-1];
			for (int i = 0; i < temp.Length-1; i++) {
				maleBits[i] = int.Parse(temp[i]);
			}

			fillERMForMale(maleBits);
		}


		/// <summary>
		/// Layout: index 0 is the gender flag, 1–3 are dress and 4–6 are skin. If bits[7] is 0, the
		/// hat is [0] and glasses start at 8; otherwise the hat takes 7–9 and glasses start at 10.
		/// Glasses are [0] when their first value is 0, otherwise three values.
		/// </summary>
		public void fillERMForMale(int[] maleBits){

			maleDressERM = new int[3];
			maleSkinERM = new int[3];
			//0 is male
			//1 is female

			for (int i = 0; i < 3; i++) {
				maleDressERM[i] = maleBits[i+1];
				maleSkinERM[i] = maleBits[i+4];
			}
						if(maleBits[7] == 0){
							//no hat
							maleHatERM = new int[1];
							maleHatERM[0] = 0;
							if(maleBits[8] == 0){
								maleGlassERM = new int[1];
								maleGlassERM[0] = 0;
							}else{
								maleGlassERM= new int[3];
								for (int i = 0; i < 3; i++) {
									maleGlassERM[i] = maleBits[8+i];
								}
							}
						}else{

							maleHatERM = new int[3];
							
							for (int i = 0; i < 3; i++) {
								maleHatERM[i] = maleBits[7+i];
							}
							if(maleBits[10] == 0){
								maleGlassERM = new int[1];
								maleGlassERM[0] = 0;
							}else{
								maleGlassERM= new int[3];
								for (int i = 0; i < 3; i++) {
									maleGlassERM[i] = maleBits[10+i];
								}
							}
						}


		}

		public void extractFemaleBitsFromCode(string femaleCode){
			string[] temp = femaleCode.Split('#');
			femaleBits = new int[temp.Length-1];
			for (int i = 0; i < temp.Length-1; i++) {
				femaleBits[i] = int.Parse(temp[i]);
			}

			fillERMForfemale(femaleBits);
		}
		
		
		/// <summary>
		/// Female order is skin 1–3, then dress 4–6. If bits[7] is 0, long hair is [0] and short
		/// hair is always read from 8–10. Otherwise long hair takes 7–9 and short hair is [0].
		/// </summary>
		public void fillERMForfemale(int[] femaleBits ){
			
			femaleSkinERM = new int[3];
			femaleDressERM = new int[3];
			femaleShortHairsERM = new int[3];
		
			//0 is male
			//1 is female
			
			for (int i = 0; i < 3; i++) {
				femaleSkinERM[i] = femaleBits[i+1];
				femaleDressERM[i] = femaleBits[i+4];
			}
			if(femaleBits[7] == 0){
				femaleLongHairsERM = new int[1];
				femaleLongHairsERM[0] = 0;
				for (int i = 0; i < 3; i++) {
					femaleShortHairsERM[i] = femaleBits[8+i];
				}
				
				
			}else{
				
				femaleLongHairsERM = new int[3];
				for (int i = 0; i < 3; i++) {
					femaleLongHairsERM[i] = femaleBits[7+i];
				}
				femaleShortHairsERM = new int[1];
				femaleShortHairsERM[0] = 0;
				
				
			}
			
			
		}
		public string getCode(){
			// Groups are written in the order the parser reads them. A [0] group becomes "0#",
			// which the parser reads back as absent.
			code = "0#" + addHashBetweenERM(maleDressERM) + addHashBetweenERM(maleSkinERM) + addHashBetweenERM(maleHatERM) + addHashBetweenERM(maleGlassERM) 
							+ ','
							+
								 "1#" + addHashBetweenERM(femaleSkinERM) + addHashBetweenERM(femaleDressERM) + addHashBetweenERM(femaleLongHairsERM) + addHashBetweenERM(femaleShortHairsERM);
			// Re-parsing refreshes m_f, maleBits and femaleBits so they match the new code.
			setCode(code);
			return code;
	
		}
		/// <summary>
		/// [3,1,4] becomes "3#1#4#"; an empty array becomes "".
		/// </summary>
		public string addHashBetweenERM(int[] arr){

			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder ();
			for (int i = 0; i < arr.Length; i++) {
				stringBuilder.Append(arr[i]);
				stringBuilder.Append("#") ;

			}
			return stringBuilder.ToString();
		}


		/// <summary>
		/// Passing [0] for the hat or glasses marks that article as absent in the rebuilt code.
		/// </summary>
		public void setMaleDressERM(int[] mDressERM){
			this.maleDressERM = mDressERM;
			if (isAwake) {
				uiRoot.invokeEventListener(new ArticleSelectedEvent(getCode(), ArticleSelectedEvent.CHANGE_TYPE.boy_dress_change));		
			}
		}
		public void setMaleSkinERM(int[] mSkinERM){
			this.maleSkinERM = mSkinERM;
			if (isAwake) {
				uiRoot.invokeEventListener(new ArticleSelectedEvent(getCode(), ArticleSelectedEvent.CHANGE_TYPE.none));
			}
		}
		public void setMaleHatERM(int[] mHatERM){
			this.maleHatERM = mHatERM;
			if (isAwake) {
				uiRoot.invokeEventListener(new ArticleSelectedEvent(getCode(),ArticleSelectedEvent.CHANGE_TYPE.boy_hat_change));
			}
		}
		public void setMaleGlassERM(int[] mGlassERM){
			this.maleGlassERM = mGlassERM;
			if (isAwake) {
				uiRoot.invokeEventListener(new ArticleSelectedEvent(getCode(),ArticleSelectedEvent.CHANGE_TYPE.none));
			}
		}
		
		public void setFemaleDressERM(int[] fDressERM){
			this.femaleDressERM = fDressERM;
			if (isAwake) {
				uiRoot.invokeEventListener(new ArticleSelectedEvent(getCode(),ArticleSelectedEvent.CHANGE_TYPE.girl_dress_change));
			}
		}
		public void setFemaleSkinERM(int[] fSkinERM){
			this.femaleSkinERM = fSkinERM;
			if (isAwake) {
				uiRoot.invokeEventListener(new ArticleSelectedEvent(getCode(),ArticleSelectedEvent.CHANGE_TYPE.none));		
			}
		}
		public void setFemaleLongHairsERM(int[] fLongHairsERM){

			this.femaleLongHairsERM = fLongHairsERM;
			// Long and short hair are exclusive: setting one resets the other to [0] before the
			// code is rebuilt.
			femaleShortHairsERM = new int[1];
			femaleShortHairsERM [0] = 0;
			if (isAwake) {
				uiRoot.invokeEventListener(new ArticleSelectedEvent(getCode(), ArticleSelectedEvent.CHANGE_TYPE.none));
			}
		}
		public void setFemaleShortHairsERM(int[] fShortHairsERM){
			
			
			this.femaleShortHairsERM = fShortHairsERM;
			femaleLongHairsERM = new int[1];
			femaleLongHairsERM[0]= 0;
			if (isAwake) {
				uiRoot.invokeEventListener(new ArticleSelectedEvent(getCode(), ArticleSelectedEvent.CHANGE_TYPE.none));
			}
		}
	}

	public struct ArticleSelectedEvent : UIEvent{

		/// <summary>
		/// Only dress and hat changes get their own type; skin, glasses and hair changes send none.
		/// </summary>
		public enum CHANGE_TYPE
		{
			boy_dress_change,
			boy_hat_change,
			girl_dress_change,
			none}
		;
		public CHANGE_TYPE type;
		public string code;

		//0 is male
		//1 is female


		public ArticleSelectedEvent(string code,CHANGE_TYPE type){
			this.code = code;
			this.type = type;
		}
		public const string ARTICLE_CLICKED = "article clicked event";

		/// <summary>
		/// The Id is the same for every change type; listeners tell changes apart by type and code.
		/// </summary>
		public string Id {
			get { return ARTICLE_CLICKED; }
		}
	}

}
