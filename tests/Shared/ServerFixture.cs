// Test fixture for the server stand-in (stubs/server, the replacement of the suite's application server):
// starts it on a free loopback port with a temporary copy of its data, points the client's connection
// settings at it, and stops it at the end. A part's test project includes it with
//   <Compile Include="../Shared/ServerFixture.cs" />
// (the project must reference Caldalix.Suite) and uses it as [Collection(ServerFixture.Collection)].
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Caldalix.Net;
using Caldalix.Suite.Net;
using Xunit;

namespace Caldalix.Tests
{
	public class ServerFixture : IDisposable
	{
		public const string Collection = "server";

		/// <summary>The user the seed data holds, and its password.</summary>
		public const string Login = "SYSTEM";
		public const string Password = "caldalix";

		private Process process;
		private readonly StringBuilder output = new StringBuilder();
		private readonly string workDir;

		public int Port { get; private set; }
		/// <summary>The server URL as the client's connection settings hold it.</summary>
		public string Url { get; private set; }
		/// <summary>The working data file (a temporary copy of the seed).</summary>
		public string DataFile { get; private set; }
		public HttpConnectionSettings Settings { get; private set; }

		public ServerFixture()
		{
			string root = FindRoot();
			string project = Path.Combine(root, "stubs", "server");
			string dll = Path.Combine(project, "bin", "Debug", "Caldalix.Server.dll");
			// Test assemblies may start at once: one builds while the others wait on the lock file.
			Directory.CreateDirectory(Path.Combine(project, "obj"));
			using (FileStream gate = Lock(Path.Combine(project, "obj", "fixture-build.lock")))
			{
				if (!File.Exists(dll) || SourcesNewer(project, File.GetLastWriteTimeUtc(dll)))
					Run("dotnet", "build \"" + Path.Combine(project, "Server.csproj") + "\" -c Debug -nologo -v q", root);
			}

			workDir = Path.Combine(Path.GetTempPath(), "caldalix-server-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(workDir);
			DataFile = Path.Combine(workDir, "data.xml");
			File.Copy(Path.Combine(project, "data", "seed.xml"), DataFile);

			Port = FreePort();
			Url = "http://127.0.0.1:" + Port + "/caldalix/";
			ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + dll + "\" " + Port + " --data \"" + DataFile + "\" --quiet --parent " + Process.GetCurrentProcess().Id);
			start.UseShellExecute = false;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			process = Process.Start(start);
			process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
			process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
			process.BeginOutputReadLine();
			process.BeginErrorReadLine();
			WaitUntilAnswering();

			Settings = new HttpConnectionSettings();
			Settings.Url = Url;
			SessionState.GetInstance().ConnectionSettings = Settings;
		}

		private static string FindRoot()
		{
			DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (dir != null && !File.Exists(Path.Combine(dir.FullName, "stubs", "server", "Server.csproj")))
				dir = dir.Parent;
			if (dir == null)
				throw new InvalidOperationException("stubs/server not found above " + AppDomain.CurrentDomain.BaseDirectory);
			return dir.FullName;
		}

		/// <summary>A lock file made with CreateNew (atomic across processes); one older than 5 minutes is stale.</summary>
		private static FileStream Lock(string path)
		{
			DateTime until = DateTime.Now.AddMinutes(5);
			while (true)
			{
				try
				{
					return new FileStream(path, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose);
				}
				catch (IOException)
				{
					if (File.Exists(path) && File.GetLastWriteTimeUtc(path) < DateTime.UtcNow.AddMinutes(-5))
						File.Delete(path);
					if (DateTime.Now > until)
						throw;
					Thread.Sleep(500);
				}
			}
		}

		/// <summary>True when a source or project file is newer than the built server, or a data file newer than its copy.</summary>
		private static bool SourcesNewer(string project, DateTime built)
		{
			foreach (string file in Directory.GetFiles(project, "*.cs*"))
				if (File.GetLastWriteTimeUtc(file) > built)
					return true;
			foreach (string file in Directory.GetFiles(Path.Combine(project, "data")))
			{
				string copy = Path.Combine(project, "bin", "Debug", "data", Path.GetFileName(file));
				if (!File.Exists(copy) || File.GetLastWriteTimeUtc(file) > File.GetLastWriteTimeUtc(copy))
					return true;
			}
			return false;
		}

		private static void Run(string file, string arguments, string dir)
		{
			ProcessStartInfo start = new ProcessStartInfo(file, arguments);
			start.UseShellExecute = false;
			start.WorkingDirectory = dir;
			start.RedirectStandardOutput = true;
			start.RedirectStandardError = true;
			// The test host may carry the outer build's MSBuild settings; the inner build must not use them.
			foreach (string name in new string[] { "MSBuildExtensionsPath", "MSBUILD_EXE_PATH", "MSBuildSDKsPath", "MSBuildLoadMicrosoftTargetsReadOnly" })
				start.EnvironmentVariables.Remove(name);
			using (Process p = Process.Start(start))
			{
				string text = p.StandardOutput.ReadToEnd() + p.StandardError.ReadToEnd();
				p.WaitForExit();
				if (p.ExitCode != 0)
					throw new InvalidOperationException(file + " " + arguments + " failed:\n" + text);
			}
		}

		private static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		private void WaitUntilAnswering()
		{
			DateTime until = DateTime.Now.AddSeconds(60);
			while (true)
			{
				try
				{
					// No request goes out before the stand-in says it listens: a connection that
					// arrives while HttpListener.Start runs can crash the stand-in.
					lock (output)
						if (output.ToString().IndexOf("listening on") < 0)
							throw new WebException("The server stand-in is not listening yet.");
					using (WebClient client = new WebClient())
					{
						client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
						client.UploadString(Url + "servlet/com.norlania.servlets.AdminServlet", "cmd=verifyurl");
						return;
					}
				}
				catch (WebException)
				{
					if (process.HasExited || DateTime.Now > until)
					{
						string text;
						lock (output) text = output.ToString();
						throw new InvalidOperationException("The server stand-in did not answer on " + Url + ":\n" + text);
					}
					Thread.Sleep(200);
				}
			}
		}

		public void Dispose()
		{
			try
			{
				if (process != null && !process.HasExited)
				{
					process.Kill();
					process.WaitForExit(10000);
				}
			}
			catch (InvalidOperationException)
			{
			}
			try
			{
				Directory.Delete(workDir, true);
			}
			catch (IOException)
			{
			}
		}
	}

	[CollectionDefinition(ServerFixture.Collection)]
	public class ServerCollection : ICollectionFixture<ServerFixture>
	{
	}
}
