using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Caldalix.Net;

namespace Caldalix.Tests
{
	/// <summary>
	/// A loopback HTTP endpoint that keeps the last form posted to a servlet and answers it with
	/// Reply. JavaScriptServlet answers "CSRFTOKEN:fetched" to a FETCH-CSRF-TOKEN request, else
	/// the path:token list "/cap/servlet/Echo:mapped".
	/// </summary>
	internal sealed class CaptureServer : IDisposable
	{
		private readonly HttpListener listener = new HttpListener();
		private readonly Thread thread;

		public string Reply = "<RESPONSE/>";
		public string LastBody;
		public HttpConnectionSettings Settings = new HttpConnectionSettings();

		public CaptureServer()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Settings.Url = "http://127.0.0.1:" + port + "/cap/";
			listener.Prefixes.Add(Settings.Url);
			listener.Start();
			thread = new Thread(Serve);
			thread.IsBackground = true;
			thread.Start();
		}

		private void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = listener.GetContext();
				}
				catch (Exception)
				{
					return;
				}
				string body;
				using (StreamReader reader = new StreamReader(context.Request.InputStream))
					body = reader.ReadToEnd();
				string answer;
				if (context.Request.Url.AbsolutePath.EndsWith("JavaScriptServlet"))
					answer = context.Request.Headers["FETCH-CSRF-TOKEN"] != null ? "CSRFTOKEN:fetched" : "/cap/servlet/Echo:mapped";
				else
				{
					LastBody = body;
					answer = Reply;
				}
				byte[] bytes = Encoding.UTF8.GetBytes(answer);
				// No length and no keep-alive: the end of the stream ends the body, so Mono frees the
				// connection (the client never closes its responses).
				context.Response.KeepAlive = false;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
