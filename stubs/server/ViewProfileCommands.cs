// Stand-in for the suite's application server (which can't be had here): the commands of the view profile
// screens (part 016, Caldalix.Suite.Admin.ViewProfile) that are more than a generic list / update / delete
// of one table. They work on the tables VIEWPROFILE, VIEWPROFILE_TABS, VIEWPROFILECOLUMN, VIEWPROFILE_MODULES,
// VIEWPROFILE_GROUPS and DEFAULTVALUE, reading TAB, TABCOLUMN, MODULE and GROUPS.
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	/// <summary>The view profile commands; null for any other command.</summary>
	private Reply ViewProfileCommand(string cmd)
	{
		switch (cmd)
		{
			case "viewprofilecopy": return ViewProfileCopy();
			case "viewprofiledelete": return ViewProfileDelete();
			case "cumulativetabview": return CumulativeTabView();
			case "cumulativecolumnview": return request["columnName"] != null ? FieldAcrossProfiles("VIEWPROFILE", "VIEWPROFILECOLUMN") : CumulativeColumnView();
			case "getmoduleviewconfig": return ModuleViewConfig();
			case "viewprofilesummary": return ViewProfileSummary();
			case "getcalendartabcolumns": return CalendarTabColumns();
		}
		return null;
	}

	private static bool SameText(string a, string b) => string.Equals(a ?? "", b ?? "", StringComparison.OrdinalIgnoreCase);

	private static Row CopyOf(Row row)
	{
		var copy = new Row();
		foreach (var c in row)
			copy[c.Key] = c.Value;
		foreach (var n in row.Nested)
			copy.Nested[n.Key] = new XElement(n.Value);
		return copy;
	}

	/// <summary>
	/// A row made a nested record element (TAB, MODULE, VIEWPROFILE) of another row. No row (a profile not saved
	/// yet) gives a record of empty columns, which the client reads as a profile without id.
	/// </summary>
	private static XElement Nested(string tag, Row row)
	{
		var element = new XElement(tag);
		if (row != null)
			foreach (var c in row.Where(c => c.Value != ""))
				element.Add(new XElement(c.Key, c.Value));
		else
			element.Add(new XElement("DESCRIPTION", ""), new XElement("SYSTEMREQUIRED", ""));
		return element;
	}

	/// <summary>The profile a cumulative view is built for; an id of 0 or less (not saved yet) has no row.</summary>
	private Row ProfileOf(string id) =>
		int.TryParse(id, out var n) && n > 0 ? store.Get("VIEWPROFILE").Find("VIEWPROFILE_ID", id) : null;

	private Reply RowsReply(string table, IEnumerable<Row> rows)
	{
		var map = templates.All.First(t => SameText(t.Table, table));
		return new Reply().Rows(map.Source ?? map.Table, rows.ToList(), map.Class).Status("SERVERSTATUS", true);
	}

	/// <summary>
	/// cumulativetabview: viewProfile_id (-1 = a profile not saved yet), module_id, and parentTab_id (the sub
	/// tabs of that tab) or nochildtabs=true (the top tabs). One VIEWPROFILE_TABS row per tab of the module, by
	/// position: the profile's stored setting of the tab, else an empty one without an id; each with its TAB and
	/// its VIEWPROFILE.
	/// </summary>
	private Reply CumulativeTabView()
	{
		string profileId = request["viewProfile_id"] ?? "-1", module = request["module_id"], parent = request["parentTab_id"];
		bool topOnly = request["nochildtabs"] == "true";
		Row profile = ProfileOf(profileId);
		var settings = store.Get("VIEWPROFILE_TABS");
		var tabs = store.Get("TAB").Rows.Where(t => SameText(t.Get("MODULE_ID"), module)
			&& (parent != null ? SameText(t.Get("PARENTTAB_ID"), parent) : !topOnly || string.IsNullOrEmpty(t.Get("PARENTTAB_ID"))));
		var rows = new List<Row>();
		foreach (var tab in tabs.OrderBy(t => int.TryParse(t.Get("POSITION"), out var p) ? p : int.MaxValue))
		{
			Row stored = profile == null ? null : settings.Rows.FirstOrDefault(r => SameText(r.Get("VIEWPROFILE_ID"), profileId) && SameText(r.Get("TAB_ID"), tab.Get("TAB_ID")));
			Row row = stored == null ? new Row { ["VIEWPROFILE_ID"] = profileId, ["TAB_ID"] = tab.Get("TAB_ID") } : CopyOf(stored);
			row.Nested["TAB"] = Nested("TAB", tab);
			row.Nested["VIEWPROFILE"] = Nested("VIEWPROFILE", profile);
			rows.Add(row);
		}
		return RowsReply("VIEWPROFILE_TABS", rows);
	}

	/// <summary>
	/// cumulativecolumnview: viewProfile_id, tab_id, application. One VIEWPROFILECOLUMN row per TABCOLUMN of the
	/// tab: the profile's stored setting of the column, else an empty one without an id; DEFAULTCAPTION and
	/// COLUMNTYPE come from the tab column; each with its TAB and its VIEWPROFILE.
	/// </summary>
	private Reply CumulativeColumnView()
	{
		string profileId = request["viewProfile_id"] ?? "-1", tabId = request["tab_id"];
		Row profile = ProfileOf(profileId);
		Row tab = store.Get("TAB").Find("TAB_ID", tabId ?? "");
		var settings = store.Get("VIEWPROFILECOLUMN");
		var rows = new List<Row>();
		foreach (var column in store.Get("TABCOLUMN").Rows.Where(c => SameText(c.Get("TAB_ID"), tabId)))
		{
			Row stored = profile == null ? null : settings.Rows.FirstOrDefault(r => SameText(r.Get("VIEWPROFILE_ID"), profileId)
				&& SameText(r.Get("TAB_ID"), tabId) && SameText(r.Get("COLUMNNAME"), column.Get("COLUMNNAME")));
			Row row = stored == null ? new Row { ["VIEWPROFILE_ID"] = profileId, ["TAB_ID"] = tabId, ["COLUMNNAME"] = column.Get("COLUMNNAME") } : CopyOf(stored);
			row["DEFAULTCAPTION"] = column.Get("DISPLAYNAME");
			row["COLUMNTYPE"] = column.Get("COLUMNTYPE");
			row.Nested["TAB"] = Nested("TAB", tab);
			row.Nested["VIEWPROFILE"] = Nested("VIEWPROFILE", profile);
			rows.Add(row);
		}
		return RowsReply("VIEWPROFILECOLUMN", rows);
	}

	/// <summary>
	/// getmoduleviewconfig: module_id, viewProfile_id (-99 = a profile not saved yet). The profile's stored
	/// VIEWPROFILE_MODULES row of the module, else an empty one without an id; with its MODULE.
	/// </summary>
	private Reply ModuleViewConfig()
	{
		string profileId = request["viewProfile_id"] ?? "-99", module = request["module_id"];
		Row profile = ProfileOf(profileId);
		Row stored = profile == null ? null : store.Get("VIEWPROFILE_MODULES").Rows.FirstOrDefault(r => SameText(r.Get("VIEWPROFILE_ID"), profileId) && SameText(r.Get("MODULE_ID"), module));
		Row row = stored == null ? new Row { ["VIEWPROFILE_ID"] = profileId, ["MODULE_ID"] = module } : CopyOf(stored);
		row.Nested["MODULE"] = Nested("MODULE", store.Get("MODULE").Find("MODULE_ID", module ?? ""));
		return RowsReply("VIEWPROFILE_MODULES", new[] { row });
	}

	/// <summary>
	/// getcalendartabcolumns (the calendar push editor of the view and type profiles): module_id, application. The
	/// date fields (TABCOLUMN of type Date or Date/Time) of the module's tabs.
	/// </summary>
	private Reply CalendarTabColumns()
	{
		var tabs = store.Get("TAB").Rows.Where(t => SameText(t.Get("MODULE_ID"), request["module_id"])).Select(t => t.Get("TAB_ID")).ToHashSet();
		var rows = store.Get("TABCOLUMN").Rows.Where(c => tabs.Contains(c.Get("TAB_ID"))
			&& (SameText(c.Get("COLUMNTYPE"), "Date") || SameText(c.Get("COLUMNTYPE"), "Date/Time")));
		return RowsReply("TABCOLUMN", rows);
	}

	/// <summary>
	/// viewprofilecopy: viewProfile_id, newDescription, copyViewProfileTabs, copyViewProfileColumns and
	/// copyViewProfileModules (true/false). A new profile, not system required, with copies of the tab settings,
	/// of the field settings (and their calendar push values) and of the module settings when asked.
	/// </summary>
	private Reply ViewProfileCopy()
	{
		var profiles = store.Get("VIEWPROFILE");
		string sourceId = request["viewProfile_id"] ?? "";
		Row source = profiles.Find("VIEWPROFILE_ID", sourceId);
		if (source == null)
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No view profile " + sourceId + ".");
		string id = profiles.NewId("VIEWPROFILE_ID").ToString();
		Row copy = CopyOf(source);
		copy["VIEWPROFILE_ID"] = id;
		copy["DESCRIPTION"] = request["newDescription"] ?? "";
		copy["SYSTEMREQUIRED"] = "F";
		profiles.Rows.Add(copy);
		if (request["copyViewProfileTabs"] == "true")
			CopySettings("VIEWPROFILE_TABS", "VIEWPROFILE_TABS_ID", sourceId, id);
		if (request["copyViewProfileModules"] == "true")
			CopySettings("VIEWPROFILE_MODULES", "VIEWPROFILE_MODULES_ID", sourceId, id);
		if (request["copyViewProfileColumns"] == "true")
		{
			var defaults = store.Get("DEFAULTVALUE");
			foreach (var (from, to) in CopySettings("VIEWPROFILECOLUMN", "VIEWPROFILECOLUMN_ID", sourceId, id))
				foreach (var value in defaults.Rows.Where(d => SameText(d.Get("VIEWPROFILECOLUMN_ID"), from)).ToList())
				{
					Row v = CopyOf(value);
					v["DEFAULTVALUE_ID"] = defaults.NewId("DEFAULTVALUE_ID").ToString();
					v["VIEWPROFILECOLUMN_ID"] = to;
					defaults.Rows.Add(v);
				}
		}
		store.Save();
		return new Reply().Status("SERVERSTATUS", true).Value("VIEWPROFILE_ID", id);
	}

	/// <summary>Copies the rows of a settings table from one profile to another; returns the (old id, new id) pairs.</summary>
	private List<(string, string)> CopySettings(string tableName, string key, string fromProfile, string toProfile)
	{
		var table = store.Get(tableName);
		var ids = new List<(string, string)>();
		foreach (var setting in table.Rows.Where(r => SameText(r.Get("VIEWPROFILE_ID"), fromProfile)).ToList())
		{
			Row copy = CopyOf(setting);
			copy[key] = table.NewId(key).ToString();
			copy["VIEWPROFILE_ID"] = toProfile;
			table.Rows.Add(copy);
			ids.Add((setting.Get(key), copy[key]));
		}
		return ids;
	}

	/// <summary>
	/// viewprofiledelete: idValue. Removes the profile with its tab, field (and their calendar push values),
	/// module and group settings; a system required profile stays.
	/// </summary>
	private Reply ViewProfileDelete()
	{
		string id = request["idValue"] ?? "";
		var profiles = store.Get("VIEWPROFILE");
		Row profile = profiles.Find("VIEWPROFILE_ID", id);
		string error = profile == null ? "No view profile " + id + "."
			: SameText(profile.Get("SYSTEMREQUIRED"), "T") ? "This is a system profile and cannot be deleted." : null;
		if (error != null)
			return new Reply().Status("DELETESTATUS", false).Value("DELETEERROR", error);
		var columns = store.Get("VIEWPROFILECOLUMN").Rows.Where(c => SameText(c.Get("VIEWPROFILE_ID"), id)).Select(c => c.Get("VIEWPROFILECOLUMN_ID")).ToHashSet();
		store.Get("DEFAULTVALUE").Rows.RemoveAll(d => d.Get("VIEWPROFILECOLUMN_ID") != null && columns.Contains(d.Get("VIEWPROFILECOLUMN_ID")));
		foreach (string table in new[] { "VIEWPROFILECOLUMN", "VIEWPROFILE_TABS", "VIEWPROFILE_MODULES", "VIEWPROFILE_GROUPS" })
			store.Get(table).Rows.RemoveAll(r => SameText(r.Get("VIEWPROFILE_ID"), id));
		profiles.Rows.Remove(profile);
		store.Save();
		return new Reply().Status("DELETESTATUS", true).Status("SERVERSTATUS", true);
	}

	/// <summary>
	/// viewprofilesummary (a GET of the summary web page): viewProfile_id. The profile, its groups, and its
	/// module, tab and field settings, as HTML.
	/// </summary>
	private Reply ViewProfileSummary()
	{
		string id = request["viewProfile_id"] ?? "";
		Row profile = store.Get("VIEWPROFILE").Find("VIEWPROFILE_ID", id);
		var html = new StringBuilder("<html><body>");
		if (profile == null)
			html.Append("<p>No view profile ").Append(WebUtility.HtmlEncode(id)).Append(".</p>");
		else
		{
			html.Append("<h3>").Append(WebUtility.HtmlEncode(profile.Get("DESCRIPTION") ?? "")).Append("</h3><p>Groups:");
			foreach (var link in store.Get("VIEWPROFILE_GROUPS").Rows.Where(l => SameText(l.Get("VIEWPROFILE_ID"), id)))
				html.Append(" ").Append(WebUtility.HtmlEncode(store.Get("GROUPS").Find("GROUPS_ID", link.Get("GROUPS_ID") ?? "")?.Get("DESCRIPTION") ?? ""));
			html.Append("</p><table><tr><th>Module</th><th>Caption</th><th>Hidden</th></tr>");
			foreach (var setting in store.Get("VIEWPROFILE_MODULES").Rows.Where(r => SameText(r.Get("VIEWPROFILE_ID"), id)))
				html.Append("<tr><td>").Append(WebUtility.HtmlEncode(store.Get("MODULE").Find("MODULE_ID", setting.Get("MODULE_ID") ?? "")?.Get("CAPTION") ?? ""))
					.Append("</td><td>").Append(WebUtility.HtmlEncode(setting.Get("CAPTION") ?? "")).Append("</td><td>").Append(setting.Get("HIDDEN")).Append("</td></tr>");
			html.Append("</table><table><tr><th>Tab</th><th>Caption</th><th>Hidden</th><th>Read only</th></tr>");
			foreach (var setting in store.Get("VIEWPROFILE_TABS").Rows.Where(r => SameText(r.Get("VIEWPROFILE_ID"), id)))
				html.Append("<tr><td>").Append(WebUtility.HtmlEncode(store.Get("TAB").Find("TAB_ID", setting.Get("TAB_ID") ?? "")?.Get("CAPTION") ?? ""))
					.Append("</td><td>").Append(WebUtility.HtmlEncode(setting.Get("CAPTION") ?? "")).Append("</td><td>").Append(setting.Get("HIDDEN"))
					.Append("</td><td>").Append(setting.Get("READONLY")).Append("</td></tr>");
			html.Append("</table><table><tr><th>Field</th><th>Caption</th><th>Hint</th><th>Hidden</th><th>Read only</th></tr>");
			foreach (var setting in store.Get("VIEWPROFILECOLUMN").Rows.Where(r => SameText(r.Get("VIEWPROFILE_ID"), id)))
				html.Append("<tr><td>").Append(WebUtility.HtmlEncode(setting.Get("COLUMNNAME") ?? "")).Append("</td><td>").Append(WebUtility.HtmlEncode(setting.Get("CAPTION") ?? ""))
					.Append("</td><td>").Append(WebUtility.HtmlEncode(setting.Get("HINT") ?? "")).Append("</td><td>").Append(setting.Get("HIDDEN"))
					.Append("</td><td>").Append(setting.Get("READONLY")).Append("</td></tr>");
			html.Append("</table>");
		}
		return new Reply { Text = html.Append("</body></html>").ToString() };
	}
}
