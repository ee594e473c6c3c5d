/*
 * Checks internet reachability and loads the master-server configuration, retrying downloads until
 * they succeed. Other code reaches it through a static instance set in Awake. loadNetworkData uses
 * a JSON string cached in PlayerPrefs when one exists, and otherwise downloads it with
 * loadTextFile. After each failed request, loadTextFile waits on isInternetConnected, which polls
 * the checking URL until it answers and shows an internet alert meanwhile. IsInternetConnected is
 * a separate one-shot check guarded by a flag.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using DalreTro.UI;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.server;
using com.zalrenix.dalretro.util;

namespace com.zalrenix.dalretro.network
{
    public class NetworkManager : MonoBehaviour
    {
        private static NetworkManager _Instance;

        public static NetworkManager Instance { get { return _Instance; } }

        /// <summary>
        /// The most recently awoken instance wins, and Instance stays null until some instance has
        /// awoken.
        /// </summary>
        private void Awake() { _Instance = this; }


        /// <summary> 인터넷 연결상태 확인하여 기본 화면에 설정합니다. </summary>
        public IEnumerator isInternetConnected(UnityAction onCompleted = null)
        {
            NetworkData nData = NetworkData.Instance;
            int count;
            // The loop has no exit condition, so the coroutine ends only when a request succeeds.
            for (count = 0; true; count++)
            {
                using (var www = new WWW(nData.internetCheckingUrl))
                {
                    yield return www;
                    if (www.error != null)
                    {
                        UIManager.Instance.showUI(ScreenInfo.AlertInternet("none", null, false));
                        // Waits one frame before retrying while the alert stays up.
                        yield return null;
                        continue;
                    }
                }
                // A count above zero means at least one failure showed the alert, so only then is
                // it hidden.
                if (count > 0)
                    UIManager.Instance.hideUI(ScreenInfo.AlertInternet("none", null, false));
                if (onCompleted != null)
                    onCompleted.Invoke();
                yield break;
            }
        }

        /// <summary> 네트워크 설정 파일을 불러오며, 최근 값을 PlayerPrefs 을 통해 저장합니다. </summary>
        public void loadNetworkData(UnityAction onCompleted)
        {
            string config = "Master_Server_Json";
            string jsonString = PlayerPrefs.GetString(config, string.Empty);

            // A cached string is handled synchronously, and onCompleted runs before this method
            // returns.
            if (!string.IsNullOrEmpty(jsonString))
            {
                MCHandler.HandleResponse(jsonString);
                if (onCompleted != null) onCompleted.Invoke();
                return;
            }

            UIManager.Instance.showUI(ScreenInfo.AlertLoadingData(config));

            string configURL = NetworkData.Instance.webServerFileUrl;
            // With the default numTry of -1, the download retries indefinitely, so loadedText here
            // is the fetched text.
            StartCoroutine(loadTextFile(configURL, (loadedText) =>
            {
                // Stores the text before handling it, so later calls take the cached branch.
                PlayerPrefs.SetString(config, loadedText);

                MCHandler.HandleResponse(loadedText);
                UIManager.Instance.hideUI(ScreenInfo.AlertLoadingData(config));

                if (onCompleted != null) onCompleted.Invoke();
                return;
            }));

        }

        /// <summary>
        /// A negative numTry retries forever, and zero reports failure by passing null. A positive
        /// value drops by one per failed attempt, so numTry 2 allows three requests before null is
        /// passed.
        /// </summary>
        public IEnumerator loadTextFile(string url, UnityAction<string> onCompleted = null, int numTry = -1)
        {
            while (true)
            {
                CDebug.WServer.Log(" Try to Get File at ", url);
                using (var www = new WWW(url))
                {
                    yield return www;
                    if (www.error != null)
                    {
                        CDebug.Warn(" Error While Loading File ", www.error);
                        if (numTry == 0)
                        {
                            onCompleted(null);
                            yield break;
                        }

                        // Holds further attempts until the checking URL responds.
                        yield return StartCoroutine(isInternetConnected());

                        if (numTry > 0) --numTry;
                        continue;
                    }
                    onCompleted(www.text);
                    yield break;
                }
            }
        }

        /// <summary> 인터넷 연결상태 확인 </summary>
        /// <param name="action"> 영향이 있을 수 있는 행동 </param>
        /// <returns> 연결이 성공했다면 true, 실패하였다면 false </returns>
        public IEnumerator IsInternetConnected(Action<bool> action = null)
        {
            // A call made while another check is in flight ends without invoking action.
            if (!isAlreadyChecking)
            {
                NetworkData nData = NetworkData.Instance;
                isAlreadyChecking = true;
                using (var www = new WWW(nData.internetCheckingUrl))
                {
                    yield return www;
                    // The flag is cleared before the callback, so the action itself may start a
                    // new check.
                    isAlreadyChecking = false;
                    // Success requires no error, a finished request and at least one downloaded
                    // byte.
                    if (string.IsNullOrEmpty(www.error) && www.isDone && www.bytesDownloaded > 0) action(true);
                    else action(false);
                }
            }
        }

        private bool isAlreadyChecking = false;

    }
} /// End of Namespace
