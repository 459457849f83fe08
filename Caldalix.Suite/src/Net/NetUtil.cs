using System;
using System.Collections.Generic;
using System.IO;
using Caldalix.Net;

namespace Caldalix.Suite.Net
{
	/// <summary>
	/// Small helpers for requests to the application server, made through ServerLogicExecutor.
	/// </summary>
	public class NetUtil
	{
		private NetUtil()
		{
		}

		/// <summary>
		/// Posts cmd (and the given parameters) to the servlet at the server url and returns the
		/// reply as a stream, unread. The session's connection settings are used with url as the
		/// server address.
		/// </summary>
		public static Stream GetServletStream(string url, string servlet, string cmd, IDictionary<string, string> parameters)
		{
			HttpConnectionSettings settings = SessionState.GetInstance().ConnectionSettings;
			if (settings == null)
			{
				settings = new HttpConnectionSettings();
			}
			else
			{
				settings = new HttpConnectionSettings(settings);
			}
			settings.Url = url;

			ServerLogicExecutor executor = new ServerLogicExecutor(false, null, settings);
			executor.ServerSideObject = servlet;
			executor.AddServerParam("cmd", cmd);
			executor.AddServerParams(parameters);
			executor.Execute();

			Stream stream = executor.ResponseAsStream();
			if (stream != null && stream.CanSeek)
			{
				stream.Seek(0, SeekOrigin.Begin);
			}
			return stream;
		}

		/// <summary>
		/// A one-time challenge from the server for the current session: the value part of the
		/// "name:value" reply the JavaScriptServlet gives to a FETCH-CSRF-TOKEN request.
		/// </summary>
		public static string GetNonce()
		{
			ServerLogicExecutor executor = new ServerLogicExecutor();
			executor.ServerSideObject = "JavaScriptServlet";
			executor.AddServerHeader("FETCH-CSRF-TOKEN", "1");
			executor.Execute();

			string[] reply = executor.ResponseAsString().Split(':');
			if (reply.Length > 1)
			{
				return reply[1];
			}
			return "";
		}
	}
}
