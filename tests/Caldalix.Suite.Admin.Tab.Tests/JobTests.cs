/*
 * Tests the Modules/Tabs module end to end. Each test launches TabModule in a TabScreen and picks
 * a program or module with Select or Open. It then drives grids and buttons through TabScreen's
 * reflection helpers and checks both the lists shown and the rows read back from the server.
 * Details, Answer and CalendarPush install DialogDriver handlers that act on the forms a pressed
 * button opens, so each must be in its using block before the press. Exceptions thrown inside a
 * Details play, and windows nobody answers, are recorded in TabScreen.Unexpected, which most tests
 * assert to be empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.RuleProfile;
using Caldalix.Suite.Admin.ViewProfile;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.Tab.Tests
{
	using Tab = Caldalix.Suite.Data.Tab;

	/// <summary>
	/// The jobs of the Modules/Tabs button against the server stand-in, each through the module's own
	/// classes as ModuleTabManager and Program_ModuleManager join them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		/// <summary>
		/// Each test gets a new instance, so each test signs in again.
		/// </summary>
		public JobTests(ServerFixture server)
		{
			TabScreen.SignIn(server);
		}

		/// <summary>
		/// Reads a module's tabs straight from the server by module_id, bypassing the page, so a
		/// test can see what was actually saved.
		/// </summary>
		private static IList StoredTabs(string moduleId)
		{
			Dictionary<string, string> filter = new Dictionary<string, string>();
			filter.Add("module_id", moduleId);
			return new DataFactory().GetItems(AdminTemplates.GetTabTemplate(), filter, true);
		}

		[Fact]
		public void ThePluginListNamesTheModuleAndItsButtonOpensTheProgramsAndModules()
		{
			new HostManager().Initialize();
			ConfigSection section = PluginConfigurator.GetInstance().GetConfigSection(SuiteConstants.SUITE_PLUGINS, typeof(TabModule).FullName);
			Assert.Equal("Caldalix.Suite.Admin.Tab", section.Assembly);
			// The type is built from Name plus ", " plus Assembly, an assembly-qualified name;
			// throwOnError true makes a wrong plugin entry fail here.
			BaseAdminModule module = (BaseAdminModule)Activator.CreateInstance(Type.GetType(section.Name + ", " + section.Assembly, true));
			Assert.True(module.IsAvailable);
			Assert.Equal("Modules/Tabs", ((ISMToolBarObject)module).Caption);
			Assert.NotNull(((ISMToolBarObject)module).Icon);

			using (TabScreen screen = new TabScreen())
			{
				Assert.NotNull(screen.Page);
				List<string> tree = screen.TreeTexts();
				Assert.Contains("eCounsel", tree);
				// TreeTexts prefixes module texts with a space, so " Matters" must be a module
				// under a program, while "eCounsel" is a program.
				Assert.Contains(" Matters", tree);
				screen.Select("eCounsel");
				ModuleBrowser modules = TabScreen.Find<ModuleBrowser>(screen.Page);
				// Selecting the program fills the ModuleBrowser with its modules in stored order.
				Assert.Equal(new[] { "Matters", "Contact" }, TabScreen.Column(modules.Data, "Name").ToArray());
			}
		}

		[Fact]
		public void TheModulesOfAProgramAreSaved()
		{
			using (TabScreen screen = new TabScreen())
			{
				screen.Open("Secretariat", null);
				ModuleBrowser modules = TabScreen.Find<ModuleBrowser>(screen.Page);
				((Module)modules.Data[0]).Caption = "Companies";
				TabScreen.Press(modules, "SaveButton");

				// Switching to another program and reopening Secretariat reloads the list from the
				// server rather than showing the edited rows.
				screen.Select("eCounsel");
				screen.Open("Secretariat", null);
				modules = TabScreen.Find<ModuleBrowser>(screen.Page);
				Assert.Equal(new[] { "Companies" }, TabScreen.Column(modules.Data, "Caption").ToArray());
			}
		}

		[Fact]
		public void AModulesPositionTypedIntoTheGridIsSaved()
		{
			using (TabScreen screen = new TabScreen())
			{
				screen.Open("Secretariat", null);
				ModuleBrowser modules = TabScreen.Find<ModuleBrowser>(screen.Page);
				// Type commits through the grid's own editing control and EndEdit, the path a
				// keyboard entry takes.
				TabScreen.Type(modules, 0, "PositionColumn", "3");
				TabScreen.Press(modules, "SaveButton");
				// The condition uses the "column$eq$value" form; module 50 is the row edited
				// above.
				Assert.Equal(3, ((Module)TabScreen.Rows(AdminTemplates.GetModuleTemplate(), "module_id$eq$50")[0]).Position.Value);
			}
		}

		[Fact]
		public void AModuleListsItsTabsAndTheFieldsOfTheSelectedTab()
		{
			using (TabScreen screen = new TabScreen())
			{
				screen.Open("eCounsel", "Matters");
				TabBrowser tabs = TabScreen.Find<TabBrowser>(screen.Page);
				Assert.Equal(new[] { "General", "Dates", "Dates-Deadlines", "Notes" }, TabScreen.Column(tabs.Data, "Caption").ToArray());
				ColumnBrowser fields = TabScreen.Find<ColumnBrowser>(screen.Page.LowerDockSite);
				// The lower dock shows the fields of the tab selected by default.
				Assert.Equal(new[] { "Matter Name", "Matter Type", "Region" }, TabScreen.Column(fields.Data, "DisplayName").ToArray());

				// Only an on-demand tab is edited or deleted.
				TabScreen.SelectRow(tabs, 0);
				Assert.False(TabScreen.Field<Button>(tabs, "EditButton").Enabled);
				// Row 0 is General and row 3 is Notes, following the captions asserted above.
				TabScreen.SelectRow(tabs, 3);
				Assert.True(TabScreen.Field<Button>(tabs, "EditButton").Enabled);
			}
		}

		[Fact]
		public void ATabIsAddedEditedAndDeleted()
		{
			using (TabScreen screen = new TabScreen())
			{
				screen.Open("eCounsel", "Matters");
				TabBrowser tabs = TabScreen.Find<TabBrowser>(screen.Page);
				// The play sets the caption and description and saves; Details then closes the
				// form if it is still open.
				using (TabScreen.Details(delegate(DetailsForm form)
				{
					TabEditor editor = TabScreen.Find<TabEditor>(form);
					((Tab)editor.Data).Caption = "Billing";
					((Tab)editor.Data).Description = "Billing details";
					TabScreen.Press(editor, "SaveButton");
				}))
					TabScreen.Press(tabs, "NewButton");
				List<string> captions = TabScreen.Column(tabs.Data, "Caption");
				Assert.Contains("Billing", captions);
				// Also checks the server, under module_id 1, the module whose tabs the page lists.
				Assert.Contains("Billing", TabScreen.Column(StoredTabs("1"), "Caption"));

				// The new tab's row is found by caption, since its position in the list is not
				// fixed.
				TabScreen.SelectRow(tabs, captions.IndexOf("Billing"));
				using (TabScreen.Details(delegate(DetailsForm form)
				{
					TabEditor editor = TabScreen.Find<TabEditor>(form);
					((Tab)editor.Data).Caption = "Billing Info";
					TabScreen.Press(editor, "SaveButton");
				}))
					TabScreen.Press(tabs, "EditButton");
				captions = TabScreen.Column(tabs.Data, "Caption");
				Assert.Contains("Billing Info", captions);

				TabScreen.SelectRow(tabs, captions.IndexOf("Billing Info"));
				TabScreen.Press(tabs, "DeleteButton");
				Assert.DoesNotContain("Billing Info", TabScreen.Column(tabs.Data, "Caption"));
				Assert.DoesNotContain("Billing Info", TabScreen.Column(StoredTabs("1"), "Caption"));
			}
		}

		[Fact]
		public void ATabWithoutCaptionIsRefusedWithTheCodesMessage()
		{
			// Counts stored tabs before the test so the refused save can be shown to add none.
			int before = StoredTabs("1").Count;
			using (TabScreen screen = new TabScreen())
			{
				screen.Open("eCounsel", "Matters");
				TabBrowser tabs = TabScreen.Find<TabBrowser>(screen.Page);
				List<string> asked = new List<string>();
				// Answer records the refusal message and answers OK; the "Unsaved Changes"
				// question on closing gets No, so the blank record is dropped.
				using (TabScreen.Answer(asked))
				using (TabScreen.Details(delegate(DetailsForm form)
				{
					TabEditor editor = TabScreen.Find<TabEditor>(form);
					TabScreen.Press(editor, "SaveButton");
				}))
					TabScreen.Press(tabs, "NewButton");
				Assert.Contains("Enter a description and caption for the tab.", asked[0]);
			}
			Assert.Equal(before, StoredTabs("1").Count);
		}

		[Fact]
		public void ATabsSettingsListTheProfilesAndSaveItsReportsDocumentsAndWidgets()
		{
			using (TabScreen screen = new TabScreen())
			{
				screen.Open("eCounsel", "Matters");
				TabBrowser tabs = TabScreen.Find<TabBrowser>(screen.Page);
				TabScreen.SelectRow(tabs, 0);
				List<string> views = null, rules = null, shown = new List<string>();
				using (TabScreen.Details(delegate(DetailsForm form)
				{
					views = TabScreen.Column(TabScreen.Find<Caldalix.Suite.Admin.Tab.SingleTabViewConfigBrowser>(form).Data, "Description");
					rules = TabScreen.Column(TabScreen.Find<SingleTabRuleConfigBrowser>(form).Data, "RuleProfile_id");

					SingleTabOutputConfigBrowser reports = TabScreen.Find<SingleTabOutputConfigBrowser>(form);
					// Each entry is "included/excluded"; reports start at 1/1 and Include All
					// should give 2/0, as asserted below.
					shown.Add(reports.IncludedList.Count + "/" + reports.ExcludedList.Count);
					TabScreen.Press(reports, "IncludeAllButton");
					TabScreen.Press(reports, "SaveButton");
					shown.Add(reports.IncludedList.Count + "/" + reports.ExcludedList.Count);

					SingleTabOutputDocumentConfigBrowser documents = TabScreen.Find<SingleTabOutputDocumentConfigBrowser>(form);
					TabScreen.Press(documents, "IncludeAllButton");
					TabScreen.Press(documents, "SaveButton");
					shown.Add(documents.IncludedList.Count + "/" + documents.ExcludedList.Count);

					SingleTabWidgetConfigBrowser widgets = TabScreen.Find<SingleTabWidgetConfigBrowser>(form);
					// The first included widget is expected to be "Key Dates"; after Exclude All
					// the widgets read 0/2.
					shown.Add(widgets.IncludedList[0].ToString());
					TabScreen.Press(widgets, "ExcludeAllButton");
					TabScreen.Press(widgets, "SaveButton");
					shown.Add(widgets.IncludedList.Count + "/" + widgets.ExcludedList.Count);
				}))
					TabScreen.Press(tabs, "ConfigureButton");
				Assert.Empty(TabScreen.Unexpected);
				Assert.Contains("Litigation View", views);
				Assert.Contains("Standard View", views);
				Assert.Contains("1", rules);
				Assert.Equal(new[] { "1/1", "2/0", "1/0", "Key Dates", "0/2" }, shown.ToArray());
				// Exactly one stored row must link tab 1 to output 3 after the documents are
				// saved.
				Assert.Single(TabScreen.Rows(AdminTemplates.GetOutputDocumentTabsTemplate(), "tab_id$eq$1$output_id$eq$3"));
			}
		}

		[Fact]
		public void ARuleCheckBoxClickedTwiceIsStoredAsItShows()
		{
			using (TabScreen screen = new TabScreen())
			{
				screen.Open("eCounsel", "Matters");
				TabScreen.SelectRow(TabScreen.Find<TabBrowser>(screen.Page), 1);
				ColumnBrowser fields = TabScreen.Find<ColumnBrowser>(screen.Page.LowerDockSite);
				TabScreen.SelectRow(fields, TabScreen.Column(fields.Data, "ColumnName").IndexOf("openDate"));
				object shown = null;
				using (TabScreen.Details(delegate(DetailsForm form)
				{
					SingleColumnRuleConfigBrowser rule = TabScreen.Find<SingleColumnRuleConfigBrowser>(form);
					// Click aims at the cell's display rectangle, which is empty unless the grid
					// is shown, so the rule page's tab is brought to the front first.
					TabScreen.Find<TabControl>(form).SelectedIndex = 1;
					int litigation = TabScreen.Column(rule.Data, "Description").IndexOf("Litigation Matter");
					// Required is ticked: the first click clears it, the second (on the current cell) ticks it again.
					TabScreen.Click(rule, litigation, "RequiredColumn");
					TabScreen.Click(rule, litigation, "RequiredColumn");
					// EditedFormattedValue is what the check box shows, including an edit not yet
					// committed.
					shown = TabScreen.Find<DataGridView>(rule).Rows[litigation].Cells["RequiredColumn"].EditedFormattedValue;
					TabScreen.Press(rule, "SaveButton");
				}))
					TabScreen.Press(fields, "ConfigureButton");
				Assert.Empty(TabScreen.Unexpected);
				Assert.Equal(true, shown);
				// The condition picks rule profile 4, tab 2 and openDate, the row clicked twice.
				Assert.Equal("T", ((RuleProfileColumn)TabScreen.Rows(AdminTemplates.GetRuleProfileColumnTemplate(), "ruleProfile_id$eq$4$tab_id$eq$2$columnName$eq$openDate")[0]).Required.Value);
			}
		}

		[Fact]
		public void AFieldsSettingsListEachProfileAndAreSaved()
		{
			using (TabScreen screen = new TabScreen())
			{
				screen.Open("eCounsel", "Matters");
				TabScreen.SelectRow(TabScreen.Find<TabBrowser>(screen.Page), 1);
				ColumnBrowser fields = TabScreen.Find<ColumnBrowser>(screen.Page.LowerDockSite);
				TabScreen.SelectRow(fields, TabScreen.Column(fields.Data, "ColumnName").IndexOf("openDate"));
				List<string> views = null, rules = null, required = null, pushed = new List<string>();
				string caption = null;
				using (TabScreen.Details(delegate(DetailsForm form)
				{
					// Calendar Push of each profile browser opens the calendar push editor of the field.
					using (TabScreen.CalendarPush(pushed))
					{
						// Each press should open one Calendar Push Editor, recorded as "view
						// openDate" then "rule openDate".
						TabScreen.Press(TabScreen.Find<SingleColumnViewConfigBrowser>(form), "CalendarPushButton");
						TabScreen.Press(TabScreen.Find<SingleColumnRuleConfigBrowser>(form), "CalendarPushButton");
					}
					SingleColumnViewConfigBrowser view = TabScreen.Find<SingleColumnViewConfigBrowser>(form);
					views = TabScreen.Column(view.Data, "Description");
					// Keeps the first profile's stored caption, "Opened", before the Standard View
					// row is renamed.
					caption = ((ViewProfileColumn)view.Data[0]).Caption.Value;
					((ViewProfileColumn)view.Data[views.IndexOf("Standard View")]).Caption = "Open";
					TabScreen.Press(view, "SaveButton");

					SingleColumnRuleConfigBrowser rule = TabScreen.Find<SingleColumnRuleConfigBrowser>(form);
					rules = TabScreen.Column(rule.Data, "Description");
					required = TabScreen.Column(rule.Data, "Required");
					// The user ticks Hidden of Standard Matter, then saves.
					TabScreen.Find<TabControl>(form).SelectedIndex = 1;
					// Tick fires the grid's content click on the check box cell, as a mouse click
					// on the box does.
					TabScreen.Tick(rule, rules.IndexOf("Standard Matter"), "HiddenColumn");
					TabScreen.Press(rule, "SaveButton");
				}))
					TabScreen.Press(fields, "ConfigureButton");
				Assert.Empty(TabScreen.Unexpected);
				Assert.Equal(new[] { "view openDate", "rule openDate" }, pushed.ToArray());
				// One row per view profile, and per rule profile of the tab's module, with the field's stored settings.
				Assert.Equal(new[] { "Litigation View", "Standard View" }, views.ToArray());
				Assert.Equal("Opened", caption);
				Assert.Equal(new[] { "Litigation Matter", "Litigation rules", "Standard Matter" }, rules.ToArray());
				Assert.Equal("T", required[0]);
				Assert.Equal("Open", ((ViewProfileColumn)TabScreen.Rows(AdminTemplates.GetViewProfileColumnTemplate(), "viewProfile_id$eq$1$tab_id$eq$2$columnName$eq$openDate")[0]).Caption.Value);
				// Standard Matter is stored as rule profile 3, whose Hidden must now be "T".
				Assert.Equal("T", ((RuleProfileColumn)TabScreen.Rows(AdminTemplates.GetRuleProfileColumnTemplate(), "ruleProfile_id$eq$3$tab_id$eq$2$columnName$eq$openDate")[0]).Hidden.Value);
			}
		}

		[Fact]
		public void ALookupFieldsSettingsListTheLookupCategoriesAndRefuseCalendarPush()
		{
			using (TabScreen screen = new TabScreen())
			{
				screen.Open("eCounsel", "Matters");
				ColumnBrowser fields = TabScreen.Find<ColumnBrowser>(screen.Page.LowerDockSite);
				TabScreen.SelectRow(fields, TabScreen.Column(fields.Data, "ColumnName").IndexOf("matterType_cd"));
				List<string> categories = null, asked = new List<string>();
				using (TabScreen.Answer(asked))
				using (TabScreen.Details(delegate(DetailsForm form)
				{
					SingleColumnRuleConfigBrowser rule = TabScreen.Find<SingleColumnRuleConfigBrowser>(form);
					// Categories come from the combo column's DataSource, the list a user picks
					// from.
					categories = TabScreen.Column((IList)TabScreen.Field<DataGridViewComboBoxColumn>(rule, "LookupCategoryColumn").DataSource, "CategoryName");
					TabScreen.Find<TabControl>(form).SelectedIndex = 1;
					// openDate is a date field, but matterType_cd is not, so Calendar Push must
					// refuse with a message instead of opening the editor.
					TabScreen.Press(rule, "CalendarPushButton");
				}))
					TabScreen.Press(fields, "ConfigureButton");
				Assert.Empty(TabScreen.Unexpected);
				// A blank category first, so the field's category can be left unset.
				Assert.Equal("", categories[0]);
				Assert.Contains("Matter Type", categories);
				Assert.Single(asked);
				Assert.Contains("This functionality is only available for Date Type fields.", asked[0]);
			}
		}

		[Fact]
		public void AnAdHocFieldsCalendarPushOpensItsEditor()
		{
			UserFieldProfile field = null;
			// Uses the last ad hoc field named "Filing Date"; if there is none, field stays null.
			foreach (UserFieldProfile profile in new DataFactory().GetItems(AdminTemplates.GetUserFieldProfileTemplate(), false))
				if (profile.Description.Value == "Filing Date")
					field = profile;
			List<string> pushed = new List<string>();
			// No TabScreen is built here to clear Unexpected, so it is cleared by hand to drop
			// entries left by earlier tests.
			TabScreen.Unexpected.Clear();
			using (TabScreen.Details(delegate(DetailsForm form)
			{
				using (TabScreen.CalendarPush(pushed))
					TabScreen.Press(TabScreen.Find<SingleColumnRuleConfigBrowser>(form), "CalendarPushButton");
			}))
				SingleColumnConfigManager.ConfigureAdhocField(field);
			Assert.Empty(TabScreen.Unexpected);
			// CalendarPush records "rule " plus the column name, so an ad hoc field's column name
			// is expected to equal its profile id.
			Assert.Equal(new[] { "rule " + field.UserFieldProfile_id.Value }, pushed.ToArray());
		}
	}
}
