using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using com.zalrenix.dalretro.util;

namespace com.zalrenix.dalretro.data
{
	/// <summary>
	/// Keeps [Serializable] objects in files (the callers build the paths under
	/// Application.persistentDataPath).
	/// </summary>
	public class DataStorage
	{
		public static readonly DataStorage instance = new DataStorage();

		private DataStorage()
		{
		}

		/// <summary>
		/// Null when the file is missing or cannot be read.
		/// </summary>
		public object LoadFile(string path)
		{
			if (!File.Exists(path))
				return null;
			try {
				using (FileStream file = File.OpenRead(path))
					return new BinaryFormatter().Deserialize(file);
			} catch (System.Exception e) {
				CDebug.Exception(e, " Could not read " + path);
				return null;
			}
		}

		public void SaveFile(object data, string path)
		{
			using (FileStream file = File.Create(path))
				new BinaryFormatter().Serialize(file, data);
		}
	}
}
