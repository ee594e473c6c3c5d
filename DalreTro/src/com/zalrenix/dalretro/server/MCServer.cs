using System.Collections;
using UnityEngine;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.network;
using com.zalrenix.dalretro.support;
using com.zalrenix.dalretro.util;
using com.zalrenix.server.client;
using com.zalrenix.server.enums;
using com.zalrenix.server.events;
using com.zalrenix.server.listener;

namespace com.zalrenix.dalretro.server
{
	/// <summary>
	/// The master-server side of GCServer: sets up the master client, which asks the master server
	/// for the game server, and passes its replies to MCHandler.
	/// </summary>
	public class MCServer : MonoBehaviour, IServer, IMasterRequestListener
	{
		public void InitMasterClient()
		{
			MasterClient.initialize();
			MasterClient.Instance.AddRequestListener(this);
			CDebug.MServer.Log(" Master Client is Created and Listener is Attached. ");
		}

		/// <summary>
		/// Tries the master servers of the list in turn, one every timeOutTime seconds, until the
		/// client reports it is connected.
		/// </summary>
		public IEnumerator connect()
		{
			MasterClient mClient = MasterClient.Instance;
			while (!mClient.isConnected) {
				ServerAddress address = NetworkInfo.Instance.newMCAddress;
				mClient.host = address.host;
				mClient.port = address.port;
				byte resultCode = mClient.Connect();
				if (resultCode != ResultCodes.SUCCESS) {
					CDebug.Error(" Master Client Connection Failed : - ", resultCode);
				}
				yield return new WaitForSeconds(NetworkData.Instance.timeOutTime);
			}
		}

		public void onConnectDone(byte result)
		{
			if (result == ResultCodes.SUCCESS) {
				CDebug.MServer.Log(" Successfully Connected to Master Server ");
			} else {
				CDebug.Error(" Master Client Connection Error : ", result);
			}
		}

		public void onCustomMessageReceived(byte result, byte[] message)
		{
			if (result == ResultCodes.SUCCESS) {
				MCHandler.HandleResponse(C.GetUtf8String(message));
			} else {
				CDebug.Error(" Master Server Request Failed : ", result);
			}
		}

		public void onDisconnectDone(byte result)
		{
			CDebug.MServer.Log(" Master Client Disconnected " + result);
		}

		public void onGetAllServerDone(AllServerEvent evnt)
		{
		}
	}
}
