/*
 * An asset lists named sets of image names, loaded lazily from Resources by type name and created
 * through C.CreateAsset when missing. DownloadImages takes a completion callback and iterates over
 * the configured sets. reset only logs a warning.
 */
using UnityEngine;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.casino;
using UnityEngine.Events;

namespace com.zalrenix.dalretro.data {
	public class DownloadImagesData : ScriptableObject, ICasino, IData {
		public DownloadImagesSet[] downloadImagesSet;

		/// <summary>
		/// Filled on the first Instance access and reused afterwards.
		/// </summary>
		static DownloadImagesData _Instance = null;
		public static DownloadImagesData Instance {
			get {
				if (_Instance == null) {
					string name = typeof(DownloadImagesData).Name;
					_Instance = Resources.Load(name) as DownloadImagesData;
					if (_Instance == null) {
						_Instance = ScriptableObject.CreateInstance <DownloadImagesData>();
						C.CreateAsset(_Instance, name);
					}
				}
				return _Instance;
			}
		}

		public void DownloadImages (UnityAction onCompleted) {
			int totalImageSetName = downloadImagesSet.Length;
			for(int i = 0; i < totalImageSetName; i++) {
			}
		}

		public void reset () {
			CDebug.Warn (" Reset in not implemented in "+ typeof(DownloadImagesData).Name );
		}

		/// <summary>
		/// Pairs a set name with the names of the images that belong to it.
		/// </summary>
		[System.Serializable]
		public struct DownloadImagesSet {
			public string imageSetName;
			public string[] imagesName;

			public DownloadImagesSet (string imageSetName, string[] imagesName) {
				this.imageSetName = imageSetName;
				this.imagesName = imagesName;
			}
		}
	}
}
