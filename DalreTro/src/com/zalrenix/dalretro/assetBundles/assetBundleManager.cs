/*
 * Loads sprites and textures out of asset bundles stored on the device and downloads any bundle
 * files that are missing. Callers queue an AssetRequestInfo with GetAsset, and a single coroutine
 * started by StartAssetFetchRequestHandler works through the queue one request per pass. Each
 * request opens its bundle from local storage on first use, caches it in openAssetBundles, loads
 * the named asset asynchronously and passes it to the request's callback. VerifyDownloadedAssets
 * and IsAssetBundleNeededDownloaded fill missingAssetBundles, and the DownloadAsset coroutines
 * fetch those files over WWW while updating and then hiding the new-features download dialog.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using com.zalrenix.dalretro.data;
using com.zalrenix.dalretro.util;
using System;
using com.zalrenix.dalretro.fb;
using DalreTro.Server;
using DalreTro.UI;
using System.Collections.Generic;

namespace com.zalrenix.dalretro.assetBundles
{
	public class AssetBundleManager : MonoBehaviour
	{
		// Asset type
		public const int ASSET_TYPE_SPRITE = 0;
		public const int ASSET_TYPE_TEXTURE = 1;

		/// <summary>
		/// The new-features dialog's asset index when no single bundle is meant: download them all.
		/// </summary>
		public const int INVALID_ASSET_INDEX = -1;
		/// <summary>
		/// The bundle count the dialog shows when a game needs its one bundle.
		/// </summary>
		public const int DOWNLOAD_SHOW_DIALOG = 1;

		/// <summary>
		/// Bundles loaded from disk stay here until ClearAssetBundleManager unloads them, so later
		/// requests for the same bundle name reuse the open bundle instead of loading the file
		/// again.
		/// </summary>
		public List<AssetBundle> openAssetBundles;
		/// <summary>
		/// Bundle entries whose save file is not on disk; the download coroutines drain this list
		/// after fetching them.
		/// </summary>
		public List<AssetBundleData.AssetBundleInfo> missingAssetBundles;
		private List<AssetRequestInfo> assetRequests;
		/// <summary>
		/// Prevents a second handler coroutine from starting; ClearAssetBundleManager resets it
		/// after stopping all coroutines so the handler can be started again.
		/// </summary>
		private bool isAssetFetchRequestHandlerRunning = false;

		#region Struct

		/// <summary>
		/// One queued asset load: indexes into AssetBundleData's bundle list and that bundle's
		/// asset names, an ASSET_TYPE_* value, and the callback that receives the loaded object.
		/// </summary>
		public struct AssetRequestInfo {
			public int assetBundleIndex;
			public int assetIndex;
			public int assetType;
			public OnFetchingComplete onFetchingComplete;

			public AssetRequestInfo(int assetBundleIndex, int assetIndex, int assetType, OnFetchingComplete
				onFetchingComplete) {
				this.assetBundleIndex = assetBundleIndex;
				this.assetIndex = assetIndex;
				this.onFetchingComplete = onFetchingComplete;
				this.assetType = assetType;
			}
		}

		#endregion

		#region Delagates

		public delegate void OnFetchingComplete (UnityEngine.Object asset);

		#endregion

		/// <summary>
		/// The lists are created here so GetAsset can queue requests before the handler coroutine
		/// is running.
		/// </summary>
		public AssetBundleManager ()
		{
			this.openAssetBundles = new List<AssetBundle> ();
			this.missingAssetBundles = new List<AssetBundleData.AssetBundleInfo> ();
			this.assetRequests = new List<AssetRequestInfo> ();
		}

		public void StartAssetFetchRequestHandler ()
		{
			if (!isAssetFetchRequestHandlerRunning) {
				StartCoroutine (AssetFetchRequestHandler ());
				isAssetFetchRequestHandlerRunning = true;
			}
		}

		/// <summary>
		/// Only queues the request; nothing is loaded until the handler coroutine reaches it.
		/// </summary>
		public void GetAsset (AssetRequestInfo requestInfo)
		{
			assetRequests.Add (requestInfo);
		}

		/// <summary>
		/// Runs for as long as the component's coroutines are not stopped, processing queued
		/// requests one at a time and waiting a frame between them.
		/// </summary>
		IEnumerator AssetFetchRequestHandler ()
		{
			while (true) {
				for (int i=0; i<assetRequests.Count; i++) {
					AssetRequestInfo requestInfo = this.assetRequests [i];
					yield return StartCoroutine (GetAssetFromBundle (requestInfo));
					// The struct is matched by field-by-field value equality, so this removes the
					// first queued entry whose fields all equal this request.
					this.assetRequests.Remove (requestInfo);
					yield return new WaitForEndOfFrame ();
				}
				yield return null;
			}
		}

		public void Destroy ()
		{
			ClearAssetBundleManager ();
		}

		public void ClearAssetBundleManager ()
		{
			// Stops the handler and any in-flight loads or downloads before the bundles they may
			// be using are unloaded.
			StopAllCoroutines ();
			this.assetRequests.Clear ();
			this.missingAssetBundles.Clear ();

			foreach (AssetBundle bundle in openAssetBundles) {
				// Unload all asset bundles and objects in them & arent referenced somewhere.
				bundle.Unload (true);
			}
			this.openAssetBundles.Clear ();
			this.isAssetFetchRequestHandlerRunning = false;
		}

		private IEnumerator GetAssetFromBundle (AssetRequestInfo requestInfo)
		{
			AssetBundleData.AssetBundleInfo bundleInfo = AssetBundleData.Instance.assetBundlesInfo [requestInfo.assetBundleIndex];
			while (true) {
				AssetBundle bundle = null;
				// A bundle already in openAssetBundles is taken from there; otherwise it is read
				// from its savePath, with a frame of waiting before and after the load.
				if (IsAssetBundleOpen (bundleInfo.bundleName)) {
					bundle = GetAssetBundleFromOpenList (bundleInfo.bundleName);
				} else {
					yield return new WaitForEndOfFrame ();
					// Returns null when the file is missing or unreadable; the request is then
					// dropped without calling the callback.
					bundle = FetchAssetBundleFromLocalStorage (bundleInfo.savePath);
					if (bundle == null) {
						CDebug.Sysouts.Alert ("Error", " Asset bundle could not be loaded");
						yield break;
					}
					// Add to open list.
					openAssetBundles.Add (bundle);
					yield return new WaitForEndOfFrame ();
				}

				// Index example: assetIndex 2 selects the third name in this bundle's assetNames.
				string assetName = bundleInfo.assetNames [requestInfo.assetIndex];
				if (bundle.Contains (assetName)) {
					AssetBundleRequest request = null;
					// Sprite and texture requests load by that type; any other assetType value
					// loads the asset with no type filter.
					switch (requestInfo.assetType) {
					case ASSET_TYPE_SPRITE:
						request = bundle.LoadAssetAsync (assetName, typeof(Sprite));
						break;
					case ASSET_TYPE_TEXTURE:
						request = bundle.LoadAssetAsync (assetName, typeof(Texture));
						break;
					default:
						request = bundle.LoadAssetAsync (assetName);
						break;
					}

					// Polls every frame until the async load finishes, then hands the result to
					// the caller's callback.
					while (!request.isDone) {
						yield return new WaitForEndOfFrame ();
					}
					yield return request;
					requestInfo.onFetchingComplete (request.asset);
					
					yield break;
				} else {
					// Asset not found in bundle.
					CDebug.Sysouts.Alert ("Error", " Asset not found in bundle");
					yield break;
				}
			}
		}

		public bool IsAssetBundleOpen (string assetBundleName)
		{
			foreach (AssetBundle obj in this.openAssetBundles) {
				if (obj.name == assetBundleName) {
					return true;
				}
			}
			return false;
		}

		public AssetBundle GetAssetBundleFromOpenList (string assetBundleName)
		{
			foreach (AssetBundle obj in this.openAssetBundles) {
				if (obj.name == assetBundleName) {
					return obj;
				}
			}
			return null;
		}

		private AssetBundle FetchAssetBundleFromLocalStorage (string assetBundlePath)
		{
			AssetBundle bundle = AssetBundle.LoadFromFile (assetBundlePath);
			return bundle;
		}

		public void VerifyDownloadedAssets ()
		{
			AssetBundleData bundleData = AssetBundleData.Instance;
			int count = bundleData.assetBundlesInfo.Length;
			int missingBundleCount = 0;
			for (int i=0; i<count; i++) {
				AssetBundleData.AssetBundleInfo assetBundleInfo = bundleData.assetBundlesInfo [i];
				if (!IsAssetBundleOnDevice (assetBundleInfo.savePath)) {
					// bundle doesnt exist go download.
					missingAssetBundles.Add (assetBundleInfo);
					missingBundleCount++;
				}
			}

			if (missingBundleCount > 0) {
				// The -1 here is the same value as INVALID_ASSET_INDEX, so the dialog refers to
				// all missing bundles.
				DalreTro.UI.UIManager.Instance.showUI (ScreenInfo.GetNewFeaturesDownloadInfo (missingBundleCount, -1));
			}
		}

		/// <summary>
		/// Returns true when the bundle file already exists on the device; otherwise it records the
		/// bundle as missing, at most once, and returns false.
		/// </summary>
		public bool IsAssetBundleNeededDownloaded(int index){
			AssetBundleData.AssetBundleInfo assetBundleInfo = AssetBundleData.Instance.assetBundlesInfo [index];
			if (!IsAssetBundleOnDevice (assetBundleInfo.savePath)) {
				// bundle doesnt exist go download.
				if(!missingAssetBundles.Contains(assetBundleInfo)){
					missingAssetBundles.Add (assetBundleInfo);	
				}
				return false;
			}
			return true;
		}

		private bool IsAssetBundleOnDevice (string path)
		{
			if (File.Exists (path)) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Downloads the missing bundles one after another, then empties the list and hides the
		/// download dialog.
		/// </summary>
		public IEnumerator DownloadAssets ()
		{
			for (int i=0; i<missingAssetBundles.Count; i++) {
				AssetBundleData.AssetBundleInfo bundleInfo = missingAssetBundles [i];
				yield return StartCoroutine (DownloadAsset (bundleInfo.url, bundleInfo.bundleName, bundleInfo.savePath));
				yield return new WaitForEndOfFrame ();
			}
			missingAssetBundles.Clear ();
			DalreTro.UI.UIManager.Instance.hideUI(ScreenInfo.GetNewFeaturesDownloadInfo(0,-1));
		}

		/// <summary>
		/// Downloads a single bundle, removes it from missingAssetBundles and hides the download
		/// dialog.
		/// </summary>
		public IEnumerator DownloadAsset (AssetBundleData.AssetBundleInfo bundleInfo)
		{
			yield return StartCoroutine (DownloadAsset (bundleInfo.url, bundleInfo.bundleName, bundleInfo.savePath));
			missingAssetBundles.Remove (bundleInfo);
			DalreTro.UI.UIManager.Instance.hideUI(ScreenInfo.GetNewFeaturesDownloadInfo(0,-1));
		}

		private IEnumerator DownloadAsset (string url, string bundleName, string bundleSavePath)
		{ 
			using (var www = new WWW(url)) {   
				while(true)
				{
					// Pushes download progress from 0 to 1 to the dialog each frame until the
					// transfer completes or reports an error.
					if(www.progress == 1 || (www.error != null))
						break;

					DalreTro.UI.UIManager.Instance.updateUI (ScreenInfo.GetNewFeaturesDownloadProgressInfo (www.progress));
					yield return new WaitForEndOfFrame();
				}

				yield return www;
				// On failure the dialog is hidden and an exception ends this coroutine, so nothing
				// is saved; a timeout is only logged separately.
				if (www.error != null) {
					if (www.error.Contains ("Timed out")) {
						CDebug.Sysouts.Log ("Show Timed Out Dialog");
					}
					DalreTro.UI.UIManager.Instance.hideUI(ScreenInfo.GetNewFeaturesDownloadInfo(0,-1));
					throw new Exception ("WWW download had an error:" + www.error);
				}
				this.SaveAssetBundle (bundleName, www.bytes, bundleSavePath);

				yield return null;
				www.Dispose ();
			} 
		}

		private void SaveAssetBundle (string bundleName, byte[] bytes, string bundleSavePath)
		{
			// Makes sure the default asset directory exists before the bundle bytes are written to
			// their save path.
			string path = AssetBundleData.defaultAssetPath;
			if (!Directory.Exists (path)) {
				Directory.CreateDirectory (path);
			}
			File.WriteAllBytes (bundleSavePath, bytes);
		}
	}
}
