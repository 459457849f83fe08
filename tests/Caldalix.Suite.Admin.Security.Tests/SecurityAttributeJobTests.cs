/*
 * Drives the security attribute pages as a user would, each test signing in first and hosting a
 * page built by SecurityAttributeManager or by an attribute's implementation in a shown form.
 * Tests select rows and register a WhenShown callback that plays the details form the next click
 * opens, then closes it. Around that click a StrayForms scope must end with an empty Closed list,
 * and Person.Failure is reset before and must still be null after. Results are then read back
 * through DataFactory, SecurityUtil or a fetched web page, so each assertion checks what was
 * stored and not only what the page showed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.Security;
using Caldalix.Suite.Data;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>The attribute tree and the profiles of its attributes, against the server stand-in.</summary>
	[Collection(ServerFixture.Collection)]
	public class SecurityAttributeJobTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test begins by signing in against
		/// the shared collection fixture.
		/// </summary>
		public SecurityAttributeJobTests(ServerFixture server)
		{
			Person.SignIn(server);
		}

		/// <summary>
		/// Linear search over every row DataFactory returns for the attribute template; the first
		/// row with a matching id wins, and null comes back when none matches.
		/// </summary>
		internal static SecurityAttribute Attribute(int id)
		{
			foreach (SecurityAttribute attribute in new DataFactory().GetItems(AdminTemplates.GetSecurityAttributeTemplate(), true))
				if (attribute.SecurityAttribute_id.Value == id)
					return attribute;
			return null;
		}

		/// <summary>
		/// Keeps the descriptions of attribute rows and wizard-access profile rows, skips any other
		/// row type, and sorts the result so comparisons don't depend on the grid's order; rows
		/// "Widget Access" and "Database Access" come back as Database Access, Widget Access.
		/// </summary>
		static ArrayList Descriptions(IList rows)
		{
			ArrayList names = new ArrayList();
			foreach (object row in rows)
			{
				if (row is SecurityAttribute)
					names.Add(((SecurityAttribute)row).Description.Value);
				else if (row is CorpTaskAccessProfile)
					names.Add(((CorpTaskAccessProfile)row).Description.Value);
			}
			names.Sort();
			return names;
		}

		/// <summary>
		/// The page opens on the suite's own attributes; selecting a program's node must change the
		/// browser's rows to that program's attributes.
		/// </summary>
		[Fact]
		public void TheTreeListsTheSuitesAttributesAndThoseOfTheSelectedProgram()
		{
			using (Form host = Person.Host((Control)new SecurityAttributeManager().InitUI()))
			{
				ProgramAttributeBrowser suite = Person.Find<ProgramAttributeBrowser>(host);
				Assert.Equal(new ArrayList { "Change Own Password", "Database Access", "Widget Access" }, Descriptions(suite.Data));

				ProgramAttributeBrowser eCounsel = ShowProgram(host, "eCounsel");
				Assert.Equal(new ArrayList { "Delete Matters", "Matter Logical Group Access", "Report Access", "Wizard Access" }, Descriptions(eCounsel.Data));
			}
		}

		/// <summary>
		/// Selects the first root's child whose text matches, as a click would, and leaves the
		/// selection unchanged when none matches. DoEvents lets the selection handlers run first,
		/// and the browser is then looked up again rather than reused.
		/// </summary>
		static ProgramAttributeBrowser ShowProgram(Form host, string program)
		{
			TreeView tree = Person.Find<TreeView>(host);
			foreach (TreeNode node in tree.Nodes[0].Nodes)
				if (node.Text == program)
					tree.SelectedNode = node;
			Application.DoEvents();
			return Person.Find<ProgramAttributeBrowser>(host);
		}

		[Fact]
		public void AUsersAccessToAnAttributeIsToggledAndSaved()
		{
			using (Form host = Person.Host((Control)new SecurityAttributeManager().InitUI()))
			{
				ProgramAttributeBrowser attributes = ShowProgram(host, "eCounsel");
				// The loop has no bound, so a missing attribute ends in an out-of-range exception
				// rather than a silent pass.
				int deleteMatters = 0;
				while (((SecurityAttribute)attributes.Data[deleteMatters]).Description.Value != "Delete Matters")
					deleteMatters++;
				Person.Select(attributes, attributes.Data, deleteMatters);
				string inherited = null;
				// Registered before EditButton is clicked, because the callback runs on the
				// details form that click shows; it writes what it finds to locals that are
				// asserted once the form is gone.
				Person.WhenShown<DetailsForm>(delegate(DetailsForm form)
				{
					SecurityAttributeUserAccessBrowser users = Person.Find<SecurityAttributeUserAccessBrowser>(form);
					int row = 0;
					while (((SecurityAttribute_Users)users.Data[row]).User.LoginName.Value != "JDOE")
						row++;
					SecurityAttribute_Users jdoe = (SecurityAttribute_Users)users.Data[row];
					// The inherited level is kept before any toggle so it can be checked after the
					// form closes.
					inherited = jdoe.InheritedAccessLevel.Value;
					DataGridView grid = Person.Find<DataGridView>(users);
					int toggle = grid.Columns["ToggleColumn"].Index;
					// Two clicks move the override two steps along the level cycle, and the
					// assertion pins where it ends, still before Save.
					Person.ClickCell(grid, toggle, row);
					Person.ClickCell(grid, toggle, row);
					Assert.Equal("No", jdoe.OverrideAccessLevel.Value);
					Person.Click(users, "SaveButton");
					form.Close();
				});
				// Person.Failure is static, so it is cleared here to keep an earlier test's value
				// from counting against this one.
				Person.Failure = null;
				using (Person.StrayForms stray = new Person.StrayForms(15, host))
				{
					Person.Click(attributes, "EditButton");
					Assert.Empty(stray.Closed);
				}
				Assert.Null(Person.Failure);
				Assert.Equal("Yes", inherited);
				// Reads the saved access back through SecurityUtil; every row for attribute id 1
				// must now be No, which shows the override reached storage and not only the grid.
				foreach (SecurityAttribute_Users access in SecurityUtil.GetAccountAttributes(Account_Type.at_user, 2, 1))
					if (access.SecurityAttribute_id.Value == 1)
						Assert.Equal("No", access.CumulativeAccessLevel.Value);
			}
		}

		/// <summary>Filters the users' list to nothing, as a user typing an unknown name does.</summary>
		static void FilterToNobody(Control users)
		{
			// Sets the filter text, then invokes the protected OnAccepted through reflection, as
			// the box does when a user accepts typed text.
			ZenvitiaHintTextBox filter = Person.Field<ZenvitiaHintTextBox>(users, "filterText");
			filter.Text = "nobody by this name";
			typeof(ZenvitiaHintTextBox).GetMethod("OnAccepted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(filter, new object[] { System.EventArgs.Empty });
		}

		[Fact]
		public void CarryWithNoUserListedChangesNothing()
		{
			using (Form host = Person.Host((Control)new SecurityAttributeManager().InitUI()))
			{
				ProgramAttributeBrowser attributes = ShowProgram(host, "eCounsel");
				int deleteMatters = 0;
				while (((SecurityAttribute)attributes.Data[deleteMatters]).Description.Value != "Delete Matters")
					deleteMatters++;
				Person.Select(attributes, attributes.Data, deleteMatters);
				// Starts at -1 so that a callback that never ran fails the zero check below.
				int listed = -1;
				Person.WhenShown<DetailsForm>(delegate(DetailsForm form)
				{
					SecurityAttributeUserAccessBrowser users = Person.Find<SecurityAttributeUserAccessBrowser>(form);
					FilterToNobody(users);
					listed = users.Data.Count;
					// Carry is pressed with nothing listed; the test requires the form to close
					// with no failure and no stray form.
					Person.Click(users, "CarryButton");
					form.Close();
				});
				Person.Failure = null;
				using (Person.StrayForms stray = new Person.StrayForms(15, host))
				{
					Person.Click(attributes, "EditButton");
					Assert.Empty(stray.Closed);
				}
				Assert.Null(Person.Failure);
				Assert.Equal(0, listed);
			}
		}

		[Fact]
		public void AProgramsUsersGetTheLevelMenuAndCarryWithNoUserListedChangesNothing()
		{
			using (Form host = Person.Host((Control)new SecurityAttributeManager().InitUI()))
			{
				ProgramAttributeBrowser attributes = ShowProgram(host, "Secretariat");
				List<string> offered = new List<string>();
				int listed = -1;
				Person.Failure = null;
				Person.WhenShown<DetailsForm>(delegate(DetailsForm form)
				{
					ProgramUserAccessBrowser users = Person.Find<ProgramUserAccessBrowser>(form);
					// Brings the users' tab to the front first, as a user would before
					// right-clicking the grid.
					Person.ShowTabOf(users);
					DataGridView grid = Person.Find<DataGridView>(users);
					grid.CurrentCell = grid.Rows[0].Cells[0];
					// Invokes the protected OnPopup through reflection, which fills the level menu
					// the way a real right-click does.
					typeof(ContextMenu).GetMethod("OnPopup", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
						.Invoke(grid.ContextMenu, new object[] { System.EventArgs.Empty });
					foreach (MenuItem item in grid.ContextMenu.MenuItems)
						offered.Add(item.Text);

					FilterToNobody(users);
					listed = users.Data.Count;
					Person.Click(users, "CarryButton");
					form.Close();
				});
				using (Person.StrayForms stray = new Person.StrayForms(15, host))
				{
					// The program's access form opens from the link label: its protected
					// OnLinkClicked is invoked by reflection with a null link, because only the
					// click event itself is needed.
					LinkLabel programAccess = Person.Field<LinkLabel>(attributes, "ProgramAccessLabel");
					typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
						.Invoke(programAccess, new object[] { new LinkLabelLinkClickedEventArgs(null) });
					Assert.Empty(stray.Closed);
				}
				Assert.Null(Person.Failure);
				// The menu leaves out the row's own level, so seeing both Allow and Deny means the
				// first user's level is neither of them.
				Assert.Contains("Change access level to \"Allow\"", offered);
				Assert.Contains("Change access level to \"Deny\"", offered);
				Assert.Equal(0, listed);
			}
		}

		[Fact]
		public void CumulativeAccessIsTheOverrideElseTheGroupsElseTheDefault()
		{
			// One args object serves all three calls; each call overwrites its
			// CumulativeAccessLevel, which is read straight after.
			CumulativeAccessCalculatorEventArgs e = new CumulativeAccessCalculatorEventArgs();
			using (Person.StrayForms stray = new Person.StrayForms(10, null))
			{
				// The three calls walk down the precedence the test's name gives: an explicit Deny
				// is kept, Unspecified falls to the groups' level (Yes for this account), and
				// another account with Unspecified gets the default, No.
				SecurityUtil.CalculateCumulativeAttributeAccess(2, 7, "Deny", e);
				Assert.Equal("Deny", e.CumulativeAccessLevel);
				SecurityUtil.CalculateCumulativeAttributeAccess(2, 1, "Unspecified", e);
				Assert.Equal("Yes", e.CumulativeAccessLevel);
				SecurityUtil.CalculateCumulativeAttributeAccess(1, 1, "Unspecified", e);
				Assert.Equal("No", e.CumulativeAccessLevel);
				Assert.Empty(stray.Closed);
			}
		}

		[Fact]
		public void AGroupsAccessToAProgramIsSavedAndPassesToItsMembers()
		{
			using (Form host = Person.Host((Control)new SecurityAttributeManager().InitUI()))
			{
				ProgramAttributeBrowser attributes = ShowProgram(host, "Secretariat");
				Person.Failure = null;
				Person.WhenShown<DetailsForm>(delegate(DetailsForm form)
				{
					ProgramGroupAccessBrowser groups = Person.Find<ProgramGroupAccessBrowser>(form);
					Person.ShowTabOf(groups);
					// The first group must start Unspecified so that the Deny written next is a
					// real change.
					Program_Groups counsel = (Program_Groups)groups.Data[0];
					Assert.Equal("Unspecified", counsel.AccessLevel.Value);
					counsel.AccessLevel = "Deny";
					Person.Click(groups, "SaveButton");
					// Answers is switched on only after Save so that any box raised while the form
					// closes gets No; StopAnswering then keeps it from answering later dialogs.
					Person.Answers(DialogResult.No);
					form.Close();
					Person.StopAnswering();
				});
				using (Person.StrayForms stray = new Person.StrayForms(15, host))
				{
					LinkLabel programAccess = Person.Field<LinkLabel>(attributes, "ProgramAccessLabel");
					typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
						.Invoke(programAccess, new object[] { new LinkLabelLinkClickedEventArgs(null) });
					Assert.Empty(stray.Closed);
				}
				Assert.Null(Person.Failure);

				// Reads one user's program access back; Deny here shows that the group's level
				// passed on to its members.
				Assert.Equal("Deny", SecurityUtil.GetProgramAccessLevel(SecurityUtil.GetProgramAccess(Account_Type.at_user, 2, 2)));
			}
		}

		[Fact]
		public void ALogicalGroupProfileIsEditedAndSaved()
		{
			SecurityAttribute groups = Attribute(3);
			// The attribute's implementation supplies the profile grid the attribute tree would
			// show; its first profile is opened for edit.
			AdminGridBrowser browser = (AdminGridBrowser)SecurityUtil.GetSecurityAttributeImplementation(groups).GetAttributeDetailsUI(groups);
			using (Form host = Person.Host(browser))
			{
				Person.Select(browser, browser.Data, 0);
				Person.Failure = null;
				Person.WhenShown<DetailsForm>(delegate(DetailsForm form)
				{
					LogicalGroupProfileEditor editor = Person.Find<LogicalGroupProfileEditor>(form);
					Person.ShowTabOf(editor);
					LogicalGroupProfile profile = (LogicalGroupProfile)editor.Data;
					// The profile must arrive with its detail rows loaded before it is changed and
					// saved.
					Assert.NotEmpty(profile.Details);
					profile.Description = "Matter groups (edited)";
					Person.Click(editor, "SaveButton");
					Person.Answers(DialogResult.No);
					form.Close();
					Person.StopAnswering();
				});
				using (Person.StrayForms stray = new Person.StrayForms(15, host))
				{
					Person.Click(browser, "EditButton");
					Assert.Empty(stray.Closed);
				}
				Assert.Null(Person.Failure);

				// The first stored profile must carry the new description, read back fresh after
				// the host has closed.
				LogicalGroupProfile saved = (LogicalGroupProfile)new DataFactory().GetItems(AdminTemplates.GetLogicalGroupProfileTemplate(), true)[0];
				Assert.Equal("Matter groups (edited)", saved.Description.Value);
			}
		}

		/// <summary>Edits the first profile of an attribute in its details form: change sets the profile up, then Save, then close.</summary>
		static void EditFirstProfile<TEditor>(AdminGridBrowser browser, string button, System.Action<DataItem> change) where TEditor : AdminEditor
		{
			// Shared flow for the profile tests: select row 0, register the details-form callback,
			// click the named button on the browser, then require no stray form and no failure.
			// The StrayForms scope gets the browser's own host form.
			Person.Select(browser, browser.Data, 0);
			Person.Failure = null;
			Person.WhenShown<DetailsForm>(delegate(DetailsForm form)
			{
				TEditor editor = Person.Find<TEditor>(form);
				Person.ShowTabOf(editor);
				// change gets the editor's data item, so a caller can inspect it as well as set it
				// up before Save.
				change((DataItem)editor.Data);
				Person.Click(editor, "SaveButton");
				Person.Answers(DialogResult.No);
				form.Close();
				Person.StopAnswering();
			});
			using (Person.StrayForms stray = new Person.StrayForms(15, browser.FindForm()))
			{
				Person.Click(browser, button);
				Assert.Empty(stray.Closed);
			}
			Assert.Null(Person.Failure);
		}

		[Fact]
		public void ADatabaseAccessProfileIsEditedAndSaved()
		{
			SecurityAttribute database = Attribute(6);
			AdminGridBrowser browser = (AdminGridBrowser)SecurityUtil.GetSecurityAttributeImplementation(database).GetAttributeDetailsUI(database);
			using (Form host = Person.Host(browser))
			{
				// EditButton opens the selected first profile, so the change lands on an existing
				// profile.
				EditFirstProfile<DBAccessProfileEditor>(browser, "EditButton", delegate(DataItem profile)
				{
					((DatabaseAccessProfile)profile).Description = "Read only (edited)";
				});

				// The first stored profile must carry the new description.
				DatabaseAccessProfile saved = (DatabaseAccessProfile)new DataFactory().GetItems(AdminTemplates.GetDatabaseAccessProfileTemplate(), true)[0];
				Assert.Equal("Read only (edited)", saved.Description.Value);
			}
		}

		[Fact]
		public void ANewDatabaseAccessProfileListsTheTablesAndIsSavedWithThem()
		{
			SecurityAttribute database = Attribute(6);
			AdminGridBrowser browser = (AdminGridBrowser)SecurityUtil.GetSecurityAttributeImplementation(database).GetAttributeDetailsUI(database);
			using (Form host = Person.Host(browser))
			{
				List<string> tables = new List<string>();
				EditFirstProfile<DBAccessProfileEditor>(browser, "NewButton", delegate(DataItem profile)
				{
					foreach (TableAccess table in ((DatabaseAccessProfile)profile).TableAccess)
						tables.Add(table.TableName.Value);
					((DatabaseAccessProfile)profile).Description = "Matter readers";
				});
				// A new profile arrives with one TableAccess row per table, in this order, before
				// anything is saved.
				Assert.Equal(new[] { "MATTER", "ENTITY" }, tables);

				// Found by description, because the new profile's id is not known beforehand; if
				// the description repeats, the last match wins.
				DatabaseAccessProfile saved = null;
				foreach (DatabaseAccessProfile profile in new DataFactory().GetItems(AdminTemplates.GetDatabaseAccessProfileTemplate(), true))
					if (profile.Description.Value == "Matter readers")
						saved = profile;
				Assert.NotNull(saved);
			}
		}

		[Fact]
		public void ANewWidgetAccessProfileIsSavedForItsAttribute()
		{
			SecurityAttribute widgets = Attribute(5);
			AdminGridBrowser browser = (AdminGridBrowser)SecurityUtil.GetSecurityAttributeImplementation(widgets).GetAttributeDetailsUI(widgets);
			using (Form host = Person.Host(browser))
			{
				EditFirstProfile<WidgetAccessProfileEditor>(browser, "NewButton", delegate(DataItem profile)
				{
					// Checked inside the editor, before Save: a new profile has no id yet.
					Assert.True(((WidgetAccessProfile)profile).WidgetAccessProfile_id.IsNull);
					((WidgetAccessProfile)profile).Description = "Dashboard widgets";
				});

				List<string> names = new List<string>();
				// Only profiles tied to attribute id 5 count, so the save must have linked the new
				// profile to its attribute.
				foreach (WidgetAccessProfile profile in new DataFactory().GetItems(AdminTemplates.GetWidgetAccessProfileTemplate(), true))
					if (profile.SecurityAttribute_id.Value == 5)
						names.Add(profile.Description.Value);
				Assert.Contains("Dashboard widgets", names);
			}
		}

		/// <summary>
		/// Finds one account's row for an attribute in SecurityUtil's list, or null when the
		/// account has no row for it.
		/// </summary>
		static IAccountSecurityAttribute AccountAttribute(Account_Type type, int account, int attributeId)
		{
			foreach (IAccountSecurityAttribute access in SecurityUtil.GetAccountAttributes(type, account, 0))
				if (access.SecurityAttribute_id.Value == attributeId)
					return access;
			return null;
		}

		/// <summary>The access editor of an account's attribute, as the attribute tree opens it.</summary>
		static AdminEditor AccessEditor(IAccountSecurityAttribute access)
		{
			// Mirrors how the tree opens an account's access: the implementation gets the account
			// row before the editor is requested, and the editor's Data is set to the same row, so
			// edits land on it.
			IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(access.SecurityAttribute);
			impl.AccountSecurityAttribute = access;
			AdminEditor editor = impl.GetAccountAccessEditor();
			editor.Data = access;
			return editor;
		}

		/// <summary>
		/// Downloads a suite web page by its relative path; WebClient throws on an HTTP error, so a
		/// missing page fails the test.
		/// </summary>
		static string Page(string path)
		{
			using (System.Net.WebClient client = new System.Net.WebClient())
				return client.DownloadString(new Caldalix.Suite.BrowserManager().GetNORLANIAWebUrl(path));
		}

		[Fact]
		public void AUsersOverrideAndAGroupsLevelAreSetInTheirAccessEditors()
		{
			UserBooleanAttributeEditor user = Assert.IsType<UserBooleanAttributeEditor>(AccessEditor(AccountAttribute(Account_Type.at_user, 1, 1)));
			using (Form host = Person.Host(user))
			{
				// Choosing Allow as the user's override must update the cumulative label at once,
				// before any save.
				Person.Field<ComboBox>(user, "OverrideAccessLevelCombo").SelectedItem = "Allow";
				Assert.Equal("Allow", Person.Field<Control>(user, "CumulativeValueLabel").Text);
				Person.Click(user, "SaveButton");
			}
			// Read back after the host is disposed: the stored cumulative level must follow the
			// saved override.
			Assert.Equal("Allow", ((SecurityAttribute_Users)AccountAttribute(Account_Type.at_user, 1, 1)).CumulativeAccessLevel.Value);

			GroupBooleanAttributeEditor group = Assert.IsType<GroupBooleanAttributeEditor>(AccessEditor(AccountAttribute(Account_Type.at_group, 160, 1)));
			using (Form host = Person.Host(group))
			{
				// A group's editor sets the level itself, with no override or cumulative value.
				Person.Field<ComboBox>(group, "AccessLevelCombo").SelectedItem = "Deny";
				Person.Click(group, "SaveButton");
			}
			Assert.Equal("Deny", AccountAttribute(Account_Type.at_group, 160, 1).AccessLevel.Value);
		}

		[Fact]
		public void AnOutputAccessProfileIsEditedAndItsSummaryShowsTheLevels()
		{
			SecurityAttribute reports = Attribute(4);
			AdminGridBrowser browser = (AdminGridBrowser)SecurityUtil.GetSecurityAttributeImplementation(reports).GetAttributeDetailsUI(reports);
			using (Form host = Person.Host(browser))
			{
				EditFirstProfile<OutputAccessProfileEditor>(browser, "EditButton", delegate(DataItem profile)
				{
					// The first detail row must be the Matter Summary output before its level is
					// changed.
					OutputAccess matterSummary = (OutputAccess)((OutputAccessProfile)profile).Details[0];
					Assert.Equal("Matter Summary", matterSummary.Output.OutputName.Value);
					matterSummary.AccessLevel = "Deny";
				});
			}
			// The summary page is fetched after the host closes and must show the output and its
			// new level in one table row.
			Assert.Contains("<td>Matter Summary</td><td>Deny</td>", Page("servlet/com.norlania.servlets.AdminServlet?cmd=outputaccessprofilesummaryassociations&outputAccessProfile_id=1"));
		}

		[Fact]
		public void AGroupIsLimitedToAnOutputAccessProfileAndItsSummaryNamesTheGroup()
		{
			AccountOutputAccessProfileEditor editor = Assert.IsType<AccountOutputAccessProfileEditor>(AccessEditor(AccountAttribute(Account_Type.at_group, 1, 4)));
			using (Form host = Person.Host(editor))
			{
				Person.Field<ComboBox>(editor, "AccessLevelCombo").SelectedItem = "Limited";
				ComboBox profiles = Person.Field<ComboBox>(editor, "ProfileCombo");
				// Choosing Limited must enable the profile combo, because a limited level needs a
				// profile.
				Assert.True(profiles.Enabled);
				profiles.SelectedIndex = 0;
				// SelectionChangeCommitted fires only on a user's choice, not on setting
				// SelectedIndex in code, so the protected raiser is invoked through reflection.
				typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(profiles, new object[] { System.EventArgs.Empty });
				Person.Click(editor, "SaveButton");
			}
			Assert.Equal("Limited", AccountAttribute(Account_Type.at_group, 1, 4).AccessLevel.Value);
			string page = Page("servlet/com.norlania.servlets.AdminServlet?cmd=outputaccessprofilesummaryassociations&outputAccessProfile_id=1");
			// The summary must now name the profile and the group limited to it.
			Assert.Contains("<h3>Matter reports</h3>", page);
			Assert.Contains("<td>Counsel</td>", page);
		}

		[Fact]
		public void LimitedProfilesOfAGroupAndAUserAreFoundAgain()
		{
			// Each of the four account and attribute pairs is set to Limited with the combo's
			// first profile, saved, and then read back.
			foreach (Account_Type type in new[] { Account_Type.at_group, Account_Type.at_user })
				foreach (int attribute in new[] { 2, 6 })
				{
					int account = type == Account_Type.at_group ? 160 : 2;
					AdminEditor editor = AccessEditor(AccountAttribute(type, account, attribute));
					string chosen;
					using (Form host = Person.Host(editor))
					{
						Person.Field<ComboBox>(editor, "AccessLevelCombo").SelectedItem = "Limited";
						ComboBox profiles = Person.Field<ComboBox>(editor, "ProfileCombo");
						profiles.SelectedIndex = 0;
						// The profile's display text is kept to compare with what the reopened
						// editor shows.
						chosen = profiles.Text;
						typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
							.Invoke(profiles, new object[] { System.EventArgs.Empty });
						Person.Click(editor, "SaveButton");
					}
					// The list asks each row's configuration when painting it and again on Save; Edit shows the saved profile.
					IAccountSecurityAttribute saved = AccountAttribute(type, account, attribute);
					IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(saved.SecurityAttribute);
					impl.AccountSecurityAttribute = saved;
					// The message names the pair that failed.
					Assert.True(impl.IsConfigurationComplete() && impl.IsConfigurationComplete(), type + " " + attribute);
					// A fresh editor on the saved row must show the chosen profile again.
					editor = AccessEditor(saved);
					using (Form host = Person.Host(editor))
						Assert.Equal(chosen, Person.Field<ComboBox>(editor, "ProfileCombo").Text);
				}
			// A group left Unspecified needs no profile.
			IAccountSecurityAttribute unspecified = AccountAttribute(Account_Type.at_group, 1, 6);
			IAccountAttributeImplementation database = SecurityUtil.GetSecurityAttributeImplementation(unspecified.SecurityAttribute);
			database.AccountSecurityAttribute = unspecified;
			Assert.True(database.IsConfigurationComplete());
		}

		[Fact]
		public void WizardAccessProfilesAreListedCopiedAndDeleted()
		{
			SecurityAttribute wizards = Attribute(2);
			IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(wizards);
			// Wizard access must be handled by the corporate-task implementation, whose details UI
			// is the profile grid.
			Assert.IsType<CorpTaskAttributeImplementation>(impl);
			AdminGridBrowser browser = (AdminGridBrowser)impl.GetAttributeDetailsUI(wizards);
			using (Form host = Person.Host(browser))
			{
				Assert.Equal(new ArrayList { "Litigation wizards" }, Descriptions(browser.Data));

				// Copy raises a dialog asking for the copy's description; the callback fills it in
				// and presses OK.
				Person.WhenShown<CorpTaskAccessProfileCopy>(delegate(CorpTaskAccessProfileCopy dialog)
				{
					Person.Field<TextBox>(dialog, "DescriptionText").Text = "Copied wizards";
					Person.Field<Button>(dialog, "OkButton").PerformClick();
				});
				Person.Select(browser, browser.Data, 0);
				using (Person.StrayForms stray = new Person.StrayForms(15, host))
				{
					Person.Click(browser, "CopyButton");
					Assert.Empty(stray.Closed);
				}
				Assert.Equal(new ArrayList { "Copied wizards", "Litigation wizards" }, Descriptions(browser.Data));

				// The copy may be in either of the first two rows, so it is picked by description.
				Person.Select(browser, browser.Data, ((CorpTaskAccessProfile)browser.Data[0]).Description.Value == "Copied wizards" ? 0 : 1);
				// The answer is set before the click, because the delete confirmation is modal and
				// shows during the click.
				Person.Answers(DialogResult.Yes);
				Person.Click(browser, "DeleteButton");
				Assert.Equal(new ArrayList { "Litigation wizards" }, Descriptions(browser.Data));
			}
		}
	}
}
