/*
 * Talks to the template web server. BuildWebClient configures a WebClient, and both the listing in
 * BuildTemplatesList and the downloads here use it. DownloadSelectedTemplates fetches each
 * included template's XML into a local directory and fills its Output from it. It then adds the
 * companion files that the template's category needs. Cancellation works through the static Cancel
 * flag: ThrowIfCanceled pumps UI messages so a click can set the flag, then throws to end the
 * download loop. LocalPath keeps every written file inside the chosen base directory.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;

namespace Caldalix.Suite.Admin.TemplateImport
{
	public static class WebServerTemplateDownloader
	{
		/// <summary>
		/// Reset to false at the start of each DownloadSelectedTemplates call and set to true when
		/// the module closes.
		/// </summary>
		public static bool Cancel;

		public static WebClient BuildWebClient(WebDirective directive)
		{
			WebClient webClient = new WebClient();
			// A proxy is used only when a proxy address is given; an empty address means no proxy.
			if (ZenvitiaUtil.EmptyStringToNull(directive.ProxyServerAddress) != null)
			{
				webClient.Proxy = new WebProxy(directive.ProxyServerAddress, directive.ProxyServerPort);
			}
			webClient.BaseAddress = directive.Address;

			// The first address segment that matches a known name sets the "type" query value and
			// ends the scan. For example, .../templates/Documents/ gives type=1, and an address
			// with no match sends no type.
			string[] segments = directive.Address.ToString().Split(new char[] { '\\', '/' });
			Console.WriteLine("{0} words in text:", segments.Length);
			foreach (string segment in segments)
			{
				if (segment.Equals("Documents") || segment.Equals("documents"))
				{
					webClient.QueryString.Add("type", "1");
					break;
				}
				else if (segment.Equals("BusinessObjectsReports"))
				{
					webClient.QueryString.Add("type", "2");
					break;
				}
                else if (segment.Equals("i-netClearReports"))
                {
                    webClient.QueryString.Add("type", "3");
                    break;
                }
                else if (segment.Equals("Canada") || segment.Equals("canada"))
                {
                    webClient.QueryString.Add("type", "4");
                    break;
                }
			}

			// The program codes are concatenated: both flags give op=12, only Secretariat gives
			// op=2, and neither gives an empty op.
			string programs = string.Empty;
			if (directive.IncludeECounsel)
			{
				programs += "1";
			}
			if (directive.IncludeSecretariat)
			{
				programs += "2";
			}
			webClient.QueryString.Add("op", programs);
			webClient.QueryString.Add("platform", SessionState.GetInstance().AppCredentials.DatabasePlatform.ValueText.ToString());

			return webClient;
		}

		/// <summary>
		/// Returns the last non-empty backslash-separated part, so "Reports\ServerSide Crystal"
		/// gives "ServerSide Crystal", while text with no backslash comes back unchanged. Text with
		/// no non-empty part throws IndexOutOfRangeException.
		/// </summary>
		public static string Category(string directoryString)
		{
			string[] parts = directoryString.Split(new char[] { '\\' }, StringSplitOptions.RemoveEmptyEntries);
			return parts[parts.Length - 1];
		}

		private static void ThrowIfCanceled()
		{
			// Downloads run on the UI thread, so pumping messages here is what lets a cancel or a
			// module close be seen between files.
			Application.DoEvents();
			if (WebServerTemplateDownloader.Cancel)
			{
				throw new ThreadInterruptedException();
			}
		}

		public static bool DownloadSelectedTemplates(string baseDownloadDirectory, WebDirective directive, System.Collections.IList templates)
		{
			Exceptions.ThrowIfNull(directive, "directive");
			Exceptions.ThrowIfNull(directive.Address, "directive");
			// Cleared first, so a Cancel left over from an earlier run does not stop this one.
			WebServerTemplateDownloader.Cancel = false;
			WebClient webClient = WebServerTemplateDownloader.BuildWebClient(directive);

			int i;
			string category;
			string file;
			string baseName;
			string reportDirectory;
			try
			{
				for (i = 0; i <= templates.Count - 1; i++)
				{
					Output item = (Output)templates[i];
					// Saved before the XML is parsed and written back afterwards, so the listed
					// file type survives InitFromXmlTemplateFile.
					category = item.OutputFileType.ToString();
					if (!ZenvitiaUtil.ToBoolean(item.Included))
					{
						continue;
					}
					file = item.TemplateName.ToString();
					string url = Url(file);
					string localPath = WebServerTemplateDownloader.LocalPath(baseDownloadDirectory, file);
					if (!Directory.Exists(Path.GetDirectoryName(localPath)))
					{
						Directory.CreateDirectory(Path.GetDirectoryName(localPath));
					}
					webClient.DownloadFile(url, localPath);
					item.InitFromXmlTemplateFile(localPath);
					item.SourceFileName = localPath;
					item.OutputFileType = category;
					if (item.WidgetCompatible.IsNull || item.WidgetCompatible.IsEmpty)
					{
						item.WidgetCompatible = "F";
					}
					WebServerTemplateDownloader.ThrowIfCanceled();
					reportDirectory = null;
					// Strips only the extension and keeps the folder. For example,
					// "Reports\ServerSide Crystal\Inv.xml" becomes "Reports\ServerSide
					// Crystal\Inv", and Url then gives "Reports/ServerSide%20Crystal/Inv.rpt".
					baseName = Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file));
					switch (WebServerTemplateDownloader.Category(category))
					{
						case "server side HotDocs/HotForms":
							try
							{
								localPath = WebServerTemplateDownloader.LocalPath(baseDownloadDirectory, string.Concat(baseName, ".cmp"));
								webClient.DownloadFile(WebServerTemplateDownloader.Url(string.Concat(baseName, ".cmp")), localPath);
								WebServerTemplateDownloader.ThrowIfCanceled();
								localPath = WebServerTemplateDownloader.LocalPath(baseDownloadDirectory, string.Concat(baseName, ".rtf"));
								webClient.DownloadFile(WebServerTemplateDownloader.Url(string.Concat(baseName, ".rtf")), localPath);
								localPath = WebServerTemplateDownloader.LocalPath(baseDownloadDirectory, string.Concat(baseName, ".rtf.manifest.xml"));
								webClient.DownloadFile(WebServerTemplateDownloader.Url(string.Concat(baseName, ".rtf.manifest.xml")), localPath);
								WebServerTemplateDownloader.ThrowIfCanceled();
								// The .cmp, .rtf and .rtf.manifest.xml files are fetched next to
								// the XML. A WebException on any of them moves on to the next
								// template and keeps the files already fetched.
								continue;
							}
							catch (System.Net.WebException)
							{
								continue;
							}
						case "ServerSide Crystal":
						case "Server Side Business Objects":
							// localPath is already absolute, so Path.Combine yields the XML's own
							// directory, and the .rpt file is placed beside the XML.
							reportDirectory = Path.Combine(baseDownloadDirectory, Path.GetDirectoryName(localPath));
							if (!Directory.Exists(reportDirectory))
							{
								Directory.CreateDirectory(reportDirectory);
							}
							localPath = Path.Combine(reportDirectory, string.Concat(Path.GetFileNameWithoutExtension(file), ".rpt"));
							webClient.DownloadFile(WebServerTemplateDownloader.Url(string.Concat(baseName, ".rpt")), localPath);
							WebServerTemplateDownloader.ThrowIfCanceled();
							break;
					}
				}
			}
			catch (ThreadInterruptedException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Resolves relativePath under baseDirectory, using the current directory when the base is
		/// empty. The trailing separator on basePath stops a sibling such as "tmp2" from passing as
		/// inside "tmp". A name such as "..\x" that resolves outside the base throws
		/// InvalidDataException.
		/// </summary>
		private static string LocalPath(string baseDirectory, string relativePath)
		{
			string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
			basePath = basePath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string fullPath = Path.GetFullPath(Path.Combine(basePath, relativePath));
			if (!fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
			{
				throw new InvalidDataException("The template file name " + relativePath + " is not a valid relative path.");
			}
			return fullPath;
		}

		/// <summary>
		/// Only backslashes and spaces are rewritten; the result is resolved against the
		/// WebClient's BaseAddress.
		/// </summary>
		private static string Url(string text)
		{
			return text.Replace('\\', '/').Replace(" ", "%20");
		}
	}
}
