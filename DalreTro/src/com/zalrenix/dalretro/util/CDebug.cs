/*
 * Defines a serializable transform snapshot and the game's logging helpers. CDebug exposes one
 * CustomLog per subsystem, each bound to a DebugProperties instance from DebugData, plus Error and
 * Warn wrappers over Unity's logger. CustomLog checks its properties' flags before anything is
 * written.
 */
using UnityEngine;
using com.zalrenix.dalretro.data;

namespace com.zalrenix.dalretro.util
{

    [System.Serializable]
    public struct WorldInfo
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 scaling;

        public WorldInfo(Vector3 position)
        {
            this.position = position;
            this.scaling = Vector3.one;
            this.rotation = Quaternion.identity;
        }

        public WorldInfo(Vector3 position, Vector3 scaling, Quaternion rotation)
        {
            this.position = position;
            this.scaling = scaling;
            this.rotation = rotation;
        }

        /// <summary>
        /// Compares world position and rotation, but local scale, against the stored values.
        /// </summary>
        public bool equallTo(Transform obj)
        {
            return obj.position == position && obj.rotation == rotation && obj.localScale == scaling;
        }
    }

    public static class CDebug
	{
		/// <summary>
		/// These are created on first use of CDebug, so DebugData.Instance must be available by
		/// then.
		/// </summary>
		public static readonly CustomLog 	Poker = new CustomLog(DebugData.Instance.pokerDebug);
		public static readonly CustomLog 	DoubleOrNothing = new CustomLog(DebugData.Instance.doubleOrNothing);
		public static readonly CustomLog 	Casino  = new CustomLog(DebugData.Instance.casinoDebug);
		public static readonly CustomLog 	FB  = new CustomLog(DebugData.Instance.fbDebug);
		public static readonly CustomLog 	WServer = new CustomLog(DebugData.Instance.webServerDebug);
		public static readonly CustomLog 	GServer = new CustomLog(DebugData.Instance.gcServerDebug);
		public static readonly CustomLog 	MServer = new CustomLog(DebugData.Instance.masterServerDebug);
		public static readonly CustomLog 	Sysouts = new CustomLog(DebugData.Instance.sysOuts);

		public static void Exception(System.Exception exception, string msg = null, Object unityObject = null)
		{
			if(msg!=null)
				CDebug.Error(msg);
			
			Debug.LogException(exception, unityObject);
		}

		/// <summary>
		/// Logs only for a nonzero result code, appending its text; for example, 5 logs text
		/// followed by Connection Error.
		/// </summary>
		public static void Error(string text, byte result)
		{
			if (result != 0)
				Error(text, GetResponseText(result));
		}
		
		public static void Error(params string[] msgs)
		{
			Debug.LogError(string.Concat(msgs));
		}
		
		public static void Warn(params string[] msgs)
		{
			Debug.LogWarning(string.Concat(msgs));
		}

		/// <summary>
		/// Returns message unchanged; color and size are not applied.
		/// </summary>
		public static string GetRichText(string message, string color = "red", string size = "10")
		{
			return message;
		}

		private static string GetResponseText(byte result)
		{
			switch (result)
			{
                case 0:
                    return string.Empty;
                case 5:
                    return " Connection Error ";
				case 4:
					return " Bad Request ";
				case 7:
					return " Result Size Error ";
				case 6:
					return " Unknown Error ";
			}

			// Codes without a case, such as 1, yield Impossible Error followed by the number.
			return " Impossible Error : " + result;
		}
	}

	public class CustomLog
	{
		private DebugProperties debugProperties;

		public CustomLog(DebugProperties debugProperties)
		{
			this.debugProperties = debugProperties;
		}

		/// <summary>
		/// Needs both the msg flag and the debug flag, since Log checks debug again.
		/// </summary>
		public void Msg(string title, params string[] msgs)
		{
			if(debugProperties.msg)
				Log(title, msgs);
		}
		
		/// <summary>
		/// Prefixes title_header to title and concatenates the messages after it; a null msgs array
		/// logs the title alone.
		/// </summary>
		public void Log(string title, params string[] msgs)
		{
			if(debugProperties.debug)
			{
				title = debugProperties.title_header + title;
				title = CDebug.GetRichText(title, debugProperties.debugColorHex, debugProperties.fontSize);
				
				string msg = msgs!=null ? string.Concat(msgs) : string.Empty;
				
				msg =  title + msg;
				
				Debug.Log(msg);
			}
		}
		
		/// <summary>
		/// Logs only in development builds with debug enabled, inserting an ALERT marker between
		/// the title and the messages.
		/// </summary>
		public void Alert(string title, params string[] msgs)
		{
			if(Debug.isDebugBuild && debugProperties.debug)
			{
				title = CDebug.GetRichText(debugProperties.title_header + title, "red", "10");
				string msg = msgs != null ? string.Concat(msgs) : string.Empty;
				
				msg = title + CDebug.GetRichText(" ALERT ", "red", "10") +  msg;
				
				Debug.Log(msg);
			}
		}
	}
}
