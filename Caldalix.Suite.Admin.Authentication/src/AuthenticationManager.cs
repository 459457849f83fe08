/*
 * Loads the authentication settings from the admin server, shows them on a docklet page, and
 * writes them back when the user saves. The constructor fills one Authentication object from the
 * "authenticationsettingsview" response, and AddPages then binds that same object as the docklet's
 * Data, so the page and the save handler share it. Saving reads every setting from that object and
 * posts them with "authenticationsettingsupdate". Testing instead reads the docklet's current
 * field values, sends an LDAP test command and reports the outcome in a message box.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;
using Caldalix.UI;
using Caldalix.Suite.Admin;
using System.Drawing;

namespace Caldalix.Suite.Admin.Authentication
{
  public class AuthenticationManager: SMModuleManager
	{
    /// <summary>
    /// A single shared "&lt;None&gt;" user, created in the static constructor; other code
    /// recognises it by reference, not by its field values.
    /// </summary>
    public static readonly User NoneUser;
    private Authentication authentication;
    private AuthenticationDocklet authenticationDocklet;
    private AuthenticationModule module;

    static AuthenticationManager()
    {
      DataFactory dpf = new DataFactory();
      NoneUser = (User)dpf.CreateItem (AdminTemplates.GetUserTemplate());
      NoneUser.UserName = "<None>";
    }

    /// <summary>
    /// Returns the server's user list with NoneUser inserted at index 0, so the first entry of the
    /// profile list is always the "&lt;None&gt;" choice.
    /// </summary>
    private static IList GetUsers()
    {
      DataFactory dpf = new DataFactory();
      IList users = dpf.GetItems (AdminTemplates.GetUserTemplate(), false);
      users.Insert (0, NoneUser);
      return users;
    }

    public AuthenticationManager( AuthenticationModule module ) : base (module)
		{
      this.authentication = new Authentication();
      this.module = module;
			InitializeAuthentication();
		}

		/// <summary>
		/// The profile list shows each user's DisplayName and uses LoginName as the stored value.
		/// The page is bound to the object that InitializeAuthentication already filled.
		/// </summary>
		protected override void AddPages()
		{
      this.authenticationDocklet = new AuthenticationDocklet();
      this.authenticationDocklet.LdapDefaultUserProfiles = GetUsers();
      this.authenticationDocklet.LdapDefaultUserProfilesDisplayMember = "DisplayName";
      this.authenticationDocklet.LdapDefaultUserProfilesValueMember = "LoginName";
      this.authenticationDocklet.Data = authentication;
      this.authenticationDocklet.OnSave += new EventHandler<SaveEventArgs> (this.authenticationDocklet_Save);
      this.authenticationDocklet.CustomizeLdapDefaultUserProfile += new EventHandler<ZenvitiaCustomizeItemEventArgs> (authenticationDocklet_CustomizeLdapDefaultUserProfile);
      this.authenticationDocklet.Test += new EventHandler (this.authenticationDocklet_Test);
      this.mainDocklet.AddPage (this.authenticationDocklet);
		}

    /// <summary>
    /// e.Index points into the same list assigned in AddPages, and the check is a reference
    /// comparison. Only the NoneUser row, at index 0, is drawn in italics.
    /// </summary>
    private void authenticationDocklet_CustomizeLdapDefaultUserProfile (object sender, ZenvitiaCustomizeItemEventArgs e)
    {
      if (this.authenticationDocklet.LdapDefaultUserProfiles [e.Index] == NoneUser)
      {
        e.FontStyle = FontStyle.Italic;
      }
    }

    /// <summary>
    /// Each text setting is sent as null when unset and as its value otherwise. On/off settings are
    /// sent as the text of IsTrue, which is "True" or "False".
    /// </summary>
    private void authenticationDocklet_Save (object sender, SaveEventArgs e)
    {
  		ServerLogicExecutor exec = new ServerLogicExecutor();

      exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
      exec.ServerCommand = "authenticationsettingsupdate";

      // Using IsTrue here means an unset LDAP integration flag is sent as "False", not as null.
      exec.AddServerParam ("LDAP INTEGRATION ON/OFF", this.authentication.LdapIntegrationOnOff.IsTrue.ToString());
      if (this.authentication.LdapServer.IsNull) 
        exec.AddServerParam ("LDAP SERVER", (string)null);
      else
        exec.AddServerParam ("LDAP SERVER", this.authentication.LdapServer.Value);

      if (this.authentication.LdapUserName.IsNull) 
        exec.AddServerParam ("LDAP USERNAME", (string)null);
      else
        exec.AddServerParam ("LDAP USERNAME", this.authentication.LdapUserName.Value);

      if (this.authentication.LdapPassword.IsNull) 
        exec.AddServerParam ("LDAP PASSWORD", (string)null);
      else
        exec.AddServerParam ("LDAP PASSWORD", NORLANIACryptRC4MD5.EncryptString (this.authentication.LdapPassword.Value, "<ldap-password-key>"));

      if (this.authentication.LdapDomain.IsNull) 
        exec.AddServerParam ("LDAP DOMAIN", (string)null);
      else
        exec.AddServerParam ("LDAP DOMAIN", this.authentication.LdapDomain.Value);

      if (this.authentication.LdapUserDomain.IsNull) 
        exec.AddServerParam ("LDAP USER DOMAIN", (string)null);
      else
        exec.AddServerParam ("LDAP USER DOMAIN", this.authentication.LdapUserDomain.Value);

      if (this.authentication.LdapKerberosDomain.IsNull) 
        exec.AddServerParam ("LDAP KERBEROS DOMAIN", (string)null);
      else
        exec.AddServerParam ("LDAP KERBEROS DOMAIN", this.authentication.LdapKerberosDomain.Value);

      if (this.authentication.LdapKerberosDC.IsNull) 
        exec.AddServerParam ("LDAP KERBEROS DC", (string)null);
      else 
        exec.AddServerParam ("LDAP KERBEROS DC", this.authentication.LdapKerberosDC.Value);

      if (this.authentication.LdapServerType.IsNull) 
        exec.AddServerParam ("LDAP SERVER TYPE", (string)null);
      else
        exec.AddServerParam ("LDAP SERVER TYPE", this.authentication.LdapServerType.Value);

      exec.AddServerParam ("LDAP KERBEROS YES/NO", this.authentication.LdapKerberosYesNo.IsTrue.ToString());
      exec.AddServerParam ("LDAP DIGEST-MD5 YES/NO", this.authentication.LdapDigestMd5YesNo.IsTrue.ToString());

      if (this.authentication.LdapDefaultUserProfile.IsNull) 
        exec.AddServerParam ("LDAP DEFAULT USER PROFILE", (string)null);
      else
        exec.AddServerParam ("LDAP DEFAULT USER PROFILE", this.authentication.LdapDefaultUserProfile.Value);

      if (this.authentication.LdapAccessGroup.IsNull)
        exec.AddServerParam ("LDAP ACCESS GROUP", (string)null);
      else
        exec.AddServerParam ("LDAP ACCESS GROUP", this.authentication.LdapAccessGroup.Value);

      exec.AddServerParam ("SITEMINDER ACTIVATED", this.authentication.SiteMinderIntegrationOnOff.IsTrue.ToString());

      if (this.authentication.SiteMinderHeaderVariable.IsNull)
        exec.AddServerParam("SITEMINDER HEADER VAR", (string)null);
      else
        exec.AddServerParam("SITEMINDER HEADER VAR", this.authentication.SiteMinderHeaderVariable.Value);

      if (this.authentication.SiteMinderURL.IsNull)
        exec.AddServerParam("SITEMINDER URL", (string)null);
      else
        exec.AddServerParam("SITEMINDER URL", this.authentication.SiteMinderURL.Value);

      // SAML SSO settings
      if (this.authentication.SAMLSSOIntegrationOnOff.IsNull)
        exec.AddServerParam("SAML SSO ACTIVATED", (string)null);
      else
        exec.AddServerParam("SAML SSO ACTIVATED", this.authentication.SAMLSSOIntegrationOnOff.IsTrue.ToString());

      if (this.authentication.SAMLSSOSPEntityID.IsNull)
        exec.AddServerParam("SAML SSO SP ENTITY ID", (string)null);
      else
        exec.AddServerParam("SAML SSO SP ENTITY ID", this.authentication.SAMLSSOSPEntityID.Value);

      if (this.authentication.SAMLSSOSPConsumerServiceBaseURL.IsNull)
        exec.AddServerParam("SAML SSO SP CONSUMER SERVICE BASE URL", (string)null);
      else
        exec.AddServerParam("SAML SSO SP CONSUMER SERVICE BASE URL", this.authentication.SAMLSSOSPConsumerServiceBaseURL.Value);

      if (this.authentication.SAMLSSOSPSignedAuthRequest.IsNull)
        exec.AddServerParam("SAML SSO SP SIGNED AUTH REQUEST", (string)null);
      else
        exec.AddServerParam("SAML SSO SP SIGNED AUTH REQUEST", this.authentication.SAMLSSOSPSignedAuthRequest.IsTrue.ToString());

      if (this.authentication.SAMLSSOSPSignedAssertion.IsNull)
        exec.AddServerParam("SAML SSO SP SIGNED ASSERTION", (string)null);
      else
        exec.AddServerParam("SAML SSO SP SIGNED ASSERTION", this.authentication.SAMLSSOSPSignedAssertion.IsTrue.ToString());

      if (this.authentication.SAMLSSOSPCN.IsNull)
        exec.AddServerParam("SAML SSO SP CN", (string)null);
      else
        exec.AddServerParam("SAML SSO SP CN", this.authentication.SAMLSSOSPCN.Value);

      if (this.authentication.SAMLSSOSPUSERATTRIBUTES.IsNull)
        exec.AddServerParam("SAML SSO SP USER ATTRIBUTES", (string)null);
      else
        exec.AddServerParam("SAML SSO SP USER ATTRIBUTES", this.authentication.SAMLSSOSPUSERATTRIBUTES.Value);

      // Execute sends the request, and ProcessServerStatus then handles the reply before the
      // session is marked as changed.
      exec.Execute();

      exec.ProcessServerStatus(); 

      // force session key regeneration because LDAP status changed
      SessionState.GetInstance().SessionDataChanged = true;
    }

    /// <summary>
    /// Reads the docklet's live field values rather than the Authentication object, so settings can
    /// be tested before they are saved. When Kerberos encryption is selected, the command changes
    /// to "ldaptestkerb" and the Kerberos domain and DC are added.
    /// </summary>
    private void authenticationDocklet_Test (object sender, EventArgs e)
    {
      ServerLogicExecutor exec = new ServerLogicExecutor();
      exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
      if (this.authenticationDocklet.KerberosEncryption)
      {
        exec.ServerCommand = "ldaptestkerb";
        exec.AddServerParam ("kerberosDomain", this.authenticationDocklet.KerberosDomain);
        exec.AddServerParam ("kerberosDC", this.authenticationDocklet.KerberosDC);
      }
      else
        exec.ServerCommand = "ldaptest";
      string server = this.authenticationDocklet.LdapServer;
      // Digest-MD5 is signalled only by a "~" prefix on the server value; for example, "dir01" is
      // sent as "~dir01".
      if (this.authenticationDocklet.DigestMd5Encryption)
        server = "~" + server;
      exec.AddServerParam ("server", server);
      exec.AddServerParam ("userName", this.authenticationDocklet.LdapUserName);

      string password = this.authenticationDocklet.LdapPassword;
      // A null password and an empty password are both sent as null; only a non-empty password is
      // encrypted.
      if (ZenvitiaUtil.EmptyStringToNull (password) == null)
        exec.AddServerParam ("password", (string)null);
      else
        exec.AddServerParam ("password", NORLANIACryptRC4MD5.EncryptString (password, "<ldap-password-key>"));

      exec.AddServerParam ("domain", this.authenticationDocklet.LdapDomain);
      exec.AddServerParam ("userDomain", this.authenticationDocklet.LdapUserDomain);
      exec.AddServerParam ("accessGroup", this.authenticationDocklet.LdapAccessGroup);
  
      exec.Execute();

      // Only the exact status "SUCCESS" counts as success. Any other value, including a missing
      // status, shows the failure message.
      XmlTraverser traverser = new XmlTraverser (exec.ResponseAsXmlDocument());
      string status = traverser.GetSimpleStringValue ("SERVERSTATUS");
      if (status == "SUCCESS")
        MessageBox.Show ("Test Connection Successful!");
      else
        MessageBox.Show ("Unable to connect to the LDAP Server");
    }

    /// <summary>
    /// Called from the constructor. It must run before the page is bound, because AddPages hands
    /// the object it fills to the docklet.
    /// </summary>
    private void InitializeAuthentication()
    {
      ServerLogicExecutor exec = new ServerLogicExecutor();

      exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
  	  exec.ServerCommand = "authenticationsettingsview";
      exec.Execute();

      this.authentication.Initialize (exec.ResponseAsXmlDocument());
    }
	}
}
