// Stand-in for the Unity engine's WWW: a real HTTP GET. Where UNITY_WWW_HOST is set (as
// http://127.0.0.1:8081), the request goes to that scheme and host, the path kept.
using System;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW
	{
		static HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds (10) };

		/// <summary>Null on success, else the failure.</summary>
		public string error;
		public volatile bool isDone;

		public WWW (string url)
		{
			string host = Environment.GetEnvironmentVariable ("UNITY_WWW_HOST");
			if (!string.IsNullOrEmpty (host))
				url = host.TrimEnd ('/') + new Uri (url).PathAndQuery;
			client.GetAsync (url).ContinueWith (t =>
			{
				if (t.IsFaulted || t.IsCanceled)
					error = t.IsFaulted ? t.Exception.GetBaseException ().Message : "timed out";
				else if (!t.Result.IsSuccessStatusCode)
					error = (int)t.Result.StatusCode + " " + t.Result.ReasonPhrase;
				isDone = true;
			});
		}

		public static string EscapeURL (string s) { return WebUtility.UrlEncode (s); }
	}
}
