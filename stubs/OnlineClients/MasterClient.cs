// Stand-in for the online master-server client (the master server names the game server to use).
// No master server exists here: the client keeps what the code sets, never connects, and reports
// every connect to its listeners as a connection error.
using System.Collections.Generic;
using com.zalrenix.server.command;
using com.zalrenix.server.listener;

namespace com.zalrenix.server.client
{
	public class MasterClient
	{
		public static MasterClient Instance { get; private set; }

		public static void initialize()
		{
			if (Instance == null)
				Instance = new MasterClient();
		}

		public string host;
		public int port;

		public bool isConnected { get { return false; } }

		readonly List<IMasterRequestListener> requestListeners = new List<IMasterRequestListener>();

		public void AddRequestListener(IMasterRequestListener listener)
		{
			requestListeners.Add(listener);
		}

		/// <summary>
		/// The attempt is made (SUCCESS); its outcome, no server, goes to the listeners.
		/// </summary>
		public byte Connect()
		{
			foreach (IMasterRequestListener listener in requestListeners)
				listener.onConnectDone(ResponseResult.CONNECTION_ERR);
			return ResponseResult.SUCCESS;
		}

		public byte SendCustomMessage(byte[] message)
		{
			return ResponseResult.CONNECTION_ERR;
		}
	}
}
