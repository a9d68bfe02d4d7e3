// Stand-in for the Unity engine (not Unity): WWW and WWWForm. http(s) goes out for real through
// HttpClient (so http_proxy applies); file:// reads the file. The call completes in the constructor.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;

namespace UnityEngine {
	public class WWW : IDisposable {
		static HttpClient client;
		public string error;
		public byte[] bytes = new byte[0];

		public WWW(string url) : this(url, null) {
		}

		public WWW(string url, WWWForm form) {
			if (url == null) throw new ArgumentNullException("url");
			try {
				if (url.StartsWith("file://")) {
					bytes = File.ReadAllBytes(new Uri(url).LocalPath);
					return;
				}
				// A request left unanswered for ten seconds ends with the timeout's message in
				// error; Unity's WWW sets no such limit.
				if (client == null) client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
				var response = (form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields))).GetAwaiter().GetResult();
				bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
			} catch (Exception e) {
				error = e.Message;
			}
		}

		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture {
			get {
				var t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
			}
		}

		public void Dispose() {
		}
	}

	public class WWWForm {
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) {
			fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
		}
	}
}
