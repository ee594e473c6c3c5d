/*
 * Loads the logging settings once from a Resources asset named after the type, or creates one and
 * passes it to C.CreateAsset, then caches it statically; each DebugProperties holds one channel's
 * flags, font size, header and color.
 */
using System;
using UnityEngine;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.data {
	/// <summary>
	/// Per-channel logging settings, one DebugProperties per subsystem.
	/// </summary>
	public class DebugData : ScriptableObject, ICasino, IData  {
		static DebugData _Instance = null;
		public DebugProperties pokerDebug;
		public DebugProperties casinoDebug;
		public DebugProperties fbDebug;
		public DebugProperties webServerDebug;
		public DebugProperties gcServerDebug;
		public DebugProperties masterServerDebug;
		public DebugProperties sysOuts;

		public DebugProperties doubleOrNothing;

		public static DebugData Instance {
			get {
				if (_Instance == null) {
					string name = typeof(DebugData).Name;
					// The as cast yields null both when no asset exists and when it has another
					// type, so either case builds a new instance.
					_Instance = Resources.Load(name) as DebugData;
					if (_Instance == null) {
						_Instance = ScriptableObject.CreateInstance <DebugData>();
						C.CreateAsset(_Instance, name);
					}
				}
				return _Instance;
			}
		}

		/// <summary>
		/// Only logs a warning; no settings change.
		/// </summary>
		public void reset () {
			CDebug.Warn (" Reset in not implemented in "+ typeof(DebugData).Name );
		}
	}

	[Serializable]
	public class DebugProperties {
		public bool		msg 		= false;
		/// <summary>
		/// Defaults to on; msg is off by default.
		/// </summary>
		public bool 	debug 		= true;
		public string 	fontSize	= "10";
		public string 	title_header= "DalreTro";
	
		/// <summary>
		/// Keeps the private color saved in the asset and editable in the inspector.
		/// </summary>
		[SerializeField]
		Color32 		debugColor = new Color32 ();
	
		/// <summary>
		/// Hex form of debugColor for rich-text log tags.
		/// </summary>
		public string 	debugColorHex {
			get { return C.ColorToHex (debugColor); }
		}
	}
}
