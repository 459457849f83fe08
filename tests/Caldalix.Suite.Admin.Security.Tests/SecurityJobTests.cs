/*
 * Checks the Security Settings module end to end. Launching it from its toolbar object into a dock
 * panel must give a two-page tab control, holding the password rules and the attribute tree. The
 * password page must write its rules on Save. Each test signs in first, and the save test reads
 * the result through a new manager.
 */
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.UI;
using Caldalix.Suite.Admin.Security;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>
	/// The jobs of the Security Settings module, through its own classes as SecurityModule and
	/// SecurityManager join them, against the server stand-in (stubs/server).
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class SecurityJobTests
	{
		public SecurityJobTests(ServerFixture server)
		{
			Person.SignIn(server);
		}

		[Fact]
		public void SecuritySettingsButtonLaunchesPasswordAndAttributePages()
		{
			Panel dockSite;
			using (Form host = Person.DockSiteHost(out dockSite))
			{
				SecurityModule module = new SecurityModule();
				Assert.Equal("Security Settings", ((ISMToolBarObject)module).Description);

				// Launch must report that it took the dock site; DoEvents lets the pages build
				// before they are inspected.
				Assert.True(((ISMToolBarObject)module).Launch(dockSite));
				Application.DoEvents();

				ModuleMainDocklet docklet = Assert.IsType<ModuleMainDocklet>(dockSite.Controls[0]);
				TabControl tabs = Person.Field<TabControl>(docklet, "PageTabs");
				Assert.Equal(2, tabs.TabPages.Count);
				Assert.NotNull(Person.Find<PasswordSettingsDocklet>(tabs.TabPages[0]));
				SecurityAttributeBrowser browser = Person.Find<SecurityAttributeBrowser>(tabs.TabPages[1]);
				TreeView tree = Person.Find<TreeView>(browser);
				Assert.Equal("Galsator Suite", tree.Nodes[0].Text);
				Assert.Equal(2, tree.Nodes[0].Nodes.Count);
			}
		}

		[Fact]
		public void PasswordSettingsAreSavedAndReadBack()
		{
			PasswordSettingsDocklet page = (PasswordSettingsDocklet)new PasswordSecurityManager().InitUI();
			PasswordSecurity rules = (PasswordSecurity)page.Data;
			Assert.Equal(6, rules.MinLength.Value);
			using (Form host = new Form())
			{
				page.Dock = DockStyle.Fill;
				host.Controls.Add(page);
				host.Show();
				// The rules are changed on the page's bound data item, not through its controls,
				// and then saved.
				rules.MinLength = 9;
				rules.LockoutAfter = 3;
				rules.RequireNumeric = true;

				Person.Click(page, "SaveButton");
			}

			PasswordSecurity read = (PasswordSecurity)((PasswordSettingsDocklet)new PasswordSecurityManager().InitUI()).Data;
			Assert.Equal(9, read.MinLength.Value);
			Assert.Equal(3, read.LockoutAfter.Value);
			Assert.True(read.RequireNumeric.IsTrue);
			// ForceExpiration was left alone, so it must come back false.
			Assert.False(read.ForceExpiration.IsTrue);
		}
	}
}
