// Stand-in for the suite's application server (which can't be had here): the commands of the Security
// Settings module (010 Caldalix.Suite.Admin.Security) that commands.xml can't answer.
// Access levels are text; "Unspecified" or empty = not set. The most permissive of several levels wins:
// Allow = Yes = Unlimited > Limited > Deny = No = None.
// - securityattributeaccessforallusers / -groups: every user (group) with its level of one attribute;
//   usersecurityattributecalculator / groupsecurityattributecalculator: one account's levels of the attributes
//   (of a program), or, with securityAttribute_id and overrideAccessLevel, of one attribute as if it had that override.
//   A user's inherited level is the most permissive level of its groups (GROUPS_USERS); its cumulative level
//   is the override when set, else the inherited level when set, else the attribute's DEFAULTACCESSLEVEL.
// - programaccessforallusers / -groups, userprogramaccesscalculator / groupprogramaccesscalculator: the same
//   over PROGRAM_USERS / PROGRAM_GROUPS (default "Allow").
// - <kind>profilelist: the generic list, each profile row with its SECURITYATTRIBUTE nested (the editors read it).
// - <kind>profilecopy: a profile row copied under newDescription with its detail rows.
// - cumulative<kind>access: a profile's detail rows, one per catalogue row (CORPTASK, OUTPUT, WIDGET);
//   cumulativetableaccess / cumulativecolumnaccess: a database profile's row per table (column) that any
//   profile's rows name, granting nothing where it has none; cumulativerowaccess: its stored rows.
// - <kind>profileassociationforaccount: the account's profile association row of an attribute.
// - inheritedcumulative<kind>accesscalculator: per catalogue row the most permissive level of the profiles the
//   user's groups hold with level Limited.
// - tableaccessselectcarry: the value given to the start table's rows of a database profile.
// - the pages the web browser control opens (GET): <kind>profilesummary: the profile and its access rows;
//   <kind>profilesummaryassociations: the same with the users and groups holding it; a GET of
//   inheritedcumulative<kind>accesscalculator: its rows as a table (inheritedcumulativedatabaseaccesscalculator:
//   the table access rows of the database profiles the user's groups hold with level Limited).
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	private Reply SecurityCommand(string cmd)
	{
		switch (cmd)
		{
			case "corptaskaccessprofilelist":
			case "logicalgroupprofilelist":
			case "outputaccessprofilelist":
			case "widgetaccessprofilelist":
			case "databaseaccessprofilelist":
				return ProfileList(cmd);
			case "securityattributeaccessforallusers":
			{
				Row attribute = store.Get("SECURITYATTRIBUTE").Find("SECURITYATTRIBUTE_ID", request["securityAttribute_id"] ?? "");
				var rows = attribute == null ? new List<Row>() : store.Get("USERS").Rows.Select(u => UserAttribute(u, attribute, null)).ToList();
				return Listed("SECURITYATTRIBUTE_USERS", rows, "SecurityAttribute_Users");
			}
			case "securityattributeaccessforallgroups":
			{
				Row attribute = store.Get("SECURITYATTRIBUTE").Find("SECURITYATTRIBUTE_ID", request["securityAttribute_id"] ?? "");
				var rows = attribute == null ? new List<Row>() : store.Get("GROUPS").Rows.Select(g => GroupAttribute(g, attribute)).ToList();
				return Listed("SECURITYATTRIBUTE_GROUPS", rows, "SecurityAttribute_Groups");
			}
			case "usersecurityattributecalculator":
			{
				Row user = store.Get("USERS").Find("USER_ID", request["user_id"] ?? "");
				var rows = user == null ? new List<Row>()
					: ProgramAttributes().Select(a => UserAttribute(user, a, request["overrideAccessLevel"])).ToList();
				return Listed("SECURITYATTRIBUTE_USERS", rows, "SecurityAttribute_Users");
			}
			case "groupsecurityattributecalculator":
			{
				Row group = store.Get("GROUPS").Find("GROUPS_ID", request["groups_id"] ?? "");
				var rows = group == null ? new List<Row>() : ProgramAttributes().Select(a => GroupAttribute(group, a)).ToList();
				return Listed("SECURITYATTRIBUTE_GROUPS", rows, "SecurityAttribute_Groups");
			}
			case "programaccessforallusers":
			case "userprogramaccesscalculator":
			{
				Row program = store.Get("PROGRAM").Find("PROGRAM_ID", request["program_id"] ?? "");
				var users = store.Get("USERS").Rows.Where(u => request["user_id"] == null || u.Get("USER_ID") == request["user_id"]);
				var rows = program == null ? new List<Row>() : users.Select(u => UserProgram(u, program, request["overrideAccessLevel"])).ToList();
				return Listed("PROGRAM_USERS", rows, "Program_Users");
			}
			case "programaccessforallgroups":
			case "groupprogramaccesscalculator":
			{
				Row program = store.Get("PROGRAM").Find("PROGRAM_ID", request["program_id"] ?? "");
				var groups = store.Get("GROUPS").Rows.Where(g => request["groups_id"] == null || g.Get("GROUPS_ID") == request["groups_id"]);
				var rows = program == null ? new List<Row>() : groups.Select(g => GroupProgram(g, program)).ToList();
				return Listed("PROGRAM_GROUPS", rows, "Program_Groups");
			}
			case "corptaskaccessprofilecopy": return CopyProfile("CORPTASKACCESSPROFILE", "corpTaskAccessProfile_id", "CORPTASKACCESS");
			case "logicalgroupprofilecopy": return CopyProfile("LOGICALGROUPPROFILE", "logicalGroupProfile_id", "LOGICALGROUPACCESS");
			case "outputaccessprofilecopy": return CopyProfile("OUTPUTACCESSPROFILE", "outputAccessProfile_id", "OUTPUTACCESS");
			case "widgetaccessprofilecopy": return CopyProfile("WIDGETACCESSPROFILE", "widgetAccessProfile_id", "WIDGETACCESS");
			case "databaseaccessprofilecopy":
				return CopyProfile("DATABASEACCESSPROFILE", "databaseAccessProfile_id",
					request["copyTableAccess"] == "true" ? "TABLEACCESS" : null,
					request["copyColumnAccess"] == "true" ? "COLUMNACCESS" : null,
					request["copyRowAccess"] == "true" ? "ROWACCESS" : null);
			case "cumulativecorptaskaccess": return ProfileDetails("CORPTASKACCESS", "CORPTASKACCESSPROFILE_ID", "CORPTASK", "CorpTaskAccess");
			case "cumulativeoutputaccess": return ProfileDetails("OUTPUTACCESS", "OUTPUTACCESSPROFILE_ID", "OUTPUT", "OutputAccess");
			case "cumulativewidgetaccess": return ProfileDetails("WIDGETACCESS", "WIDGETACCESSPROFILE_ID", "WIDGET", "WidgetAccess");
			case "cumulativelogicalgroupaccess": return ProfileDetails("LOGICALGROUPACCESS", "LOGICALGROUPPROFILE_ID", "LOGICALGROUP", "LogicalGroupAccess");
			case "cumulativetableaccess": return DatabaseDetails("TABLEACCESS", "TableAccess");
			case "cumulativecolumnaccess": return DatabaseDetails("COLUMNACCESS", "ColumnAccess");
			case "cumulativerowaccess": return DatabaseDetails("ROWACCESS", "RowAccess");
			case "corptaskaccessprofileassociationforaccount": return Association("CTP");
			case "widgetaccessprofileassociationforaccount": return Association("WP");
			case "databaseaccessprofileassociationforaccount": return Association("DP");
			case "logicalgroupprofileassociationforaccount": return Association("LP");
			case "outputaccessprofileassociationforaccount": return Association("OP");
			case "corptaskaccessprofilesummary":
			case "corptaskaccessprofilesummaryassociations": return ProfileSummary(cmd, "CORPTASKACCESSPROFILE", "corpTaskAccessProfile_id", "CTP", "CORPTASKACCESS");
			case "logicalgroupprofilesummary":
			case "logicalgroupprofilesummaryassociations": return ProfileSummary(cmd, "LOGICALGROUPPROFILE", "logicalGroupProfile_id", "LP", "LOGICALGROUPACCESS");
			case "outputaccessprofilesummary":
			case "outputaccessprofilesummaryassociations": return ProfileSummary(cmd, "OUTPUTACCESSPROFILE", "outputAccessProfile_id", "OP", "OUTPUTACCESS");
			case "widgetaccessprofilesummary":
			case "widgetaccessprofilesummaryassociations": return ProfileSummary(cmd, "WIDGETACCESSPROFILE", "widgetAccessProfile_id", "WP", "WIDGETACCESS");
			case "databaseaccessprofilesummary":
			case "databaseaccessprofilesummaryassociations":
				return ProfileSummary(cmd, "DATABASEACCESSPROFILE", "databaseAccessProfile_id", "DP", "TABLEACCESS", "COLUMNACCESS", "ROWACCESS");
			case "inheritedcumulativedatabaseaccesscalculator":
			{
				var profiles = LimitedProfiles("DP", "DATABASEACCESSPROFILE_ID");
				return Page("Inherited database access", HtmlTable(store.Get("TABLEACCESS").Rows.Where(r => profiles.Contains(r.Get("DATABASEACCESSPROFILE_ID"))), "TABLEACCESS_ID"));
			}
			case "inheritedcumulativecorptaskaccesscalculator": return Inherited("CTP", "CORPTASKACCESS", "CORPTASKACCESSPROFILE_ID", "CORPTASK", "CorpTaskAccess");
			case "inheritedcumulativelogicalgroupaccesscalculator": return Inherited("LP", "LOGICALGROUPACCESS", "LOGICALGROUPPROFILE_ID", "LOGICALGROUP", "LogicalGroupAccess");
			case "inheritedcumulativeoutputaccesscalculator": return Inherited("OP", "OUTPUTACCESS", "OUTPUTACCESSPROFILE_ID", "OUTPUT", "OutputAccess");
			case "inheritedcumulativewidgetaccesscalculator": return Inherited("WP", "WIDGETACCESS", "WIDGETACCESSPROFILE_ID", "WIDGET", "WidgetAccess");
			case "tableaccessselectcarry":
			{
				foreach (var row in store.Get("TABLEACCESS").Rows.Where(r => r.Get("DATABASEACCESSPROFILE_ID") == request["databaseAccessProfile_id"]
					&& string.Equals(r.Get("TABLENAME"), request["startTableName"], StringComparison.OrdinalIgnoreCase)))
					row["CANSELECT"] = request["value"] ?? "";
				store.Save();
				return new Reply().Status("SERVERSTATUS", true);
			}
		}
		return null;
	}

	private static int Rank(string level)
	{
		switch (level)
		{
			case "Allow": case "Yes": case "Unlimited": return 3;
			case "Limited": return 2;
			case "Deny": case "No": case "None": return 1;
			default: return 0;
		}
	}

	private static bool IsSet(string level) => Rank(level) > 0;

	private Reply Listed(string element, List<Row> rows, string itemType) =>
		new Reply().Rows(element, rows, templates.All.FirstOrDefault(t => t.ItemType == itemType)?.Class).Status("SERVERSTATUS", true);

	private static XElement SecurityNested(string tag, Row row) =>
		new XElement(tag, row.Where(c => c.Value != "").Select(c => new XElement(c.Key, c.Value)));

	/// <summary>The attributes of the posted securityAttribute_id, else of the posted program_id, else all.</summary>
	private IEnumerable<Row> ProgramAttributes()
	{
		var attributes = store.Get("SECURITYATTRIBUTE").Rows.AsEnumerable();
		if (!string.IsNullOrEmpty(request["securityAttribute_id"]))
			return attributes.Where(a => a.Get("SECURITYATTRIBUTE_ID") == request["securityAttribute_id"]);
		if (!string.IsNullOrEmpty(request["program_id"]))
			return attributes.Where(a => a.Get("PROGRAM_ID") == request["program_id"]);
		return attributes;
	}

	/// <summary>The most permissive level the user's groups give in table (by the id column), and the group giving it.</summary>
	private (string level, string group) FromGroups(string userId, string table, string idColumn, string id)
	{
		var groupIds = store.Get("GROUPS_USERS").Rows.Where(m => m.Get("USER_ID") == userId).Select(m => m.Get("GROUPS_ID")).ToList();
		var best = store.Get(table).Rows
			.Where(r => r.Get(idColumn) == id && groupIds.Contains(r.Get("GROUPS_ID")) && IsSet(r.Get("ACCESSLEVEL")))
			.OrderByDescending(r => Rank(r.Get("ACCESSLEVEL"))).FirstOrDefault();
		if (best == null)
			return (null, null);
		return (best.Get("ACCESSLEVEL"), store.Get("GROUPS").Find("GROUPS_ID", best.Get("GROUPS_ID"))?.Get("DESCRIPTION"));
	}

	private Row AccountLevels(Row row, string over, (string level, string group) inherited, string fallback)
	{
		row["OVERRIDEACCESSLEVEL"] = IsSet(over) ? over : "Unspecified";
		row["INHERITEDACCESSLEVEL"] = inherited.level ?? "Unspecified";
		row["CUMULATIVEACCESSLEVEL"] = IsSet(over) ? over : inherited.level ?? fallback ?? "";
		row["INHERITEDACCESSLEVELEXPLANATION"] = inherited.group == null ? "" : "Inherited from the group " + inherited.group + ".";
		return row;
	}

	/// <summary>A user's row of an attribute; postedOverride (when not null) stands in for the stored override.</summary>
	private Row UserAttribute(Row user, Row attribute, string postedOverride)
	{
		string userId = user.Get("USER_ID"), attributeId = attribute.Get("SECURITYATTRIBUTE_ID");
		Row stored = store.Get("SECURITYATTRIBUTE_USERS").Rows.FirstOrDefault(r => r.Get("USER_ID") == userId && r.Get("SECURITYATTRIBUTE_ID") == attributeId);
		var row = new Row
		{
			["SECURITYATTRIBUTE_USERS_ID"] = stored?.Get("SECURITYATTRIBUTE_USERS_ID") ?? "0",
			["SECURITYATTRIBUTE_ID"] = attributeId,
			["USER_ID"] = userId,
		};
		AccountLevels(row, postedOverride ?? stored?.Get("OVERRIDEACCESSLEVEL"),
			FromGroups(userId, "SECURITYATTRIBUTE_GROUPS", "SECURITYATTRIBUTE_ID", attributeId), attribute.Get("DEFAULTACCESSLEVEL"));
		row.Nested["USER"] = SecurityNested("USER", user);
		row.Nested["SECURITYATTRIBUTE"] = SecurityNested("SECURITYATTRIBUTE", attribute);
		return row;
	}

	private Row GroupAttribute(Row group, Row attribute)
	{
		string groupId = group.Get("GROUPS_ID"), attributeId = attribute.Get("SECURITYATTRIBUTE_ID");
		Row stored = store.Get("SECURITYATTRIBUTE_GROUPS").Rows.FirstOrDefault(r => r.Get("GROUPS_ID") == groupId && r.Get("SECURITYATTRIBUTE_ID") == attributeId);
		var row = new Row
		{
			["SECURITYATTRIBUTE_GROUPS_ID"] = stored?.Get("SECURITYATTRIBUTE_GROUPS_ID") ?? "0",
			["SECURITYATTRIBUTE_ID"] = attributeId,
			["GROUPS_ID"] = groupId,
			["ACCESSLEVEL"] = IsSet(stored?.Get("ACCESSLEVEL")) ? stored.Get("ACCESSLEVEL") : "Unspecified",
		};
		row.Nested["GROUPS"] = SecurityNested("GROUPS", group);
		row.Nested["SECURITYATTRIBUTE"] = SecurityNested("SECURITYATTRIBUTE", attribute);
		return row;
	}

	private Row UserProgram(Row user, Row program, string postedOverride)
	{
		string userId = user.Get("USER_ID"), programId = program.Get("PROGRAM_ID");
		Row stored = store.Get("PROGRAM_USERS").Rows.FirstOrDefault(r => r.Get("USER_ID") == userId && r.Get("PROGRAM_ID") == programId);
		var row = new Row
		{
			["PROGRAM_USERS_ID"] = stored?.Get("PROGRAM_USERS_ID") ?? "0",
			["PROGRAM_ID"] = programId,
			["USER_ID"] = userId,
		};
		AccountLevels(row, postedOverride ?? stored?.Get("OVERRIDEACCESSLEVEL"), FromGroups(userId, "PROGRAM_GROUPS", "PROGRAM_ID", programId), "Allow");
		row.Nested["USER"] = SecurityNested("USER", user);
		row.Nested["PROGRAM"] = SecurityNested("PROGRAM", program);
		return row;
	}

	private Row GroupProgram(Row group, Row program)
	{
		string groupId = group.Get("GROUPS_ID"), programId = program.Get("PROGRAM_ID");
		Row stored = store.Get("PROGRAM_GROUPS").Rows.FirstOrDefault(r => r.Get("GROUPS_ID") == groupId && r.Get("PROGRAM_ID") == programId);
		var row = new Row
		{
			["PROGRAM_GROUPS_ID"] = stored?.Get("PROGRAM_GROUPS_ID") ?? "0",
			["PROGRAM_ID"] = programId,
			["GROUPS_ID"] = groupId,
			["ACCESSLEVEL"] = IsSet(stored?.Get("ACCESSLEVEL")) ? stored.Get("ACCESSLEVEL") : "Unspecified",
		};
		row.Nested["GROUPS"] = SecurityNested("GROUPS", group);
		row.Nested["PROGRAM"] = SecurityNested("PROGRAM", program);
		return row;
	}

	/// <summary>Copies the profile whose id is posted under idField, with DESCRIPTION = newDescription, and its rows in each detail table.</summary>
	private Reply CopyProfile(string table, string idField, params string[] details)
	{
		string key = table + "_ID", id = request[idField] ?? "";
		var profiles = store.Get(table);
		Row source = profiles.Find(key, id);
		if (source == null)
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No " + table + " record " + id + ".");
		var copy = new Row();
		foreach (var c in source)
			copy[c.Key] = c.Value;
		copy[key] = profiles.NewId(key).ToString();
		copy["DESCRIPTION"] = request["newDescription"] ?? "";
		profiles.Rows.Add(copy);
		foreach (string detail in details.Where(d => d != null))
		{
			var rows = store.Get(detail);
			foreach (var row in rows.Rows.Where(r => r.Get(key) == id).ToList())
			{
				var copied = new Row();
				foreach (var c in row)
					copied[c.Key] = c.Value;
				copied[detail + "_ID"] = rows.NewId(detail + "_ID").ToString();
				copied[key] = copy[key];
				rows.Rows.Add(copied);
			}
		}
		store.Save();
		return new Reply().Status("SERVERSTATUS", true);
	}

	/// <summary>One detail row per catalogue row: the profile's own row, else a new one with no level.</summary>
	private Reply ProfileDetails(string table, string profileColumn, string catalogue, string itemType)
	{
		string profileId = request[profileColumn] ?? "";
		string itemColumn = catalogue + "_ID";
		var rows = new List<Row>();
		foreach (var item in store.Get(catalogue).Rows)
		{
			Row stored = profileId == "" ? null : store.Get(table).Rows.FirstOrDefault(r => r.Get(profileColumn) == profileId && r.Get(itemColumn) == item.Get(itemColumn));
			var row = new Row
			{
				[table + "_ID"] = stored?.Get(table + "_ID") ?? "0",
				[profileColumn] = profileId,
				[itemColumn] = item.Get(itemColumn),
				["ACCESSLEVEL"] = stored?.Get("ACCESSLEVEL") ?? "",
			};
			row.Nested[catalogue] = SecurityNested(catalogue, item);
			rows.Add(row);
		}
		return Listed(table, rows, itemType);
	}

	/// <summary>
	/// A profile's table, column or row access. The tables and columns that the access rows name stand for the
	/// database's: a profile (a new one too) gets a row for each, its own or one granting nothing.
	/// </summary>
	private Reply DatabaseDetails(string table, string itemType)
	{
		string profileId = request["databaseAccessProfile_id"] ?? "";
		var rows = store.Get(table).Rows.Where(r => string.IsNullOrEmpty(request["tableName"])
			|| string.Equals(r.Get("TABLENAME"), request["tableName"], StringComparison.OrdinalIgnoreCase)).ToList();
		if (table == "ROWACCESS")
			return Listed(table, rows.Where(r => r.Get("DATABASEACCESSPROFILE_ID") == profileId).ToList(), itemType);
		var answer = new List<Row>();
		foreach (var named in rows.GroupBy(r => (r.Get("TABLENAME") + "." + r.Get("COLUMNNAME")).ToUpperInvariant()))
		{
			Row own = named.FirstOrDefault(r => r.Get("DATABASEACCESSPROFILE_ID") == profileId);
			if (own == null)
			{
				own = new Row();
				foreach (var column in named.First())
					own[column.Key] = column.Key.StartsWith("CAN") ? "F" : column.Value;
				own[table + "_ID"] = "0";
				own["DATABASEACCESSPROFILE_ID"] = profileId;
			}
			answer.Add(own);
		}
		return Listed(table, answer, itemType);
	}

	/// <summary>
	/// The association row (SECURITYATTRIBUTE_USERS_&lt;kind&gt; / _GROUPS_&lt;kind&gt;) of the posted account (account_id,
	/// accountType "user" / "groups") with its attribute of that kind in the posted program (none posted: no program).
	/// </summary>
	private Reply Association(string kind)
	{
		bool user = request["accountType"] == "user";
		string account = user ? "SECURITYATTRIBUTE_USERS" : "SECURITYATTRIBUTE_GROUPS";
		string accountColumn = user ? "USER_ID" : "GROUPS_ID";
		var links = store.Get(account).Rows.Where(r => r.Get(accountColumn) == request["account_id"]
			&& (store.Get("SECURITYATTRIBUTE").Find("SECURITYATTRIBUTE_ID", r.Get("SECURITYATTRIBUTE_ID"))?.Get("PROGRAM_ID") ?? "") == (request["program_id"] ?? ""))
			.Select(r => r.Get(account + "_ID")).ToList();
		string table = account + "_" + kind;
		var rows = store.Get(table).Rows.Where(r => links.Contains(r.Get(account + "_ID"))).ToList();
		return Listed(table, rows, (user ? "SecurityAttribute_Users_" : "SecurityAttribute_Groups_") + kind);
	}

	/// <summary>The profiles (of a kind) of the posted user's groups' Limited associations.</summary>
	private List<string> LimitedProfiles(string kind, string profileColumn)
	{
		var groupIds = store.Get("GROUPS_USERS").Rows.Where(m => m.Get("USER_ID") == request["user_id"]).Select(m => m.Get("GROUPS_ID")).ToList();
		var limited = store.Get("SECURITYATTRIBUTE_GROUPS").Rows
			.Where(r => groupIds.Contains(r.Get("GROUPS_ID")) && r.Get("ACCESSLEVEL") == "Limited").Select(r => r.Get("SECURITYATTRIBUTE_GROUPS_ID")).ToList();
		return store.Get("SECURITYATTRIBUTE_GROUPS_" + kind).Rows
			.Where(r => limited.Contains(r.Get("SECURITYATTRIBUTE_GROUPS_ID"))).Select(r => r.Get(profileColumn)).ToList();
	}

	/// <summary>Per catalogue row, the most permissive level in the profiles of the user's groups' Limited associations of a kind.</summary>
	private Reply Inherited(string kind, string table, string profileColumn, string catalogue, string itemType)
	{
		var profiles = LimitedProfiles(kind, profileColumn);
		string itemColumn = catalogue + "_ID";
		var rows = new List<Row>();
		foreach (var item in store.Get(catalogue).Rows)
		{
			Row best = store.Get(table).Rows.Where(r => profiles.Contains(r.Get(profileColumn)) && r.Get(itemColumn) == item.Get(itemColumn))
				.OrderByDescending(r => Rank(r.Get("ACCESSLEVEL"))).FirstOrDefault();
			var row = new Row { [table + "_ID"] = "0", [itemColumn] = item.Get(itemColumn), ["ACCESSLEVEL"] = best?.Get("ACCESSLEVEL") ?? "" };
			row.Nested[catalogue] = SecurityNested(catalogue, item);
			rows.Add(row);
		}
		if (request.Page)
			return Page("Inherited access", HtmlTable(rows, table + "_ID"));
		return Listed(table, rows, itemType);
	}

	/// <summary>A profile's page: its description and access rows, with the users and groups holding it on the associations page.</summary>
	private Reply ProfileSummary(string cmd, string table, string idField, string kind, params string[] details)
	{
		string key = table + "_ID", id = request[idField] ?? "";
		Row profile = store.Get(table).Find(key, id);
		if (profile == null)
			return Page("No profile " + id, "");
		var html = new StringBuilder();
		foreach (string detail in details)
			html.Append("<h4>").Append(detail).Append("</h4>").Append(HtmlTable(store.Get(detail).Rows.Where(r => r.Get(key) == id), detail + "_ID", key));
		if (cmd.EndsWith("associations"))
			foreach (string account in new[] { "SECURITYATTRIBUTE_USERS", "SECURITYATTRIBUTE_GROUPS" })
			{
				var links = store.Get(account + "_" + kind).Rows.Where(r => r.Get(key) == id).Select(r => r.Get(account + "_ID")).ToList();
				html.Append("<h4>").Append(account).Append("</h4>").Append(HtmlTable(store.Get(account).Rows.Where(r => links.Contains(r.Get(account + "_ID"))), account + "_ID"));
			}
		return Page(profile.Get("DESCRIPTION"), html.ToString());
	}

	private static Reply Page(string title, string body) =>
		new Reply { Text = "<html><body><h3>" + WebUtility.HtmlEncode(title ?? "") + "</h3>" + body + "</body></html>" };

	/// <summary>Rows as an HTML table of their columns but the skipped ones; a column X_ID shows the name of the X row it points at.</summary>
	private string HtmlTable(IEnumerable<Row> rows, params string[] skip)
	{
		var list = rows.ToList();
		if (list.Count == 0)
			return "<p>(none)</p>";
		var columns = list.SelectMany(r => r.Keys).Distinct(StringComparer.OrdinalIgnoreCase).Where(c => !skip.Contains(c, StringComparer.OrdinalIgnoreCase)).ToList();
		var html = new StringBuilder("<table border=\"1\"><tr>");
		foreach (string c in columns)
			html.Append("<th>").Append(WebUtility.HtmlEncode(c.EndsWith("_ID") ? c[..^3] : c)).Append("</th>");
		foreach (var r in list)
		{
			html.Append("</tr><tr>");
			foreach (string c in columns)
				html.Append("<td>").Append(WebUtility.HtmlEncode((c.EndsWith("_ID") ? NameOf(c[..^3], r.Get(c)) : r.Get(c)) ?? "")).Append("</td>");
		}
		return html.Append("</tr></table>").ToString();
	}

	private string NameOf(string table, string id)
	{
		Row row = id == null ? null : store.Get(table == "USER" ? "USERS" : table).Find(table + "_ID", id);
		return row == null ? id : row.Get("DESCRIPTION") ?? row.Get("NAME") ?? row.Get("OUTPUTNAME") ?? row.Get("LOGINNAME") ?? id;
	}

	private Reply ProfileList(string cmd)
	{
		if (!templates.TryCommand(cmd, out var map, out _))
			return null;
		Reply reply = List(map);
		foreach (var row in reply.Root.Element(map.Source)?.Elements("ROW") ?? Enumerable.Empty<XElement>())
		{
			Row attribute = store.Get("SECURITYATTRIBUTE").Find("SECURITYATTRIBUTE_ID", (string)row.Element("SECURITYATTRIBUTE_ID") ?? "");
			if (attribute != null && row.Element("SECURITYATTRIBUTE") == null)
				row.Add(SecurityNested("SECURITYATTRIBUTE", attribute));
		}
		return reply;
	}
}
