/*
 * Keeps ad settings in a ScriptableObject loaded once from Resources. It holds vendor and
 * reward-type constants plus a per-vendor array of names, app IDs and zone IDs.
 */
using UnityEngine;
using com.zalrenix.dalretro.util;
using DalreTro.UI;
namespace com.zalrenix.dalretro.data
{
    public class ADData : ScriptableObject
    {
        public const int UNITY_ADS = 0;
        public const int AD_COLONY = 1;
        public const int AD_BUDDIZ = 2;

        public const int DEFAULT_AD_REWARD = 1000;

        public const int REWARD_TYPE_AD_REWARD = 0;
        public const int REWARD_TYPE_TIME_DEDUCTION = 1;
        public const int REWARD_TYPE_INCREASE_XPS = 2;
        public const int REWARD_TYPE_HSM = 3;

        public const int TOTAL_ADS_VIEW_FOR_FREE_SPIN = 2;

        static ADData _Instance;
        public ADVendorInfo[] adVendorInfo;
        /// <summary>
        /// Loaded lazily. The first access looks for a Resources asset named after the type; if
        /// none is found, a new instance is created and passed to C.CreateAsset under that name.
        /// Later calls reuse the cached object.
        /// </summary>
        public static ADData Instance
        {
            get
            {
                if (_Instance == null)
                {
                    string _Name = typeof(ADData).Name;
                    _Instance = Resources.Load(_Name) as ADData;

                    if (_Instance == null)
                    {
                        _Instance = CreateInstance<ADData>();

                        C.CreateAsset(_Instance, _Name);
                    }
                }
                return _Instance;
            }
        }
    }

    [System.Serializable]
    public struct ADVendorInfo
    {
        public string vendorName;
        public string appID;
        /// <summary>
        /// One vendor can list several zones, hence the array.
        /// </summary>
        public string[] zoneID;

        public ADVendorInfo(string vendorName, string appID, string[] zoneID)
        {
            this.vendorName = vendorName;
            this.appID = appID;
            this.zoneID = zoneID;
        }
    }
}
