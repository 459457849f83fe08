// Stand-in for the suite's application server (which can't be had here): the commands of the Users/Groups
// screens (part 003, Caldalix.Suite.Admin.Account) that are more than a generic list / update / delete of
// one table. They work on USERS, GROUPS, GROUPS_USERS, SECURITYATTRIBUTE_GROUPS, VIEWPROFILE_GROUPS,
// PROGRAM_GROUPS and LDAPUSERLIST (the directory's users: no directory server can be had here).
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
			case "ldapuserlistviewcommand":
				return new Reply().Rows("LDAPUSERLIST", store.Get("LDAPUSERLIST").Rows).Status("SERVERSTATUS", true);
			case "usersummary": return Summary("User", "USERS", "USER_ID", "LOGINNAME");
			case "groupsummary": return Summary("Group", "GROUPS", "GROUPS_ID", "DESCRIPTION");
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

	/// <summary>The summary page of a user or group (the summary docklets open it in the web browser control).</summary>
	private Reply Summary(string kind, string tableName, string key, string nameColumn)
	{
		Row row = store.Get(tableName).Find(key, request[key.ToLowerInvariant()] ?? request[key] ?? "");
		string name = row == null ? "(none)" : System.Net.WebUtility.HtmlEncode(row.Get(nameColumn) ?? "");
		return new Reply { Text = "<html><body><h3>" + kind + " summary</h3><p>" + name + "</p></body></html>" };
	}
}
