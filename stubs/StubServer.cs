// Stand-in for the game's outside servers: the timer service (any path ending in timer.php answers the
// current Unix time in seconds as plain text) and the ad server (records view and click reports
// sent to status.php, serves a placeholder image for any other path). One HTTP server on 127.0.0.1 at a
// free port; point http_proxy at Address and the game's fixed hosts reach it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class StubServer
{
	static TcpListener sListener;
	/// <summary>The clock the timer service answers with; tests may replace it.</summary>
	public static Func<long> Clock = () => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	/// <summary>Every ad report received, as "type pid kind" (type "call" = view, "click").</summary>
	public static readonly List<string> Reports = new List<string>();
	public static string Address { get; private set; }

	/// <summary>Starts once (later calls keep the running server) and returns Address.</summary>
	public static string Start()
	{
		if (sListener != null) return Address;
		sListener = new TcpListener(IPAddress.Loopback, 0);
		sListener.Start();
		Address = "http://127.0.0.1:" + ((IPEndPoint)sListener.LocalEndpoint).Port + "/";
		new Thread(Serve) { IsBackground = true }.Start();
		return Address;
	}

	public static void Stop()
	{
		sListener?.Stop();
		sListener = null;
		Address = null;
	}

	static void Serve()
	{
		TcpListener listener = sListener;
		while (true)
		{
			TcpClient client;
			try { client = listener.AcceptTcpClient(); } catch (Exception) { return; }
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				StreamReader reader = new StreamReader(stream, Encoding.ASCII);
				string[] request = (reader.ReadLine() ?? "").Split(' ');
				while (!string.IsNullOrEmpty(reader.ReadLine())) { }
				if (request.Length < 2) continue;
				byte[] body = Answer(new Uri(new Uri("http://localhost/"), request[1]), out string type);
				byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: " + type + "\r\nContent-Length: "
					+ body.Length + "\r\nConnection: close\r\n\r\n");
				stream.Write(head, 0, head.Length);
				stream.Write(body, 0, body.Length);
			}
		}
	}

	static byte[] Answer(Uri _uri, out string _type)
	{
		_type = "text/plain";
		if (_uri.AbsolutePath.EndsWith("timer.php")) return Encoding.ASCII.GetBytes(Clock().ToString());
		if (_uri.AbsolutePath.EndsWith("status.php"))
		{
			Dictionary<string, string> query = new Dictionary<string, string>();
			foreach (string pair in _uri.Query.TrimStart('?').Split('&'))
			{
				string[] kv = pair.Split('=', 2);
				query[kv[0]] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1]) : "";
			}
			lock (Reports) Reports.Add(query.GetValueOrDefault("type") + " " + query.GetValueOrDefault("pid") + " " + query.GetValueOrDefault("kind"));
			return Encoding.ASCII.GetBytes("OK");
		}
		_type = "image/png";
		return Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8/5+hHgAHggJ/PchI7wAAAABJRU5ErkJggg==");
	}
}
