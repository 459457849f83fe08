/*
 * Checks rules of the Users/Groups module without launching its main docklet. Covered are
 * user-list filtering over users built in memory, the copy dialogs' refusal of empty names, and
 * the refusal to delete a group that was never saved. Each test signs in through Person first.
 * Message boxes in the dialog test are answered by a DialogDriver that records their text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.Account;
using Caldalix.Suite.Data;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>The rules the Users/Groups jobs rest on.</summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		public RuleTests(ServerFixture server)
		{
			Person.SignIn(server);
		}

		/// <summary>
		/// Inactive takes the flag as text; the tests pass "F", "t" and null.
		/// </summary>
		static User NewUser(string login, string name, string inactive)
		{
			User user = new User();
			user.LoginName = login;
			user.UserName = name;
			user.Inactive = inactive;
			return user;
		}

		static UserListControl ListOf(params User[] users)
		{
			UserListControl control = new UserListControl();
			IExtBindingList all = new BindingList();
			foreach (User user in users)
				all.Add(user);
			// The manager is attached before AllUsers is set, so the list is first filled with it
			// already in place.
			new UserListManager().Attach(control);
			control.AllUsers = all;
			return control;
		}

		[Fact]
		public void InactiveUsersAreHiddenUntilAskedFor()
		{
			UserListControl list = ListOf(NewUser("SYSTEM", "System", "F"), NewUser("OLD", "Old Timer", "t"), NewUser("AB", null, null));
			// One of the three users is hidden while the inactive box is unchecked, and checking
			// the box shows all three.
			Assert.Equal(2, list.FilteredUsers.Count);
			list.showInactiveCheck.Checked = true;
			Assert.Equal(3, list.FilteredUsers.Count);
		}

		[Fact]
		public void SearchMatchesLoginOrNameStartOrAWordInTheName()
		{
			UserListControl list = ListOf(NewUser("JDOE", "Jane Doe", "F"), NewUser("MSMITH", "Mary Smith", "F"), NewUser("BOB", null, "F"));
			// "sMi" finds MSMITH through a word of the name regardless of case, and "jd" finds
			// JDOE through the start of its login; AllUsers is reassigned each time to filter
			// again.
			Person.Find<Caldalix.UI.ZenvitiaHintTextBox>(list).Text = "sMi";
			list.AllUsers = list.AllUsers;
			Assert.Equal("MSMITH", ((User)Assert.Single(list.FilteredUsers)).LoginName.Value);
			Person.Find<Caldalix.UI.ZenvitiaHintTextBox>(list).Text = "jd";
			list.AllUsers = list.AllUsers;
			Assert.Equal("JDOE", ((User)Assert.Single(list.FilteredUsers)).LoginName.Value);
		}

		/// <summary>Shows the dialog, presses OK with nothing typed in, then Cancel; what ShowDialog gave back.</summary>
		static DialogResult OkThenCancel(Form dialog)
		{
			dialog.Shown += delegate
			{
				// BeginInvoke defers the clicks until Shown has returned and the modal loop is
				// running.
				dialog.BeginInvoke(new MethodInvoker(delegate
				{
					// OK with empty fields raises message boxes, which the driver records and
					// closes; Cancel then ends ShowDialog with Cancel.
					Person.Field<Button>(dialog, "OkButton").PerformClick();
					Person.Field<Button>(dialog, "CancelButton2").PerformClick();
				}));
			};
			using (dialog)
				return dialog.ShowDialog();
		}

		[Fact]
		public void CopyDialogsRefuseAnEmptyName()
		{
			List<string> said = new List<string>();
			using (new DialogDriver(delegate(Form form)
			{
				// Only message boxes are handled, whether the library's own or a form of type
				// MessageBoxForm; any other form is left to run.
				if (!(form is Caldalix.UI.ZenvitiaMessageBox) && form.GetType().Name != "MessageBoxForm")
					return false;
				said.Add(DialogDriver.TextOf(form));
				form.Close();
				return true;
			}))
			{
				Assert.Equal(DialogResult.Cancel, OkThenCancel(new UserCopy()));
				Assert.Equal(DialogResult.Cancel, OkThenCancel(new GroupCopyDialog()));
			}
			// One OK on UserCopy gives two messages, the user name first and then the login name.
			// GroupCopyDialog adds one message, about the description.
			Assert.Equal(3, said.Count);
			Assert.Contains("Please enter a User name for the new user.", said[0]);
			Assert.Contains("Please enter a Login name for the new user.", said[1]);
			Assert.Contains("Please enter a Description for the new groups account.", said[2]);
		}

		[Fact]
		public void AnUnsavedGroupIsNotDeleted()
		{
			AccountManager manager = new AccountManager(new AccountModule());
			DeleteEventArgs args = new DeleteEventArgs();
			// An item freshly created from the template has never been saved, so DeleteGroup must
			// cancel and explain why in Status.
			args.Data = new DataFactory().CreateItem(AdminTemplates.GetGroupTemplate());
			manager.DeleteGroup(this, args);
			Assert.True(args.Cancel);
			Assert.Equal("You must select a group to delete", args.Status);
		}
	}
}
