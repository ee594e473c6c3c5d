using System.Collections.Generic;
using com.zalrenix.dalretro.network;
using com.zalrenix.dalretro.util;
using com.zalrenix.server.simplejson;

namespace com.zalrenix.dalretro.server
{
	/// <summary>
	/// The master-server side of GCHandler. Reads the master server list (NetworkManager's
	/// master_servers.json: {"master_servers": [{"host": "...", "port": 12345}, ...]}) into
	/// NetworkInfo.listMasterServer, and the master server's "game_server" reply (host, port, app_key,
	/// room_id) into NetworkInfo.gCAddress; then raises the response_type to MCDispatcher.
	/// </summary>
	public class MCHandler : ResponseHandler
	{
		public static GCHandler.GCServerEvent<string> mCServerEvent = new GCHandler.GCServerEvent<string>();

		public static void HandleResponse(string json)
		{
			JSONNode jRoot;
			if (!TryParse(json, out jRoot)) {
				return;
			}
			string responseType = (string)jRoot[JsonTags.RESPONSE_TYPE];
			switch (responseType) {
			case JsonTags.GAME_SERVER:
				// A failed reply raises nothing, so the request stays queued and is sent again.
				if ((string)jRoot[JsonTags.STATUS_CODE] != JsonTags.STATUS_SUCCESSFULL) {
					CDebug.Error(" Game Server Request Failed " + json);
					return;
				}
				NetworkInfo.Instance.gCAddress = new ServerAddress((string)jRoot[JsonTags.HOST], jRoot[JsonTags.PORT].AsInt,
					(string)jRoot[JsonTags.APP_KEY], (string)jRoot[JsonTags.ROOM_ID]);
				CDebug.MServer.Log(" Game Server " + NetworkInfo.Instance.gCAddress);
				break;
			default:
				IList<ServerAddress> servers = NetworkInfo.Instance.listMasterServer;
				servers.Clear();
				foreach (JSONNode server in jRoot[JsonTags.MASTER_SERVERS].AsArray) {
					servers.Add(new ServerAddress((string)server[JsonTags.HOST], server[JsonTags.PORT].AsInt));
				}
				CDebug.MServer.Log(" Master Servers Loaded : " + servers.Count);
				break;
			}
			mCServerEvent.Invoke(responseType);
		}
	}
}
