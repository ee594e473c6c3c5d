// Stand-in for Unity's Application, PlayerPrefs, Resources, AssetBundle and device queries (Screen, SystemInfo, Input, Handheld).
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath, createdPath;

		public static string productName { get; set; } = "DalreTro";

		// DALRETRO_DATA_DIR, else ~/.local/share/<productName>; created on first use.
		public static string persistentDataPath {
			get {
				if (dataPath == null)
					dataPath = Environment.GetEnvironmentVariable ("DALRETRO_DATA_DIR");
				if (string.IsNullOrEmpty (dataPath))
					dataPath = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), productName);
				if (createdPath != dataPath)
					Directory.CreateDirectory (createdPath = dataPath);
				return dataPath;
			}
			// Unity's persistentDataPath is read-only; this one can be set, and the next read
			// creates the new folder. Setting null makes the next read check the environment
			// variable again.
			set { dataPath = value; }
		}

		/// <summary>
		/// Unity opens the link in the browser; this only logs it.
		/// </summary>
		public static void OpenURL (string url) { Debug.Log ("Application.OpenURL: " + url); }

		// Calls OnApplicationQuit, saves PlayerPrefs and ends FrameLoop.Run.
		public static void Quit ()
		{
			Debug.Log ("Application.Quit");
			FrameLoop.Quit ();
		}
	}

	// Kept in <persistentDataPath>/PlayerPrefs.txt, one "i|s <tab> key <tab> value" line each, written by Save.
	public static class PlayerPrefs
	{
		static readonly object gate = new object ();
		static Dictionary<string, object> prefs;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, object> Prefs {
			get {
				string path = FilePath;
				if (prefs != null && loadedFrom == path)
					return prefs;
				prefs = new Dictionary<string, object> ();
				loadedFrom = path;
				if (File.Exists (path))
					foreach (string line in File.ReadAllLines (path)) {
						string[] parts = line.Split ('\t');
						if (parts.Length == 3)
							prefs [Unescape (parts [1])] = parts [0] == "i" ? (object)int.Parse (parts [2]) : Unescape (parts [2]);
					}
				return prefs;
			}
		}

		static string Escape (string s) { return s.Replace ("\\", "\\\\").Replace ("\t", "\\t").Replace ("\n", "\\n").Replace ("\r", "\\r"); }

		static string Unescape (string s)
		{
			var text = new StringBuilder ();
			for (int i = 0; i < s.Length; i++) {
				char c = s [i];
				if (c == '\\' && i + 1 < s.Length) {
					c = s [++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				text.Append (c);
			}
			return text.ToString ();
		}

		internal static void Forget ()
		{
			lock (gate)
				prefs = null;
		}

		public static int GetInt (string key) { return GetInt (key, 0); }

		public static int GetInt (string key, int defaultValue)
		{
			object value;
			lock (gate)
				return Prefs.TryGetValue (key, out value) && value is int ? (int)value : defaultValue;
		}

		public static string GetString (string key, string defaultValue)
		{
			object value;
			lock (gate)
				return Prefs.TryGetValue (key, out value) && value is string ? (string)value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			lock (gate)
				Prefs [key] = value;
		}

		public static void SetString (string key, string value)
		{
			lock (gate)
				Prefs [key] = value ?? "";
		}

		public static void DeleteAll ()
		{
			lock (gate)
				Prefs.Clear ();
		}

		public static void Save ()
		{
			lock (gate) {
				var lines = new List<string> ();
				foreach (var pair in Prefs)
					lines.Add ((pair.Value is int ? "i\t" : "s\t") + Escape (pair.Key) + "\t" + Escape (pair.Value.ToString ()));
				File.WriteAllLines (loadedFrom, lines);
			}
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Unity's isDone stays false until the operation ends; here it is always true, as every
		/// load has already run.
		/// </summary>
		public bool isDone { get { return true; } }
	}

	public class ResourceRequest : AsyncOperation
	{
		public Object asset { get; internal set; }
	}

	public class AssetBundleRequest : AsyncOperation
	{
		public Object asset { get { return null; } }
	}

	// No art exists here: a load finds the blank placeholders that the host (the start program, a
	// test) has added with Add, each an inactive object named by its path, and the game's data
	// assets (a ScriptableObject named by its type) kept as JsonUtility text in
	// Resources/<path>.json beside the program; any other path finds nothing.
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static void Add (string path, Object asset) { assets [path] = asset; }

		internal static void Clear () { assets.Clear (); }

		public static Object Load (string path)
		{
			Object asset;
			if (!assets.TryGetValue (path, out asset))
				assets [path] = asset = LoadData (path);
			return asset;
		}

		static Object LoadData (string path)
		{
			string file = Path.Combine (AppDomain.CurrentDomain.BaseDirectory, "Resources", path + ".json");
			if (!File.Exists (file))
				return null;
			foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies ()) {
				Type type = assembly.IsDynamic ? null : Array.Find (assembly.GetExportedTypes (), t => t.Name == Path.GetFileName (path) && t.IsSubclassOf (typeof (ScriptableObject)));
				if (type != null) {
					ScriptableObject asset = ScriptableObject.CreateInstance (type);
					JsonUtility.FromJsonOverwrite (File.ReadAllText (file), asset);
					return asset;
				}
			}
			return null;
		}

		public static T Load<T> (string path) where T : Object { return Load (path) as T; }

		/// <summary>
		/// Unity's LoadAll returns every asset under the folder; this one always returns an empty
		/// array.
		/// </summary>
		public static T[] LoadAll<T> (string path) where T : Object { return new T[0]; }

		public static ResourceRequest LoadAsync<T> (string path) where T : Object { return new ResourceRequest { asset = Load<T> (path) }; }

		public static AsyncOperation UnloadUnusedAssets () { return new AsyncOperation (); }
	}

	// Unity's bundle format cannot be read here, so no bundle ever opens.
	public class AssetBundle : Object
	{
		public static AssetBundle LoadFromFile (string path)
		{
			Debug.LogError ("Unable to read asset bundle " + path);
			return null;
		}

		public bool Contains (string name) { return false; }

		public AssetBundleRequest LoadAssetAsync (string name) { return new AssetBundleRequest (); }

		public AssetBundleRequest LoadAssetAsync (string name, Type type) { return new AssetBundleRequest (); }

		public void Unload (bool unloadAllLoadedObjects) {}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720, unlike Unity, which reports the current window or display size.
		/// </summary>
		public static int width { get { return 1280; } }

		public static int height { get { return 720; } }

		public static int sleepTimeout { get; set; }
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier {
			get {
				// Unlike Unity's platform identifier, this is the lowercase MD5 hex of the machine
				// and user names, stable for one user on one machine.
				using (var md5 = MD5.Create ())
					return BitConverter.ToString (md5.ComputeHash (Encoding.UTF8.GetBytes (Environment.MachineName + "/" + Environment.UserName))).Replace ("-", "").ToLowerInvariant ();
			}
		}
	}

	public enum KeyCode
	{
		None = 0,
		Escape = 27
	}

	// No keyboard or touch here.
	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) { return false; }
	}

	public static class Handheld
	{
		public static void Vibrate () {}
	}
}
