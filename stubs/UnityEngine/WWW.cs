// Stand-in for the Unity engine (UnityEngine): WWW, a real HTTP GET. It goes through the standard http_proxy
// setting when that is set (so the fixed hosts the game names reach the local stub server), and completes
// before the constructor returns, so a coroutine waiting on it resumes on the next frame.
using System;
using System.Net;
using System.Net.Http;

namespace UnityEngine
{
	public class WWW : YieldInstruction
	{
		public string url { get; private set; }
		public string text { get; private set; } = string.Empty;
		public bool isDone { get; private set; }

		public WWW(string _url)
		{
			url = _url;
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy) };
			if (handler.UseProxy) handler.Proxy = new WebProxy(proxy);
			try
			{
				using (var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) })
				{
					text = client.GetStringAsync(_url).GetAwaiter().GetResult();
				}
			}
			catch (Exception e)
			{
				// An unreachable or failing server leaves the text empty, as Unity's WWW does.
				Debug.Log(e.Message);
			}
			isDone = true;
		}

		/// <summary>The downloaded image; a blank placeholder texture of its size is enough here.</summary>
		public Texture2D texture { get { return new Texture2D(1, 1) { name = url }; } }
	}
}
