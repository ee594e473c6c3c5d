/*
 * Shows an achievements dialog with two rows of Achievement tabs. Callers pass an
 * AchievementDialogInfo to showUI or updateUI. Collectable counts become slider tabs, labelled
 * with a tier suffix and capped at the tier's upper bound. Milestone flags toggle a dim overlay
 * and reorder the milestone tabs. Enabling the dialog turns on a shared background, and close
 * hides the dialog and reports a DialogCloseEvent through the parent UIRoot.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

namespace DalreTro.UI{

	public class Achievement:MonoBehaviour{
		public Text level;
		public Image icon;
		public Slider slider;
		public Text sliderLabel;
		public GameObject nonFoucs;

		/// <summary>
		/// Sets the slider range before the value, so the value lands inside the new min..max. The
		/// label shows value over max, for example 27/35.
		/// </summary>
		public void updateTab(string level,int value,int min,int max){
			this.level.text = level;
			slider.minValue = min;
			slider.maxValue = max;
			slider.value = value;
			sliderLabel.text = value+"/"+max;
		}

		/// <summary>
		/// A focused milestone loses its overlay and moves to the start of its parent's child
		/// order. An unfocused one gains the overlay and moves to the end.
		/// </summary>
		public void updateMileStone(bool isFocus){
		
			if (isFocus) {
				nonFoucs.SetActive (false);
				transform.SetAsFirstSibling ();
			} else {
				nonFoucs.SetActive (true);
				this.transform.SetAsLastSibling ();
			}
		}
	}

	public class AchievementDialog : MonoBehaviour, DialogComponent {

		public const string ID ="achievement_dialog";

		private UIRoot uiRoot;

		private AchievementDialogInfo dialogInfo;

		private RectTransform rectTransform;

		public Achievement[] collectables;

		public Achievement[] mileStones;

		public GameObject background;

		#region Dialog implementation

		public bool IsVisible {
			get {
				return gameObject.activeInHierarchy;
			}
		}

		#endregion

		#region DialogComponent implementation
		void Awake(){
			uiRoot = GetComponentInParent<UIRoot> ();
			rectTransform = GetComponent<RectTransform> ();
		}

		/// <summary>
		/// Making the background the first sibling keeps it behind the other children of the same
		/// parent.
		/// </summary>
		void OnEnable(){
			background.SetActive (true);
			background.transform.SetAsFirstSibling ();

		}

		public void onWindowFocusGain (bool focus)
		{
			
		}
		void OnDisable(){
			background.SetActive (false);
		}
		#endregion

		#region InfoComponent implementation
		public string Id {
			get {
				return ID;
			}
		}

		public void updateUI (UIInfo info)
		{
			// Other info types are ignored, and the last stored dialogInfo stays in place.
			if (info is AchievementDialogInfo) {
				
				dialogInfo = (AchievementDialogInfo)info;


				updateCollectables (dialogInfo.collectablesName,dialogInfo.collectablesValue);

				updateMileStones (dialogInfo.milestonevalues);

			}
		}


		private void updateMileStones(IDictionary<string,bool> map){
			
			// Each entry reorders one tab, so the map's iteration order decides the final sibling
			// order of the milestones.
			foreach (KeyValuePair<string, bool> keyVal in map) {

				getMileStone (keyVal.Key).updateMileStone (keyVal.Value);
			
			}
		}

		/// <summary>
		/// Maps the string ids 2 to 5 and 7 to 15 onto slots 0 to 12, so mileStones needs at least
		/// 13 entries. Any other id, including 6, lands on slot 0.
		/// </summary>
		private Achievement getMileStone(string id){
			switch (id) {
			case "2":
				return mileStones [0];
			case "3":
				return mileStones [1];
			case "4":
				return mileStones [2];
			case "5":
				return mileStones [3];
			case "7":
				return mileStones [4];
			case "8":
				return mileStones [5];
			case "9":
				return mileStones [6];
			case "10":
				return mileStones [7];
			case "11":
				return mileStones [8];
			case "12":
				return mileStones [9];
			case "13":
				return mileStones [10];
			case "14":
				return mileStones [11];
			case "15":
				return mileStones [12];

			}

			return mileStones [0];

		}

		/// <summary>
		/// Walks names and values in parallel. Both collectables and collectableValue need at least
		/// as many entries as collectableName.
		/// </summary>
		private void updateCollectables(string[] collectableName,int[] collectableValue){
		
			string collectableForKey = string.Empty;
			int maxValue = 0;

			for (int i = 0; i < collectableName.Length; i++) {

				// Index 9 is the only entry that uses the cool-streak tiers; every other index
				// uses the hand tiers.
				if(i!=9){
					collectableForKey = getMultilpierForHands(collectableValue[i]);
					maxValue = getMaxValueForHands(collectableValue[i]);
				}else{
					collectableForKey = getMultilpierForCoolStreak(collectableValue[i]);
					maxValue = getMaxValueForCoolstreak(collectableValue[i]);
				}

				// A hand count of 27 gives the name plus X20 and a 27/35 slider. A count of 0 gets
				// a null suffix, so the name shows alone over a max of 20.
				collectables [i].updateTab (collectableName [i]+collectableForKey, collectableValue [i], 0, maxValue);
			}
		}


		/// <summary>
		/// Returns the suffix for the tier reached. Counts 1 to 9 get none; from 10, 20, 35, 50 and
		/// 100 they get X10, X20, X35, X50 and X100. Counts below 1 give null.
		/// </summary>
		private string getMultilpierForHands(int minValue){
		
			if(minValue>=1 && minValue<10){
				return string.Empty;
			}else if(minValue>=10 && minValue<20){
				return " X10";
			}else if(minValue>=20 && minValue<35){
				return " X20";
			}else if(minValue>=35 && minValue<50){
				return " X35";
			}else if(minValue>=50 && minValue<100){
				return " X50";

			}else if(minValue>=100){
				return " X100";
			}

			return null;
		
		}

		private string getMultilpierForCoolStreak(int minValue){

			if(minValue>=5 && minValue<10){
				return " X5";
			}else if(minValue>=10 && minValue<15){
				return " X10";
			}else if(minValue>=15 && minValue<20){
				return " X15";
			}else if(minValue>=20){
				return " X20";

			}
			return null;

		}

		/// <summary>
		/// Returns the tier's upper bound with inclusive edges, so 10 maps to 10 while its suffix
		/// is already X10. Counts below 1 fall into the 20 branch, and counts above 100 return
		/// themselves.
		/// </summary>
		private int getMaxValueForHands(int value){
			
			if(value>=1 && value<=10){
				return 10;
			}else if(value<=20){
				return 20;
			}else if(value<=35){
				return 35;
			}else if(value<=50){
				return 50;
			}else if(value<=100){
				return 100;

			}
			return value;

		}

		/// <summary>
		/// Counts 5 to 10 give 10. Anything else up to 15, including counts below 5, gives 15.
		/// Counts up to 20 give 20, and higher counts return themselves.
		/// </summary>
		private int getMaxValueForCoolstreak(int value){

			if(value>=5 && value<=10){
				return 10;
			}else if(value<=15){
				return 15;
			}else if(value<=20){
				return 20;
			}
			return value;
		}




		/// <summary>
		/// Updates before activating, and activation runs OnEnable, which raises the background.
		/// Moving to the last sibling then draws the dialog above it.
		/// </summary>
		public void showUI (UIInfo info)
		{
			updateUI (info);

			gameObject.SetActive (true);

			rectTransform.SetAsLastSibling ();

		}

		public void hideUI (UIInfo info)
		{
			gameObject.SetActive (false);
		}



		#endregion

		/// <summary>
		/// dialogInfo's Id is fixed to ID, so the event carries this dialog's id even if updateUI
		/// never received info.
		/// </summary>
		public void close(){
		
			gameObject.SetActive (false);
			uiRoot.invokeEventListener (new DialogCloseEvent(dialogInfo.Id));	
		}
	}

	public struct AchievementDialogInfo : UIInfo {

		public string[] collectablesName;
		public int[] collectablesValue;


		public IDictionary<string,bool> milestonevalues;

		public AchievementDialogInfo(string[] collectablesName,int[] collectablesMinValue,
			IDictionary<string,bool> milestoneValue){
			this.collectablesName = collectablesName;
			this.collectablesValue = collectablesMinValue;
			this.milestonevalues = milestoneValue;
		}

		/// <summary>
		/// A default instance with all three fields null.
		/// </summary>
		public static UIInfo NULL{
			get{
				return new AchievementDialogInfo();
			}
		}

		#region UIInfo implementation

		public string Id {
			get {
				return AchievementDialog.ID;
			}
		}

		#endregion
	}
}
