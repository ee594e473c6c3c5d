/*
 * Keeps asset-bundle settings in a ScriptableObject loaded lazily from Resources. Each
 * AssetBundleInfo entry derives its local save path from defaultAssetPath plus its bundle name. It
 * builds its download URL from NetworkData's web server address plus its source path.
 */
using UnityEngine;
using System.IO;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.casino;


namespace com.zalrenix.dalretro.data
{
    public class AssetBundleData : ScriptableObject , ICasino, IData
    {
        public const int ASSET_BUNDLE_SNG = 0;
        public const int ASSET_BUNDLE_DON = 1;
        public const int ASSET_BUNDLE_MILLIONAIRE = 2;
        public const int ASSET_BUNDLE_BILLIONAIRE = 3;
        public const int ASSET_BUNDLE_BLACK_TIE = 4;
        static AssetBundleData _Instance;

        /// <summary>
        /// Same lazy pattern as ADData: load by type name from Resources, otherwise create an
        /// instance and pass it to C.CreateAsset, then cache it.
        /// </summary>
        public static AssetBundleData Instance
        {
            get
            {
                if (_Instance == null)
                {
                    string _Name = typeof(AssetBundleData).Name;
                    _Instance = Resources.Load(_Name) as AssetBundleData;

                    if (_Instance == null)
                    {
                        _Instance = CreateInstance<AssetBundleData>();

                        C.CreateAsset(_Instance, _Name);
                    }
                }
                return _Instance;
            }
        }

        /// <summary>
        /// A DownloadedAssets folder under Unity's per-app persistent data directory, which is
        /// writable on every platform.
        /// </summary>
        public static string defaultAssetPath
        {
            get
            {
                return Path.Combine(Application.persistentDataPath, "DownloadedAssets");
            }
        }

        public void reset()
        {
            CDebug.Warn(" Reset in not implemented in " + typeof(DoNData).Name);
        }

        public AssetBundleInfo[] assetBundlesInfo;

        [System.Serializable]
        public struct AssetBundleInfo
        {
            public string bundleName;
            public string sourcePath;
            public string[] assetNames;
            string _savePath;

            public AssetBundleInfo(string bundleName, string sourcePath, string[] assetNames)
            {
                this.bundleName = bundleName;
                this.assetNames = assetNames;
                this.sourcePath = sourcePath;
                _savePath = string.Empty;
            }

            /// <summary>
            /// The getter always derives the path from defaultAssetPath and bundleName. A bundle
            /// named "sng", for example, resolves to persistentDataPath/DownloadedAssets/sng.
            /// </summary>
            public string savePath
            {
                get
                {
                    return Path.Combine(AssetBundleData.defaultAssetPath, bundleName);
                }
                set
                {
                    _savePath = value;
                }
            }

            public string url
            {
                get
                {
                    // No separator is added between webServerIP and sourcePath, so sourcePath must
                    // begin with "/" for the URL to be well formed.
                    return "http://" + NetworkData.Instance.webServerIP + sourcePath;
                }
            }
        }
    }
}
