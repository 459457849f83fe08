using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.ViewProfile;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.ViewProfile.Tests
{
	/// <summary>
	/// The jobs of the View Profiles button against the server stand-in, each through the module's own
	/// classes as ViewProfileManager joins them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		/// <summary>
		/// xUnit makes a new instance per test, so each test signs in through the shared fixture
		/// before it runs.
		/// </summary>
		public JobTests(ServerFixture server)
		{
			ViewProfileScreen.SignIn(server);
		}

		/// <summary>
		/// Builds a row matcher on Tab_id for ViewProfileScreen.SelectRow; the object is cast, so
		/// it is meant for tab lists only.
		/// </summary>
		private static Predicate<object> Tab(int tab_id)
		{
			return delegate(object o) { return ((ViewProfile_Tabs)o).Tab_id.Value == tab_id; };
		}

		/// <summary>
		/// Builds a row matcher on ColumnName for a field list, used to pick the field whose
		/// Calendar Push is opened.
		/// </summary>
		private static Predicate<object> Field(string columnName)
		{
			return delegate(object o) { return ((ViewProfileColumn)o).ColumnName.Value == columnName; };
		}

		/// <summary>
		/// Walks the field list in order and returns the first column with that name, or null when
		/// none matches.
		/// </summary>
		private static ViewProfileColumn Column(IList fields, string columnName)
		{
			foreach (ViewProfileColumn column in fields)
				if (column.ColumnName.Value == columnName)
					return column;
			return null;
		}

		[Fact]
		public void ThePluginListNamesTheModuleAndItsButtonLaunchesTheProfileList()
		{
			// The host is initialized first; the module is then built by reflection from the
			// section's Name and Assembly, and Type.GetType with true throws if that pair does not
			// resolve to a type.
			new HostManager().Initialize();
			ConfigSection section = PluginConfigurator.GetInstance().GetConfigSection(SuiteConstants.SUITE_PLUGINS, typeof(ViewProfileModule).FullName);
			Assert.Equal("Caldalix.Suite.Admin.ViewProfile", section.Assembly);
			BaseAdminModule module = (BaseAdminModule)Activator.CreateInstance(Type.GetType(section.Name + ", " + section.Assembly, true));
			Assert.True(module.IsAvailable);
			Assert.Equal("View Profiles", ((ISMToolBarObject)module).Caption);
			Assert.NotNull(((ISMToolBarObject)module).Icon);

			// Opening the screen is what launches the module through its button; both seeded
			// profiles must then be in the list.
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				Assert.Contains("Litigation View", ViewProfileScreen.Descriptions(screen.List.Data));
				Assert.Contains("Standard View", ViewProfileScreen.Descriptions(screen.List.Data));
			}
		}

		[Fact]
		public void ANewProfileIsEditedSavedAndSummarized()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				// PlayEditor presses NewButton and plays the editor that opens; the module is
				// chosen before the description is set and SaveButton2 saves.
				screen.PlayEditor("NewButton", delegate(ViewProfileEditor editor)
				{
					ViewProfileScreen.SelectModule(editor, "Matters");
					ViewProfileScreen.Set(editor, "descriptionText", "Corporate View");
					ViewProfileScreen.Click(editor, "SaveButton2");
				});
				Data.ViewProfile saved = screen.Stored("Corporate View");
				// A null SystemRequired is read as "F", so either null or "F" passes; a new
				// profile must not come out as a system one.
				Assert.Equal("F", saved.SystemRequired.IsNull ? "F" : saved.SystemRequired.Value);
				Assert.Contains("Corporate View", ViewProfileScreen.Descriptions(screen.List.Data));

				ViewProfileSummaryDocklet summary = null;
				string page = null;
				// The summary form is recognized by the docklet it holds; its page text is kept
				// and the form closed, and the id and text are checked once the driver is
				// disposed.
				screen.SelectProfile("Corporate View");
				using (new DialogDriver(delegate(Form form)
				{
					summary = ViewProfileScreen.Find<ViewProfileSummaryDocklet>(form);
					if (summary == null)
						return false;
					page = ViewProfileScreen.Page(summary);
					form.Close();
					return true;
				}))
					ViewProfileScreen.Click(screen.List, "SummaryButton");
				Assert.Equal(saved.ViewProfile_id.Value, summary.ViewProfile_id);
				Assert.Contains("Corporate View", page);
			}
		}

		[Fact]
		public void AProfileIsCopiedWithItsTabsFieldsAndModules()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				screen.SelectProfile("Litigation View");
				// The handler passes over every form that is not the copy dialog, so other windows
				// opened during the click are left alone.
				using (new DialogDriver(delegate(Form form)
				{
					if (!(form is ViewProfileCopyDialog))
						return false;
					return screen.Within(form, delegate
					{
						ViewProfileScreen.Set(form, "DescriptionText", "Litigation Copy");
						// The three boxes ask for tabs, fields and modules to be copied; each is
						// then proven by one stored row of the copy: tab 2's caption, the openDate
						// field's caption and module 2's caption.
						ViewProfileScreen.Set(form, "CopyViewProfileTabsCheck", true);
						ViewProfileScreen.Set(form, "CopyViewProfileColumnsCheck", true);
						ViewProfileScreen.Set(form, "CopyViewProfileModulesCheck", true);
						ViewProfileScreen.Click(form, "OkButton");
					});
				}))
					ViewProfileScreen.Click(screen.List, "CopyButton");
				Assert.Contains("Litigation Copy", ViewProfileScreen.Descriptions(screen.List.Data));
				// The copy's new id comes from the stored profile found by its description and is
				// put into each filter.
				int copy = screen.Stored("Litigation Copy").ViewProfile_id.Value;
				Assert.Equal("Key Dates", ((ViewProfile_Tabs)ViewProfileScreen.Rows(AdminTemplates.GetViewProfile_TabsTemplate(), "viewProfile_id$eq$" + copy + "$tab_id$eq$2")[0]).Caption.Value);
				Assert.Equal("Opened", ((ViewProfileColumn)ViewProfileScreen.Rows(AdminTemplates.GetViewProfileColumnTemplate(), "viewProfile_id$eq$" + copy + "$columnName$eq$openDate")[0]).Caption.Value);
				Assert.Equal("People", ((ViewProfile_Modules)ViewProfileScreen.Rows(AdminTemplates.GetViewProfile_ModulesTemplate(), "viewProfile_id$eq$" + copy + "$module_id$eq$2")[0]).Caption.Value);
			}
		}

		[Fact]
		public void ASystemProfileIsRefusedForDelete()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				string message = null;
				// Deleting Standard View must show a message box, whose text is kept before it is
				// closed, and the profile must still be stored.
				screen.SelectProfile("Standard View");
				using (new DialogDriver(delegate(Form form)
				{
					if (!(form is ZenvitiaMessageBox))
						return false;
					message = DialogDriver.TextOf(form);
					form.Close();
					return true;
				}))
					ViewProfileScreen.Click(screen.List, "DeleteButton");
				Assert.Contains("This is a system profile and cannot be deleted.", message);
				Assert.NotNull(screen.Stored("Standard View"));
			}
		}

		[Fact]
		public void TheGroupsOfAProfileAreChosenAndSaved()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				screen.SelectProfile("Litigation View");
				using (new DialogDriver(delegate(Form form)
				{
					// The handler waits for a form that holds both a group docklet and a profile
					// editor, which is the details form EditButton opens.
					ViewProfileGroupDocklet groups = ViewProfileScreen.Find<ViewProfileGroupDocklet>(form);
					if (groups == null || ViewProfileScreen.Editor(form) == null)
						return false;
					return screen.Within(form, delegate
					{
						// The group page is the details form's second tab.
						ViewProfileScreen.Find<TabControl>(form).SelectedIndex = 1;
						Application.DoEvents();
						// The list box is looked up by name through all child controls, and the
						// first match is taken.
						CheckedListBox box = (CheckedListBox)groups.Controls.Find("CListItems", true)[0];
						// The profile's group is ticked; another group is ticked now.
						int attorneys = box.Items.IndexOf("Attorneys");
						// other is the first entry that is not Attorneys: index 1 when Attorneys
						// is at 0, otherwise 0.
						int other = attorneys == 0 ? 1 : 0;
						Assert.True(box.GetItemChecked(attorneys));
						Assert.False(box.GetItemChecked(other));
						box.SetItemChecked(other, true);
						ViewProfileScreen.Click(groups, "SaveButton");
					});
				}))
					ViewProfileScreen.Click(screen.List, "EditButton");
				// Litigation View has id 2 in these filters; its group links must now be two rows
				// with different groups, the Attorneys link plus the one ticked.
				IList links = ViewProfileScreen.Rows(AdminTemplates.GetViewProfile_GroupsTemplate(), "viewProfile_id$eq$2");
				Assert.Equal(2, links.Count);
				Assert.NotEqual(((ViewProfile_Groups)links[0]).Groups_id.Value, ((ViewProfile_Groups)links[1]).Groups_id.Value);
			}
		}

		[Fact]
		public void TheTabAndFieldViewsOfAProfileAreSavedBack()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				screen.SelectProfile("Litigation View");
				screen.PlayEditor("EditButton", delegate(ViewProfileEditor editor)
				{
					ViewProfileScreen.SelectModule(editor, "Matters");
					// The tab list is read only after Matters is selected, since the list shows
					// the selected module's tabs.
					MultiTabViewConfigBrowser tabs = ViewProfileScreen.Find<MultiTabViewConfigBrowser>(editor);
					// Top tabs by position, each sub tab right under its parent; an ad hoc tab is starred.
					Assert.Equal(new[] { 1, 2, 3, 4 }, new[] { ((ViewProfile_Tabs)tabs.Data[0]).Tab_id.Value, ((ViewProfile_Tabs)tabs.Data[1]).Tab_id.Value,
						((ViewProfile_Tabs)tabs.Data[2]).Tab_id.Value, ((ViewProfile_Tabs)tabs.Data[3]).Tab_id.Value });
					Assert.Equal("Dates-Deadlines", ((ViewProfile_Tabs)tabs.Data[2]).Tab.Caption.Value);
					Assert.Equal("Notes*", ((ViewProfile_Tabs)tabs.Data[3]).DefaultTabCaption.Value);
					Assert.Equal("Key Dates", ((ViewProfile_Tabs)tabs.Data[1]).Caption.Value);
					((ViewProfile_Tabs)tabs.Data[0]).Caption = "Overview";
					// Dates' sub tabs are listed (out of sight) when it is selected; the fields of the first tab.
					ViewProfileScreen.SelectRow(tabs, Tab(2));
					// Selecting tab 2 and then tab 1 loads Dates' sub tabs and leaves tab 1's
					// fields shown, so matterName is looked up in tab 1's list.
					ViewProfileScreen.SelectRow(tabs, Tab(1));
					MultiColumnViewConfigBrowser fields = ViewProfileScreen.Find<MultiColumnViewConfigBrowser>(editor);
					Column(fields.Data, "matterName").Caption = "Name";
					ViewProfileScreen.Click(editor, "SaveButton2");
					// Saving reads the sub tabs without adding them to the tab list.
					Assert.Equal(4, tabs.Data.Count);
				});
				// Tab 1's new caption is saved while tab 2 keeps Key Dates, and matterName's
				// caption is saved under tab 1.
				Assert.Equal("Overview", ((ViewProfile_Tabs)ViewProfileScreen.Rows(AdminTemplates.GetViewProfile_TabsTemplate(), "viewProfile_id$eq$2$tab_id$eq$1")[0]).Caption.Value);
				Assert.Equal("Key Dates", ((ViewProfile_Tabs)ViewProfileScreen.Rows(AdminTemplates.GetViewProfile_TabsTemplate(), "viewProfile_id$eq$2$tab_id$eq$2")[0]).Caption.Value);
				Assert.Equal("Name", ((ViewProfileColumn)ViewProfileScreen.Rows(AdminTemplates.GetViewProfileColumnTemplate(), "viewProfile_id$eq$2$tab_id$eq$1$columnName$eq$matterName")[0]).Caption.Value);
			}
		}

		[Fact]
		public void TheModuleViewIsEditedThroughItsVisibilityLinkAndSaved()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				screen.SelectProfile("Litigation View");
				screen.PlayEditor("EditButton", delegate(ViewProfileEditor editor)
				{
					// Opened a second time, the module's cached tab list still opens one editor per click.
					ViewProfileScreen.SelectModule(editor, "Matters");
					ViewProfileScreen.SelectModule(editor, "Contacts");
					MultiTabViewConfigBrowser tabs = ViewProfileScreen.Find<MultiTabViewConfigBrowser>(editor);
					int shown = 0;
					// The link and header show the Contacts module's state before the click:
					// Available, with the header People.
					LinkLabel link = (LinkLabel)tabs.Controls.Find("moduleVisibilityLabel", true)[0];
					Assert.Equal("Available", link.Text);
					Assert.Equal("People", tabs.Controls.Find("ModuleConfigHeaderLabel", true)[0].Text);
					// shown counts the visible module editors the link click opens; the handler
					// ignores a hidden editor, and exactly one must appear.
					using (new DialogDriver(delegate(Form inner)
					{
						ViewProfile_ModuleEditor moduleEditor = ViewProfileScreen.Find<ViewProfile_ModuleEditor>(inner);
						if (moduleEditor == null || !moduleEditor.Visible)
							return false;
						shown++;
						return screen.Within(inner, delegate
						{
							ViewProfileScreen.Set(moduleEditor, "hiddenCheck", true);
							ViewProfileScreen.Click(moduleEditor, "SaveButton");
						});
					}))
						typeof(MultiTabViewConfigBrowser).GetMethod("ModuleVisibilityLabel_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
							.Invoke(tabs, new object[] { link, null });
					// One editor for one click proves that the module's tab list, opened twice,
					// was not wired twice.
					Assert.Equal(1, shown);
					// A hidden module's tabs can no longer be edited.
					Assert.Equal("Hidden", link.Text);
					Assert.False(ViewProfileScreen.Find<DataGridView>(tabs).Enabled);
				});
				// Module 2 of profile 2 is stored with Hidden "T" after the editor saves.
				Assert.Equal("T", ((ViewProfile_Modules)ViewProfileScreen.Rows(AdminTemplates.GetViewProfile_ModulesTemplate(), "viewProfile_id$eq$2$module_id$eq$2")[0]).Hidden.Value);
			}
		}

		[Fact]
		public void ATabSelectedAgainBuildsItsFieldListsOnce()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				screen.SelectProfile("Litigation View");
				screen.PlayEditor("EditButton", delegate(ViewProfileEditor editor)
				{
					ViewProfileScreen.SelectModule(editor, "Matters");
					MultiTabViewConfigBrowser tabs = ViewProfileScreen.Find<MultiTabViewConfigBrowser>(editor);
					// Tab 2 and then tab 1 come first, so Dates has already been built once before
					// the counter is attached.
					ViewProfileScreen.SelectRow(tabs, Tab(2));
					ViewProfileScreen.SelectRow(tabs, Tab(1));
					int built = 0;
					// From here on, each control added to the field dock site counts as one field
					// list built.
					tabs.ColumnViewDockSite.ControlAdded += delegate { built++; };
					ViewProfileScreen.SelectRow(tabs, Tab(2));
					// The cached sub-tab list of Dates builds its first row's fields once for itself and
					// once for this list, then Dates' own fields are built.
					Assert.Equal(3, built);
				});
			}
		}

		/// <summary>A sub tab of the Entities module stored on the server; its id.</summary>
		private static int AddTab(int parentTab_id, string caption, int position)
		{
			// The tab is created from the tab template, filled and stored by UpdateItem; its id is
			// read from the item after the update.
			DataTemplate template = AdminTemplates.GetTabTemplate();
			Data.Tab tab = (Data.Tab)new DataFactory().CreateItem(template);
			tab.Module_id = 50;
			tab.ParentTab_id = parentTab_id;
			tab.Caption = caption;
			tab.Description = caption;
			tab.Position = position;
			tab.Type_cd = "Dockable";
			tab.IsAdhocTab = "F";
			new DataFactory().UpdateItem(template, tab, null);
			return tab.Tab_id.Value;
		}

		[Fact]
		public void TheSubTabsOfSubTabsAreListedOnceUnderTheirOwnSubTab()
		{
			// Board, at position 1, and Officers, at position 2, are put under tab 20, and each
			// gets one sub tab of its own.
			int board = AddTab(20, "Board", 1), officers = AddTab(20, "Officers", 2);
			int minutes = AddTab(board, "Minutes", 1), terms = AddTab(officers, "Terms", 1);
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				screen.SelectProfile("Litigation View");
				screen.PlayEditor("EditButton", delegate(ViewProfileEditor editor)
				{
					ViewProfileScreen.SelectModule(editor, "Entities");
					IList tabs = ViewProfileScreen.Find<MultiTabViewConfigBrowser>(editor).Data;
					// Sub tabs come in reverse order, each followed by its own sub tabs.
					int[] ids = new int[tabs.Count];
					for (int i = 0; i < ids.Length; i++)
						ids[i] = ((ViewProfile_Tabs)tabs[i]).Tab_id.Value;
					// Officers comes before Board, each directly followed by its own sub tab, and
					// Minutes is listed once, captioned Entity-Minutes.
					Assert.Equal(new[] { 20, officers, terms, board, minutes }, ids);
					Assert.Equal("Entity-Minutes", ((ViewProfile_Tabs)tabs[4]).Tab.Caption.Value);
				});
			}
		}

		/// <summary>
		/// Opens the Calendar Push editor of a field of Litigation View's Matters tab 2 and plays it.
		/// </summary>
		private static void PlayCalendarPush(ViewProfileScreen screen, string columnName, Action<DefaultValueDocklet> play)
		{
			// Tab 2 of Matters is selected before the field row, so the field list searched is tab
			// 2's.
			screen.SelectProfile("Litigation View");
			screen.PlayEditor("EditButton", delegate(ViewProfileEditor editor)
			{
				ViewProfileScreen.SelectModule(editor, "Matters");
				ViewProfileScreen.SelectRow(ViewProfileScreen.Find<MultiTabViewConfigBrowser>(editor), Tab(2));
				MultiColumnViewConfigBrowser fields = ViewProfileScreen.Find<MultiColumnViewConfigBrowser>(editor);
				ViewProfileScreen.SelectRow(fields, Field(columnName));
				// The handler answers only the form that holds a DefaultValueDocklet and hands
				// that docklet to play.
				using (new DialogDriver(delegate(Form inner)
				{
					DefaultValueDocklet push = ViewProfileScreen.Find<DefaultValueDocklet>(inner);
					if (push == null)
						return false;
					return screen.Within(inner, delegate { play(push); });
				}))
					// The designer keeps the push button hidden; its click is what raises the push.
					typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(fields.Controls.Find("CalendarPushButton", true)[0], new object[] { EventArgs.Empty });
			});
		}

		[Fact]
		public void TheCalendarPushOfADateFieldIsAdded()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				PlayCalendarPush(screen, "closeDate", delegate(DefaultValueDocklet push)
				{
					Assert.Equal("closeDate", push.ViewProfileColumn.ColumnName.Value);
					// closeDate starts with no push rows; NewButton adds one at index 0, which is
					// filled in and saved.
					Assert.Equal(0, push.DefaultValues.Count);
					ViewProfileScreen.Click(push, "NewButton");
					DefaultValue value = (DefaultValue)push.DefaultValues[0];
					value.FieldName = "dueDate";
					value.Expression = "closeDate";
					ViewProfileScreen.Click(push, "SaveButton");
				});
				// The stored closeDate column gives the id that links it to its saved DefaultValue
				// row.
				ViewProfileColumn closeDate = (ViewProfileColumn)ViewProfileScreen.Rows(AdminTemplates.GetViewProfileColumnTemplate(), "viewProfile_id$eq$2$tab_id$eq$2$columnName$eq$closeDate")[0];
				DefaultValue stored = (DefaultValue)ViewProfileScreen.Rows(AdminTemplates.GetDefaultValueTemplate(), "viewProfileColumn_id$eq$" + closeDate.ViewProfileColumn_id.Value)[0];
				Assert.Equal("dueDate", stored.FieldName.Value);
			}
		}

		[Fact]
		public void ACalendarPushRowPickedByItsHeaderIsDeleted()
		{
			using (ViewProfileScreen screen = new ViewProfileScreen())
			{
				PlayCalendarPush(screen, "openDate", delegate(DefaultValueDocklet push)
				{
					// A second row is stored; after the reload the first row is current, and a click
					// on the second row's header picks that row.
					ViewProfileScreen.Click(push, "NewButton");
					((DefaultValue)push.DefaultValues[1]).FieldName = "dueDate";
					ViewProfileScreen.Click(push, "SaveButton");
					DataGridView grid = ViewProfileScreen.Find<DataGridView>(push);
					// The mouse down is sent with the left button and one click, 5 pixels in from
					// the left of row 1's display rectangle and halfway down it.
					System.Drawing.Rectangle header = grid.GetRowDisplayRectangle(1, false);
					typeof(DataGridView).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
						.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, header.X + 5, header.Y + header.Height / 2, 0) });
					// The delete is confirmed.
					using (new DialogDriver(delegate(Form box)
					{
						if (!(box is ZenvitiaMessageBox))
							return false;
						// The confirmation box is answered Yes so the delete goes ahead.
						box.DialogResult = DialogResult.Yes;
						return true;
					}))
						ViewProfileScreen.Click(push, "DeleteButton");
				});
				// The filter uses 1 as openDate's column id; only the row with DefaultValue_id 1
				// may remain, so the row picked by its header was the one deleted.
				IList stored = ViewProfileScreen.Rows(AdminTemplates.GetDefaultValueTemplate(), "viewProfileColumn_id$eq$1");
				Assert.Equal(1, ((DefaultValue)Assert.Single(stored)).DefaultValue_id.Value);
			}
		}
	}
}
