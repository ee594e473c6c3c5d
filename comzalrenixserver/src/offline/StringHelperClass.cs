using System.Text;

namespace com.zalrenix.server.offline
{
	/// <summary>
	/// Text to message bytes and back, in UTF-8 as the client reads them.
	/// </summary>
	public static class StringHelperClass
	{
		public static byte[] GetBytes(string text)
		{
			return Encoding.UTF8.GetBytes(text);
		}

		public static string NewString(byte[] bytes)
		{
			return Encoding.UTF8.GetString(bytes);
		}
	}
}
