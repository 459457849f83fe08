/*
 * Drives the Users/Groups module end to end. Each test signs in through Person, builds a host form
 * with a dock site, launches AccountModule into it and clicks named controls on its browsers and
 * editors. Detail forms and dialogs open modally, so WhenShown polls Application.OpenForms on a
 * timer and runs the test's action on the form that appears. InDialog wraps the click, rethrows
 * anything that failed inside the form, and checks that no stray form was closed. Afterwards the
 * tests reread the lists or query DataFactory to confirm what was saved, copied or deleted.
 */
using System;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.Account;
using Caldalix.Suite.Data;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>
	/// The jobs of the Users/Groups module, through its own classes as AccountModule and
	/// AccountManager join them, against the server stand-in (stubs/server).
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		/// <summary>
		/// Every test instance signs in again, so each test begins with its own session against the
		/// shared fixture.
		/// </summary>
		public JobTests(ServerFixture server)
		{
			Person.SignIn(server);
		}

		static TabControl Launch(Panel dockSite)
		{
			AccountModule module = new AccountModule();
			Assert.True(((ISMToolBarObject)module).Launch(dockSite));
			// DoEvents lets the launch finish building its docklet before the dock site's first
			// child is read.
			Application.DoEvents();
			ModuleMainDocklet docklet = Assert.IsType<ModuleMainDocklet>(dockSite.Controls[0]);
			// PageTabs is read by field name. Tab 0 holds the user browser and tab 1 the group
			// browser, as ShowGroups relies on.
			return Person.Field<TabControl>(docklet, "PageTabs");
		}

		/// <summary>
		/// Runs act on the next form that holds a page of type TPage (a details form or dialog the click
		/// opens), closes it, and fails on what went wrong inside it.
		/// </summary>
		internal class Watch
		{
			/// <summary>
			/// Holds the exception that act threw, or stays null if act ran cleanly or no matching
			/// form appeared.
			/// </summary>
			public Exception Failure;
			/// <summary>
			/// The polling timer. Callers stop it once their click returns, so it cannot act on a
			/// form opened later.
			/// </summary>
			public Timer Timer = new Timer();
		}

		/// <summary>
		/// Runs act on the next form besides host that holds a page of type TPage (a details form or
		/// dialog), then closes it (dropping unsaved changes); Failure gets what went wrong inside it.
		/// </summary>
		internal static Watch WhenShown<TPage>(Form host, Action<Form> act) where TPage : Control
		{
			Watch watch = new Watch();
			Timer timer = watch.Timer;
			// Polls every 50 ms. After 20 seconds the timer stops, though the tick that stops it
			// still scans the open forms once.
			timer.Interval = 50;
			DateTime until = DateTime.Now.AddSeconds(20);
			timer.Tick += delegate
			{
				if (DateTime.Now > until)
					timer.Stop();
				foreach (Form form in Application.OpenForms)
				{
					// Skips the host, hidden forms, and forms that neither are a TPage nor contain
					// one. With TPage = AdminPage, any details form that holds a page matches.
					if (form == host || !form.Visible || (!(form is TPage) && Person.Find<TPage>(form) == null))
						continue;
					// The timer stops before act runs, because act may open a modal form of its
					// own whose loop would deliver more ticks; this keeps each Watch to one form.
					timer.Stop();
					try
					{
						act(form);
					}
					catch (Exception e)
					{
						// The exception is stored for the caller to rethrow, rather than left to
						// escape from the timer handler.
						watch.Failure = e;
					}
					// A page left with changes asks before closing: they are dropped.
					foreach (AdminPage page in Pages(form))
						if (!page.CanClose)
						{
							Person.Answers(DialogResult.No);
							break;
						}
					// act may have closed the form itself, so only a form that is still visible is
					// closed here.
					if (form.Visible)
						form.Close();
					return;
				}
			};
			timer.Start();
			return watch;
		}

		internal static void InDialog<TPage>(Form host, Action click, Action<Form> act) where TPage : Control
		{
			// The watch is armed before the click, because the click blocks while the modal form
			// is open and only the timer can reach that form.
			Watch watch = WhenShown<TPage>(host, act);

			// StrayForms records other forms closed while the click runs; that list must stay
			// empty.
			using (Person.StrayForms stray = new Person.StrayForms(15, host))
			{
				click();
				// Stopping here keeps a watch whose form never appeared from acting on a later
				// form.
				watch.Timer.Stop();
				if (watch.Failure != null)
					throw new Exception("inside the dialog", watch.Failure);
				Assert.Empty(stray.Closed);
			}
		}

		/// <summary>
		/// A depth-first walk that yields every AdminPage under parent, including pages nested
		/// inside other pages.
		/// </summary>
		static System.Collections.Generic.IEnumerable<AdminPage> Pages(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				if (child is AdminPage)
					yield return (AdminPage)child;
				foreach (AdminPage page in Pages(child))
					yield return page;
			}
		}

		static void InDetails(Form host, Action click, Action<Form> act)
		{
			InDialog<AdminPage>(host, click, act);
		}

		/// <summary>Types text into a field and leaves it, so its binding writes the value.</summary>
		static void Type(Control page, string field, string text)
		{
			TextBox box = Person.Field<TextBox>(page, field);
			box.Text = text;
			// WriteValue pushes the text into the bound object immediately, without waiting for
			// focus to leave the box.
			foreach (Binding binding in box.DataBindings)
				binding.WriteValue();
		}

		static GroupBrowser ShowGroups(Panel dockSite)
		{
			TabControl tabs = Launch(dockSite);
			// Index 1 is the groups tab, and DoEvents lets its browser load before it is searched
			// for.
			tabs.SelectedIndex = 1;
			Application.DoEvents();
			return Person.Find<GroupBrowser>(tabs.TabPages[1]);
		}

		[Fact]
		public void UserListSearchesByName()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				UserBrowser users = Person.Find<UserBrowser>(Launch(dockSite).TabPages[0]);
				ZenvitiaHintTextBox filter = Person.Find<ZenvitiaHintTextBox>(users.UserList);
				filter.Text = "doe";
				// Reassigning AllUsers to itself makes the list filter again with the text just
				// typed.
				users.UserList.AllUsers = users.UserList.AllUsers;
				// "doe" matches only the JDOE user, so the single filtered entry must be that
				// login.
				Assert.Equal("JDOE", ((User)users.UserList.FilteredUsers[0]).LoginName.Value);
				Assert.Single(users.UserList.FilteredUsers);
			}
		}

		[Fact]
		public void NewUserIsSavedAndListed()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				UserBrowser users = Person.Find<UserBrowser>(Launch(dockSite).TabPages[0]);
				InDetails(host, delegate { Person.Click(users, "NewButton"); }, delegate(Form form)
				{
					UserEditor editor = Person.Find<UserEditor>(form);
					Type(editor, "TextLoginName", "MSMITH");
					Type(editor, "TextUserName", "Mary Smith");
					Type(editor, "TextPassword", "secret");
					Type(editor, "TextConfirmPassword", "secret");
					Person.Click(editor, "SaveButton");
				});
				bool found = false;
				foreach (User user in users.UserList.AllUsers)
					found |= user.LoginName.Value == "MSMITH" && user.UserName.Value == "Mary Smith";
				Assert.True(found);
			}
		}

		[Fact]
		public void GroupIsAddedEditedAndDeleted()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				GroupBrowser groups = ShowGroups(dockSite);
				int before = groups.Data.Count;
				InDetails(host, delegate { Person.Click(groups, "NewButton"); }, delegate(Form form)
				{
					GroupEditor editor = Person.Find<GroupEditor>(form);
					Type(editor, "TextDescription", "Paralegals");
					Person.Click(editor, "SaveButton");
				});
				Assert.Equal(before + 1, groups.Data.Count);
				// The new group is expected at the end of Data. The edit and delete below reuse
				// this row.
				int row = groups.Data.Count - 1;
				Assert.Equal("Paralegals", ((Group)groups.Data[row]).Description.Value);

				Person.Select(groups, groups.Data, row);
				InDetails(host, delegate { Person.Click(groups, "EditButton"); }, delegate(Form form)
				{
					// The group details form has four tabs, against three for a user in
					// UserIsEditedWithExpiryAndPassword.
					Assert.Equal(4, Person.Field<TabControl>(form, "PageTabs").TabPages.Count);
					GroupEditor editor = Person.Find<GroupEditor>(form);
					Type(editor, "TextDescription", "Paralegal staff");
					Person.Click(editor, "SaveButton");
				});
				Assert.Equal("Paralegal staff", ((Group)groups.Data[row]).Description.Value);

				Person.Select(groups, groups.Data, row);
				Person.Click(groups, "DeleteButton");
				// Deleting the added row must bring the count back to its value before the add.
				Assert.Equal(before, groups.Data.Count);
			}
		}
	
		/// <summary>
		/// A linear search by login that returns null when no user has that login; the tests use
		/// the null to prove a user was not saved.
		/// </summary>
		static User UserOf(UserBrowser users, string login)
		{
			foreach (User user in users.UserList.AllUsers)
				if (user.LoginName.Value == login)
					return user;
			return null;
		}

		static UserBrowser SelectUser(Panel dockSite, string login)
		{
			UserBrowser users = Person.Find<UserBrowser>(Launch(dockSite).TabPages[0]);
			// Clearing the grid first leaves the chosen user as the only selection, so the Edit,
			// Copy and Summary buttons act on that user.
			users.UserList.Grid.ClearSelection();
			users.UserList.SelectUser = UserOf(users, login);
			return users;
		}

		[Fact]
		public void UserIsEditedWithExpiryAndPassword()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				UserBrowser users = SelectUser(dockSite, "JDOE");
				DateTime expiry = new DateTime(2030, 6, 30);
				InDetails(host, delegate { Person.Click(users, "EditButton"); }, delegate(Form form)
				{
					Assert.Equal(3, Person.Field<TabControl>(form, "PageTabs").TabPages.Count);
					UserEditor editor = Person.Find<UserEditor>(form);
					Type(editor, "TextUserName", "Jane Doe-Smith");
					Type(editor, "TextPassword", "n3w");
					Type(editor, "TextConfirmPassword", "n3w");
					ZenvitiaDateTimePicker date = Person.Field<ZenvitiaDateTimePicker>(editor, "DateExpiration");
					date.SafeBind = expiry;
					// SafeBind alone does not reach the data, so the picker's first binding is
					// written explicitly, just as Type does for text boxes.
					date.DataBindings[0].WriteValue();
					Person.Click(editor, "SaveButton");
					// After Save, every page must report CanClose, meaning no changes are still
					// pending.
					foreach (AdminPage page in Pages(form))
						Assert.True(page.CanClose, "\"" + page.Caption + "\" still has changes after Save");
					// Closing the form writes its fields once more, and then asks about unsaved changes.
					Person.Answers(DialogResult.No);
				});
				// AllUsers is refetched from UserListManager, so the checks read what the server
				// stored, not the list in memory.
				users.UserList.AllUsers = new UserListManager().GetAllUsers();
				User saved = UserOf(users, "JDOE");
				Assert.Equal("Jane Doe-Smith", saved.UserName.Value);
				Assert.Equal(expiry, saved.ExpirationDate.Value.Date);
			}
		}

		[Fact]
		public void HotAddedPersonIsAssociatedWithTheUser()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				UserBrowser users = SelectUser(dockSite, "JDOE");
				// Two watches are armed before the click. The association button opens the people
				// search, whose hot-add button opens the add form, and each watch handles one of
				// these nested forms while the editor's action is still running.
				Watch adding = WhenShown<PeopleHotAddDocklet>(host, delegate(Form form)
				{
					PeopleHotAddDocklet person = Person.Find<PeopleHotAddDocklet>(form);
					Type(person, "FirstNameText", "Grace");
					Type(person, "LastNameText", "Hopper");
					Person.Click(person, "SaveButton");
				});
				Watch searching = WhenShown<PeopleSearchBrowser>(host, delegate(Form form)
				{
					Person.Click(form, "hotAddButton");
				});
				string shown = null;
				InDetails(host, delegate { Person.Click(users, "EditButton"); }, delegate(Form form)
				{
					UserEditor editor = Person.Find<UserEditor>(form);
					Person.Click(editor, "AssociatePersonButton");
					shown = Person.Field<TextBox>(editor, "AssociatedPersonText").Text;
					Person.Click(editor, "SaveButton");
					// Closing the form writes its fields once more, and then asks about unsaved changes.
					Person.Answers(DialogResult.No);
				});
				// InDialog rethrows only its own watch's failure, so the nested forms' failures
				// are checked here.
				Assert.Null(searching.Failure);
				Assert.Null(adding.Failure);
				// The associated text shows the surname, a comma, then the given name.
				Assert.Equal("Hopper, Grace", shown);
				users.UserList.AllUsers = new UserListManager().GetAllUsers();
				Assert.Equal("Hopper, Grace", UserOf(users, "JDOE").UserEntityName.Value);
			}
		}

		[Fact]
		public void UserSummaryOpensForTheSelectedUser()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				UserBrowser users = SelectUser(dockSite, "JDOE");
				int shown = 0;
				InDialog<UserSummaryDocklet>(host, delegate { Person.Click(users, "SummaryButton"); }, delegate(Form form)
				{
					shown = Person.Find<UserSummaryDocklet>(form).User_id;
				});
				Assert.Equal(UserOf(users, "JDOE").User_id.Value, shown);
			}
		}

		[Fact]
		public void AUserWithoutALoginNameIsRefusedAndTheListStaysWhole()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				UserBrowser users = Person.Find<UserBrowser>(Launch(dockSite).TabPages[0]);
				int count = users.UserList.AllUsers.Count;
				string status = null;
				InDetails(host, delegate { Person.Click(users, "NewButton"); }, delegate(Form form)
				{
					Person.Click(Person.Find<UserEditor>(form), "SaveButton");
					// The status is read while the form is still open, since WhenShown closes it
					// once act returns.
					status = Person.Field<Label>(form, "StatusLabel").Text;
					Person.Answers(DialogResult.No);	// the unsaved new user is dropped on close
				});
				// The server's error reaches the status label behind the "Problem saving data: "
				// prefix.
				Assert.Equal("Problem saving data: Cannot insert the value NULL into column LOGINNAME, table USERS", status);
				// The refused save must not add an entry to the list.
				Assert.Equal(count, users.UserList.AllUsers.Count);
			}
		}

		[Fact]
		public void PasswordsThatDoNotMatchAreRefused()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				UserBrowser users = Person.Find<UserBrowser>(Launch(dockSite).TabPages[0]);
				System.Collections.Generic.List<string> seen = null;
				InDetails(host, delegate { Person.Click(users, "NewButton"); }, delegate(Form form)
				{
					UserEditor editor = Person.Find<UserEditor>(form);
					Type(editor, "TextLoginName", "TYPO");
					Type(editor, "TextPassword", "one");
					Type(editor, "TextConfirmPassword", "two");
					// Answers is set before Save, so the mismatch message box gets OK. The list it
					// returns collects the message texts shown.
					seen = Person.Answers(DialogResult.OK);
					Person.Click(editor, "SaveButton");
				});
				Assert.Equal(new[] { "Passwords do not match - please check your password." }, seen);
				// Nothing may be stored under the typed login.
				Assert.Null(UserOf(users, "TYPO"));
			}
		}

		[Fact]
		public void UserCopyOpensANewUserFromTheSelectedOne()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				UserBrowser users = SelectUser(dockSite, "JDOE");
				int jdoe = UserOf(users, "JDOE").User_id.Value;
				// The copy dialog opens the user editor after OK, so this watch is armed first. It
				// checks that the editor is filled from the dialog and carries the source user's
				// id in UserIdToCopy.
				Watch editing = WhenShown<UserEditor>(host, delegate(Form form)
				{
					UserEditor editor = Person.Find<UserEditor>(form);
					Assert.Equal(jdoe, ((User)editor.Data).UserIdToCopy.Value);
					Assert.Equal("Copy of Jane", Person.Field<TextBox>(editor, "TextUserName").Text);
					Assert.Equal("JCOPY", Person.Field<TextBox>(editor, "TextLoginName").Text);
					Person.Click(editor, "SaveButton");
				});
				InDialog<UserCopy>(host, delegate { Person.Click(users, "CopyButton"); }, delegate(Form dialog)
				{
					Person.Field<TextBox>(dialog, "UserNameText").Text = "Copy of Jane";
					Person.Field<TextBox>(dialog, "LoginNameText").Text = "JCOPY";
					Person.Field<Button>(dialog, "OkButton").PerformClick();
				});
				Assert.Null(editing.Failure);
				// The copy is a member of the groups of the user it was copied from.
				IExtBindingList groups = new DataFactory().GetItems(AdminTemplates.GetUserGroupTemplate(), null,
					"user_id$" + SearchCondition.equals + "$" + UserOf(users, "JCOPY").User_id.Value, true);
				// The search condition takes the form field$operator$value, here matching the new
				// user's id among the membership rows.
				Assert.NotEmpty(groups);

				// A plain new user made afterwards is no copy.
				InDetails(host, delegate { Person.Click(users, "NewButton"); }, delegate(Form form)
				{
					UserEditor editor = Person.Find<UserEditor>(form);
					// UserIdToCopy must be null again, so the earlier copy leaves no trace in a
					// new user.
					Assert.True(((User)editor.Data).UserIdToCopy.IsNull);
					Type(editor, "TextLoginName", "JPLAIN");
					Person.Click(editor, "SaveButton");
				});
				// The plain user must have no membership rows at all.
				Assert.Empty(new DataFactory().GetItems(AdminTemplates.GetUserGroupTemplate(), null,
					"user_id$" + SearchCondition.equals + "$" + UserOf(users, "JPLAIN").User_id.Value, true));
			}
		}

		[Fact]
		public void GroupIsCopiedWithItsUsersAndDeletedWithThem()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				GroupBrowser groups = ShowGroups(dockSite);
				Person.Select(groups, groups.Data, 0);
				string source = ((Group)groups.Data[0]).Description.Value;
				InDialog<GroupCopyDialog>(host, delegate { Person.Click(groups, "CopyButton"); }, delegate(Form dialog)
				{
					Person.Field<TextBox>(dialog, "DescriptionText").Text = "Copy of " + source;
					// Checking CopyUsersCheckBox asks for the source group's memberships to be
					// copied along.
					Person.Field<CheckBox>(dialog, "CopyUsersCheckBox").Checked = true;
					Person.Click(dialog, "OkButton");
				});
				Group copy = null;
				foreach (Group group in groups.Data)
					if (group.Description.Value == "Copy of " + source)
						copy = group;
				Assert.NotNull(copy);
				// The condition is built once and reused, so the same query checks the memberships
				// before and after the delete.
				string condition = "groups_id$" + SearchCondition.equals + "$" + copy.Groups_id.Value;
				Assert.NotEmpty(new DataFactory().GetItems(AdminTemplates.GetUserGroupTemplate(), null, condition, true));

				// A deleted group takes its memberships along: its users no longer inherit its access.
				Person.Select(groups, groups.Data, groups.Data.IndexOf(copy));
				Person.Click(groups, "DeleteButton");
				Assert.Empty(new DataFactory().GetItems(AdminTemplates.GetUserGroupTemplate(), null, condition, true));
			}
		}

		[Fact]
		public void GroupMembershipIncludesAUser()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				GroupBrowser groups = ShowGroups(dockSite);
				Person.Select(groups, groups.Data, 0);
				int groupsId = ((Group)groups.Data[0]).Groups_id.Value;
				InDetails(host, delegate { Person.Click(groups, "EditButton"); }, delegate(Form form)
				{
					TabControl tabs = Person.Field<TabControl>(form, "PageTabs");
					// Tab 1 holds the membership docklet. DoEvents lets it load before the docklet
					// is looked up.
					tabs.SelectedIndex = 1;
					Application.DoEvents();
					GroupMembershipDocklet members = Person.Find<GroupMembershipDocklet>(form);
					Assert.NotEmpty(members.Excluded.AllUsers);
					// Selecting all excluded users and pressing include must empty the excluded
					// list.
					members.Excluded.Grid.SelectAll();
					Person.Click(members, "includeButton");
					Assert.Empty(members.Excluded.AllUsers);
					Person.Click(members, "SaveButton");
				});
				IExtBindingList rows = new DataFactory().GetItems(AdminTemplates.GetUserGroupTemplate(), null,
					"groups_id$" + SearchCondition.equals + "$" + groupsId, true);
				// After the save every user is a member, so the group's membership rows equal the
				// total user count.
				Assert.Equal(new UserListManager().GetAllUsers().Count, rows.Count);
			}
		}
	
		[Fact]
		public void GroupSummaryOpensForTheSelectedGroup()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				GroupBrowser groups = ShowGroups(dockSite);
				Person.Select(groups, groups.Data, 0);
				int groupsId = ((Group)groups.Data[0]).Groups_id.Value;
				int shown = 0;
				InDialog<GroupSummaryDocklet>(host, delegate { Person.Click(groups, "SummaryButton"); }, delegate(Form form)
				{
					shown = Person.Find<GroupSummaryDocklet>(form).Groups_id;
				});
				Assert.Equal(groupsId, shown);
			}
		}
	}
}
