/*
 * Drives each job of the authentication settings page end to end and checks both what the page
 * shows and what lands in the server's data file. Each test opens an AuthenticationScreen, plays
 * the user through Check, Type, Press or Messages, and reads the result back through the page, its
 * status line or AuthenticationScreen.Stored. Every test runs after the constructor has signed in
 * against the shared ServerFixture, and xUnit runs the tests of the one named collection one after
 * another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.Authentication.Tests
{
	/// <summary>
	/// The jobs of the Authentication button against the server stand-in, each through the
	/// module's own classes as AuthenticationManager joins them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		private readonly ServerFixture server;

		public JobTests(ServerFixture server)
		{
			this.server = server;
			// xUnit builds a new instance for every test, so this sign-in runs again before each
			// one.
			AuthenticationScreen.SignIn(server);
		}

		[Fact]
		public void ThePluginListNamesTheModuleAndItsButtonOpensTheSettingsPageWithTheServersUsers()
		{
			new HostManager().Initialize();
			// Looks up the plugin entry keyed by the module's full type name, so a missing entry
			// fails the test here.
			ConfigSection section = PluginConfigurator.GetInstance().GetConfigSection(SuiteConstants.SUITE_PLUGINS, typeof(AuthenticationModule).FullName);
			Assert.Equal("Caldalix.Suite.Admin.Authentication", section.Assembly);
			// The module is built from the type and assembly the entry names, joined with a comma;
			// the cast throws if that type is not a BaseAdminModule.
			BaseAdminModule module = (BaseAdminModule)Activator.CreateInstance(ZenvitiaType.GetType(section.Name + "," + section.Assembly));
			Assert.True(module.IsAvailable);
			Assert.Equal("Authentication", ((ISMToolBarObject)module).Caption);
			Assert.NotNull(((AuthenticationModule)module).Icon);

			using (AuthenticationScreen screen = new AuthenticationScreen((AuthenticationModule)module))
			{
				IList users = screen.Page.LdapDefaultUserProfiles;
				// The first profile in the list is the shared NoneUser instance itself, not an
				// equal copy, which is why Assert.Same is used.
				Assert.Same(AuthenticationManager.NoneUser, users[0]);
				// IsNull is checked first so that Value is never read on a user without a login
				// name.
				Assert.Contains(users.Cast<User>(), u => !u.LoginName.IsNull && u.LoginName.Value == ServerFixture.Login);
			}
		}

		[Fact]
		public void SaveStoresTheSettingsWithThePasswordEncryptedAndTheReopenedPageShowsThem()
		{
			using (AuthenticationScreen screen = new AuthenticationScreen())
			{
				screen.Check("ldapIntegrationCheck", true);
				screen.Type("ldapServerText", "ldap.example.test");
				screen.Type("ldapPasswordText", "s3cret");
				screen.Check("siteminderCheck", true);
				screen.Type("siteminderURLText", "http://sso.example.test/login");
				screen.Type("samlSPUserAttributesText", "mail;uid");
				// Check and Type push each value through the box's bindings first, so Save sees
				// every field set above.
				screen.Press("SaveButton");
				Assert.Equal("Data saved", screen.Status);
			}
			// Read outside the using block, from the data file rather than the page, so these
			// asserts check what was stored.
			Assert.Equal("True", AuthenticationScreen.Stored(server, "LDAP INTEGRATION ON/OFF"));
			// The stored password must differ from the typed "s3cret"; only this inequality is
			// checked, not a particular stored form.
			Assert.NotEqual("s3cret", AuthenticationScreen.Stored(server, "LDAP PASSWORD"));
			Assert.Equal("mail;uid", AuthenticationScreen.Stored(server, "SAML SSO SP USER ATTRIBUTES"));

			// A second, freshly launched screen reads everything back, which shows the settings
			// were loaded again rather than held in memory.
			using (AuthenticationScreen screen = new AuthenticationScreen())
			{
				Assert.True(screen.Control<CheckBox>("ldapIntegrationCheck").Checked);
				Assert.Equal("ldap.example.test", screen.Control<TextBox>("ldapServerText").Text);
				// The page shows the password as typed, even though the file holds a different
				// value.
				Assert.Equal("s3cret", screen.Control<TextBox>("ldapPasswordText").Text);
				Assert.Equal("http://sso.example.test/login", screen.Control<TextBox>("siteminderURLText").Text);
				Assert.Equal("mail;uid", screen.Control<TextBox>("samlSPUserAttributesText").Text);
			}
		}

		[Fact]
		public void TestConnectionReportsSuccessForTheSavedSettingsAndFailureForOthers()
		{
			using (AuthenticationScreen screen = new AuthenticationScreen())
			{
				screen.Check("ldapIntegrationCheck", true);
				screen.Type("ldapServerText", "dc.example.test");
				screen.Type("ldapUserNameText", "binder");
				screen.Type("ldapPasswordText", "pw");
				// The bind settings are saved before the first test press.
				screen.Press("SaveButton");

				// Messages presses the button, answers each message box with OK and returns their
				// texts; index 0 is the first box shown.
				Assert.Contains("Test Connection Successful!", screen.Messages("ldapTestLdapButton")[0]);
				// The user name is changed but not saved, and the next test press then reports
				// that it cannot connect.
				screen.Type("ldapUserNameText", "someone");
				Assert.Contains("Unable to connect to the LDAP Server", screen.Messages("ldapTestLdapButton")[0]);
			}
		}

		[Fact]
		public void AnEmptyRequiredSamlFieldIsRefusedAndNothingIsSaved()
		{
			using (AuthenticationScreen screen = new AuthenticationScreen())
			{
				// Field reaches the page's tab control by its field name; the third tab is
				// selected before the SAML box is checked.
				AuthenticationScreen.Field<ZenvitiaTabControl>(screen.Page, "tabControl").SelectedIndex = 2;
				screen.Check("samlCheck", true);
				screen.Type("samlSPEntityIDText", "");
				screen.Type("samlSPConsumerServiceBaseURLText", "https://sp.example.test/");
				screen.Press("SaveButton");

				// An empty SP entity ID stops the save: the status line reads "Validation
				// failed!".
				Assert.Equal("Validation failed!", screen.Status);
				// The required-field ErrorProvider marks the emptied box itself with "Empty
				// value.".
				Assert.Equal("Empty value.", AuthenticationScreen.Field<ErrorProvider>(screen.Page, "requiredFieldErrorProvider").GetError(screen.Control<TextBox>("samlSPEntityIDText")));
				// The consumer URL typed alongside it is not in the data file, so none of the form
				// was written.
				Assert.NotEqual("https://sp.example.test/", AuthenticationScreen.Stored(server, "SAML SSO SP CONSUMER SERVICE BASE URL"));
			}
		}

		[Fact]
		public void GenerateMetadataNeedsTheSavedSpSettingsThenTheServerMakesIt()
		{
			using (AuthenticationScreen screen = new AuthenticationScreen())
			{
				AuthenticationScreen.Field<ZenvitiaTabControl>(screen.Page, "tabControl").SelectedIndex = 2;
				screen.Check("samlCheck", true);
				// Before any SP settings are saved, the generate button reports an error in its
				// first message box.
				Assert.Contains("Error creating SP metadata XML file", screen.Messages("SPGeneratorButton")[0]);

				screen.Type("samlSPEntityIDText", "urn:example:sp");
				screen.Type("samlSPConsumerServiceBaseURLText", "https://sp.example.test/acs");
				screen.Type("samlSPCNText", "sp.example.test");
				screen.Type("samlSPUserAttributesText", "mail");
				// Entity ID, consumer URL, CN and user attributes are saved before the second try.
				screen.Press("SaveButton");
				Assert.Equal("Data saved", screen.Status);
				Assert.Contains("SP metadata XML file created successfully", screen.Messages("SPGeneratorButton")[0]);
			}
			// The Replace turns &quot; back into quotes so that the generated entityID attribute
			// can be matched as written.
			Assert.Contains("entityID=\"urn:example:sp\"", System.IO.File.ReadAllText(server.DataFile).Replace("&quot;", "\""));
		}

		[Fact]
		public void AnIdpFileTheServerRefusesShowsItsRefusalAndAGoodOneImports()
		{
			// One temp file is rewritten between the two imports.
			string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "idp-metadata.xml");
			// The folder named by the stored CUSTOM FOLDER ROOT setting is created before any
			// import runs.
			System.IO.Directory.CreateDirectory(AuthenticationScreen.Stored(server, "CUSTOM FOLDER ROOT"));
			using (AuthenticationScreen screen = new AuthenticationScreen())
			{
				AuthenticationScreen.Field<ZenvitiaTabControl>(screen.Page, "tabControl").SelectedIndex = 2;
				screen.Check("samlCheck", true);
				System.IO.File.WriteAllText(file, "no metadata");
				// Given a file, Messages types its path into the open-file dialog before answering
				// the message boxes; text that is no metadata gets the server's read error back.
				Assert.Contains("Error while importing the IDP metadata file: The metadata file could not be read", screen.Messages("XMLImportButton", file)[0]);
				System.IO.File.WriteAllText(file, "<EntityDescriptor entityID=\"urn:example:idp\"/>");
				// A minimal EntityDescriptor with an entityID is enough for the import to succeed.
				Assert.Contains("XML Imported successfully", screen.Messages("XMLImportButton", file)[0]);
			}
		}
	}
}
