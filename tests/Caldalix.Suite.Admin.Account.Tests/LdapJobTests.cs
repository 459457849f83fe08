/*
 * Turns on the LDAP integration system setting, opens a new user in the user editor, and picks the
 * second row of the LDAP user list. It then checks that the editor's User received that row's
 * distinguished name. The finally block writes the setting back to false, so later tests in the
 * collection run with LDAP off even if this one fails.
 */
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.Account;
using Caldalix.Suite.Data;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>The LDAP user list of the user editor, with LDAP integration on in the authentication settings.</summary>
	[Collection(ServerFixture.Collection)]
	public class LdapJobTests
	{
		public LdapJobTests(ServerFixture server)
		{
			Person.SignIn(server);
		}

		[Fact]
		public void LdapUserListSetsTheDistinguishedName()
		{
			new SystemSettingServer().Put("LDAP INTEGRATION ON/OFF", "true");
			try
			{
				Panel dockSite;
				using (Form host = Person.DockSiteHost(out dockSite))
				{
					AccountModule module = new AccountModule();
					Assert.True(((Caldalix.UI.ISMToolBarObject)module).Launch(dockSite));
					Application.DoEvents();
					UserBrowser users = Person.Find<UserBrowser>(dockSite);
					string picked = null;
					// The LDAP list opens from inside the editor, so its watch is armed before
					// InDialog. It expects two rows and selects the second.
					JobTests.Watch listing = JobTests.WhenShown<LDAPUserListBrowser>(host, delegate(Form form)
					{
						DataGridView list = Person.Field<DataGridView>(form, "ListView");
						Assert.Equal(2, list.Rows.Count);
						list.Rows[1].Selected = true;
						Person.Click(form, "SelectButton");
					});
					JobTests.InDialog<UserEditor>(host, delegate { Person.Click(users, "NewButton"); }, delegate(Form form)
					{
						UserEditor editor = Person.Find<UserEditor>(form);
						Person.Click(editor, "ldapUserListButton");
						// Read after the list form returns, so it holds what SelectButton wrote
						// into the editor's data.
						picked = ((User)editor.Data).DistinguishedName.Value;
					});
					Assert.Null(listing.Failure);
					Assert.Equal("CN=Mary Smith,OU=Legal,DC=caldalix,DC=test", picked);
				}
			}
			finally
			{
				new SystemSettingServer().Put("LDAP INTEGRATION ON/OFF", "false");
			}
		}
	}
}
