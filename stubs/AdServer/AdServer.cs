// Stands in for the game maker's ad server (not the real thing): answers VGLib's requests from the files in data/.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public class AdServer {
	public int Port;
	private TcpListener listener;
	private static readonly string dataDir = Path.Combine(AppContext.BaseDirectory, "data");

	public static AdServer Start(int port) {
		AdServer server = new AdServer();
		server.listener = new TcpListener(IPAddress.Loopback, port);
		server.listener.Start();
		server.Port = ((IPEndPoint)server.listener.LocalEndpoint).Port;
		new Thread(server.Accept) { IsBackground = true }.Start();
		return server;
	}

	public void Stop() {
		listener.Stop();
	}

	private void Accept() {
		try {
			while (true) {
				TcpClient client = listener.AcceptTcpClient();
				Task.Run(() => Handle(client));
			}
		} catch (Exception) {}
	}

	private static void Handle(TcpClient client) {
		try {
			using (client)
			using (NetworkStream stream = client.GetStream()) {
				client.ReceiveTimeout = 10000;
				string[] request = (ReadLine(stream) ?? "").Split(' ');
				int length = 0;
				for (string line = ReadLine(stream); !string.IsNullOrEmpty(line); line = ReadLine(stream)) {
					if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) {
						length = int.Parse(line.Substring(15).Trim());
					}
				}
				for (int i = 0; i < length && stream.ReadByte() >= 0; i++) {}
				string path = request.Length > 1 ? request[1].Split('?')[0] : "";
				string name = path.Substring(path.LastIndexOf('/') + 1);
				string file = Path.Combine(dataDir, name + ".json");
				string type = "application/json";
				if (!File.Exists(file)) {
					file = Path.Combine(dataDir, name);
					type = name.EndsWith(".png") ? "image/png" : "application/octet-stream";
				}
				bool found = name.Length > 0 && name.IndexOfAny(new char[] { '/', '\\' }) < 0 && File.Exists(file);
				byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not Found");
				string status = found ? "200 OK" : "404 Not Found";
				stream.Write(Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: " + (found ? type : "text/plain") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n"));
				stream.Write(body);
				Console.WriteLine(request[0] + " " + name + " " + status.Substring(0, 3));
			}
		} catch (Exception e) {
			Console.WriteLine("error " + e.Message);
		}
	}

	private static string ReadLine(Stream stream) {
		StringBuilder line = new StringBuilder();
		int b;
		while ((b = stream.ReadByte()) >= 0 && b != '\n') {
			if (b != '\r') line.Append((char)b);
		}
		return b < 0 && line.Length == 0 ? null : line.ToString();
	}

	static void Main(string[] args) {
		AdServer server = Start(args.Length > 0 ? int.Parse(args[0]) : 8090);
		Console.WriteLine("Ad server stand-in on 127.0.0.1:" + server.Port);
		Thread.Sleep(Timeout.Infinite);
	}
}
