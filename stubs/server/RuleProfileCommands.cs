// Stand-in for the suite's application server (which can't be had here): the commands of the type profile
// screens (part 007, Caldalix.Suite.Admin.RuleProfile) that are more than a generic list / update / delete
// of one table. They work on the tables RULEPROFILE, RULEPROFILE_TABS, RULEPROFILECOLUMN,
// RULEPROFILE_LOOKUPCODE and DEFAULTVALUE, reading TAB, TABCOLUMN, LOOKUPCODE, MODULE and PROGRAM.
// (getcalendartabcolumns, which the type profiles' calendar push sends too, is in ViewProfileCommands.)
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	/// <summary>The type profile commands; null for any other command.</summary>
	private Reply RuleProfileCommand(string cmd)
	{
		switch (cmd)
		{
			case "ruleprofilelist":
			case "ruleprofileview": return RuleProfiles(cmd);
			case "ruleprofilecopy": return RuleProfileCopy();
			case "ruleprofiledelete": return RuleProfileDelete();
			case "cumulativetabrule": return CumulativeTabRule();
			case "cumulativecolumnrule": return request["columnName"] != null ? FieldAcrossProfiles("RULEPROFILE", "RULEPROFILECOLUMN") : CumulativeColumnRule();
			case "cumulativeruletypeprofileassociations": return CumulativeTypeAssociations();
			case "ruleprofilesummaryassociations": return RuleProfileSummary();
		}
		return null;
	}

	/// <summary>The type profile a cumulative rule list is built for; an id of 0 or less (not saved yet) has no row.</summary>
	private Row RuleProfileOf(string id) =>
		int.TryParse(id, out var n) && n > 0 ? store.Get("RULEPROFILE").Find("RULEPROFILE_ID", id) : null;

	/// <summary>A MODULE row nested with its PROGRAM inside, as the type profile and user field lists send it.</summary>
	private XElement NestedModule(Row module)
	{
		XElement nested = Nested("MODULE", module);
		Row program = store.Get("PROGRAM").Find("PROGRAM_ID", module.Get("PROGRAM_ID") ?? "");
		if (program != null)
			nested.Add(Nested("PROGRAM", program));
		return nested;
	}

	/// <summary>
	/// ruleprofilelist / ruleprofileview: the generic list of RULEPROFILE (filterByModule_id = MODULE_ID, condition),
	/// each profile with its MODULE (holding its PROGRAM) and its PROGRAM (PROGRAM_ID, else the module's).
	/// </summary>
	private Reply RuleProfiles(string cmd)
	{
		templates.TryCommand(cmd, out var map, out _);
		Reply reply = List(map);
		foreach (var element in reply.Root.Element(map.Source).Elements("ROW"))
		{
			Row module = store.Get("MODULE").Find("MODULE_ID", (string)element.Element("MODULE_ID") ?? "");
			Row program = store.Get("PROGRAM").Find("PROGRAM_ID", (string)element.Element("PROGRAM_ID") ?? module?.Get("PROGRAM_ID") ?? "");
			if (module != null)
				element.Add(NestedModule(module));
			if (program != null)
				element.Add(Nested("PROGRAM", program));
		}
		return reply;
	}

	/// <summary>
	/// cumulativetabrule: ruleProfile_id (-1 = a profile not saved yet), module_id, and parentTab_id (the sub tabs
	/// of that tab) or nochildtabs=true (the top tabs). One RULEPROFILE_TABS row per tab of the module, by
	/// position: the profile's stored rule of the tab, else an empty rule without an id; each with its TAB and
	/// its RULEPROFILE.
	/// </summary>
	private Reply CumulativeTabRule()
	{
		string profileId = request["ruleProfile_id"] ?? "-1", module = request["module_id"], parent = request["parentTab_id"];
		bool topOnly = request["nochildtabs"] == "true";
		Row profile = RuleProfileOf(profileId);
		var rules = store.Get("RULEPROFILE_TABS");
		var tabs = store.Get("TAB").Rows.Where(t => SameText(t.Get("MODULE_ID"), module)
			&& (parent != null ? SameText(t.Get("PARENTTAB_ID"), parent) : !topOnly || string.IsNullOrEmpty(t.Get("PARENTTAB_ID"))));
		var rows = new List<Row>();
		foreach (var tab in tabs.OrderBy(t => int.TryParse(t.Get("POSITION"), out var p) ? p : int.MaxValue))
		{
			Row stored = profile == null ? null : rules.Rows.FirstOrDefault(r => SameText(r.Get("RULEPROFILE_ID"), profileId) && SameText(r.Get("TAB_ID"), tab.Get("TAB_ID")));
			Row row = stored == null ? new Row { ["RULEPROFILE_ID"] = profileId, ["TAB_ID"] = tab.Get("TAB_ID") } : CopyOf(stored);
			row.Nested["TAB"] = Nested("TAB", tab);
			row.Nested["RULEPROFILE"] = Nested("RULEPROFILE", profile);
			rows.Add(row);
		}
		return RowsReply("RULEPROFILE_TABS", rows);
	}

	/// <summary>
	/// cumulativecolumnrule: ruleProfile_id, tab_id, application. One RULEPROFILECOLUMN row per TABCOLUMN of the
	/// tab: the profile's stored rule of the column, else an empty rule without an id; DEFAULTCAPTION and
	/// COLUMNTYPE come from the tab column, HASDEFAULTVALUE is T while calendar push values (DEFAULTVALUE rows)
	/// exist for the rule; each with its TAB.
	/// </summary>
	private Reply CumulativeColumnRule()
	{
		string profileId = request["ruleProfile_id"] ?? "-1", tabId = request["tab_id"];
		Row profile = RuleProfileOf(profileId);
		Row tab = store.Get("TAB").Find("TAB_ID", tabId ?? "");
		var rules = store.Get("RULEPROFILECOLUMN");
		var defaults = store.Get("DEFAULTVALUE");
		var rows = new List<Row>();
		foreach (var column in store.Get("TABCOLUMN").Rows.Where(c => SameText(c.Get("TAB_ID"), tabId)))
		{
			Row stored = profile == null ? null : rules.Rows.FirstOrDefault(r => SameText(r.Get("RULEPROFILE_ID"), profileId)
				&& SameText(r.Get("TAB_ID"), tabId) && SameText(r.Get("COLUMNNAME"), column.Get("COLUMNNAME")));
			Row row = stored == null ? new Row { ["RULEPROFILE_ID"] = profileId, ["TAB_ID"] = tabId, ["COLUMNNAME"] = column.Get("COLUMNNAME") } : CopyOf(stored);
			row["DEFAULTCAPTION"] = column.Get("DISPLAYNAME");
			row["COLUMNTYPE"] = column.Get("COLUMNTYPE");
			if (stored != null && defaults.Rows.Any(d => SameText(d.Get("RULEPROFILECOLUMN_ID"), stored.Get("RULEPROFILECOLUMN_ID"))))
				row["HASDEFAULTVALUE"] = "T";
			if (tab != null)
				row.Nested["TAB"] = Nested("TAB", tab);
			rows.Add(row);
		}
		return RowsReply("RULEPROFILECOLUMN", rows);
	}

	/// <summary>
	/// cumulativeruletypeprofileassociations: type_cat (the lookup category of the types: 38 matter types, 5000
	/// entity types). For each code of the category its RULEPROFILE_LOOKUPCODE link (to whichever profile holds
	/// it), else an unlinked row without an id.
	/// </summary>
	private Reply CumulativeTypeAssociations()
	{
		string category = request["type_cat"];
		var links = store.Get("RULEPROFILE_LOOKUPCODE");
		var rows = new List<Row>();
		foreach (var code in store.Get("LOOKUPCODE").Rows.Where(c => SameText(c.Get("LOOKUPCODECATEGORY_ID"), category)).OrderBy(c => c.Get("CODENAME")))
		{
			var linked = links.Rows.Where(l => SameText(l.Get("TYPE_CAT"), category) && SameText(l.Get("TYPE_CD"), code.Get("CODENAME"))).ToList();
			if (linked.Count == 0)
				rows.Add(new Row { ["TYPE_CD"] = code.Get("CODENAME"), ["TYPE_CAT"] = category });
			rows.AddRange(linked.Select(CopyOf));
		}
		return RowsReply("RULEPROFILE_LOOKUPCODE", rows);
	}

	/// <summary>
	/// ruleprofilecopy: ruleProfile_id, newDescription, copyRuleProfileTabs and copyRuleProfileColumns
	/// (true/false). A new profile of the same module and program, not system required, with copies of the tab
	/// rules and of the field rules (and their calendar push values) when asked. Types stay with their profile.
	/// </summary>
	private Reply RuleProfileCopy()
	{
		var profiles = store.Get("RULEPROFILE");
		string sourceId = request["ruleProfile_id"] ?? "";
		Row source = profiles.Find("RULEPROFILE_ID", sourceId);
		if (source == null)
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No type profile " + sourceId + ".");
		string id = profiles.NewId("RULEPROFILE_ID").ToString();
		Row copy = CopyOf(source);
		copy["RULEPROFILE_ID"] = id;
		copy["DESCRIPTION"] = request["newDescription"] ?? "";
		copy["SYSTEMREQUIRED"] = "F";
		profiles.Rows.Add(copy);
		if (request["copyRuleProfileTabs"] == "true")
			CopyRules("RULEPROFILE_TABS", "RULEPROFILE_TABS_ID", sourceId, id);
		if (request["copyRuleProfileColumns"] == "true")
		{
			var defaults = store.Get("DEFAULTVALUE");
			foreach (var (from, to) in CopyRules("RULEPROFILECOLUMN", "RULEPROFILECOLUMN_ID", sourceId, id))
				foreach (var value in defaults.Rows.Where(d => SameText(d.Get("RULEPROFILECOLUMN_ID"), from)).ToList())
				{
					Row v = CopyOf(value);
					v["DEFAULTVALUE_ID"] = defaults.NewId("DEFAULTVALUE_ID").ToString();
					v["RULEPROFILECOLUMN_ID"] = to;
					defaults.Rows.Add(v);
				}
		}
		store.Save();
		return new Reply().Status("SERVERSTATUS", true).Value("RULEPROFILE_ID", id);
	}

	/// <summary>Copies the rows of a rule table from one profile to another; returns the (old id, new id) pairs.</summary>
	private List<(string, string)> CopyRules(string tableName, string key, string fromProfile, string toProfile)
	{
		var table = store.Get(tableName);
		var ids = new List<(string, string)>();
		foreach (var rule in table.Rows.Where(r => SameText(r.Get("RULEPROFILE_ID"), fromProfile)).ToList())
		{
			Row copy = CopyOf(rule);
			copy[key] = table.NewId(key).ToString();
			copy["RULEPROFILE_ID"] = toProfile;
			table.Rows.Add(copy);
			ids.Add((rule.Get(key), copy[key]));
		}
		return ids;
	}

	/// <summary>
	/// ruleprofiledelete: idValue. Removes the profile with its tab rules, field rules (and their calendar push
	/// values) and type links; a system required profile stays (DELETESTATUS FAILURE + DELETEERROR).
	/// </summary>
	private Reply RuleProfileDelete()
	{
		string id = request["idValue"] ?? "";
		var profiles = store.Get("RULEPROFILE");
		Row profile = profiles.Find("RULEPROFILE_ID", id);
		string error = profile == null ? "No type profile " + id + "."
			: profile.Get("SYSTEMREQUIRED") == "T" ? "A system required profile cannot be deleted." : null;
		if (error != null)
			return new Reply().Status("DELETESTATUS", false).Value("DELETEERROR", error);
		var columns = store.Get("RULEPROFILECOLUMN").Rows.Where(c => SameText(c.Get("RULEPROFILE_ID"), id)).Select(c => c.Get("RULEPROFILECOLUMN_ID")).ToHashSet();
		store.Get("DEFAULTVALUE").Rows.RemoveAll(d => d.Get("RULEPROFILECOLUMN_ID") != null && columns.Contains(d.Get("RULEPROFILECOLUMN_ID")));
		foreach (string table in new[] { "RULEPROFILECOLUMN", "RULEPROFILE_TABS", "RULEPROFILE_LOOKUPCODE" })
			store.Get(table).Rows.RemoveAll(r => SameText(r.Get("RULEPROFILE_ID"), id));
		profiles.Rows.Remove(profile);
		store.Save();
		return new Reply().Status("DELETESTATUS", true).Status("SERVERSTATUS", true);
	}

	/// <summary>
	/// ruleprofilesummaryassociations (a GET of the summary web page): ruleProfile_id. The profile, its module
	/// and program, its types, and its tab and field rules, as HTML.
	/// </summary>
	private Reply RuleProfileSummary()
	{
		string id = request["ruleProfile_id"] ?? "";
		Row profile = store.Get("RULEPROFILE").Find("RULEPROFILE_ID", id);
		var html = new StringBuilder("<html><body>");
		if (profile == null)
			html.Append("<p>No type profile ").Append(WebUtility.HtmlEncode(id)).Append(".</p>");
		else
		{
			Row module = store.Get("MODULE").Find("MODULE_ID", profile.Get("MODULE_ID") ?? "");
			Row program = store.Get("PROGRAM").Find("PROGRAM_ID", profile.Get("PROGRAM_ID") ?? module?.Get("PROGRAM_ID") ?? "");
			html.Append("<h3>").Append(WebUtility.HtmlEncode(profile.Get("DESCRIPTION") ?? "")).Append("</h3>");
			html.Append("<p>Module: ").Append(WebUtility.HtmlEncode(module?.Get("CAPTION") ?? "")).Append("<br/>Program: ")
				.Append(WebUtility.HtmlEncode(program?.Get("PROGRAMNAME") ?? "")).Append("</p><p>Types:");
			foreach (var link in store.Get("RULEPROFILE_LOOKUPCODE").Rows.Where(l => SameText(l.Get("RULEPROFILE_ID"), id)))
				html.Append(" ").Append(WebUtility.HtmlEncode(link.Get("TYPE_CD") ?? ""));
			html.Append("</p><table><tr><th>Tab</th><th>Caption</th><th>Hidden</th><th>Read only</th></tr>");
			foreach (var rule in store.Get("RULEPROFILE_TABS").Rows.Where(r => SameText(r.Get("RULEPROFILE_ID"), id)))
				html.Append("<tr><td>").Append(WebUtility.HtmlEncode(store.Get("TAB").Find("TAB_ID", rule.Get("TAB_ID") ?? "")?.Get("CAPTION") ?? ""))
					.Append("</td><td>").Append(WebUtility.HtmlEncode(rule.Get("CAPTION") ?? "")).Append("</td><td>").Append(rule.Get("HIDDEN"))
					.Append("</td><td>").Append(rule.Get("READONLY")).Append("</td></tr>");
			html.Append("</table><table><tr><th>Field</th><th>Caption</th><th>Hidden</th><th>Read only</th><th>Required</th></tr>");
			foreach (var rule in store.Get("RULEPROFILECOLUMN").Rows.Where(r => SameText(r.Get("RULEPROFILE_ID"), id)))
				html.Append("<tr><td>").Append(WebUtility.HtmlEncode(rule.Get("COLUMNNAME") ?? "")).Append("</td><td>").Append(WebUtility.HtmlEncode(rule.Get("CAPTION") ?? ""))
					.Append("</td><td>").Append(rule.Get("HIDDEN")).Append("</td><td>").Append(rule.Get("READONLY"))
					.Append("</td><td>").Append(rule.Get("REQUIRED")).Append("</td></tr>");
			html.Append("</table>");
		}
		return new Reply { Text = html.Append("</body></html>").ToString() };
	}
}
