/*
 * Holds a background and a table texture in a Resources asset that is loaded by type name on first
 * Instance access and created through C.CreateAsset when missing. reset only logs a warning.
 */
using UnityEngine;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.data {
	public class DoNData : ScriptableObject, ICasino, IData {
		public Texture bg;
		public Texture tableTexture;

		[HideInInspector]
		public int isServerGoingUndermaintenance;

		static DoNData _Instance = null;
		public static DoNData Instance {
			get {
				if (_Instance == null) {
					string name = typeof(DoNData).Name;
					_Instance = Resources.Load(name) as DoNData;
					if (_Instance == null) {
						_Instance = ScriptableObject.CreateInstance <DoNData>();
						C.CreateAsset(_Instance, name);
					}
				}
				return _Instance;
			}
		}

		public void reset () {
			CDebug.Warn (" Reset in not implemented in "+ typeof(DoNData).Name );
		}
	}
}
