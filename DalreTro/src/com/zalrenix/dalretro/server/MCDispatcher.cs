/*
 * Requests enter through SendRequest, which queues them and subscribes a listener to
 * MCHandler.mCServerEvent. The coroutine started by AwakeDispatcher loops once per frame over the
 * queue. A request leaves the queue only when a reply of its queryType reaches its listener. The
 * coroutine reads MasterClient.Instance once at start, so the master client must be initialized
 * before AwakeDispatcher is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.util;
using com.zalrenix.server.client;
using com.zalrenix.server.enums;

namespace com.zalrenix.dalretro.server
{
	/// <summary>
	/// The master-server side of GCDispatcher: while requests wait it connects the master client,
	/// and it resends each request every sendRefreshRate seconds until MCHandler raises its
	/// queryType.
	/// </summary>
	[RequireComponent(typeof(MCServer))]
	public class MCDispatcher : MonoBehaviour
	{
		private static MCDispatcher _Instance;
		public static MCDispatcher Instance {
			get {
				return _Instance;
			}
		}

		private List<DispatcherRequest> requestList = new List<DispatcherRequest>();

		void Awake()
		{
			_Instance = this;
		}

		public void AwakeDispatcher()
		{
			StartCoroutine(AwakeMasterDispatcher());
		}

		public void SendRequest(DispatcherRequest dRequest, UnityAction onCompleted = null)
		{
			UnityAction<string> serverEvent = null;
			// The listener matches replies by type only, so one reply completes every queued
			// request of that queryType, and then unsubscribes itself.
			serverEvent = delegate(string respType) {
				if (respType == dRequest.queryType) {
					requestList.Remove(dRequest);
					MCHandler.mCServerEvent.RemoveListener(serverEvent);
					if (onCompleted != null) {
						onCompleted();
					}
				}
			};
			MCHandler.mCServerEvent.AddListener(serverEvent);
			requestList.Add(dRequest);
		}

		IEnumerator AwakeMasterDispatcher()
		{
			MasterClient mClient = MasterClient.Instance;
			NetworkData nData = NetworkData.Instance;
			while (true) {
				if (requestList.Count > 0 && !mClient.isConnected) {
					yield return StartCoroutine(GetComponent<MCServer>().connect());
				}
				for (int i = 0, count = requestList.Count; i < count; i++) {
					DispatcherRequest dRequest = requestList[i];
					// A time of -1 sends the request at once; after that, with sendRefreshRate 2,
					// it goes out again when its time reaches 2.
					if (dRequest.time == -1f || dRequest.time >= nData.sendRefreshRate) {
						byte resultCode = mClient.SendCustomMessage(C.GetUtf8Bytes(dRequest.request));
						if (resultCode != ResultCodes.SUCCESS) {
							CDebug.MServer.Alert("Send Custom Message Failed " + resultCode);
						}
						// Reset even after a failed send, so a retry waits a full period.
						dRequest.time = 0f;
					}
					dRequest.time += Time.deltaTime;
				}
				yield return null;
			}
		}
	}
}
