// Stand-in for the suite's application server (which can't be had here): the commands of the
// Authentication module (004 Caldalix.Suite.Admin.Authentication) that commands.xml can't answer.
// No directory server can be had either: ldaptest / ldaptestkerb are a plain stand-in that compares the
// posted connection fields with the LDAP system settings the module saved (the password as the client
// sends it, encrypted; nothing is decrypted here). The SAML metadata files are kept in the SAMLMETADATA
// table (KIND = IDP | SP, FILENAME, CONTENT).
using System.Text;
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	private string SettingValue(string item) => Setting(item, null)?.Get("VALUE") ?? "";

	private static bool Same(string posted, string stored, bool exact = false) =>
		string.Equals(posted ?? "", stored ?? "", exact ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// ldaptest (kerberos: ldaptestkerb): server ("~server" = Digest-MD5), userName, password, domain, userDomain,
	/// accessGroup (and kerberosDomain, kerberosDC) must be the saved LDAP settings; SERVERSTATUS.
	/// </summary>
	private Reply LdapTest(bool kerberos)
	{
		string server = request["server"] ?? "";
		bool digest = server.StartsWith("~");
		if (digest)
			server = server.Substring(1);
		var wrong = new List<string>();
		if (server == "" || !Same(server, SettingValue("LDAP SERVER")))
			wrong.Add("server");
		if (digest != Same(SettingValue("LDAP DIGEST-MD5 YES/NO"), "True"))
			wrong.Add("Digest-MD5");
		if (!Same(request["userName"], SettingValue("LDAP USERNAME")))
			wrong.Add("user name");
		if (!Same(request["password"], SettingValue("LDAP PASSWORD"), true))
			wrong.Add("password");
		if (!Same(request["domain"], SettingValue("LDAP DOMAIN")))
			wrong.Add("domain");
		if (!Same(request["userDomain"], SettingValue("LDAP USER DOMAIN")))
			wrong.Add("user domain");
		if (!Same(request["accessGroup"], SettingValue("LDAP ACCESS GROUP")))
			wrong.Add("access group");
		if (kerberos && (!Same(request["kerberosDomain"], SettingValue("LDAP KERBEROS DOMAIN"))
			|| !Same(request["kerberosDC"], SettingValue("LDAP KERBEROS DC"))))
			wrong.Add("Kerberos domain");
		return wrong.Count == 0 ? new Reply().Status("SERVERSTATUS", true)
			: new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "LDAP bind failed: " + string.Join(", ", wrong) + ".");
	}

	private Row SamlMetadata(string kind) => store.Get("SAMLMETADATA").Find("KIND", kind);

	private void PutSamlMetadata(string kind, string fileName, string content)
	{
		var table = store.Get("SAMLMETADATA");
		Row row = SamlMetadata(kind);
		if (row == null)
			table.Rows.Add(row = new Row { ["SAMLMETADATA_ID"] = table.NewId("SAMLMETADATA_ID").ToString(), ["KIND"] = kind });
		row["FILENAME"] = fileName;
		row["CONTENT"] = content;
		store.Save();
	}

	/// <summary>importanduploadoutputsamlxmltemplates (FileUploadServlet): File1 = the identity provider's metadata XML.</summary>
	private Reply ImportSamlMetadata()
	{
		if (!request.Files.TryGetValue("File1", out var xml))
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No metadata file was uploaded.");
		string text = Encoding.UTF8.GetString(xml).TrimStart('\uFEFF');
		try
		{
			XDocument.Parse(text);
		}
		catch (System.Xml.XmlException e)
		{
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "The metadata file could not be read: " + e.Message);
		}
		PutSamlMetadata("IDP", FileName(request["File1"]), text);
		return new Reply().Status("SERVERSTATUS", true);
	}

	/// <summary>generatespmetadata: the service provider's SAML 2.0 metadata from the saved SAML SSO SP settings.</summary>
	private Reply GenerateSpMetadata()
	{
		string entityId = SettingValue("SAML SSO SP ENTITY ID"), baseUrl = SettingValue("SAML SSO SP CONSUMER SERVICE BASE URL");
		if (entityId == "" || baseUrl == "")
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "The SP entity ID and consumer service base URL must be saved first.");
		XNamespace md = "urn:oasis:names:tc:SAML:2.0:metadata";
		var doc = new XElement(md + "EntityDescriptor", new XAttribute("entityID", entityId),
			new XElement(md + "SPSSODescriptor",
				new XAttribute("AuthnRequestsSigned", Same(SettingValue("SAML SSO SP SIGNED AUTH REQUEST"), "True") ? "true" : "false"),
				new XAttribute("WantAssertionsSigned", Same(SettingValue("SAML SSO SP SIGNED ASSERTION"), "True") ? "true" : "false"),
				new XAttribute("protocolSupportEnumeration", "urn:oasis:names:tc:SAML:2.0:protocol"),
				new XElement(md + "AssertionConsumerService", new XAttribute("index", "0"),
					new XAttribute("Binding", "urn:oasis:names:tc:SAML:2.0:bindings:HTTP-POST"), new XAttribute("Location", baseUrl))));
		PutSamlMetadata("SP", "spmetadata.xml", doc.ToString());
		return new Reply().Status("SERVERSTATUS", true);
	}

	/// <summary>xmlbrowser (the page the SAML tab shows): the generated SP metadata as text.</summary>
	private Reply SpMetadataPage() => new Reply { Text = SamlMetadata("SP")?.Get("CONTENT") ?? "No SP metadata has been generated." };
}
