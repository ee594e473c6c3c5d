/*
 * Holds one avatar article's data: id, price, three ERM values, type and purchase state. Awake
 * sets the gender bit to 1 for ids 1–25 and 0 for 26–54; any other id keeps the default 0. Marking
 * the article bought zeroes its price, and unmarking it does not bring the price back. ERM builds
 * a new three-element array from e, r and m on every read.
 */
using UnityEngine;

namespace DalreTro.UI{
	public class TabProperty : MonoBehaviour {

		public const int MALE_DRESS = 1000;
		public const int FEMALE_DRESS = 1001;
		public const int MALE_SKIN = 1003;
		public const int FEMALE_SKIN = 1004;
		public const int MALE_HAT = 1005;
		public const int FEMALE_LONG_HAIRS = 1006;
		public const int MALE_GLASS = 1007;
		public const int FEMALE_SHORT_HAIRS = 1008;

	
		private int genderBit;
		public int articleID;
		public double price;
		public int e,r,m;
		public int articleType;
		public int[] ERM{
			get{
				erm = new int[3];
				erm[0] = e;
				erm[1] = r;
				erm[2] = m;
		return erm;
			}
		}
		private bool isBaught;
		private int[] erm;
		void Awake(){
			if(articleID>=1  && articleID<= 25 ){
				genderBit = 1;
			}else if(articleID>=26  && articleID <= 54 ){
				genderBit = 0;
			}
		}


		public bool IS_BAUGHT{
			get{
				return isBaught;	
			}
			set{
				isBaught =value;
				if(isBaught){
					price = 0;
				}
			}
		}

		public int GENDER{
			get{
				return genderBit;
			}
		}
		public int ARTICLE_TYPE{
			get{
				return articleType;
			}
		}
	}
}
