using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Caldalix.Suite.Admin.TemplateImport.Tests
{
	/// <summary>
	/// The templates' web server of a run: a second server stand-in (stubs/server, built by the
	/// ServerFixture) that answers GET requests with the files of the sample templates folder.
	/// </summary>
	internal sealed class TemplateWebServer : IDisposable
	{
		private readonly Process process;
		private readonly string dataFile = Path.GetTempFileName();

		/// <summary>The address typed into the page: the folder's root on 127.0.0.1.</summary>
		public readonly string Address;

		public TemplateWebServer()
		{
			string server = Path.GetFullPath(Path.Combine(TemplateImportScreen.Templates, "..", ".."));
			File.Copy(Path.Combine(server, "data", "seed.xml"), dataFile, true);
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Address = "http://127.0.0.1:" + port + "/";
			ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(server, "bin", "Debug", "Caldalix.Server.dll") + "\" " + port
				+ " --data \"" + dataFile + "\" --files \"" + TemplateImportScreen.Templates + "\" --quiet --parent " + Process.GetCurrentProcess().Id);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			process = Process.Start(start);
			// No request goes out before the stand-in says it listens (see ServerFixture).
			for (string line = ""; line != null && line.IndexOf("listening on") < 0; line = process.StandardOutput.ReadLine()) { }
			for (DateTime until = DateTime.Now.AddSeconds(60); ; Thread.Sleep(200))
			{
				try
				{
					using (WebClient client = new WebClient())
						client.DownloadString(Address + "getlist.aspx");
					return;
				}
				catch (WebException)
				{
					if (process.HasExited || DateTime.Now > until)
						throw;
				}
			}
		}

		public void Dispose()
		{
			if (!process.HasExited)
				process.Kill();
			process.WaitForExit(10000);
			File.Delete(dataFile);
		}
	}
}
