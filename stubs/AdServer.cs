// Stand-in for the house-ad server named in houseadnew. It listens on loopback as the HTTP proxy that
// WWW.Proxy points at, and answers each request from what it asks: the banner request with
// "<ad>-vg-<click URL>-vg-<image URL>" for the banner id it names, the click URL with "&givelink=1" with
// the banner's link, and the image URL with a blank placeholder PNG.
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

public static class AdServer
{
	static readonly byte[] BlankBanner = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAASwAAAD6CAAAAAA+BiUvAAABYklEQVR42u3QMQEAAAwCIPuX1gr79kAEUs6iQJYsWbJkyVIgS5YsWbJkKZAlS5YsWbIUyJIlS5YsWQpkyZIlS5YsBbJkyZIlS5YCWbJkyZIlS4EsWbJkyZKlQJYsWbJkyVIgS5YsWbJkKZAlS5YsWbIUyJIlS5YsWQpkyZIlS5YsBbJkyZIlS5YCWbJkyZIlS4EsWbJkyZKlQJYsWbJkyVIgS5YsWbJkKZAlS5YsWbIUyJIlS5YsWQpkyZIlS5YsBbJkyZIlS5YCWbJkyZIlS4EsWbJkyZKlQJYsWbJkyVIgS5YsWbJkKZAlS5YsWbIUyJIlS5YsWQpkyZIlS5YsBbJkyZIlS5YCWbJkyZIlS4EsWbJkyZKlQJYsWbJkyVIgS5YsWbJkKZAlS5YsWbIUyJIlS5YsWQpkyZIlS5YsBbJkyZIlS5YCWbJkyZIlS4EsWbJkyZKlQJYsWbJkyVIgS9a3AaUF5BaEG2o2AAAAAElFTkSuQmCC");
	static TcpListener listener;

	/// <summary>Starts the server once and returns its proxy address.</summary>
	public static string Start()
	{
		if (listener == null)
		{
			listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			Task.Run(Serve);
		}
		return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
	}

	static async Task Serve()
	{
		while (true)
		{
			TcpClient client = await listener.AcceptTcpClientAsync();
			_ = Task.Run(() => Answer(client));
		}
	}

	static void Answer(TcpClient client)
	{
		using (client)
		{
			NetworkStream stream = client.GetStream();
			StringBuilder head = new StringBuilder();
			while (!head.ToString().EndsWith("\r\n\r\n"))
			{
				int b = stream.ReadByte();
				if (b < 0) return;
				head.Append((char)b);
			}
			Uri url = new Uri(head.ToString().Split(' ')[1]);
			string query = url.Query.TrimStart('?');
			string id = "";
			foreach (string pair in query.Split('&'))
				if (pair.StartsWith("s=")) id = Uri.UnescapeDataString(pair.Substring(2));
			string site = url.Scheme + "://" + url.Authority;
			byte[] body;
			if (url.AbsolutePath.EndsWith("banner.png")) body = BlankBanner;
			else if (query.Contains("givelink=1")) body = Encoding.UTF8.GetBytes(site + "/landing.php?s=" + id);
			else body = Encoding.UTF8.GetBytes("ad " + id + "-vg-" + site + "/click.php?s=" + id + "-vg-" + site + "/banner.png?s=" + id);
			byte[] header = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
			stream.Write(header, 0, header.Length);
			stream.Write(body, 0, body.Length);
		}
	}
}
