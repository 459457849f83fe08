// Stand-in for the suite's application server (its servlets such as com.norlania.servlets.AdminServlet),
// which can't be had here: a small HTTP server on 127.0.0.1 that answers the commands the client's
// HttpConnector posts, from its own tables (see README.md).
//
//   dotnet run --project stubs/server -- [port] [--data FILE] [--reset] [--files DIR] [--quiet] [--parent PID]
//
// port     default 8085; the client's server URL is then http://127.0.0.1:8085/caldalix/
// --data   the working data file (default: $CALDALIX_SERVER_DATA, else work/data.xml beside the built server);
//          when it does not exist it is made from data/seed.xml
// --reset  make the working data file anew from data/seed.xml
// --files  also answer GET requests with the files of this folder (path below the folder)
// --parent stop when the process with this id ends (tests start the server so)
using System.IO.Compression;
using System.Net;
using System.Text;

namespace Caldalix.Server;

/// <summary>One posted request: the servlet named by the last part of the path and the form fields.</summary>
public class Request
{
	public string Servlet;
	public string Path;
	public Dictionary<string, string> Form = new(StringComparer.OrdinalIgnoreCase);
	public Dictionary<string, byte[]> Files = new(StringComparer.OrdinalIgnoreCase);
	/// <summary>The posted file names of Files, by field (the rules engine's script import names its rule by it).</summary>
	public Dictionary<string, string> FileNames = new(StringComparer.OrdinalIgnoreCase);
	public Session Session;
	public bool FetchToken;
	/// <summary>A page the client's web browser control opens (GET), not a command it posts.</summary>
	public bool Page;

	public string this[string field] => Form.TryGetValue(field, out var v) ? v : null;
}

public class Session
{
	public string Id;
	public string Token;
	public string AppStamp;
	/// <summary>The signed-in user's login name (the row is looked up anew, as the tables may be reread).</summary>
	public string Login;
	public string Database;
}

public static class Program
{
	public static int Main(string[] args)
	{
		int port = 8085;
		string data = Environment.GetEnvironmentVariable("CALDALIX_SERVER_DATA");
		string files = null;
		bool reset = false, quiet = false;
		int parent = 0;
		for (int i = 0; i < args.Length; i++)
		{
			switch (args[i])
			{
				case "--data": data = args[++i]; break;
				case "--files": files = args[++i]; break;
				case "--reset": reset = true; break;
				case "--quiet": quiet = true; break;
				case "--parent": parent = int.Parse(args[++i]); break;
				default:
					if (!int.TryParse(args[i], out port))
					{
						Console.Error.WriteLine("usage: Caldalix.Server [port] [--data FILE] [--reset] [--files DIR] [--quiet] [--parent PID]");
						return 2;
					}
					break;
			}
		}

		string dataDir = System.IO.Path.Combine(AppContext.BaseDirectory, "data");
		if (string.IsNullOrEmpty(data))
			data = System.IO.Path.Combine(AppContext.BaseDirectory, "work", "data.xml");
		data = System.IO.Path.GetFullPath(data);
		if (reset || !File.Exists(data))
		{
			Directory.CreateDirectory(System.IO.Path.GetDirectoryName(data));
			File.Copy(System.IO.Path.Combine(dataDir, "seed.xml"), data, true);
		}

		if (parent != 0)
			new Thread(() => WatchParent(parent)) { IsBackground = true }.Start();

		var server = new Server(new Store(data), new Templates(System.IO.Path.Combine(dataDir, "commands.xml")), files, quiet);
		var listener = new HttpListener();
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		Console.WriteLine("Caldalix server stand-in listening on http://127.0.0.1:" + port + "/caldalix/ (data " + data + ")");
		Console.Out.Flush();
		while (true)
		{
			var context = listener.GetContext();
			ThreadPool.QueueUserWorkItem(_ => server.Serve(context));
		}
	}

	private static void WatchParent(int pid)
	{
		while (true)
		{
			try
			{
				if (System.Diagnostics.Process.GetProcessById(pid).HasExited)
					Environment.Exit(0);
			}
			catch (ArgumentException)
			{
				Environment.Exit(0);
			}
			Thread.Sleep(1000);
		}
	}
}

public class Server
{
	private readonly Store store;
	private readonly Templates templates;
	private readonly string files;
	private readonly bool quiet;
	private readonly Dictionary<string, Session> sessions = new();
	private readonly object gate = new();

	public Server(Store store, Templates templates, string files, bool quiet)
	{
		this.store = store;
		this.templates = templates;
		this.files = files;
		this.quiet = quiet;
	}

	public void Serve(HttpListenerContext context)
	{
		var response = context.Response;
		try
		{
			if (context.Request.HttpMethod == "GET" && files != null && context.Request.QueryString["cmd"] == null)
			{
				ServeFile(context);
				return;
			}
			var request = Read(context);
			Reply reply;
			lock (gate)
			{
				try
				{
					reply = new Commands(store, templates).Run(request);
				}
				catch (Exception e)
				{
					// A command that failed half-way leaves no change behind.
					store.Load();
					reply = Reply.Error(e.Message);
				}
			}
			if (!quiet)
				Console.WriteLine(request.Servlet + " " + (request["cmd"] ?? (request.FetchToken ? "(token)" : "(token list)")));

			byte[] body = reply.Body();
			if (request["compressXml"] == "true")
			{
				using var ms = new MemoryStream();
				using (var gz = new GZipStream(ms, CompressionLevel.Optimal, true))
					gz.Write(body, 0, body.Length);
				body = ms.ToArray();
				response.ContentType = "application/x-gzip";
			}
			else
				response.ContentType = reply.Text != null ? "text/plain; charset=utf-8" : "text/xml; charset=utf-8";
			response.Headers.Add("Set-Cookie", "JSESSIONID=" + request.Session.Id + "; Path=/");
			// One request per connection, its end marking the end of the body: the client does not close
			// its responses, and Mono frees a connection only when it sees the end of the stream.
			response.KeepAlive = false;
			response.OutputStream.Write(body, 0, body.Length);
		}
		catch (Exception e)
		{
			Console.Error.WriteLine(e);
			try { response.StatusCode = 500; } catch { }
		}
		finally
		{
			try { response.Close(); } catch { }
		}
	}

	private void ServeFile(HttpListenerContext context)
	{
		string root = System.IO.Path.GetFullPath(files);
		string path = System.IO.Path.GetFullPath(System.IO.Path.Combine(root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
		if (!path.StartsWith(root) || !File.Exists(path))
		{
			context.Response.StatusCode = 404;
			return;
		}
		byte[] body = File.ReadAllBytes(path);
		context.Response.ContentLength64 = body.Length;
		context.Response.OutputStream.Write(body, 0, body.Length);
	}

	private Request Read(HttpListenerContext context)
	{
		var http = context.Request;
		var request = new Request { Path = http.Url.AbsolutePath };
		request.Servlet = request.Path.Substring(request.Path.LastIndexOf('/') + 1);
		request.FetchToken = http.Headers["FETCH-CSRF-TOKEN"] != null;
		request.Page = http.HttpMethod == "GET";

		byte[] body;
		using (var ms = new MemoryStream())
		{
			http.InputStream.CopyTo(ms);
			body = ms.ToArray();
		}
		string type = http.ContentType ?? "";
		if (type.StartsWith("multipart/form-data"))
			ReadMultipart(request, body, type.Substring(type.IndexOf("boundary=") + 9));
		else
			foreach (var pair in Encoding.ASCII.GetString(body).Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int eq = pair.IndexOf('=');
				string key = eq < 0 ? pair : pair.Substring(0, eq);
				request.Form[WebUtility.UrlDecode(key)] = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
		// A page the client's web browser control opens (GET servlet/<servlet>?cmd=...&appstamp=...).
		foreach (string key in http.QueryString.AllKeys)
			if (key != null && !request.Form.ContainsKey(key))
				request.Form[key] = http.QueryString[key];

		// The session: the JSESSIONID cookie, else the appstamp field, else a new one.
		lock (gate)
		{
			string id = http.Cookies["JSESSIONID"]?.Value;
			Session session = null;
			if (id != null)
				sessions.TryGetValue(id, out session);
			string stamp = request["appstamp"];
			if (session == null && !string.IsNullOrEmpty(stamp))
				session = sessions.Values.FirstOrDefault(s => s.AppStamp == stamp);
			if (session == null)
			{
				session = new Session { Id = Guid.NewGuid().ToString("N"), Token = Guid.NewGuid().ToString("N") };
				sessions[session.Id] = session;
			}
			request.Session = session;
		}
		return request;
	}

	/// <summary>Form fields and files of a multipart post (the client's file uploads).</summary>
	private static void ReadMultipart(Request request, byte[] body, string boundary)
	{
		var latin = Encoding.Latin1;
		string text = latin.GetString(body);
		foreach (string part in text.Split("--" + boundary))
		{
			int head = part.IndexOf("\r\n\r\n");
			if (head < 0)
				continue;
			string headers = part.Substring(0, head);
			string content = part.Substring(head + 4);
			if (content.EndsWith("\r\n"))
				content = content.Substring(0, content.Length - 2);
			var name = System.Text.RegularExpressions.Regex.Match(headers, "name=\"([^\"]*)\"");
			if (!name.Success)
				continue;
			var file = System.Text.RegularExpressions.Regex.Match(headers, "filename=\"([^\"]*)\"");
			if (file.Success)
			{
				request.Files[name.Groups[1].Value] = latin.GetBytes(content);
				request.FileNames[name.Groups[1].Value] = file.Groups[1].Value;
				request.Form[name.Groups[1].Value] = file.Groups[1].Value;
			}
			else
				request.Form[name.Groups[1].Value] = Encoding.UTF8.GetString(latin.GetBytes(content));
		}
	}
}
