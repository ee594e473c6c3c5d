/*
 * Settings for the SnG mode are kept in a Resources asset that is loaded by type name and created
 * when missing. It holds textures, index constants and buy-in figures. Nested structs describe
 * downloadable image sets with their URL and format, and filePath names the folder for downloaded
 * images. reset only logs a warning.
 */
using UnityEngine;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.casino;
using System;
using System.IO;
using UnityEngine.Events;

namespace com.zalrenix.dalretro.data {
	public class SnGData : ScriptableObject, ICasino, IData {
		/// <summary>
		/// Stored on each DownloadableImageInfo.
		/// </summary>
		public enum imageFormat {PNG, JPEG};

		/// <summary>
		/// BG_INDEX and TABLE_BILLIONAIRE_INDEX both equal 0, so they are interchangeable by value.
		/// </summary>
		public const int BG_INDEX = 0;
		public const int TABLE_BILLIONAIRE_INDEX = 0;
		public const int TABLE_SNG_INDEX = 1;
		/// <summary>
		/// The rank passed when a rank dialog is hidden; the dialogs show ranks 1 to 5 only.
		/// </summary>
		public const int RANK_DIALOG_TYPE_HIDE = 0;

		static SnGData _Instance = null;
		//****************** Buy In Related Constant ***********************
		public static long SnGMillionaireBuyIn = 1000000;
		/// <summary>
		/// These are static, not const: Unity does not serialize them, and any code can reassign
		/// them at runtime.
		/// </summary>
		public static long SnGBillionaireBuyIn = 1000000000;
		public static long SnGBlackTieBuyIn = 100000;

		public static int SnGBlackTieBlackTuxedoWithTieCode = 35;
		public static int SnGBlackTieBlackTuxedoCode = 34;
		public static int SnGBlackTieBlackPrintedDressCode = 7;
		public static int SnGBlackTieBlackOffShoulderDressCode = 10;
		public static int SnGBlackTieBlackDressDiscount = 50;

		public Texture bg;
		public Texture tableTexture;

		[HideInInspector]
		public int isServerGoingUndermaintenance;

		/// <summary>
		/// Uses this class's nested DownloadImagesSet, which is a different type from
		/// DownloadImagesData's struct of the same name.
		/// </summary>
		public DownloadImagesSet[] downloadImagesSets;

		public static SnGData Instance {
			get {
				if (_Instance == null) {
					string name = typeof(SnGData).Name;
					_Instance = Resources.Load(name) as SnGData;
					if (_Instance == null) {
						_Instance = ScriptableObject.CreateInstance <SnGData>();
						C.CreateAsset(_Instance, name);
					}
				}
				return _Instance;
			}
		}

		[System.Serializable]
		public struct DownloadImagesSet {
			public string imageSetName;
			public DownloadableImageInfo[] downloadableImagesInfo;
			
			public DownloadImagesSet (string imageSetName, DownloadableImageInfo[] downloadableImagesInfo) {
				this.imageSetName = imageSetName;
				this.downloadableImagesInfo = downloadableImagesInfo;
			}
		}

		/// <summary>
		/// imageFormat tells what format the image at completeURL is in; the name and URL are
		/// passed through the constructor.
		/// </summary>
		[System.Serializable]
		public struct DownloadableImageInfo {
			public string imageName;
			public string completeURL;
			public imageFormat format;
			
			public DownloadableImageInfo (string imageName, string completeURL, imageFormat format) {
				this.imageName = imageName;
				this.completeURL = completeURL;
				this.format = format;
			}
		}

		/// <summary>
		/// Returns a folder path, not a file; nothing here creates the directory.
		/// </summary>
		public static string filePath {
			get {
				return Path.Combine (Application.persistentDataPath, "DownloadedImages");
			}
		}

		public void reset () {
			CDebug.Warn (" Reset in not implemented in "+ typeof(SnGData).Name );
		}
	}
}
