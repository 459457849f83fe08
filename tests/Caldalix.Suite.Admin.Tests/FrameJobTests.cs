/*
 * Exercises the admin frame through GroupModule, launched into a dock panel of a shown form the
 * way a plug-in is. Its manager, browser, editor, details form and status line are checked against
 * the shared test server. Groups are saved and reloaded through GroupManager, and IndexOf finds
 * them by description. Private controls are reached by field name through Person, which also
 * answers the next message box. The proxy and legal-hold screens are checked by a round trip:
 * values are saved, read back and loaded into a new screen.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>
	/// The jobs of the admin frame, through a module built on it as a plug-in is, against the server
	/// stand-in (stubs/server).
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class FrameJobTests
	{
		/// <summary>
		/// Puts credentials holding only the login name into the session singleton; the fixture
		/// parameter ties each test to the collection's shared server.
		/// </summary>
		public FrameJobTests(ServerFixture server)
		{
			SuiteAppCredentials credentials = new SuiteAppCredentials();
			credentials.LoginName = ServerFixture.Login;
			SessionState.GetInstance().AppCredentials = credentials;
		}

		static Form DockSiteHost(out Panel dockSite)
		{
			// Builds a shown 640 by 480 form with a filling panel as the dock site a module
			// launches into; callers dispose the form.
			Form host = new Form();
			host.ClientSize = new Size(640, 480);
			dockSite = new Panel();
			dockSite.Dock = DockStyle.Fill;
			host.Controls.Add(dockSite);
			host.Show();
			return host;
		}

		[Fact]
		public void LaunchedModuleShowsItsDockletWithItsPages()
		{
			// A saved group ensures the browser has at least one row when the module loads.
			GroupManager.SaveGroup("Launch group");
			Panel dockSite;
			using (Form host = DockSiteHost(out dockSite))
			{
				GroupModule module = new GroupModule();

				Assert.True(module.Launch(dockSite));
				Application.DoEvents();

				// Launch makes the module's main docklet the dock site's first control. Its
				// private tab control, read by field name, holds a single Groups page.
				ModuleMainDocklet docklet = Assert.IsType<ModuleMainDocklet>(dockSite.Controls[0]);
				Assert.Same(module.Manager.Docklet, docklet);
				Assert.True(docklet.ModuleEnabled);
				TabControl tabs = Person.Field<TabControl>(docklet, "PageTabs");
				Assert.Equal(1, tabs.TabPages.Count);
				Assert.Equal("Groups", tabs.TabPages[0].Text);
				Assert.True(module.Manager.Browser.Visible);
				// The browser's row count must equal a fresh load of all groups.
				Assert.Equal(GroupManager.LoadGroups().Count, module.Manager.Browser.Data.Count);
			}
		}

		[Fact]
		public void GridBrowserListsATemplatesRowsAndRaisesNewEditCopyAndDelete()
		{
			GroupManager.SaveGroup("Verb group");
			Panel dockSite;
			using (Form host = DockSiteHost(out dockSite))
			{
				GroupModule module = new GroupModule();
				module.Launch(dockSite);
				Application.DoEvents();
				GroupManager manager = module.Manager;
				GroupBrowser browser = manager.Browser;
				int index = IndexOf(browser.Data, "Verb group");
				Assert.True(index >= 0);

				browser.Select(index);
				// Edit, copy, new and delete each raise a verb the manager records as text, naming
				// the selected group where one is selected. New also saves a group described as
				// Added by New.
				browser.Click("EditButton");
				browser.Click("CopyButton");
				browser.Click("NewButton");
				// Counted after New, so after Delete the browser must hold exactly one row fewer.
				int count = browser.Data.Count;
				// The index is looked up again after New, not reused from the first lookup.
				browser.Select(IndexOf(browser.Data, "Verb group"));
				browser.Click("DeleteButton");

				Assert.Equal(new string[] { "edit Verb group", "copy Verb group", "new", "delete Verb group" }, manager.Verbs.ToArray());
				Assert.True(IndexOf(GroupManager.LoadGroups(), "Added by New") >= 0);
				Assert.Equal(-1, IndexOf(GroupManager.LoadGroups(), "Verb group"));
				Assert.Equal(count - 1, browser.Data.Count);
			}
		}

		[Fact]
		public void EditorInADetailsFormSavesThroughDataFactoryAndAsksBeforeClosingUnsavedChanges()
		{
			DataTemplate template = AdminTemplates.GetGroupTemplate();
			// The group is created through DataFactory from the template; saving is left to the
			// OnSave handler, which writes it back and reports its id.
			Group group = (Group)new DataFactory().CreateItem(template);
			GroupEditor editor = new GroupEditor();
			editor.Data = group;
			editor.OnSave += delegate(object sender, SaveEventArgs e)
			{
				new DataFactory().UpdateItem(template, (Group)e.Data);
				// Setting e.Id is how the handler reports the saved row; the editor then exposes
				// it as SavedId.
				e.Id = ((Group)e.Data).Groups_id.Value;
			};
			DetailsForm form = new DetailsForm();
			form.Text = "Group";
			form.AddTab(editor);
			form.Show();
			Application.DoEvents();
			// Changing the description after the form is shown makes the group dirty, so closing
			// asks first.
			group.Description = "Saved from the editor";

			// The next question is answered with Cancel: exactly one question is asked and the
			// form stays open.
			List<string> asked = Person.Answers(DialogResult.Cancel);
			form.Close();
			Assert.Single(asked);
			Assert.True(form.Visible);

			// Answering Yes saves through OnSave, after which the group is no longer dirty and the
			// form closes.
			Person.Answers(DialogResult.Yes);
			form.Close();

			Assert.False(form.Visible);
			Assert.False(group.IsDirty());
			Assert.Equal(group.Groups_id.Value, editor.SavedId);
			Assert.True(IndexOf(GroupManager.LoadGroups(), "Saved from the editor") >= 0);
		}

		[Fact]
		public void StatusDockletOfADetailsFormShowsWhatItsPageReports()
		{
			using (DetailsForm form = new DetailsForm())
			{
				GroupEditor editor = new GroupEditor();
				form.AddTab(editor);
				form.Show();
				Label status = Person.Field<Label>(form, "StatusLabel");

				// The status line drops one trailing period, so Saving 2 of 3... shows as Saving 2
				// of 3.., in a color other than red.
				editor.SetStatusText("Saving 2 of 3...");
				Assert.Equal("Saving 2 of 3..", status.Text);
				Assert.NotEqual(Color.Red, status.ForeColor);

				// With detail lines and the error flag set, the text shows as given and turns red.
				editor.SetStatusText("Problem saving data", new string[] { "Server down" }, true);
				Assert.Equal("Problem saving data", status.Text);
				Assert.Equal(Color.Red, status.ForeColor);
			}
		}

		[Fact]
		public void ProxySettingsScreenLoadsAndSavesTheServerSettings()
		{
			// The same prefix is used for the read, the save and the reread, so the test reads
			// back only the settings it wrote.
			const string prefix = "019 TEST PROXY ";
			ProxySettings settings = new ProxySettings();
			settings.readFromSettingsServer(prefix);
			using (ProxyConfiguration screen = new ProxyConfiguration(settings))
			{
				screen.Show();
				Person.Field<ComboBox>(screen, "ComboProxyEnabled").SelectedIndex = 1;
				Person.Field<TextBox>(screen, "TextProxyServer").Text = "proxy.example";
				Person.Field<TextBox>(screen, "TextProxyPort").Text = "3128";
				Person.Field<TextBox>(screen, "TextProxyPassword").Text = "s3cret";
				// Save closes the dialog with OK; writing to the settings server is a separate
				// call on CurrentSettings.
				Person.Field<Button>(screen, "SaveButton").PerformClick();

				Assert.Equal(DialogResult.OK, screen.DialogResult);
				screen.CurrentSettings.saveToSettingsServer(prefix);
			}

			ProxySettings stored = new ProxySettings();
			stored.readFromSettingsServer(prefix);
			Assert.Equal("enabled", stored.Enabled.Value);
			Assert.Equal("proxy.example", stored.Host.Value);
			// The password is not stored as typed, yet a screen built from the stored settings
			// shows it as typed again.
			Assert.NotEqual("s3cret", stored.Password.Value);
			using (ProxyConfiguration screen = new ProxyConfiguration(stored))
			{
				Assert.Equal("3128", Person.Field<TextBox>(screen, "TextProxyPort").Text);
				Assert.Equal("s3cret", Person.Field<TextBox>(screen, "TextProxyPassword").Text);
			}
		}

		[Fact]
		public void LegalHoldConfigurationLoadsItsSettingsAndSavesThemAgain()
		{
			string text;
			// The settings arrive as one string with fields joined by %:%, namely URL, database id
			// and API user, and the screen splits them into its text boxes.
			using (LegalHoldConfiguration screen = new LegalHoldConfiguration("http://hold.example/%:%7%:%apiuser", new ScriptParameters()))
			{
				screen.Show();
				Assert.Equal("http://hold.example/", Person.Field<TextBox>(screen, "legalHoldURL").Text);
				Assert.Equal("7", Person.Field<TextBox>(screen, "dbId").Text);
				Person.Field<TextBox>(screen, "apiUserPassword").Text = "hold-pass";
				Person.Field<Button>(screen, "SaveButton").PerformClick();

				Assert.Equal(DialogResult.OK, screen.DialogResult);
				text = screen.CurrentText;
			}
			// After saving, a further field follows the API user, and a screen built from that
			// string shows the password again.
			Assert.StartsWith("http://hold.example/%:%7%:%apiuser%:%", text);

			using (LegalHoldConfiguration again = new LegalHoldConfiguration(text, new ScriptParameters()))
			{
				Assert.Equal("hold-pass", Person.Field<TextBox>(again, "apiUserPassword").Text);
			}
		}

		/// <summary>
		/// Scans in order for the first group whose description is set and equals the text. It
		/// returns -1 when none matches, which the tests use to prove a deletion.
		/// </summary>
		internal static int IndexOf(IExtBindingList groups, string description)
		{
			for (int i = 0; i < groups.Count; i++)
			{
				Group group = (Group)groups[i];
				if (!group.Description.IsNull && group.Description.Value == description)
					return i;
			}
			return -1;
		}
	}
}
