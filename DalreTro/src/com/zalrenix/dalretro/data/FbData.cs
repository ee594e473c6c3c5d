/*
 * Facebook settings are kept in a Resources asset that is loaded by type name on first Instance
 * access, or created when missing. The constructor supplies default login permissions and a
 * refresh time. reset only logs a warning.
 */
using UnityEngine;
using System.Collections.Generic;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.data {
	public class FbData : ScriptableObject, ICasino, IData  {
		static FbData _Instance = null;

		[Header("Facebook Header")]
		[TextArea (5, 50)]
		public List<string> logInPermissions;

		/// <summary>
		/// Range on an int field makes the inspector clamp it to 5–120.
		/// </summary>
		[Range(5f, 120f)]
		public int refreshImgTime;
	
		#region ----------------------NON-MONOBEHAVIOUR-BODY----------------------
		/// <summary>
		/// CreateInstance runs this constructor, so new assets start with three permissions and a
		/// value of 15. A loaded asset's serialized values replace these defaults after
		/// construction.
		/// </summary>
		public FbData () {
			List<string> lstValues = new List<string>();
			lstValues.Add("public_profile");
			lstValues.Add("email");
			lstValues.Add("user_friends");
			logInPermissions = lstValues;
			refreshImgTime = 15 ;
		}
		#endregion ----------------------NON-MONOBEHAVIOUR-BODY----------------------
	
		#region ----------------------GETTES/SETTERS----------------------

		public static FbData Instance {
			get {
				if (_Instance == null) {
					string name = typeof(FbData).Name;
					_Instance = Resources.Load(name) as FbData;
					if (_Instance == null) {
						_Instance = ScriptableObject.CreateInstance <FbData>();
						C.CreateAsset(_Instance, name);
					}
				}
				return _Instance;
			}
		}
		#endregion ----------------------GETTES/SETTERS----------------------

		public void reset () {
			CDebug.Warn (" Reset in not implemented in "+ typeof(FbData).Name );
		}
	}
}
