using UnityEngine;
using com.zalrenix.dalretro.util;
using com.zalrenix.dalretro.casino;

namespace com.zalrenix.dalretro.data {
	public class NetworkData : ScriptableObject, ICasino, IData {
		static NetworkData _Instance = null;

		public bool	useLocalServerIp;

		public string localServerIp = "192.168.0.20";

		public string onlineServerIp =  "203.0.113.19";

		public string webServerFilePath = "/master_servers.json";

		public string internetCheckingUrl = "https://www.google.com";

		/// <summary>
		/// Range limits the inspector to 30–180 for this value.
		/// </summary>
		[Range(30, 180)]
		public int recoveryAllowanceTime = 120;	//in seconds

		[Range(5f, 180f)]
		public int sendRefreshRate = 5; //when we make any request, in seconds

		[Range(5f, 10f)]
		public int timeOutTime = 5; //in seconds

		public string fcmPHPIp = "/Poker3D/push_notification.php";
		public string promotionalImageIp = "/Poker3D/promotion.jpg";

		public static NetworkData Instance {
			get {
				if (_Instance == null) {
					string name = typeof(NetworkData).Name;
					_Instance = Resources.Load(name) as NetworkData;
					if (_Instance == null) {
						_Instance = ScriptableObject.CreateInstance <NetworkData>();
						C.CreateAsset(_Instance, name);
					}
				}
				return _Instance;
			}
		}

		/// <summary>
		/// Every URL property goes through this, so flipping useLocalServerIp switches all of them
		/// at once.
		/// </summary>
		public string webServerIP {
			get { return useLocalServerIp ? localServerIp : onlineServerIp; }
		}

		public string webServerFileUrl {
			get {  return "http://" + webServerIP + webServerFilePath; }
		}

		/// <summary>
		/// Built the same way as webServerFileUrl, from fcmPHPIp.
		/// </summary>
		public string getFCMPHPIp {
			get { return "http://" + webServerIP + fcmPHPIp; }
		}

		public string getPromotionalImageIP {
			get { return "http://" + webServerIP + promotionalImageIp; }
		}

		public void reset () {
			CDebug.Warn (" Reset in not implemented in "+ typeof(NetworkData).Name );
		}
	}
}
