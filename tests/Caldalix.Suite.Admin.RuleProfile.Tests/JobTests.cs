/*
 * Drives the Type Profiles admin module end to end through TypeProfileScreen. Each fact launches
 * the module, selects a program's module in the tree, then opens the list, the editor or a dialog
 * and works it through a DialogDriver step. Afterwards it reads the server back through the
 * screen's Stored, TabRule, ColumnRule and Types helpers to check what was written. The step
 * delegates return false for a form they do not take and true once they have handled one. Sharing
 * the ServerFixture collection keeps these facts from running in parallel with the others that use
 * the same server data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.RuleProfile;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.RuleProfile.Tests
{
	/// <summary>
	/// The jobs of the Type Profiles button against the server stand-in, each through the module's
	/// own classes as RuleProfileManager joins them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		/// <summary>
		/// The collection's shared fixture; xUnit hands the same instance to every test class of
		/// the collection.
		/// </summary>
		private readonly ServerFixture server;

		public JobTests(ServerFixture server)
		{
			this.server = server;
			// Runs before every fact, because xUnit builds a new instance of the class for each
			// test.
			TypeProfileScreen.SignIn(server);
		}

		[Fact]
		public void ThePluginListNamesTheModuleAndItsButtonLaunchesIt()
		{
			// The host is initialized before the plugin configuration is queried for the module's
			// section.
			new HostManager().Initialize();
			ConfigSection section = PluginConfigurator.GetInstance().GetConfigSection(SuiteConstants.SUITE_PLUGINS, typeof(RuleProfileModule).FullName);
			Assert.Equal("Caldalix.Suite.Admin.RuleProfile", section.Assembly);
			// Builds the module from the plugin entry's type name and assembly, joined by a comma
			// in the assembly-qualified form, which proves the entry resolves to a usable class.
			BaseAdminModule module = (BaseAdminModule)Activator.CreateInstance(ZenvitiaType.GetType(section.Name + "," + section.Assembly));
			Assert.True(module.IsAvailable);
			// Caption and icon are what the module's toolbar entry shows.
			Assert.Equal("Type Profiles", ((ISMToolBarObject)module).Caption);
			Assert.NotNull(((ISMToolBarObject)module).Icon);

			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				Assert.NotNull(screen.Tree);
				// The tree's top level holds the programs, with eCounsel first and Secretariat
				// second.
				Assert.Equal(new[] { "eCounsel", "Secretariat" }, new[] { screen.TreeView.Nodes[0].Text, screen.TreeView.Nodes[1].Text });
			}
		}

		[Fact]
		public void TheProgramsAndModulesTreeOpensTheListOrTheSingleProfile()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				TreeNode eCounsel = screen.TreeView.Nodes[0];
				// Under eCounsel the modules come in order, Contacts and then Matters.
				Assert.Equal(new[] { "Contacts", "Matters" }, new[] { eCounsel.Nodes[0].Text, eCounsel.Nodes[1].Text });

				// A module other than 1 and 50 edits its one profile directly.
				screen.SelectModule("Contacts");
				// ModuleSite is Panel1 of the browser's inner split. For Contacts it holds an
				// editor rather than a profile list.
				RuleProfileEditor editor = TypeProfileScreen.Find<RuleProfileEditor>(screen.ModuleSite);
				Assert.Equal("Contacts", editor.RuleProfile.Description.Value);

				// Entities, a module with a profile list, shows only its own profiles, so the list
				// is filtered by module.
				screen.SelectModule("Entities");
				Assert.Contains("Standard Entity", TypeProfileScreen.Descriptions(screen.ProfileList.Data));
				Assert.DoesNotContain("Litigation Matter", TypeProfileScreen.Descriptions(screen.ProfileList.Data));
			}
		}

		[Fact]
		public void TheProfileListShowsTheModulesProfiles()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				screen.SelectModule("Matters");
				RuleProfileBrowser list = screen.ProfileList;
				Assert.Contains("Litigation Matter", TypeProfileScreen.Descriptions(list.Data));
				Assert.DoesNotContain("Standard Entity", TypeProfileScreen.Descriptions(list.Data));
				// Each listed profile carries its program, and the first row's program is
				// eCounsel.
				Assert.Equal("eCounsel", ((Data.RuleProfile)list.Data[0]).ProgramName.Value);
			}
		}

		[Fact]
		public void ANewProfileIsEditedSavedAndSummarized()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				screen.SelectModule("Matters");
				RuleProfileBrowser list = screen.ProfileList;
				// The driver is in place before the click, because NewButton opens the form the
				// step has to fill.
				using (TypeProfileScreen.Driver(delegate(Form form)
				{
					RuleProfileEditor editor = TypeProfileScreen.Find<RuleProfileEditor>(form);
					// Any form without an editor is not taken by this step.
					if (editor == null)
						return false;
					// A new profile starts with this placeholder description, which the step
					// replaces.
					Assert.Equal("<New Profile>", editor.RuleProfile.Description.Value);
					// Type writes the text through the box's bindings, so the profile holds the
					// new description before Save is pressed.
					TypeProfileScreen.Type(editor, "DescriptionText", "Arbitration Matter");
					TypeProfileScreen.Click(editor, "saveButton2");
					return true;
				}))
					TypeProfileScreen.Click(list, "NewButton");
				// Stored(1) reads the module 1 profiles back as the manager reads them, so the
				// check sees what the server holds and not the list's own copy.
				Data.RuleProfile saved = Array.Find(screen.Stored(1), delegate(Data.RuleProfile p) { return p.Description.Value == "Arbitration Matter"; });
				// The saved profile takes eCounsel, the program that Matters sits under in the
				// tree.
				Assert.Equal("eCounsel", saved.ProgramName.Value);
				Assert.Contains("Arbitration Matter", TypeProfileScreen.Descriptions(list.Data));

				// The summary the editor's Summary button shows for the stored profile.
				RuleProfileSummaryDocklet summary = new RuleProfileSummaryDocklet();
				// The docklet only needs the id and hands the same value back.
				summary.RuleProfile_id = saved.RuleProfile_id.Value;
				Assert.Equal(saved.RuleProfile_id.Value, summary.RuleProfile_id);
				// SummaryPage downloads the server's summary page for that id, and the page must
				// name the new profile.
				Assert.Contains("Arbitration Matter", TypeProfileScreen.SummaryPage(summary.RuleProfile_id));
			}
		}

		[Fact]
		public void AProfileIsCopiedWithItsRules()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				screen.SelectModule("Matters");
				RuleProfileBrowser list = screen.ProfileList;
				// The source row is made current before CopyButton is pressed, since the copy
				// works on the selected profile.
				TypeProfileScreen.SelectProfile(list, "Litigation Matter");
				using (TypeProfileScreen.Driver(delegate(Form form)
				{
					if (!(form is RuleProfileCopyDialog))
						return false;
					// The copy dialog takes a new description, and two check boxes carry the tab
					// and column rules along.
					TypeProfileScreen.Type(form, "DescriptionText", "Litigation Copy");
					((CheckBox)form.Controls.Find("CopyRuleProfileTabsCheck", true)[0]).Checked = true;
					((CheckBox)form.Controls.Find("CopyRuleProfileColumnsCheck", true)[0]).Checked = true;
					TypeProfileScreen.Click(form, "OkButton");
					return true;
				}))
					TypeProfileScreen.Click(list, "CopyButton");
				Assert.Contains("Litigation Copy", TypeProfileScreen.Descriptions(list.Data));
				Data.RuleProfile copy = Array.Find(screen.Stored(1), delegate(Data.RuleProfile p) { return p.Description.Value == "Litigation Copy"; });
				// The copy's tab 2 caption is Key Dates, so the tab rules came with it.
				Assert.Equal("Key Dates", TypeProfileScreen.TabRule(copy, 2).Caption.Value);
			}
		}

		[Fact]
		public void AProfileIsDeleted()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				// The profile is written straight to the server with SystemRequired set to F, so
				// the delete is not refused the way a system required profile's is.
				Data.RuleProfile doomed = TypeProfileScreen.Add(1, "Short Lived");
				screen.SelectModule("Matters");
				RuleProfileBrowser list = screen.ProfileList;
				TypeProfileScreen.SelectProfile(list, "Short Lived");
				TypeProfileScreen.Click(list, "DeleteButton");
				// The profile is gone from the shown list and from the server's list for module 1.
				Assert.DoesNotContain("Short Lived", TypeProfileScreen.Descriptions(list.Data));
				Assert.DoesNotContain("Short Lived", TypeProfileScreen.Descriptions(screen.Stored(1)));
			}
		}

		[Fact]
		public void TheTypesOfAProfileAreChosenAndSaved()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				screen.SelectModule("Matters");
				TypeProfileScreen.SelectProfile(screen.ProfileList, "Litigation Matter");
				using (TypeProfileScreen.Driver(delegate(Form form)
				{
					// Only the details form that holds the type docklet is taken.
					RuleProfileTypeDocklet types = TypeProfileScreen.Find<RuleProfileTypeDocklet>(form);
					if (types == null)
						return false;
					((DetailsForm)form).SelectedIndex = 1;
					Application.DoEvents();
					// includeListbox holds the profile's types, and excludeListbox holds those
					// still on offer.
					ListBox included = (ListBox)types.Controls.Find("includeListbox", true)[0];
					ListBox available = (ListBox)types.Controls.Find("excludeListbox", true)[0];
					// Litigation belongs to another profile of the module, so it is not offered.
					Assert.Empty(TypeProfileScreen.Codes(included));
					Assert.DoesNotContain("Litigation", TypeProfileScreen.Codes(available));
					// Contract is selected by its index in the available list, IncludeButton moves
					// it over, and SaveButton stores the link.
					available.SelectedIndex = Array.IndexOf(TypeProfileScreen.Codes(available), "Contract");
					TypeProfileScreen.Click(types, "IncludeButton");
					TypeProfileScreen.Click(types, "SaveButton");
					form.Close();
					return true;
				}))
					TypeProfileScreen.Click(screen.ProfileList, "EditButton");
				Data.RuleProfile litigation = Array.Find(screen.Stored(1), delegate(Data.RuleProfile p) { return p.Description.Value == "Litigation Matter"; });
				// Types returns the stored links sorted. The profile started with none, so exactly
				// Contract is expected.
				Assert.Equal(new[] { "Contract" }, TypeProfileScreen.Types(litigation.RuleProfile_id.Value));
			}
		}

		[Fact]
		public void TheTabAndFieldRulesOfAProfileAreSavedBack()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				screen.SelectModule("Matters");
				TypeProfileScreen.SelectProfile(screen.ProfileList, "Litigation Matter");
				using (TypeProfileScreen.Driver(delegate(Form form)
				{
					RuleProfileEditor editor = TypeProfileScreen.Find<RuleProfileEditor>(form);
					if (editor == null || !editor.Visible)
						return false;
					MultiTabRuleConfigBrowser tabs = TypeProfileScreen.Find<MultiTabRuleConfigBrowser>(editor);
					MultiColumnRuleConfigBrowser fields = TypeProfileScreen.Find<MultiColumnRuleConfigBrowser>(editor);
					// The first tab (General) is selected: its fields are shown below the tabs.
					RuleProfile_Tabs general = (RuleProfile_Tabs)tabs.Data[0];
					Assert.Equal(1, general.Tab_id.Value);
					// Flags on rule objects are T or F strings, so Required = T marks the field as
					// required.
					general.Caption = "Overview";
					RuleProfileColumn name = TypeProfileScreen.Column(fields.Data, "matterName");
					name.Caption = "Name";
					name.Required = "T";
					// One save writes both the tab rule and the field rule of the selected tab.
					TypeProfileScreen.Click(editor, "saveButton2");
					form.Close();
					return true;
				}))
					TypeProfileScreen.Click(screen.ProfileList, "EditButton");
				Data.RuleProfile litigation = Array.Find(screen.Stored(1), delegate(Data.RuleProfile p) { return p.Description.Value == "Litigation Matter"; });
				Assert.Equal("Overview", TypeProfileScreen.TabRule(litigation, 1).Caption.Value);
				// Tab 2 keeps Key Dates, so saving tab 1 left the other tab rule as it was.
				Assert.Equal("Key Dates", TypeProfileScreen.TabRule(litigation, 2).Caption.Value);
				// The field rule is stored under tab 1 with its new caption.
				Assert.Equal("Name", TypeProfileScreen.ColumnRule(litigation, 1, "matterName").Caption.Value);
			}
		}

		[Fact]
		public void TheCalendarPushOfADateFieldIsAdded()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				screen.SelectModule("Matters");
				TypeProfileScreen.SelectProfile(screen.ProfileList, "Litigation Matter");
				using (TypeProfileScreen.Driver(delegate(Form form)
				{
					// The step meets two forms, first the editor, which opens the push dialog,
					// then the push dialog itself, which is handled in this branch.
					DefaultValueDocklet push = TypeProfileScreen.Find<DefaultValueDocklet>(form);
					if (push != null)
					{
						Assert.Equal("closeDate", push.RuleProfileColumn.ColumnName.Value);
						// closeDate starts with no push values, so NewButton adds the first one at
						// index 0.
						Assert.Equal(0, push.DefaultValues.Count);
						TypeProfileScreen.Click(push, "NewButton");
						DefaultValue value = (DefaultValue)push.DefaultValues[0];
						value.FieldName = "dueDate";
						value.Expression = "closeDate";
						TypeProfileScreen.Click(push, "SaveButton");
						// CloseDialogs closes the push dialog and then the details form beneath
						// it, which lets the Edit click return.
						TypeProfileScreen.CloseDialogs(form);
						return true;
					}
					RuleProfileEditor editor = TypeProfileScreen.Find<RuleProfileEditor>(form);
					if (editor == null || !editor.Visible)
						return false;
					MultiTabRuleConfigBrowser tabs = TypeProfileScreen.Find<MultiTabRuleConfigBrowser>(editor);
					// Selecting tab 2 fills the field grid with that tab's fields, closeDate among
					// them.
					TypeProfileScreen.SelectRow(tabs, 2);
					MultiColumnRuleConfigBrowser fields = TypeProfileScreen.Find<MultiColumnRuleConfigBrowser>(editor);
					TypeProfileScreen.SelectRow(fields, "closeDate");
					// ClickLater presses the button after this step returns, because the button
					// opens another dialog that the driver then has to handle.
					TypeProfileScreen.ClickLater(fields, "CalendarPushButton");
					return true;
				}))
					TypeProfileScreen.Click(screen.ProfileList, "EditButton");
				Data.RuleProfile litigation = Array.Find(screen.Stored(1), delegate(Data.RuleProfile p) { return p.Description.Value == "Litigation Matter"; });
				RuleProfileColumn closeDate = TypeProfileScreen.ColumnRule(litigation, 2, "closeDate");
				// Saving a push marks its field with HasDefaultValue set to T.
				Assert.Equal("T", closeDate.HasDefaultValue.Value);
				// The stored push is found by filtering DefaultValue rows on the field rule's id.
				DefaultValue stored = (DefaultValue)new DataFactory().GetItems(AdminTemplates.GetDefaultValueTemplate(), null,
					"ruleProfileColumn_id$" + SearchCondition.equals + "$" + closeDate.RuleProfileColumn_id.Value, false)[0];
				Assert.Equal("dueDate", stored.FieldName.Value);
			}
		}

		[Fact]
		public void ACalendarPushValueIsPickedInItsGrid()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				screen.SelectModule("Matters");
				TypeProfileScreen.SelectProfile(screen.ProfileList, "Litigation Matter");
				object shown = null;
				using (TypeProfileScreen.Driver(delegate(Form form)
				{
					DefaultValueDocklet push = TypeProfileScreen.Find<DefaultValueDocklet>(form);
					if (push != null)
					{
						// dueDate has no stored value: the grid is bound to an empty list, and the value is picked in its new row.
						TypeProfileScreen.Click(push, "NewButton");
						// Pick matches by shown text. As the asserts below confirm, Close Date and
						// Due Date are stored as closeDate and dueDate.
						TypeProfileScreen.Pick(push, 0, "FieldNameColumn", "Close Date");
						TypeProfileScreen.Pick(push, 0, "ExpressionColumn", "Due Date");
						TypeProfileScreen.Pick(push, 0, "DefaultTypeColumn", "Date");
						TypeProfileScreen.Click(push, "SaveButton");
						// The cell's formatted value is read after Save, while the dialog is still
						// open.
						shown = TypeProfileScreen.Find<DataGridView>(push).Rows[0].Cells["FieldNameColumn"].FormattedValue;
						TypeProfileScreen.CloseDialogs(form);
						return true;
					}
					RuleProfileEditor editor = TypeProfileScreen.Find<RuleProfileEditor>(form);
					if (editor == null || !editor.Visible)
						return false;
					// dueDate is a field of tab 3.
					TypeProfileScreen.SelectRow(TypeProfileScreen.Find<MultiTabRuleConfigBrowser>(editor), 3);
					MultiColumnRuleConfigBrowser fields = TypeProfileScreen.Find<MultiColumnRuleConfigBrowser>(editor);
					TypeProfileScreen.SelectRow(fields, "dueDate");
					TypeProfileScreen.ClickLater(fields, "CalendarPushButton");
					return true;
				}))
					TypeProfileScreen.Click(screen.ProfileList, "EditButton");
				// The grid shows the display name, while the stored value holds the column name.
				Assert.Equal("Close Date", shown);
				Data.RuleProfile litigation = Array.Find(screen.Stored(1), delegate(Data.RuleProfile p) { return p.Description.Value == "Litigation Matter"; });
				DefaultValue stored = (DefaultValue)new DataFactory().GetItems(AdminTemplates.GetDefaultValueTemplate(), null,
					"ruleProfileColumn_id$" + SearchCondition.equals + "$" + TypeProfileScreen.ColumnRule(litigation, 3, "dueDate").RuleProfileColumn_id.Value, false)[0];
				Assert.Equal("closeDate", stored.FieldName.Value);
				Assert.Equal("dueDate", stored.Expression.Value);
				Assert.Equal("Date", stored.DefaultType.Value);
			}
		}
	}
}
