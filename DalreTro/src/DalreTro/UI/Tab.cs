/*
 * A simpler leaderboard row filled by LeaderBoard. Setting RANK picks the row Image colour from
 * four entries, and updateTab writes the picture, the rank text, the name, the level and the
 * formatted earnings.
 */
using UnityEngine;
using UnityEngine.UI;
namespace DalreTro.UI
{
	public class Tab : MonoBehaviour {
		public Color[] colors;
		private int rank;
		public Text rankTxt;
		public Text name,levelName,earning;
		public Image dp;
		public TabInfo info;

		/// <summary>
		/// Set RANK before calling, since the rank text is read from it.
		/// </summary>
		public void updateTab(TabInfo info){
			dp.overrideSprite =  info.dp;
			rankTxt.text = RANK + ".";
			name.text = info.name ;
			levelName.text =  info.levelName;
			earning.text = MoneyFormat.toMillionFormat (info.earning).ToString ();
			this.info = info;
		}

		public int RANK {
			get {
				return rank;
			}
			set {
				rank = value;
				// colors needs four entries. Rank 0, negative ranks and ranks above 3 all use
				// colors[3].
				if (rank == 1) {
					gameObject.GetComponent<Image> ().color= colors [0];
				} else if (rank == 2) {
					gameObject.GetComponent<Image> ().color= colors[1];
				}  else if (rank == 3) {
					gameObject.GetComponent<Image> ().color= colors [2];
				}
				else  {
					gameObject.GetComponent<Image> ().color=colors[3];
				} 
			}
		}

	}
	/// <summary>
	/// fbid is stored here, but updateTab does not display it.
	/// </summary>
	public struct TabInfo{
		public string name,levelName,fbid;
		public double earning;
		public Sprite dp;
		public TabInfo ( Sprite dp ,string fbid,string name,string levelName, double earning){
			this.dp = dp;
			this.fbid = fbid;
			this.name = name;
			this.levelName = levelName;
			this.earning = earning;
		}
	}
}
