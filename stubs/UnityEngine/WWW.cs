// Stand-in for Unity's WWW and WWWForm: a real HTTP GET or form POST with System.Net, on a worker thread.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		volatile bool done;
		string failure;
		byte[] data = new byte[0];

		public WWW (string url) : this (url, null) {}

		public WWW (string url, WWWForm form)
		{
			ThreadPool.QueueUserWorkItem (_ => Fetch (url, form));
		}

		void Fetch (string url, WWWForm form)
		{
			try {
				var request = WebRequest.Create (url);
				if (form != null) {
					byte[] body = form.Encode ();
					request.Method = "POST";
					request.ContentType = "application/x-www-form-urlencoded";
					using (Stream stream = request.GetRequestStream ())
						stream.Write (body, 0, body.Length);
				}
				using (WebResponse response = request.GetResponse ())
				using (var received = new MemoryStream ()) {
					response.GetResponseStream ().CopyTo (received);
					data = received.ToArray ();
				}
			} catch (WebException e) {
				var response = e.Response as HttpWebResponse;
				failure = response != null ? (int)response.StatusCode + " " + response.StatusDescription : e.Message;
			} catch (Exception e) {
				failure = e.Message;
			}
			done = true;
		}

		public bool isDone { get { return done; } }

		/// <summary>
		/// Progress here is only 0 or 1, unlike Unity's WWW, which reports fractional progress
		/// while downloading.
		/// </summary>
		public float progress { get { return done ? 1 : 0; } }

		public string error { get { return done ? failure : null; } }

		public byte[] bytes { get { return data; } }

		public int bytesDownloaded { get { return data.Length; } }

		public string text { get { return Encoding.UTF8.GetString (data); } }

		public Texture2D texture {
			get {
				var t = new Texture2D (8, 8);
				t.LoadImage (data);
				return t;
			}
		}

		/// <summary>
		/// Dispose does nothing here, while Unity's WWW aborts an unfinished download when
		/// disposed.
		/// </summary>
		public void Dispose () {}
	}

	public class WWWForm
	{
		readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>> ();

		public void AddField (string fieldName, string value) { fields.Add (new KeyValuePair<string, string> (fieldName, value)); }

		public void AddField (string fieldName, int i) { AddField (fieldName, i.ToString ()); }

		internal byte[] Encode ()
		{
			var body = new StringBuilder ();
			foreach (var field in fields)
				body.Append (body.Length > 0 ? "&" : "").Append (Uri.EscapeDataString (field.Key)).Append ('=').Append (Uri.EscapeDataString (field.Value ?? ""));
			return Encoding.UTF8.GetBytes (body.ToString ());
		}
	}
}
