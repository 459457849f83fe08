/*
 * Checks the rules behind the authentication jobs: how Authentication.Initialize fills settings
 * from a response that lacks some items, and that a test connection with Kerberos switched on also
 * depends on the Kerberos domain controller.
 */
using System.Xml;
using Caldalix.Tests;
using Xunit;

namespace Caldalix.Suite.Admin.Authentication.Tests
{
	/// <summary>The rules the authentication jobs rest on.</summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		public RuleTests(ServerFixture server)
		{
			AuthenticationScreen.SignIn(server);
		}

		[Fact]
		public void AbsentFlagsReadFalseAbsentTextNullAndAPasswordStoredUnencryptedAsItIs()
		{
			XmlDocument document = new XmlDocument();
			// The response carries only LDAP_SERVER and LDAP_PASSWORD rows; every other setting is
			// absent.
			document.LoadXml("<RESPONSE><LDAP_SERVER><ROW><STRINGVALUE>dc1</STRINGVALUE></ROW></LDAP_SERVER>"
				+ "<LDAP_PASSWORD><ROW><STRINGVALUE>plain</STRINGVALUE></ROW></LDAP_PASSWORD></RESPONSE>");
			Authentication authentication = new Authentication();
			authentication.Initialize(document);

			// An absent on/off flag comes back as a false value, not as null.
			Assert.False(authentication.LdapIntegrationOnOff.IsNull);
			Assert.False(authentication.LdapIntegrationOnOff.IsTrue);
			Assert.Equal("dc1", authentication.LdapServer.Value);
			Assert.True(authentication.LdapUserName.IsNull);
			// A password given as plain text comes back unchanged.
			Assert.Equal("plain", authentication.LdapPassword.Value);
		}

		[Fact]
		public void WithKerberosTheTestAlsoChecksTheKerberosDomainAndController()
		{
			using (AuthenticationScreen screen = new AuthenticationScreen())
			{
				screen.Check("ldapIntegrationCheck", true);
				screen.Type("ldapServerText", "ad.example.test");
				screen.Check("microsoftADKerberosCheck", true);
				screen.Type("microsoftADKerberosDomainText", "EXAMPLE.TEST");
				screen.Type("microsoftADKerberosDCText", "dc1.example.test");
				screen.Press("SaveButton");
				// Saving with the Kerberos box checked turns KerberosEncryption on.
				Assert.True(screen.Page.KerberosEncryption);
				Assert.Contains("Test Connection Successful!", screen.Messages("ldapTestLdapButton")[0]);

				// Only the domain controller changes, unsaved, and the test press then fails.
				screen.Type("microsoftADKerberosDCText", "dc2.example.test");
				Assert.Contains("Unable to connect to the LDAP Server", screen.Messages("ldapTestLdapButton")[0]);
			}
		}
	}
}
