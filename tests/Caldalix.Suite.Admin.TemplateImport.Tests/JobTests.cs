/*
 * Drives each end-to-end job of the Template Import module through its own page against the shared
 * test server. The constructor signs in before every test, a TemplateImportScreen launches the
 * module into a shown dock, and OnTemplates plays the user on the dialog a search opens. The
 * callback records names, counts and status while that dialog is still up. Assertions then read
 * back what the server holds, either through DataFactory or straight from its XML data file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml.Linq;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.TemplateImport.Tests
{
	/// <summary>
	/// The jobs of the Template Import button against the server stand-in, each through the module's
	/// own classes as TemplateImportManager joins them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		/// <summary>
		/// Kept for the server's data file, which the web test reads directly to find the uploaded
		/// report file.
		/// </summary>
		private readonly ServerFixture server;

		public JobTests(ServerFixture server)
		{
			this.server = server;
			// Runs for each test, since xUnit builds a new instance per test, so every job starts
			// signed in.
			TemplateImportScreen.SignIn(server);
		}

		/// <summary>
		/// Reads each template's output name in list order; every item must be an Output, or the
		/// foreach cast throws.
		/// </summary>
		private static string[] Names(IList templates)
		{
			List<string> names = new List<string>();
			foreach (Output output in templates)
				names.Add(output.OutputName.Value);
			return names.ToArray();
		}

		/// <summary>The OUTPUT rows the server stand-in holds, read with the Output template of AdminTemplates.</summary>
		private static IList StoredOutputs()
		{
			// An empty filter dictionary leaves the query unfiltered; callers pick the row they
			// want by output name.
			return new DataFactory().GetItems(AdminTemplates.GetOutputTemplate(), new Dictionary<string, string>(), true);
		}

		[Fact]
		public void ThePluginListNamesTheModuleAndItsButtonOpensTheImportPage()
		{
			new HostManager().Initialize();
			ConfigSection section = PluginConfigurator.GetInstance().GetConfigSection(SuiteConstants.SUITE_PLUGINS, typeof(TemplateImportModule).FullName);
			Assert.Equal("Caldalix.Suite.Admin.TemplateImport", section.Assembly);
			// The module is created the way the host would create it: Name and Assembly are joined
			// into an assembly-qualified type name, and Type.GetType throws if it cannot load.
			BaseAdminModule module = (BaseAdminModule)Activator.CreateInstance(Type.GetType(section.Name + ", " + section.Assembly, true));
			Assert.True(module.IsAvailable);
			Assert.Equal("Template Import", ((ISMToolBarObject)module).Caption);
			Assert.NotNull(((ISMToolBarObject)module).Icon);

			// Launches the module through its toolbar entry into a shown dock; the page is
			// disposed at the end of the block.
			using (TemplateImportScreen screen = new TemplateImportScreen())
			{
				Assert.NotNull(screen.Page);
				// Both programs are installed on the server, so both template types are offered and checked.
				Assert.True(TemplateImportScreen.Find<CheckBox>(screen.Page, "typesECounselCheck").Checked);
				Assert.True(TemplateImportScreen.Find<CheckBox>(screen.Page, "typesSecretariatCheck").Checked);
			}
		}

		[Fact]
		public void TemplatesOnAWebServerAreListedDownloadedAndUploaded()
		{
			// Filled inside the dialog callback, because the dialog is closed as soon as the
			// callback returns.
			string[] listed = null;
			string count = null, status = null;
			using (TemplateWebServer web = new TemplateWebServer())
			using (TemplateImportScreen screen = new TemplateImportScreen())
			using (TemplateImportScreen.OnTemplates(delegate(DetailsForm form, TemplateImportBrowser browser)
			{
				listed = Names(browser.Templates);
				// Select all, then read the count label as selected of listed; with two templates
				// listed it must read 2 selected of 2.
				TemplateImportScreen.Press(browser, "selectAllButton");
				count = TemplateImportScreen.Find<Label>(browser, "countLabel").Text;
				TemplateImportScreen.Press(browser, "importTemplatesButton");
				status = TemplateImportScreen.StatusOf(form);
			}))
				screen.FindOnWeb(web.Address);

			// Asserted after the using blocks end, so the dialog, page and web server are already
			// disposed; the variables hold what was seen while the dialog was open.
			Assert.Equal(new[] { "Matter List", "Entity List" }, listed);
			Assert.Equal("2 selected of 2", count);
			Assert.Equal("The selected templates were successfully imported.", status);
			// Single fails if the name is missing or appears more than once among the stored
			// OUTPUT rows.
			Output stored = StoredOutputs().Cast<Output>().Single(o => o.OutputName.Value == "Entity List");
			Assert.Equal("ServerSide Crystal", stored.OutputFileType.Value);
			// The uploaded template keeps its category as file type and carries program id 2.
			Assert.Equal(2, stored.Program_id.Value);
			// The report file came down with its template and went up beside it.
			XElement file = XDocument.Load(server.DataFile).Root.Elements("TABLE").Single(t => (string)t.Attribute("NAME") == "OUTPUTFILE")
				.Elements("ROW").Single(r => (string)r.Element("FILENAME") == "EntityList.rpt" && (string)r.Element("OUTPUT_ID") == stored.Output_id.Value.ToString());
			// The file row is matched by name and by the stored output's id. Its CONTENT column is
			// Base64 that decodes as UTF-8 to the report text, with a trailing newline.
			Assert.Equal("test report: Entity List\n", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String((string)file.Element("CONTENT"))));
		}

		[Fact]
		public void TemplatesInAFolderAreListedForTheCheckedProgramAndUploaded()
		{
			string[] listed = null;
			string status = null;
			using (TemplateImportScreen screen = new TemplateImportScreen())
			using (TemplateImportScreen.OnTemplates(delegate(DetailsForm form, TemplateImportBrowser browser)
			{
				listed = Names(browser.Templates);
				TemplateImportScreen.Press(browser, "selectAllButton");
				TemplateImportScreen.Press(browser, "importTemplatesButton");
				status = TemplateImportScreen.StatusOf(form);
			}))
			{
				// Unchecking the second template type before the search narrows the folder listing
				// to the one template of the first program.
				TemplateImportScreen.Find<CheckBox>(screen.Page, "typesSecretariatCheck").Checked = false;
				screen.FindInFolder(TemplateImportScreen.Templates);
			}

			Assert.Equal(new[] { "Matter List" }, listed);
			Assert.Equal("The selected templates were successfully imported.", status);
			// The description comes from the template file in the folder, so a match shows the
			// folder copy reached the server.
			Assert.Equal("Test matter list", StoredOutputs().Cast<Output>().Single(o => o.OutputName.Value == "Matter List").Description.Value);
		}

		[Fact]
		public void AWrongAddressIsRefusedWithTheCodesMessage()
		{
			// Binding port 0 lets the system pick a free loopback port; stopping the listener at
			// once leaves nothing listening there.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			string nobody = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port + "/";
			probe.Stop();
			string refused = null;
			try
			{
				// The platform's own refusal message is captured first, because the page must show
				// exactly that text.
				new WebClient().DownloadString(nobody + "getlist.php");
			}
			catch (WebException e)
			{
				refused = e.Message;
			}

			using (TemplateImportScreen screen = new TemplateImportScreen())
			{
				// A blank address is turned down before any search starts, so the background
				// worker never becomes busy.
				screen.FindOnWeb("  ");
				Assert.Equal("Please specify a web server address.", screen.Status);
				Assert.True(screen.StatusIsError);
				Assert.False(screen.Page.FindBackgroundWorker.IsBusy);

				screen.FindOnWeb(nobody);
				Assert.Equal(refused, screen.Status);
				Assert.True(screen.StatusIsError);

				// The failed search leaves the page ready for the next one.
				string[] listed = null;
				using (TemplateImportScreen.OnTemplates(delegate(DetailsForm form, TemplateImportBrowser browser) { listed = Names(browser.Templates); }))
					screen.FindInFolder(TemplateImportScreen.Templates);
				// Two names show that the folder search ran in full on the same screen after the
				// refused web search.
				Assert.Equal(2, listed.Length);
			}
		}
	}
}
