/*
 * Avatar configuration is kept in a ScriptableObject that is loaded from Resources by type name.
 * When the asset is missing it is created and passed to C.CreateAsset. getNewAvatarInfo turns the
 * configured avatar types into a random appearance string. getMyAvatarInfo splits such a string
 * back into one int array per type.
 */
using UnityEngine;
using com.zalrenix.dalretro.casino;
using System.Collections.Generic;
using com.zalrenix.dalretro.util;
using System;

namespace com.zalrenix.dalretro.data {
	public class AvatarData : ScriptableObject, ICasino, IData {
		static AvatarData _Instance = null;
		/// <summary>
		/// Preset strings in the comma- and hash-separated layout that getMyAvatarInfo parses.
		/// </summary>
		public string pokerDealerInfo = "0#1#0#12#1#0#0#0#0,1";
		public string sngDealerInfo = "0#1#0#11#1#0#0#0#0,1";

		public List<AvatarType> avatarTypes = new List<AvatarType>();

		public static AvatarData Instance {
			get {
				if (_Instance == null) {
					string name = typeof(AvatarData).Name;
					_Instance = Resources.Load(name) as AvatarData;
					if (_Instance == null) {
						_Instance = ScriptableObject.CreateInstance <AvatarData>();
						C.CreateAsset(_Instance, name);
					}
				}
				return _Instance;
			}
		}

		/// <summary>
		/// This reads through Instance, not this, and throws if avatarTypes is empty.
		/// </summary>
		public string GetAvatarDefaultDress () {
			return Instance.avatarTypes[0].defaultDress;
		}

		/// <summary>
		/// Types are joined by ',' and each segment starts with its index and '#'. Then each skin
		/// slot adds "1#renderer#material#" when enabled or "0#" when not. Example: a necessary
		/// slot with 3 renderers and 2 materials, then a disabled slot, gives "0#1#2#1#0#" for type
		/// 0.
		/// </summary>
		public string getNewAvatarInfo () {
			AvatarData data = AvatarData.Instance;
			int avatarType = data.avatarTypes.Count;
			
			System.Text.StringBuilder avatarInfo = new System.Text.StringBuilder();
			
			for (int i = 0; i < avatarType; i++) {
				if (i != 0) {
					avatarInfo.Append(",");
				}
				
				avatarInfo.Append(i);
				avatarInfo.Append("#");
				
				AvatarForm avatarForm = data.avatarTypes[i].avatarForm;
				
				//getting skin info
				int skinCount = avatarForm.avatarSkins.Length;
				for (int j = 0; j < skinCount; j++) {
					AvatarSkin tempSkin = avatarForm.avatarSkins[j];
					// Necessary slots are always on. Other slots use int Random.Range(0, 2), which
					// yields 0 or 1, giving even odds.
					bool isModelEnable = tempSkin.isNecessary ? tempSkin.isNecessary : (UnityEngine.Random.Range(0, 2) > 0);
					
					if (isModelEnable) {
						avatarInfo.Append(1);
						avatarInfo.Append("#");
						// The int overload excludes the maximum, so the index runs from 0 to
						// Length-1.
						avatarInfo.Append(UnityEngine.Random.Range(0, tempSkin.renderersPath.Length));
						avatarInfo.Append("#");
						// Any material index of the slot may be picked at random; a slot
						// with one material makes this return 0.
						avatarInfo.Append(UnityEngine.Random.Range(0, tempSkin.materialPaths.Length));
					} else {
						avatarInfo.Append(0);
					}
					avatarInfo.Append("#");
				}
			}
			
			return avatarInfo.ToString();
		}

		/// <summary>
		/// Convert.ToInt32 throws FormatException on any non-numeric part.
		/// </summary>
		public List<int[]> getMyAvatarInfo (string avatarData) {
			List<int[]> tempList = new List<int[]>();

			string[] avatarInfo = avatarData.Split(',');
			foreach (string tempStr in avatarInfo) {
				string[] allData = tempStr.Split('#');

				int[] tempInt = new int[allData.Length];

				// Each segment ends with '#', so Split leaves a trailing empty string. Skipping
				// the last part avoids converting it. "0#1#2#1#0#" gives six parts and five
				// values, and the sixth int stays 0.
				for(int i = 0; i < allData.Length - 1; i++) {
					tempInt[i] = Convert.ToInt32(allData[i]);
				}

				tempList.Add(tempInt);
			}
			return tempList;
		}

		/// <summary>
		/// This only logs a warning; no data is cleared.
		/// </summary>
		public void reset () {
			CDebug.Warn (" Reset in not implemented in "+ typeof(AvatarData).Name );
		}
	}

	[Serializable]
	public class AvatarType {
		public string name;
		public string fbxPath;
		public string[] soundNames;
		public string extraOffRenderer;
		public string defaultDress;
		public Vector3 onChairOffset;

		public AvatarForm avatarForm;
		public Vector3 pullOffset = new Vector3(.3f, .02f, .09f);

		#region Utility Functions

		/// <summary>
		/// Each call adds the offset again, so calling it twice moves the bag twice as far: right
		/// by x, down by y and forward by z.
		/// </summary>
		public void setStackInHand (Transform bag) {
			bag.localPosition += Vector3.right * pullOffset.x;
			bag.localPosition += Vector3.down * pullOffset.y;
			bag.localPosition += Vector3.forward * pullOffset.z;
		}

		#endregion
	}

	[Serializable]
	public class AvatarForm {
		public string leftWrist;
		public string rightWrist;

		public string[] animatorsPath;
		
		public AvatarSkin[] avatarSkins;
	}

	[Serializable]
	public struct AvatarSkin {
		public bool isNecessary;
		public string[] renderersPath;
		public string[] materialPaths;

		public AvatarSkin (string[] materialPaths, string[] renderersPath, bool isNecessary) {
			this.renderersPath = renderersPath;
			this.materialPaths = materialPaths;
			this.isNecessary = isNecessary;
		}
	}
}
