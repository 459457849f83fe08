/*
 * Checks the rules beneath the import jobs, calling the module's classes directly or through its
 * page. Some tests check how directives compare and parse and what query the web client sends.
 * Others check that a template name climbing out of the download folder is refused and how upload
 * progress is banded. The rest cover how folder searches and uploads treat corrupt, nested,
 * nameless or missing templates. Each test instance signs in and creates its own empty temp
 * folder, which Dispose deletes with everything in it.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Xunit;

namespace Caldalix.Suite.Admin.TemplateImport.Tests
{
	/// <summary>The rules and branches the import jobs rest on.</summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests : IDisposable
	{
		/// <summary>
		/// A fresh GUID in N format gives each test instance its own folder, so no two tests share
		/// files.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), "templateimport-" + Guid.NewGuid().ToString("N"));

		public RuleTests(ServerFixture server)
		{
			TemplateImportScreen.SignIn(server);
			Directory.CreateDirectory(folder);
		}

		public void Dispose()
		{
			// Deletes recursively, taking any sub-folders a test created along with the files.
			Directory.Delete(folder, true);
		}

		[Fact]
		public void DirectivesAreEqualOnlyForTheSameKindAndFields()
		{
			// Directives compare by kind and by every field: flipping the second flag makes them
			// unequal, and so does a web directive with the same values as a folder one.
			Assert.Equal(new FolderDirective(true, false, "t"), new FolderDirective(true, false, "t"));
			Assert.NotEqual(new FolderDirective(true, false, "t"), new FolderDirective(true, true, "t"));
			Assert.NotEqual<Directive>(new FolderDirective(true, false, "t"), new WebDirective(true, false, "t", null, null));

			WebDirective web = new WebDirective(true, false, "http://h/t", "proxy", "");
			Assert.Equal("http://h/t/", web.Address);
			Assert.Equal(0, web.ProxyServerPort);
			Assert.Equal(8080, new WebDirective(true, false, "http://h/t/", "proxy", "8080").ProxyServerPort);
			Assert.Throws<FormatException>(delegate { new WebDirective(true, false, "http://h/", "proxy", "x"); });
		}

		[Fact]
		public void TheWebClientAsksForTheCollectionTheProgramsAndThePlatform()
		{
			// The base address is the directive's, with the slash added. With the first flag set,
			// the query carries type 1 and op 12; with it cleared, type 2 and op 2. The platform
			// entry is always SQL Server, the platform SignIn sets.
			WebClient client = WebServerTemplateDownloader.BuildWebClient(new WebDirective(true, true, "http://h/Documents/x", null, null));
			Assert.Equal("http://h/Documents/x/", client.BaseAddress);
			Assert.Equal("1", client.QueryString["type"]);
			Assert.Equal("12", client.QueryString["op"]);
			Assert.Equal(DatabasePlatform.SqlServer.ValueText.ToString(), client.QueryString["platform"]);

			client = WebServerTemplateDownloader.BuildWebClient(new WebDirective(false, true, "http://h/BusinessObjectsReports/", null, null));
			Assert.Equal("2", client.QueryString["type"]);
			Assert.Equal("2", client.QueryString["op"]);
			// For Reports\ServerSide Crystal, Category returns ServerSide Crystal, the part after
			// the backslash.
			Assert.Equal("ServerSide Crystal", WebServerTemplateDownloader.Category(@"Reports\ServerSide Crystal"));
		}

		[Fact]
		public void ATemplateNameOutsideTheDownloadFolderIsRefused()
		{
			Output output = new Output();
			output.Included = "T";
			// The ../ segments would resolve two levels above the download folder. The download
			// must throw InvalidDataException and leave no file there.
			output.TemplateName = "../../outside.xml";
			output.OutputFileType = "ServerSide Crystal";
			Assert.Throws<InvalidDataException>(delegate
			{
				WebServerTemplateDownloader.DownloadSelectedTemplates(folder, new WebDirective(true, true, "http://127.0.0.1:9/", null, null), new ArrayList { output });
			});
			Assert.False(File.Exists(Path.Combine(folder, "..", "..", "outside.xml")));
		}

		/// <summary>
		/// Records only the range and value the uploader sets; SetValueAsync does nothing, so the
		/// final Value shows only direct assignments.
		/// </summary>
		private sealed class Progress : IProgressDisplay
		{
			public int Maximum { get; set; }
			public int Minimum { get; set; }
			public int Value { get; set; }
			public void SetValueAsync(int value) { }
		}

		[Fact]
		public void EachIncludedTemplateTakesABandOfTheProgress()
		{
			Output[] templates = new Output[3];
			string[] names = { "MatterList.xml", "EntityList.xml", "MatterList.xml" };
			for (int i = 0; i < 3; i++)
			{
				templates[i] = new Output();
				templates[i].InitFromXmlTemplateFile(Path.Combine(TemplateImportScreen.Templates, names[i]));
				// The first two templates are included; the third, a second copy of
				// MatterList.xml, is left out by its F flag.
				templates[i].Included = i < 2 ? "T" : "F";
			}
			Progress progress = new Progress();
			// Two included templates at 100 each give a Maximum of 200, and Value reaches 200 once
			// both are done; the excluded third adds no band.
			Assert.True(JavaServerTemplateUploader.UploadTemplates(templates, progress));
			Assert.Equal(200, progress.Maximum);
			Assert.Equal(200, progress.Value);
		}

		[Fact]
		public void ACorruptTemplateIsLeftOutOfTheList()
		{
			File.Copy(Path.Combine(TemplateImportScreen.Templates, "MatterList.xml"), Path.Combine(folder, "MatterList.xml"));
			// The unclosed element makes Broken.xml fail to parse, so the search skips it and
			// lists only the valid copy.
			File.WriteAllText(Path.Combine(folder, "Broken.xml"), "<report><OutputName>");
			string[] listed = null;
			string count = null;
			bool importEnabled = true;
			using (TemplateImportScreen screen = new TemplateImportScreen())
			using (TemplateImportScreen.OnTemplates(delegate(DetailsForm form, TemplateImportBrowser browser)
			{
				listed = new string[browser.Templates.Count];
				for (int i = 0; i < listed.Length; i++)
					listed[i] = ((Output)browser.Templates[i]).OutputName.Value;
				TemplateImportScreen.Press(browser, "selectAllButton");
				// Select all then select none leaves 0 of 1 selected, and with nothing selected
				// the import button is disabled.
				TemplateImportScreen.Press(browser, "selectNoneButton");
				count = TemplateImportScreen.Find<Label>(browser, "countLabel").Text;
				importEnabled = TemplateImportScreen.Find<Button>(browser, "importTemplatesButton").Enabled;
			}))
				screen.FindInFolder(folder);

			Assert.Equal(new[] { "Matter List" }, listed);
			Assert.Equal("0 selected of 1", count);
			Assert.False(importEnabled);
		}

		[Fact]
		public void AFolderWithTwoSubFoldersListsItsOwnTemplateOnceAndTheSubFoldersOnes()
		{
			File.Copy(Path.Combine(TemplateImportScreen.Templates, "MatterList.xml"), Path.Combine(folder, "MatterList.xml"));
			// Folder A holds a template under a sub-folder named for a program, and folder B stays
			// empty. The top template must be listed once, then the nested one, with B adding
			// nothing.
			Directory.CreateDirectory(Path.Combine(folder, "A", "eCounsel Standard"));
			File.Copy(Path.Combine(TemplateImportScreen.Templates, "EntityList.xml"), Path.Combine(folder, "A", "eCounsel Standard", "EntityList.xml"));
			Directory.CreateDirectory(Path.Combine(folder, "B"));
			string[] listed = null;
			using (TemplateImportScreen screen = new TemplateImportScreen())
			using (TemplateImportScreen.OnTemplates(delegate(DetailsForm form, TemplateImportBrowser browser)
			{
				listed = browser.Templates.Cast<Output>().Select(o => o.OutputName.Value).ToArray();
			}))
				screen.FindInFolder(folder);

			Assert.Equal(new[] { "Matter List", "Entity List" }, listed);
		}

		[Fact]
		public void ATemplateTheServerRefusesIsReportedAndTheImportCanBeRunAgain()
		{
			// A template without OutputName still parses and is listed, but its upload is refused
			// with a message naming the file.
			File.WriteAllText(Path.Combine(folder, "Nameless.xml"), "<report><Description>no name</Description></report>");
			string status = null;
			bool error = false;
			string button = null;
			using (TemplateImportScreen screen = new TemplateImportScreen())
			using (TemplateImportScreen.OnTemplates(delegate(DetailsForm form, TemplateImportBrowser browser)
			{
				TemplateImportScreen.Press(browser, "selectAllButton");
				TemplateImportScreen.Press(browser, "importTemplatesButton");
				status = TemplateImportScreen.StatusOf(form);
				// The error flag is read from the status docklet's private field, because the
				// status text alone does not show whether it is marked as an error.
				error = TemplateImportScreen.Field<bool>(TemplateImportScreen.Field<StatusDocklet>(form, "statusDocklet"), "error");
				button = TemplateImportScreen.Find<Button>(browser, "importTemplatesButton").Text;
			}))
				screen.FindInFolder(folder);

			Assert.Equal("The template Nameless.xml has no output name.", status);
			Assert.True(error);
			// The caption is back to its starting text, mnemonic ampersand included, so the import
			// can be started again.
			Assert.Equal("&Import Selected Templates", button);
		}

		[Fact]
		public void AFolderWithoutTemplatesIsRefusedWithTheCodesMessage()
		{
			using (TemplateImportScreen screen = new TemplateImportScreen())
			{
				// An empty path is refused with its own message. An existing but empty folder
				// passes that check and then fails because no templates are found.
				screen.FindInFolder("");
				Assert.Equal("Please specify a folder.", screen.Status);
				screen.FindInFolder(folder);
				Assert.Equal("No templates were found in the specified location.", screen.Status);
				Assert.True(screen.StatusIsError);
			}
		}

		[Fact]
		public void TheLastCheckedTemplateTypeStaysChecked()
		{
			using (TemplateImportScreen screen = new TemplateImportScreen())
			{
				CheckBox eCounsel = TemplateImportScreen.Find<CheckBox>(screen.Page, "typesECounselCheck");
				CheckBox secretariat = TemplateImportScreen.Find<CheckBox>(screen.Page, "typesSecretariatCheck");
				// The mouse-click handlers are called directly with null event args. The second
				// box may be unchecked while the first is still on. The first box stays checked,
				// because it is then the only type left checked.
				TemplateImportScreen.Call(screen.Page, "typesSecretariatCheck_MouseClick", secretariat, null);
				Assert.False(secretariat.Checked);
				TemplateImportScreen.Call(screen.Page, "typesECounselCheck_MouseClick", eCounsel, null);
				Assert.True(eCounsel.Checked);
			}
		}
	}
}
