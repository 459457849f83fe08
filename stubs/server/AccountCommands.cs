// Stand-in for the suite's application server (which can't be had here): the commands of the Users/Groups
// screens (part 003, Caldalix.Suite.Admin.Account) that are more than a generic list / update / delete of
// one table. They work on USERS, GROUPS, GROUPS_USERS, SECURITYATTRIBUTE_GROUPS, VIEWPROFILE_GROUPS,
// PROGRAM_GROUPS, LDAPUSERLIST (the directory's users: no directory server can be had here), PEOPLE and
// LOOKUPCODE.
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	/// <summary>The Users/Groups commands; null for any other command.</summary>
	private Reply AccountCommand(string cmd)
	{
		switch (cmd)
		{
			case "cumulativeusersforgroup": return CumulativeUsersForGroup();
			case "groupcopy": return GroupCopy();
			case "groupdelete": return GroupDelete(templates.All.First(t => t.Delete == "groupdelete"));
			case "ldapuserlistviewcommand":
				return new Reply().Rows("LDAPUSERLIST", store.Get("LDAPUSERLIST").Rows).Status("SERVERSTATUS", true);
			case "usersummary": return Summary("User", "USERS", "USER_ID", "LOGINNAME");
			case "groupsummary": return Summary("Group", "GROUPS", "GROUPS_ID", "DESCRIPTION");
			case "personupdate": return PersonUpdate();
			case "userlist": return UsersWithPersons(templates.All.First(t => t.List == "userlist"));
			// The statuses the hot-added person may take: the codes of the "People Status" category.
			case "getentitystatuscodes":
				return new Reply().Rows("LOOKUPCODE", LookupCodes("People Status"), "com.norlania.dataclasses.bsicommon.LookupCode").Status("SERVERSTATUS", true);
		}
		return null;
	}

	/// <summary>
	/// One GROUPS_USERS row per user, each with its USER record: the group's memberships as stored, and for
	/// every other user a row without id and group (the client puts those in the Excluded list).
	/// </summary>
	private Reply CumulativeUsersForGroup()
	{
		string groupsId = request["groups_id"] ?? "";
		var members = store.Get("GROUPS_USERS").Rows.Where(r => r.Get("GROUPS_ID") == groupsId).ToList();
		var rows = new List<Row>();
		foreach (var user in store.Get("USERS").Rows)
		{
			Row member = members.FirstOrDefault(m => m.Get("USER_ID") == user.Get("USER_ID"));
			Row row = member != null ? CopyOf(member) : new Row { ["USER_ID"] = user.Get("USER_ID") };
			row.Nested["USER"] = Nested("USER", user);
			rows.Add(row);
		}
		return new Reply().Rows("GROUPS_USERS", rows, "com.norlania.dataclasses.bsicommon.Groups_Users").Status("SERVERSTATUS", true);
	}

	/// <summary>groupcopy: a new group of newDescription, with the memberships and access rows the flags ask for.</summary>
	private Reply GroupCopy()
	{
		var groups = store.Get("GROUPS");
		Row source = groups.Find("GROUPS_ID", request["groupsId"] ?? "");
		if (source == null)
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No group " + request["groupsId"] + ".");
		Row copy = CopyOf(source);
		string newId = groups.NewId("GROUPS_ID").ToString();
		copy["GROUPS_ID"] = newId;
		copy["DESCRIPTION"] = request["newDescription"] ?? "";
		groups.Rows.Add(copy);
		var copies = new[] {
			("copyGroupsUsers", "GROUPS_USERS"), ("copySecurityAttributeGroups", "SECURITYATTRIBUTE_GROUPS"),
			("copyViewProfileGroups", "VIEWPROFILE_GROUPS"), ("copyProgramGroups", "PROGRAM_GROUPS") };
		foreach (var (flag, tableName) in copies)
		{
			if (request[flag] != "true")
				continue;
			var table = store.Get(tableName);
			foreach (var row in table.Rows.Where(r => r.Get("GROUPS_ID") == source.Get("GROUPS_ID")).ToList())
			{
				Row linked = CopyOf(row);
				linked[tableName + "_ID"] = table.NewId(tableName + "_ID").ToString();
				linked["GROUPS_ID"] = newId;
				table.Rows.Add(linked);
			}
		}
		store.Save();
		return new Reply().Status("SERVERSTATUS", true);
	}

	/// <summary>
	/// groupdelete: the generic delete; the group's memberships and access rows (GROUPS_USERS, SECURITYATTRIBUTE_GROUPS...,
	/// VIEWPROFILE_GROUPS, PROGRAM_GROUPS rows of its GROUPS_ID) go with it, so its former members no longer inherit its access.
	/// </summary>
	private Reply GroupDelete(TemplateMap map)
	{
		string id = request["idValue"] ?? "";
		foreach (string table in templates.All.Select(t => t.Table).Where(t => t != map.Table && t.Contains("GROUPS")).Distinct())
			store.Get(table).Rows.RemoveAll(r => SameText(r.Get("GROUPS_ID"), id));
		return Delete(map);	// saves the store once, with the links gone
	}

	/// <summary>
	/// userlist: the generic list; a user linked to a person carries the link as USERENTITY, with the person as
	/// ENTITY (ENTITY_EID, NAME = the ENTITYNAME saved with the link), as the user editor shows it.
	/// </summary>
	private Reply UsersWithPersons(TemplateMap map)
	{
		Reply reply = List(map);
		foreach (var user in reply.Root.Element(map.Source)?.Elements("ROW") ?? Enumerable.Empty<XElement>())
		{
			Row link = store.Get("USERENTITY").Find("USER_ID", (string)user.Element("USER_ID") ?? "");
			if (link == null)
				continue;
			XElement nested = Nested("USERENTITY", link);
			nested.Add(new XElement("ENTITY", new XElement("ENTITY_EID", link.Get("ENTITY_EID")), new XElement("NAME", link.Get("ENTITYNAME"))));
			user.Add(nested);
		}
		return reply;
	}

	/// <summary>
	/// batchchangerequest: the generic batch update; a user it adds with a USERIDTOCOPY (a copy from the user list)
	/// gets copies of that user's group memberships, security attribute access and program access.
	/// </summary>
	private Reply BatchCopyingUsers()
	{
		var users = store.Get("USERS");
		var before = users.Rows.Select(u => u.Get("USER_ID")).ToHashSet();
		Reply reply = Batch();
		foreach (var user in users.Rows.Where(u => !before.Contains(u.Get("USER_ID")) && !string.IsNullOrEmpty(u.Get("USERIDTOCOPY"))).ToList())
			foreach (var (tableName, key) in new[] { ("GROUPS_USERS", "GROUPS_USERS_ID"), ("SECURITYATTRIBUTE_USERS", "SECURITYATTRIBUTE_USERS_ID"), ("PROGRAM_USERS", "PROGRAM_USERS_ID") })
			{
				var table = store.Get(tableName);
				foreach (var row in table.Rows.Where(r => r.Get("USER_ID") == user.Get("USERIDTOCOPY")).ToList())
				{
					Row copy = CopyOf(row);
					copy[key] = table.NewId(key).ToString();
					copy["USER_ID"] = user.Get("USER_ID");
					table.Rows.Add(copy);
				}
			}
		store.Save();
		return reply;
	}

	/// <summary>personupdate: the generic update; a person's NAME (the name lists show) is "LASTNAME, FIRSTNAME".</summary>
	private Reply PersonUpdate()
	{
		Reply reply = Update(templates.All.First(t => t.Update == "personupdate"));
		foreach (var person in store.Get("PEOPLE").Rows.Where(p => p.Get("LASTNAME") != null))
			person["NAME"] = person.Get("LASTNAME") + (string.IsNullOrEmpty(person.Get("FIRSTNAME")) ? "" : ", " + person.Get("FIRSTNAME"));
		store.Save();
		return reply;
	}

	/// <summary>The summary page of a user or group (the summary docklets open it in the web browser control).</summary>
	private Reply Summary(string kind, string tableName, string key, string nameColumn)
	{
		Row row = store.Get(tableName).Find(key, request[key.ToLowerInvariant()] ?? request[key] ?? "");
		string name = row == null ? "(none)" : System.Net.WebUtility.HtmlEncode(row.Get(nameColumn) ?? "");
		// Its memberships: a user's groups, a group's users.
		bool user = kind == "User";
		var members = store.Get("GROUPS_USERS").Rows.Where(m => row != null && m.Get(key) == row.Get(key))
			.Select(m => user ? store.Get("GROUPS").Find("GROUPS_ID", m.Get("GROUPS_ID") ?? "")?.Get("DESCRIPTION")
				: store.Get("USERS").Find("USER_ID", m.Get("USER_ID") ?? "")?.Get("LOGINNAME"))
			.Where(n => n != null).Select(n => "<li>" + System.Net.WebUtility.HtmlEncode(n) + "</li>");
		return new Reply { Text = "<html><body><h3>" + kind + " summary</h3><p>" + name + "</p><h4>" + (user ? "Groups" : "Users")
			+ "</h4><ul>" + string.Concat(members) + "</ul></body></html>" };
	}
}
