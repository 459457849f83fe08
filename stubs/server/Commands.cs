// Stand-in for the suite's application server (which can't be had here): its commands.
// Each command works on the tables of the data file (Store). The generic list / view / update / delete
// commands are found in data/commands.xml, which names the table of each template command.
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	/// <summary>Token name of the JavaScriptServlet's answers; the client posts the token under it.</summary>
	public const string TokenName = "CSRFTOKEN";

	private readonly Store store;
	private readonly Templates templates;
	private Request request;

	public Commands(Store store, Templates templates)
	{
		this.store = store;
		this.templates = templates;
	}

	public Reply Run(Request request)
	{
		this.request = request;
		if (request.Servlet == "JavaScriptServlet")
			return Token();

		string cmd = request["cmd"];
		switch (cmd?.ToLowerInvariant())
		{
			case "verifyurl": return new Reply().Status("UPDATESTATUS", true).Status("SERVERSTATUS", true);
			case "getdatabases": return new Reply().Rows("DATABASEINFO", store.Get("DATABASES").Rows);
			case "pluginslist": return new Reply().Rows("PLUGINS", store.Get("PLUGINS").Rows);
			case "login": return Login();
			case "logout": return Logout();
			case "samlrequest": return SamlRequest();
			case "samllogin":
				return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "SAML sign-in is not available here.").Value("LOGIN", "FALSE");
			case "authchallengevalidation": return ChallengeValidation();
			case "changepassword": return ChangePassword();
			case "senduserdata": return UserData();
			case "authenticationsettingsview": return SettingsView();
			case "getsecurityattributeaccess": return SecurityAttributeAccess();
			case "getsystemsettingvalue": return GetSetting();
			case "putsystemsettingvalue": return PutSetting();
			case "getpreferencevalue": return GetPreference();
			case "putpreferencevalue": return PutPreference();
			case "refreshcachecommand":
				store.Load();
				return new Reply().Status("SERVERSTATUS", true);
			case "batchchangerequest": return BatchCopyingUsers();
			case "synclhlookups": return SyncLegalHoldLookups();
			case "checkreportadminaccess": return ReportAdminAccess();
			case "automatternumberpreview": return MatterNumberPreview();
			case "matterplayerroletypelist": return PlayerRoleTypes();
			case "lookupcodecategorylistforadmin": return LookupCategoriesForAdmin();
			case "lookupcodelistforadmin": return LookupCodesForAdmin();
			case "checkmatterrecordsexist": return LookupCodeRecordsExist("MATTER");
			case "checkentityrecordsexist": return LookupCodeRecordsExist("ENTITY");
			case "importanduploadoutputxmltemplates": return ImportTemplate();
			case "registeredtaskslist": return RegisteredTasks();
			case "schedulercontrol": return SchedulerControl();
			case "gettaskinfo": return TaskInfo();
			case "taskscheduleupd": return TaskScheduleUpdate(templates.All.First(t => t.Update == "taskscheduleupd"));
			case "ldaptest": return LdapTest(false);
			case "ldaptestkerb": return LdapTest(true);
			case "importanduploadoutputsamlxmltemplates": return ImportSamlMetadata();
			case "generatespmetadata": return GenerateSpMetadata();
			case "xmlbrowser": return SpMetadataPage();
			case "typecodecopy": return TypeCodeCopy();
			case "getruleprofileassociationfortype": return RuleProfileAssociationForType(templates.All.First(t => t.List == "getruleprofileassociationfortype"));
			case "mattertypesummaryassociations": return TypeSummary(true);
			case "entitytypesummaryassociations": return TypeSummary(false);
		}
		Reply rulesEngine = RulesEngineCommand(cmd?.ToLowerInvariant());
		if (rulesEngine != null)
			return rulesEngine;
		Reply viewProfile = ViewProfileCommand(cmd?.ToLowerInvariant());
		if (viewProfile != null)
			return viewProfile;
		Reply ruleProfile = RuleProfileCommand(cmd?.ToLowerInvariant());
		if (ruleProfile != null)
			return ruleProfile;
		Reply tabCommand = TabCommand(cmd?.ToLowerInvariant());
		if (tabCommand != null)
			return tabCommand;
		Reply userFields = UserFieldsCommand(cmd?.ToLowerInvariant());
		if (userFields != null)
			return userFields;
		Reply account = AccountCommand(cmd?.ToLowerInvariant());
		if (account != null)
			return account;

		Reply security = SecurityCommand(cmd?.ToLowerInvariant());
		if (security != null)
			return security;
		Reply systemSettings = SystemSettingsCommand(cmd?.ToLowerInvariant());
		if (systemSettings != null)
			return systemSettings;
		if (templates.TryCommand(cmd, out var map, out var action))
		{
			switch (action)
			{
				case "list":
				case "view": return List(map);
				case "update": return Update(map);
				case "delete": return Delete(map);
			}
		}
		foreach (var settings in templates.Settings)
		{
			if (string.Equals(settings.View, cmd, StringComparison.OrdinalIgnoreCase))
				return SettingsView(settings);
			if (string.Equals(settings.Update, cmd, StringComparison.OrdinalIgnoreCase))
				return SettingsUpdate(settings);
		}
		if (cmd != null && templates.FolderChecks.TryGetValue(cmd, out var folderField))
		{
			string folder = request[folderField];
			bool exists = !string.IsNullOrEmpty(folder) && Directory.Exists(folder);
			if (exists && templates.FolderSettings.TryGetValue(cmd, out var setting) && Setting(setting.Name, null) == null)
			{
				PutSetting(setting.Name, null, setting.Value);
				store.Save();
			}
			return exists ? new Reply().Status("SERVERSTATUS", true)
				: new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "The path " + folder + " does not exist.");
		}
		Console.WriteLine("  unknown command " + cmd + " for " + request.Servlet);
		return Reply.Error("The server stand-in has no command '" + cmd + "' (servlet " + request.Servlet + ").");
	}

	#region Session and sign-in

	/// <summary>
	/// JavaScriptServlet: with the FETCH-CSRF-TOKEN header the token as "name:value"; without it the
	/// "path:token" list of the servlets under the same base path.
	/// </summary>
	private Reply Token()
	{
		if (request.FetchToken)
			return new Reply { Text = TokenName + ":" + request.Session.Token };
		string basePath = request.Path.Substring(0, request.Path.Length - request.Servlet.Length) + "servlet/";
		var servlets = templates.All.Select(t => t.Servlet).Append("com.norlania.servlets.AdminServlet")
			.Where(s => !string.IsNullOrEmpty(s)).Distinct();
		return new Reply { Text = string.Join(",", servlets.Select(s => basePath + s + ":" + request.Session.Token)) };
	}

	private Row FindUser(string login) => store.Get("USERS").Find("LOGINNAME", login ?? "");

	/// <summary>MD5 of token then text, as hex digits without leading zeros (the client's ZenvitiaUtil.GetMD5Hash).</summary>
	public static string Md5(string text, string token)
	{
		byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes((token ?? "") + text));
		return string.Concat(hash.Select(b => b.ToString("x")));
	}

	/// <summary>
	/// Sign-in: fields user (or loginname), password, and database (or p4). The name and password are
	/// checked against the USERS table; a hashed=true password is compared as MD5(password, hashtoken).
	/// </summary>
	private Reply Login()
	{
		string login = request["user"] ?? request["loginname"] ?? request["username"];
		string password = request["password"] ?? "";
		string database = request["database"] ?? request["p4"];
		Row user = FindUser(login);

		string refused = null;
		if (user == null || !PasswordMatches(user, password))
			refused = "Invalid user name or password.";
		else if (user.Get("LOCKEDOUT") == "T")
			refused = "The account is locked out.";
		else if (user.Get("INACTIVE") == "T")
			refused = "The account is inactive.";
		else if (!string.IsNullOrEmpty(database) && Database(database) == null)
			refused = "Unknown database " + database + ".";
		if (refused != null)
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", refused).Value("LOGIN", "FALSE");

		var session = request.Session;
		session.Login = user.Get("LOGINNAME");
		session.Database = (Database(database) ?? store.Get("DATABASES").Rows.FirstOrDefault())?.Get("DBNUM");
		session.AppStamp = Guid.NewGuid().ToString("N");
		user["LASTLOGINDATE"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
		store.Save();
		return new Reply().Status("SERVERSTATUS", true).Value("LOGIN", "TRUE")
			.Value("APPSTAMP", session.AppStamp).Value("JSESSIONID", session.Id)
			.Value("USER_ID", user.Get("USER_ID")).Value("LOGINNAME", user.Get("LOGINNAME"))
			.Value("USERNAME", user.Get("USERNAME")).Value("DATABASE", session.Database)
			.Value("RESETPASSWORD", user.Get("RESETPASSWORD") == "T" ? "TRUE" : "FALSE")
			.Value("EXPIRYIN", "-1")
			.Rows("USERS", new[] { user });
	}

	/// <summary>A database of the DATABASES table, by its DBNUM or DISPLAYNAME.</summary>
	private Row Database(string name) =>
		store.Get("DATABASES").Find("DBNUM", name ?? "") ?? store.Get("DATABASES").Find("DISPLAYNAME", name ?? "");

	/// <summary>samlrequest: the database's SAMLURL column, when it has one.</summary>
	private Reply SamlRequest()
	{
		var reply = new Reply().Status("SERVERSTATUS", true);
		string url = Database(request["database"])?.Get("SAMLURL");
		if (!string.IsNullOrEmpty(url))
			reply.Value("SAMLURL", url);
		return reply;
	}

	private bool PasswordMatches(Row user, string password)
	{
		string stored = user.Get("PASSWORD") ?? "";
		if (request["hashed"] == "true")
			return password == Md5(stored, request["hashtoken"]);
		return password == stored;
	}

	private Reply Logout()
	{
		request.Session.Login = null;
		request.Session.AppStamp = null;
		return new Reply().Status("SERVERSTATUS", true);
	}

	/// <summary>
	/// authchallengevalidation: digest = GetMD5Hash(nonce, lower-cased password) of the named user, the nonce
	/// being the session's token that the JavaScriptServlet gave.
	/// </summary>
	private Reply ChallengeValidation()
	{
		Row user = FindUser(request["user"]);
		string nonce = request["nonce"] ?? request.Session.Token;
		bool ok = user != null && request["digest"] == Md5(nonce, (user.Get("PASSWORD") ?? "").Trim().ToLowerInvariant());
		return ok ? new Reply().Status("SERVERSTATUS", true)
			: new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "Invalid user name or password.");
	}

	private Row CurrentUser() => request.Session.Login == null ? null : FindUser(request.Session.Login);

	private Row SignedIn()
	{
		Row user = CurrentUser();
		if (user == null)
			throw new InvalidOperationException("Not signed in.");
		return user;
	}

	/// <summary>changepassword: OldPassword must be the user's, NewPassword and VerifyPassword the same.</summary>
	private Reply ChangePassword()
	{
		Row user = SignedIn();
		string error = null;
		if (request["OldPassword"] != (user.Get("PASSWORD") ?? ""))
			error = "The old password is not correct.";
		else if (string.IsNullOrEmpty(request["NewPassword"]))
			error = "The new password must not be empty.";
		else if (request["NewPassword"] != request["VerifyPassword"])
			error = "The new password and its verification differ.";
		if (error != null)
			return new Reply().Value("SUCCESS", "FALSE").Value("APPERROR", error);
		user["PASSWORD"] = request["NewPassword"];
		user["RESETPASSWORD"] = "F";
		store.Save();
		return new Reply().Value("SUCCESS", "TRUE").Status("SERVERSTATUS", true);
	}

	/// <summary>senduserdata: the date and time formats, time zone and version from the system settings.</summary>
	private Reply UserData()
	{
		var reply = new Reply()
			.Value("SHORTDATEPATTERN", Setting("BASE SHORT DATE FORMAT", null)?.Get("VALUE"))
			.Value("SHORTTIMEPATTERN", Setting("BASE SHORT TIME FORMAT", null)?.Get("VALUE"))
			.Value("TIMEZONE", Setting("SERVER TIME ZONE", null)?.Get("VALUE"))
			.Value("APPVERSION", Setting("APPLICATION VERSION", null)?.Get("VALUE"));
		Row user = CurrentUser();
		if (user != null)
			reply.Value("USER_ID", user.Get("USER_ID")).Value("LOGINNAME", user.Get("LOGINNAME"));
		return reply.Status("SERVERSTATUS", true);
	}

	/// <summary>A SETTINGS view of commands.xml: each item's value under its tag, or the items as one row.</summary>
	private Reply SettingsView(SettingsMap map)
	{
		var reply = new Reply();
		if (map.Root != null)
			reply.Root.Name = map.Root;
		if (map.Row != null)
		{
			var row = new Row();
			foreach (var item in map.Items)
			{
				string value = Setting(item.Name, null)?.Get("VALUE") ?? "";
				if (item.Section == null)
				{
					row[item.Tag] = value;
					continue;
				}
				// A section "A/B" is section B nested in the row of section A; B is left out while none of its
				// items has a value (the client reads a nested row only when it holds one).
				string[] path = item.Section.Split('/');
				if (!row.Nested.TryGetValue(path[0], out var section))
					row.Nested[path[0]] = section = new XElement(path[0], new XElement("ROW"));
				if (value == "")
					continue;
				foreach (string inner in path.Skip(1))
				{
					if (section.Element("ROW").Element(inner) == null)
						section.Element("ROW").Add(new XElement(inner, new XElement("ROW")));
					section = section.Element("ROW").Element(inner);
				}
				section.Element("ROW").Add(new XElement(item.Tag, value));
			}
			foreach (var nested in map.Rows)
				row.Nested[nested.Tag] = new Reply().Rows(nested.Tag, store.Get(nested.Table).Rows).Root.Element(nested.Tag);
			reply.Rows(map.Row, new[] { row });
		}
		else
			foreach (var item in map.Items)
				reply.Value(item.Tag, Setting(item.Name, null)?.Get("VALUE"));
		return reply.Status("SERVERSTATUS", true);
	}

	/// <summary>A SETTINGS update of commands.xml: each posted field into its item.</summary>
	private Reply SettingsUpdate(SettingsMap map)
	{
		foreach (var item in map.Items)
		{
			if (item.Property != null)
			{
				string changeRequest = request[item.Field];
				var property = XElement.Parse(string.IsNullOrEmpty(changeRequest) ? "<Request/>" : changeRequest).Descendants("Property")
					.FirstOrDefault(p => string.Equals(((string)p.Attribute("Name") ?? "").Trim(), item.Property, StringComparison.OrdinalIgnoreCase));
				if (property != null)
					PutSetting(item.Name, null, property.Value);
			}
			else if (item.Field != null && request[item.Field] != null)
				PutSetting(item.Name, null, request[item.Field]);
			else if (item.Value != null)
				PutSetting(item.Name, null, item.Value);
		}
		store.Save();
		return new Reply().Status("SERVERSTATUS", true).Status("UPDATESTATUS", true);
	}

	/// <summary>
	/// authenticationsettingsview: each system setting without a module as a value under its item name made a
	/// tag as the client's ZenvitiaUtil.ToXmlTag makes it ("SITEMINDER ACTIVATED" -> SITEMINDER_ACTIVATED).
	/// </summary>
	private Reply SettingsView()
	{
		var reply = new Reply();
		foreach (var row in store.Get("SYSTEMSETTING").Rows.Where(r => Module(r.Get("MODULE_ID")) == ""))
		{
			string tag = Templates.ToXmlTag(row.Get("ITEM"));
			try
			{
				reply.Value(System.Xml.XmlConvert.VerifyName(tag), row.Get("VALUE"));
			}
			catch (System.Xml.XmlException)
			{
			}
		}
		return reply.Status("SERVERSTATUS", true);
	}

	/// <summary>getsecurityattributeaccess: NAME and VALUE of each attribute the signed-in user has a level for.</summary>
	private Reply SecurityAttributeAccess()
	{
		Row user = SignedIn();
		var attributes = store.Get("SECURITYATTRIBUTE");
		var rows = new List<Row>();
		var seen = new HashSet<string>();
		foreach (var access in store.Get("SECURITYATTRIBUTE_USERS").Rows.Where(r => r.Get("USER_ID") == user.Get("USER_ID")))
		{
			var attribute = attributes.Find("SECURITYATTRIBUTE_ID", access.Get("SECURITYATTRIBUTE_ID"));
			string name = attribute?.Get("DESCRIPTION");
			string level = access.Get("OVERRIDEACCESSLEVEL") ?? access.Get("CUMULATIVEACCESSLEVEL") ?? attribute?.Get("DEFAULTACCESSLEVEL");
			if (name != null && level != null && seen.Add(name))
				rows.Add(new Row { ["NAME"] = name, ["VALUE"] = level });
		}
		return new Reply().Rows("SECURITYATTRIBUTEACCESS", rows).Status("SERVERSTATUS", true);
	}

	#endregion

	#region Settings and preferences

	/// <summary>A module id of 0 or less (or none) means no module.</summary>
	private static string Module(string moduleId) =>
		int.TryParse(moduleId, out var m) && m > 0 ? m.ToString() : "";

	private Row Setting(string item, string moduleId)
	{
		string module = Module(moduleId);
		return store.Get("SYSTEMSETTING").Rows.FirstOrDefault(r =>
			string.Equals(r.Get("ITEM"), item, StringComparison.OrdinalIgnoreCase) && Module(r.Get("MODULE_ID")) == module);
	}

	private Reply GetSetting()
	{
		Row row = Setting(request["item"], request["module_id"]);
		var reply = new Reply();
		if (row != null)
			reply.Value("VALUE", row.Get("VALUE"));
		return reply.Status("SERVERSTATUS", true);
	}

	private Reply PutSetting()
	{
		PutSetting(request["item"], request["module_id"], request["value"]);
		store.Save();
		return new Reply().Status("UPDATESTATUS", true).Status("SERVERSTATUS", true);
	}

	private void PutSetting(string item, string moduleId, string value)
	{
		Row row = Setting(item, moduleId);
		if (row == null)
		{
			var table = store.Get("SYSTEMSETTING");
			row = new Row { ["SYSTEMSETTING_ID"] = table.NewId("SYSTEMSETTING_ID").ToString(), ["ITEM"] = item };
			string module = Module(moduleId);
			if (module != "")
				row["MODULE_ID"] = module;
			table.Rows.Add(row);
		}
		row["VALUE"] = value ?? "";
	}

	private Row Preference(string item, string userId, string moduleId)
	{
		string module = Module(moduleId), user = Module(userId);
		return store.Get("PREFERENCE").Rows.FirstOrDefault(r =>
			string.Equals(r.Get("ITEM"), item, StringComparison.OrdinalIgnoreCase)
			&& Module(r.Get("USER_ID")) == user && Module(r.Get("MODULE_ID")) == module);
	}

	private Reply GetPreference()
	{
		Row row = Preference(request["item"], request["user_id"], request["module_id"]);
		var reply = new Reply();
		if (row != null)
			reply.Value("PREFERENCEVALUE", row.Get("PREFERENCEVALUE"));
		return reply.Status("SERVERSTATUS", true);
	}

	private Reply PutPreference()
	{
		Row row = Preference(request["item"], request["user_id"], request["module_id"]);
		if (row == null)
		{
			var table = store.Get("PREFERENCE");
			row = new Row { ["PREFERENCE_ID"] = table.NewId("PREFERENCE_ID").ToString(), ["ITEM"] = request["item"] };
			if (Module(request["user_id"]) != "")
				row["USER_ID"] = Module(request["user_id"]);
			if (Module(request["module_id"]) != "")
				row["MODULE_ID"] = Module(request["module_id"]);
			table.Rows.Add(row);
		}
		row["PREFERENCEVALUE"] = request["preferenceValue"] ?? "";
		store.Save();
		return new Reply().Status("UPDATESTATUS", true).Status("SERVERSTATUS", true);
	}

	#endregion

	#region Generic table commands

	/// <summary>
	/// List (and view): the rows of the template's table under its name, each with XML_CLASSNAME.
	/// The template's FILTERs keep the rows their posted fields ask for; any other posted field named like a
	/// column of the table keeps only the rows with that value; idValue stands for the key column.
	/// </summary>
	private Reply List(TemplateMap map)
	{
		var table = store.Get(map.Table);
		IEnumerable<Row> rows = table.Rows;
		foreach (var filter in map.Filters)
		{
			string posted = request[filter.Field];
			if (string.IsNullOrEmpty(posted) || (filter.Value != null && filter.Value != posted))
				continue;
			rows = rows.Where(r => filter.Keeps(r, posted) || filter.KeepsThroughChild(r, posted, store, filter.Unless == null ? null : request[filter.Unless]));
		}
		foreach (var field in request.Form)
		{
			if (map.Filters.Any(f => f.Field.Equals(field.Key, StringComparison.OrdinalIgnoreCase)))
				continue;
			string column = field.Key.Equals("idValue", StringComparison.OrdinalIgnoreCase) ? map.Keys.FirstOrDefault() : field.Key.ToUpperInvariant();
			if (column == null || string.IsNullOrEmpty(field.Value) || !table.HasColumn(column))
				continue;
			string value = field.Value;
			rows = rows.Where(r => string.Equals(r.Get(column), value, StringComparison.OrdinalIgnoreCase));
		}
		// condition (ServerLogicExecutor.Conditions): "column$op$value" triples joined by '$'; eq and starts with
		// (like the fields above, a column no row of the table has is not filtered on).
		string[] cond = (request["condition"] ?? "").Split('$');
		for (int i = cond[0] == "" && cond.Length > 3 ? 1 : 0; i + 2 < cond.Length; i += 3)
		{
			string column = cond[i].ToUpperInvariant(), op = cond[i + 1], value = cond[i + 2];
			if (!table.HasColumn(column))
				continue;
			if (op == "eq")
				rows = rows.Where(r => string.Equals(r.Get(column), value, StringComparison.OrdinalIgnoreCase));
			else if (op == "starts with")
				rows = rows.Where(r => (r.Get(column) ?? "").StartsWith(value, StringComparison.OrdinalIgnoreCase));
			else if (op == "is null")
				rows = rows.Where(r => string.IsNullOrEmpty(r.Get(column)));
		}
		var reply = new Reply().Rows(map.Source, rows.ToList(), map.Class).Status("SERVERSTATUS", true);
		// The time of the answer, which the client sends back as requestToken.
		reply.Root.Add(new XElement("REQUESTTIMESTAMP", new XElement("ROW",
			new XElement("REQUESTPOSTTIME", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")))));
		return reply;
	}

	/// <summary>Update: the ChangeRequest XML in updateXml, written to the template's table.</summary>
	private Reply Update(TemplateMap map)
	{
		var reply = new Reply();
		var objects = XElement.Parse(request["updateXml"] ?? "<Request/>").Elements("Object").ToList();
		foreach (var o in objects)
			Apply(o, map, reply, null, null, null);
		store.Save();
		return reply.Status("UPDATESTATUS", true).Status("SERVERSTATUS", true);
	}

	/// <summary>batchchangerequest: the ChangeRequest XML in changeRequest; each Object finds its table by its class.</summary>
	private Reply Batch()
	{
		var reply = new Reply();
		foreach (var o in XElement.Parse(request["changeRequest"] ?? "<Request/>").Elements("Object"))
			Apply(o, null, reply, null, null, null);
		store.Save();
		return reply.Status("SERVERSTATUS", true).Status("UPDATESTATUS", true);
	}

	/// <summary>Delete: the row whose key is idValue.</summary>
	private Reply Delete(TemplateMap map)
	{
		var table = store.Get(map.Table);
		Row row = table.Find(map.Keys.FirstOrDefault() ?? "", request["idValue"] ?? "");
		if (row == null)
			return new Reply().Status("DELETESTATUS", false).Value("DELETEERROR", "No " + map.Table + " record " + request["idValue"] + ".");
		table.Rows.Remove(row);
		store.Save();
		return new Reply().Status("DELETESTATUS", true).Status("SERVERSTATUS", true);
	}

	/// <summary>
	/// One ChangeRequest Object: Op="Update" changes the row with its key (or adds one, with a new id when the
	/// key is empty or not above 0), Op="Delete" removes it. Each Property is a column (its Name in upper case);
	/// a Property holding Objects holds child records, whose ForeignKeyToMaster column takes the master's
	/// ForeignKeyInMaster value. An updated record answers RECORD&lt;Id&gt; with its key.
	/// </summary>
	private void Apply(XElement o, TemplateMap map, Reply reply, Row master, string fkToMaster, string fkInMaster)
	{
		map ??= templates.ForObject((string)o.Attribute("ServerName"), (string)o.Attribute("Name"));
		if (map == null)
			throw new InvalidOperationException("No table for " + (string)o.Attribute("Name") + " (" + (string)o.Attribute("ServerName") + ").");
		var table = store.Get(map.Table);
		string[] keys = map.Keys;

		var values = new Row();
		var children = new List<XElement>();
		string idValue = null;
		foreach (var p in o.Elements("Property"))
		{
			string name = ((string)p.Attribute("Name") ?? "").Trim();
			if (p.Elements("Object").Any() || p.Attribute("ForeignKeyToMaster") != null)
				children.Add(p);
			else if (name == "idValue")
				idValue = p.Value;
			else
				values[name.ToUpperInvariant()] = p.Value;
		}
		if (fkToMaster != null && master != null && master.Get(fkInMaster.ToUpperInvariant()) != null)
			values[fkToMaster.ToUpperInvariant()] = master.Get(fkInMaster.ToUpperInvariant());

		Row row;
		if (keys.Length == 1)
		{
			string key = values.Get(keys[0]) ?? idValue;
			row = string.IsNullOrEmpty(key) ? null : table.Find(keys[0], key);
		}
		else
			row = table.Rows.FirstOrDefault(r => keys.All(k => string.Equals(r.Get(k), values.Get(k), StringComparison.OrdinalIgnoreCase)));

		if ((string)o.Attribute("Op") == "Delete")
		{
			if (row != null)
				table.Rows.Remove(row);
			return;
		}

		if (row == null)
		{
			row = new Row();
			if (keys.Length == 1)
			{
				string key = values.Get(keys[0]) ?? idValue;
				if (string.IsNullOrEmpty(key) || (int.TryParse(key, out var n) && n <= 0))
					values[keys[0]] = table.NewId(keys[0]).ToString();
			}
			table.Rows.Add(row);
		}
		foreach (var v in values)
			if (v.Value != "" || row.ContainsKey(v.Key))
				row[v.Key] = v.Value;
		foreach (string column in map.Required)
			if (string.IsNullOrEmpty(row.Get(column)))
				throw new InvalidOperationException("Cannot insert the value NULL into column " + column + ", table " + map.Table + ".");

		if (keys.Length == 1 && int.TryParse(row.Get(keys[0]), out var id) && id > 0)
		{
			reply.Value("RECORD" + (string)o.Attribute("Id"), id.ToString());
			// The first record of the request is also answered as UPDATEDIDVALUE (read after a single update).
			if (master == null && reply.Root.Element("UPDATEDIDVALUE") == null)
				reply.Value("UPDATEDIDVALUE", id.ToString());
		}

		foreach (var p in children)
			foreach (var child in p.Elements("Object"))
				Apply(child, null, reply, row, (string)p.Attribute("ForeignKeyToMaster"), (string)p.Attribute("ForeignKeyInMaster"));
	}

	#endregion

	#region Module commands

	/// <summary>
	/// synclhlookups: marks the LOOKUPCODE rows named in ids ("4,9", or "4|T,9|F" = id|map status for people
	/// statuses) as synchronised with the legal hold server (SYNCTOLH = TRUE, MAPSTATUS).
	/// </summary>
	private Reply SyncLegalHoldLookups()
	{
		var table = store.Get("LOOKUPCODE");
		foreach (string entry in (request["ids"] ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] parts = entry.Split('|');
			Row row = table.Find("LOOKUPCODE_ID", parts[0].Trim());
			if (row == null)
				return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No lookup code " + parts[0] + ".");
			row["SYNCTOLH"] = "TRUE";
			if (parts.Length > 1)
				row["MAPSTATUS"] = parts[1];
		}
		store.Save();
		return new Reply().Status("SERVERSTATUS", true);
	}

	/// <summary>checkreportadminaccess: only the signed-in SYSTEM user administers reports.</summary>
	private Reply ReportAdminAccess()
	{
		bool ok = string.Equals(CurrentUser()?.Get("LOGINNAME"), "SYSTEM", StringComparison.OrdinalIgnoreCase);
		return ok ? new Reply().Status("SERVERSTATUS", true)
			: new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "Only the SYSTEM user may administer reports.");
	}

	/// <summary>
	/// automatternumberpreview: [prefix + separator] + number (lastNumber, else sequence; zero-filled to
	/// zeroFillSize) + [separator + suffix]. Flags are T/F or True/False.
	/// </summary>
	private Reply MatterNumberPreview()
	{
		static bool On(string flag) => flag != null && (flag.Equals("T", StringComparison.OrdinalIgnoreCase) || flag.Equals("TRUE", StringComparison.OrdinalIgnoreCase));
		string number = !string.IsNullOrEmpty(request["lastNumber"]) ? request["lastNumber"] : request["sequence"] ?? "";
		if (On(request["zeroFill"]) && int.TryParse(request["zeroFillSize"], out int size))
			number = number.PadLeft(size, '0');
		if (On(request["usePrefix"]))
			number = request["prefix"] + request["prefixSeparator"] + number;
		if (On(request["useSuffix"]))
			number = number + request["suffixSeparator"] + request["suffix"];
		return new Reply().Value("MATTERNUMBER", number).Status("SERVERSTATUS", true);
	}

	/// <summary>The LOOKUPCODE rows of the category with that CATEGORYNAME.</summary>
	private List<Row> LookupCodes(string category)
	{
		string id = store.Get("LOOKUPCODECATEGORY").Find("CATEGORYNAME", category)?.Get("LOOKUPCODECATEGORY_ID");
		return store.Get("LOOKUPCODE").Rows.Where(r => id != null && r.Get("LOOKUPCODECATEGORY_ID") == id).ToList();
	}

	/// <summary>
	/// matterplayerroletypelist: MATTERPLAYERTYPE = the lookup codes of the "Player Type" category; for each type id N,
	/// MATTERPLAYERROLES_N = one ROW/SUBCODE per "Player Role" code whose PLAYERTYPE is the type's CODENAME.
	/// </summary>
	private Reply PlayerRoleTypes()
	{
		var types = LookupCodes("Player Type");
		var roles = LookupCodes("Player Role");
		var reply = new Reply().Rows("MATTERPLAYERTYPE", types);
		foreach (var type in types)
		{
			var list = new XElement("MATTERPLAYERROLES_" + type.Get("LOOKUPCODE_ID"));
			foreach (var role in roles.Where(r => string.Equals(r.Get("PLAYERTYPE"), type.Get("CODENAME"), StringComparison.OrdinalIgnoreCase)))
				list.Add(new XElement("ROW", new XElement("SUBCODE", role.Where(c => c.Value != "").Select(c => new XElement(c.Key, c.Value)))));
			reply.Root.Add(list);
		}
		return reply.Status("SERVERSTATUS", true);
	}

	#endregion
}
