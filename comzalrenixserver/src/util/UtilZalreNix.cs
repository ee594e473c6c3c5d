using System;
using System.Collections.Generic;
using com.zalrenix.server.simplejson;

namespace com.zalrenix.server.util
{
	public static class UtilZalreNix
	{
		/// <summary>
		/// A JSON object of the entries: a JSONNode value is kept as it is, any other value is
		/// written as its text.
		/// </summary>
		public static JSONNode GetJsonObjectFromDictionary(IDictionary<string, object> dictionary)
		{
			JSONClass json = new JSONClass();
			foreach (KeyValuePair<string, object> entry in dictionary)
			{
				JSONNode node = entry.Value as JSONNode;
				json.Add(entry.Key, node ?? Convert.ToString(entry.Value));
			}
			return json;
		}
	}
}
