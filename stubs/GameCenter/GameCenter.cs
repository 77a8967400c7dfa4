// Stand-in for the game's version server (GameCenter): answers checkVersion with the version given on the
// command line, in the JSON that httptest splits on '"'. Usage: dotnet run --project stubs/GameCenter -- PORT VERSION
using System;
using System.Net;
using System.Text;
using System.Threading;

public static class GameCenter {
	public static HttpListener Serve(int port, string version) {
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Thread loop = new Thread(() => {
			while (true) {
				HttpListenerContext context;
				try { context = listener.GetContext(); } catch (Exception) { return; } // stopped
				HttpListenerResponse response = context.Response;
				if (context.Request.HttpMethod == "GET" && context.Request.Url.AbsolutePath == "/GameCenter/checkVersion") {
					string gameId = context.Request.QueryString["gameId"] ?? "";
					string channelName = context.Request.QueryString["channelName"] ?? "";
					byte[] body = Encoding.UTF8.GetBytes("{\"code\":\"0\",\"gameId\":\"" + gameId + "\",\"version\":\"" + version
						+ "\",\"channelName\":\"" + channelName + "\",\"url\":\"http://127.0.0.1:" + port
						+ "/GameCenter/download?gameId=" + gameId + "\"}");
					response.ContentType = "application/json";
					response.OutputStream.Write(body, 0, body.Length);
				} else {
					response.StatusCode = 404;
				}
				response.Close();
			}
		});
		loop.IsBackground = true;
		loop.Start();
		return listener;
	}

	public static void Main(string[] args) {
		Serve(int.Parse(args[0]), args[1]);
		Console.WriteLine("GameCenter listens on http://127.0.0.1:" + args[0] + "/GameCenter/checkVersion");
		Thread.Sleep(Timeout.Infinite);
	}
}
