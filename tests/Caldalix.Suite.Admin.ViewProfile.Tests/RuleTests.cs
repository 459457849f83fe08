/*
 * Tests for rules the View Profiles module enforces, driven through ViewProfileScreen, which
 * launches the module, and MessageOf, which captures the text of a message box. xUnit builds a new
 * instance for each fact, so the constructor signs in again before every test. Tests that open the
 * screen dispose it through using, so its checks for failed dialog steps and unexpected error
 * boxes run when each test ends. Several tests write rows straight to the server through
 * DataFactory and check what was stored by reading it back with ViewProfileScreen.Rows or Stored.
 */
using System;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.Tab;
using Caldalix.Suite.Admin.ViewProfile;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.ViewProfile.Tests
{
	/// <summary>The rules and branches the view profile jobs rest on.</summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		/// <summary>
		/// The fixture comes from the shared collection, so tests in this class do not run
		/// alongside the other server tests.
		/// </summary>
		public RuleTests(ServerFixture server)
		{
			ViewProfileScreen.SignIn(server);
		}

		/// <summary>Runs an action and returns the text of the message box it shows (closing it).</summary>
		private static string MessageOf(Action action)
		{
			// Stays null if no message box was shown before the action returned, and the caller's
			// Assert.Contains then fails.
			string message = null;
			// The driver's timer only ticks while a message loop runs, such as the modal loop of a
			// message box; leaving the using stops it as soon as the action returns.
			using (new DialogDriver(delegate(Form form)
			{
				// Returning false leaves any other form for later ticks.
				if (!(form is ZenvitiaMessageBox))
					return false;
				message = DialogDriver.TextOf(form);
				// Closing the box ends its modal loop, so the action can return.
				form.Close();
				return true;
			}))
				action();
			return message;
		}

		/// <summary>
		/// The first call uses the module with Module_id 2 and gets the module refusal; the second
		/// uses Module_id 1, passes that check and is refused because the column type is String.
		/// </summary>
		[Fact]
		public void TheCalendarPushIsOnlyForDateFieldsOfTheMatterAndEntityModules()
		{
			Program eCounsel = new Program();
			eCounsel.ProgramName = "eCounsel";
			Module contacts = new Module();
			contacts.Module_id = 2;
			Module matters = new Module();
			matters.Module_id = 1;
			ViewProfileColumn name = new ViewProfileColumn();
			name.ColumnType = "String";
			EditEventArgs edit = new EditEventArgs();
			edit.Data = name;

			Assert.Contains("only available for the Matter and Entity modules",
				MessageOf(delegate { new ViewConfigCalendarPushManager(eCounsel, contacts).Configure(null, edit); }));
			Assert.Contains("only available to Date Type fields",
				MessageOf(delegate { new ViewConfigCalendarPushManager(eCounsel, matters).Configure(null, edit); }));
		}

		[Fact]
		public void EmptyTabSettingsAreNotStoredAndAClearedOneIsDeleted()
		{
			// Add stores the profile with SystemRequired "F", so the editor lets it be saved.
			int id = ViewProfileScreen.Add("Sparse View").ViewProfile_id.Value;
			DataTemplate tabsTemplate = AdminTemplates.GetViewProfile_TabsTemplate();
			// A tab row with a caption is stored directly, so the editor has one non-empty setting
			// that the test can then clear.
			ViewProfile_Tabs setting = (ViewProfile_Tabs)new DataFactory().CreateItem(tabsTemplate);
			setting.ViewProfile_id = id;
			setting.Tab_id = 1;
			setting.Caption = "Temporary";
			new DataFactory().UpdateItem(tabsTemplate, setting, null);

			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				screen.SelectProfile("Sparse View");
				screen.PlayEditor("EditButton", delegate(ViewProfileEditor editor)
				{
					ViewProfileScreen.SelectModule(editor, "Matters");
					// The caption check confirms that Data[0] is the row inserted above, loaded
					// into the Matters module's tab browser.
					ViewProfile_Tabs general = (ViewProfile_Tabs)ViewProfileScreen.Find<MultiTabViewConfigBrowser>(editor).Data[0];
					Assert.Equal("Temporary", general.Caption.Value);
					general.Caption = "";
					ViewProfileScreen.Click(editor, "SaveButton2");
				});
			}
			// No tab row may remain for the profile, so the cleared setting was deleted rather
			// than saved blank, and no column rows may exist because no field was changed.
			Assert.Equal(0, ViewProfileScreen.Rows(tabsTemplate, "viewProfile_id$eq$" + id).Count);
			Assert.Equal(0, ViewProfileScreen.Rows(AdminTemplates.GetViewProfileColumnTemplate(), "viewProfile_id$eq$" + id).Count);
		}

		/// <summary>
		/// Relies on a profile named Standard View already being on the server.
		/// </summary>
		[Fact]
		public void ASystemProfileCannotBeSavedAndItsTabViewsAreReadOnly()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				screen.SelectProfile("Standard View");
				screen.PlayEditor("EditButton", delegate(ViewProfileEditor editor)
				{
					// Controls.Find searches nested controls; index 0 throws if the button is
					// missing.
					Assert.False(editor.Controls.Find("SaveButton2", true)[0].Enabled);
					ViewProfileScreen.SelectModule(editor, "Matters");
					Assert.True(ViewProfileScreen.Find<DataGridView>(ViewProfileScreen.Find<MultiTabViewConfigBrowser>(editor)).ReadOnly);
				});
			}
		}

		[Fact]
		public void AnUnsavedProfileHasNoSummary()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				string message = null;
				screen.PlayEditor("NewButton", delegate(ViewProfileEditor editor)
				{
					// The summary is asked for before any save, while the new profile has no
					// stored record.
					message = MessageOf(delegate { ViewProfileScreen.Click(editor, "SummaryButton2"); });
					// The new profile is left unsaved: its "Unsaved Changes" question is answered No.
					using (new DialogDriver(delegate(Form question)
					{
						if (!(question is ZenvitiaMessageBox))
							return false;
						// Setting DialogResult on a modal form closes it and hands No back to the
						// code that showed it.
						question.DialogResult = DialogResult.No;
						return true;
					}))
						editor.FindForm().Close();
				});
				Assert.Contains("Summary not available.  Please save the record.", message);
			}
		}

		[Fact]
		public void ANewProfileIsRefusedWithoutDescriptionAndSavedOnTheModuleItOpensOn()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				int tabs = -1;
				string refused = null;
				screen.PlayEditor("NewButton", delegate(ViewProfileEditor editor)
				{
					// The first save has an empty description; the screen's error-box driver
					// records the refusal in Errors.
					ViewProfileScreen.Click(editor, "SaveButton2");
					// Pumps pending messages so that the driver can record any box raised by the
					// click.
					Application.DoEvents();
					refused = screen.Errors.Count > 0 ? screen.Errors[0] : null;
					// Must be cleared, because the screen's Dispose asserts that Errors is empty.
					screen.Errors.Clear();
					// No module was picked: the editor shows the first one.
					tabs = ViewProfileScreen.Find<MultiTabViewConfigBrowser>(editor).Data.Count;
					// Set also writes the control's bindings, so the description reaches the bound
					// item before the second save.
					ViewProfileScreen.Set(editor, "descriptionText", "Quick View");
					ViewProfileScreen.Click(editor, "SaveButton2");
				});
				Assert.Contains("Please enter a description for the View Profile record.", refused);
				Assert.True(tabs > 0);
				// Stored reads through ViewProfileManager, so this checks the server and not just
				// the editor.
				Assert.NotNull(screen.Stored("Quick View"));
			}
		}

		[Fact]
		public void ACancelledCopyCopiesNothing()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				// Counted before the copy and compared with a fresh read from the server
				// afterwards.
				int before = screen.List.Data.Count;
				screen.SelectProfile("Litigation View");
				using (new DialogDriver(delegate(Form form)
				{
					if (!(form is ViewProfileCopyDialog))
						return false;
					// A description is typed before cancelling, so a cancel that still saved would
					// leave a "Never Made" profile for the check below.
					ViewProfileScreen.Set(form, "DescriptionText", "Never Made");
					ViewProfileScreen.Click(form, "CancelButton2");
					return true;
				}))
					ViewProfileScreen.Click(screen.List, "CopyButton");
				Assert.Equal(before, new ViewProfileManager(screen.Module).GetAllViewProfiles().Count);
				Assert.Null(screen.Stored("Never Made"));
			}
		}

		[Fact]
		public void AProfileThatIsNotSystemRequiredIsDeleted()
		{
			ViewProfileScreen.Add("Short Lived");
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				screen.SelectProfile("Short Lived");
				ViewProfileScreen.Click(screen.List, "DeleteButton");
				// Both the browser's list and the server must lose the profile.
				Assert.DoesNotContain("Short Lived", ViewProfileScreen.Descriptions(screen.List.Data));
				Assert.Null(screen.Stored("Short Lived"));
			}
		}

		[Fact]
		public void TheSingleTabAndFieldBrowsersCarryASettingDownTheirRows()
		{
			// Both lists are read through named list commands with query properties, not through
			// the templates' default lists.
			System.Collections.Generic.Dictionary<string, string> props = new System.Collections.Generic.Dictionary<string, string>();
			props.Add("viewProfile_id", "2");
			props.Add("module_id", "1");
			props.Add("nochildtabs", "true");
			IExtBindingList tabs = new DataFactory().GetItems(AdminTemplates.GetViewProfile_TabsTemplate(), "cumulativetabview", props, null, true);
			props.Clear();
			props.Add("viewProfile_id", "2");
			props.Add("tab_id", "1");
			props.Add("application", "eCounsel");
			IExtBindingList fields = new DataFactory().GetItems(AdminTemplates.GetViewProfileColumnTemplate(), "cumulativecolumnview", props, null, true);

			// The browsers are hosted on a plain form instead of the module, so only their own
			// carry behaviour is exercised.
			using (Form host = new Form())
			{
				SingleTabViewConfigBrowser tabBrowser = new SingleTabViewConfigBrowser();
				SingleColumnViewConfigBrowser fieldBrowser = new SingleColumnViewConfigBrowser();
				tabBrowser.Dock = DockStyle.Left;
				fieldBrowser.Dock = DockStyle.Fill;
				// The Fill browser is added first: docking lays out the later-added Left browser
				// first, and the field browser fills the rest.
				host.Controls.Add(fieldBrowser);
				host.Controls.Add(tabBrowser);
				host.Show();
				// Data is bound after Show so the grids have handles, and DoEvents lets the
				// binding settle.
				tabBrowser.Data = tabs;
				fieldBrowser.Data = fields;
				Application.DoEvents();

				((ViewProfile_Tabs)tabs[0]).Hidden = "T";
				// The current cell's column tells the carry button which setting to copy from the
				// first row to every row.
				DataGridView tabGrid = ViewProfileScreen.Find<DataGridView>(tabBrowser);
				tabGrid.CurrentCell = tabGrid.Rows[0].Cells["HiddenColumn"];
				ViewProfileScreen.Click(tabBrowser, "CarryButton");
				// Every tab row, not only the first, must now hold T.
				foreach (ViewProfile_Tabs tab in tabs)
					Assert.Equal("T", tab.Hidden.Value);

				((ViewProfileColumn)fields[0]).ReadOnly = "T";
				DataGridView fieldGrid = ViewProfileScreen.Find<DataGridView>(fieldBrowser);
				fieldGrid.CurrentCell = fieldGrid.Rows[0].Cells["ReadOnlyColumn"];
				ViewProfileScreen.Click(fieldBrowser, "CarryButton");
				foreach (ViewProfileColumn field in fields)
					Assert.Equal("T", field.ReadOnly.Value);
			}
		}
	}
}
