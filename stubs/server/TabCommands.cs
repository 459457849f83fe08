// Stand-in for the suite's application server (which can't be had here): the commands of the Modules/Tabs
// screens (part 012, Caldalix.Suite.Admin.Tab) that are more than a generic list / update / delete of one
// table: a tab's settings across the view and rule profiles, and the reports, documents and widgets shown on
// a tab, and a field's settings across the profiles. They read TAB, TABCOLUMN, VIEWPROFILE, RULEPROFILE, OUTPUT and
// WIDGET and answer rows of VIEWPROFILE_TABS, RULEPROFILE_TABS, VIEWPROFILECOLUMN, RULEPROFILECOLUMN, OUTPUTMODULESTABS
// and WIDGET_TABS.
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	/// <summary>The Modules/Tabs commands; null for any other command.</summary>
	private Reply TabCommand(string cmd)
	{
		switch (cmd)
		{
			case "tabupdate": return TabUpdate();
			case "cumulativesingletabviewconfig": return CumulativeSingleTab("VIEWPROFILE", "VIEWPROFILE_TABS", null);
			case "cumulativesingletabruleconfig": return CumulativeSingleTab("RULEPROFILE", "RULEPROFILE_TABS", request["module_id"]);
			case "cumulativeoutputreportsfortab": return OutputsForTab(false);
			case "cumulativeoutputdocumentsfortab": return OutputsForTab(true);
			case "cumulativewidgetsfortab": return WidgetsForTab();
		}
		return null;
	}

	/// <summary>
	/// tabupdate: the generic update; the on-demand flag the client sends as IsAdhocTab is kept as ADHOCTAB too,
	/// the column the client reads it from.
	/// </summary>
	private Reply TabUpdate()
	{
		Reply reply = Update(templates.All.First(t => t.Update == "tabupdate"));
		foreach (var tab in store.Get("TAB").Rows.Where(t => t.Get("ISADHOCTAB") != null))
			tab["ADHOCTAB"] = tab["ISADHOCTAB"];
		store.Save();
		return reply;
	}

	/// <summary>
	/// cumulativesingletabviewconfig (application, tab_id) / cumulativesingletabruleconfig (also module_id: only
	/// that module's rule profiles): one settings row of the tab per profile, by description: the profile's
	/// stored setting of the tab, else an empty one without an id; each with its TAB and its profile.
	/// </summary>
	private Reply CumulativeSingleTab(string profileTable, string settingsTable, string module)
	{
		string tabId = request["tab_id"] ?? "", profileKey = profileTable + "_ID";
		Row tab = store.Get("TAB").Find("TAB_ID", tabId);
		var settings = store.Get(settingsTable);
		var rows = new List<Row>();
		foreach (var profile in store.Get(profileTable).Rows.Where(p => module == null || SameText(p.Get("MODULE_ID"), module)).OrderBy(p => p.Get("DESCRIPTION")))
		{
			string profileId = profile.Get(profileKey);
			Row stored = settings.Rows.FirstOrDefault(r => SameText(r.Get(profileKey), profileId) && SameText(r.Get("TAB_ID"), tabId));
			Row row = stored == null ? new Row { [profileKey] = profileId, ["TAB_ID"] = tabId } : CopyOf(stored);
			row.Nested["TAB"] = Nested("TAB", tab);
			row.Nested[profileTable] = Nested(profileTable, profile);
			rows.Add(row);
		}
		return RowsReply(settingsTable, rows);
	}

	/// <summary>
	/// cumulativecolumnview / cumulativecolumnrule with columnName (the settings of one field across the profiles:
	/// tab_id, application, columnName; no profile id): one VIEWPROFILECOLUMN / RULEPROFILECOLUMN row per view
	/// profile / rule profile of the tab's module, by description: the profile's stored setting of the field, else
	/// an empty one without an id; DEFAULTCAPTION and COLUMNTYPE come from the tab column (of an ad hoc field without
	/// one: DESCRIPTION and DATATYPE of the user field profile); each with its TAB and its profile.
	/// </summary>
	private Reply FieldAcrossProfiles(string profileTable, string settingsTable)
	{
		string tabId = request["tab_id"] ?? "", columnName = request["columnName"], profileKey = profileTable + "_ID";
		Row tab = store.Get("TAB").Find("TAB_ID", tabId);
		Row field = store.Get("TABCOLUMN").Rows.FirstOrDefault(c => SameText(c.Get("TAB_ID"), tabId) && SameText(c.Get("COLUMNNAME"), columnName));
		// An ad hoc field that no tab column names (User Fields' Customize: the column name is the user field profile's id).
		Row adhoc = field == null ? store.Get("USERFIELDPROFILE").Find("USERFIELDPROFILE_ID", columnName ?? "") : null;
		var settings = store.Get(settingsTable);
		var rows = new List<Row>();
		foreach (var profile in store.Get(profileTable).Rows.Where(p => profileTable != "RULEPROFILE" || SameText(p.Get("MODULE_ID"), tab?.Get("MODULE_ID"))).OrderBy(p => p.Get("DESCRIPTION")))
		{
			string profileId = profile.Get(profileKey);
			Row stored = settings.Rows.FirstOrDefault(r => SameText(r.Get(profileKey), profileId) && SameText(r.Get("TAB_ID"), tabId) && SameText(r.Get("COLUMNNAME"), columnName));
			Row row = stored == null ? new Row { [profileKey] = profileId, ["TAB_ID"] = tabId, ["COLUMNNAME"] = columnName } : CopyOf(stored);
			row["DEFAULTCAPTION"] = field?.Get("DISPLAYNAME") ?? adhoc?.Get("DESCRIPTION") ?? "";
			row["COLUMNTYPE"] = field?.Get("COLUMNTYPE") ?? adhoc?.Get("DATATYPE") ?? "";
			row.Nested["TAB"] = Nested("TAB", tab);
			row.Nested[profileTable] = Nested(profileTable, profile);
			rows.Add(row);
		}
		return RowsReply(settingsTable, rows);
	}

	/// <summary>
	/// cumulativeoutputreportsfortab / cumulativeoutputdocumentsfortab: tab_id, program_id. One row per OUTPUT of
	/// the program (documents: OUTPUTTYPE_CD "D", reports: any other), with its OUTPUT; a report or document
	/// shown on the tab has a link row in OUTPUTMODULESTABS (key OUTPUTMODULESTABS_ID for reports,
	/// OUTPUTDOCUMENTMODULESTABS_ID for documents) and carries its id as OUTPUT_MODULES_TABS_ID; the others carry none.
	/// </summary>
	private Reply OutputsForTab(bool documents)
	{
		string tabId = request["tab_id"] ?? "", program = request["program_id"];
		string key = documents ? "OUTPUTDOCUMENTMODULESTABS_ID" : "OUTPUTMODULESTABS_ID";
		var links = store.Get("OUTPUTMODULESTABS").Rows.Where(l => !string.IsNullOrEmpty(l.Get(key)) && SameText(l.Get("TAB_ID"), tabId)).ToList();
		var rows = new List<Row>();
		foreach (var output in store.Get("OUTPUT").Rows.Where(o => SameText(o.Get("OUTPUTTYPE_CD"), "D") == documents
			&& (string.IsNullOrEmpty(program) || string.IsNullOrEmpty(o.Get("PROGRAM_ID")) || SameText(o.Get("PROGRAM_ID"), program)))
			.OrderBy(o => o.Get("OUTPUTNAME")))
		{
			Row link = links.FirstOrDefault(l => SameText(l.Get("OUTPUT_ID"), output.Get("OUTPUT_ID")));
			var row = new Row { ["TAB_ID"] = tabId, ["OUTPUT_ID"] = output.Get("OUTPUT_ID") };
			if (link != null)
				row["OUTPUT_MODULES_TABS_ID"] = link.Get(key);
			row.Nested["OUTPUT"] = Nested("OUTPUT", output);
			rows.Add(row);
		}
		return new Reply().Rows("OUTPUTMODULESTABS", rows, "com.norlania.dataclasses.bsicommon.OutputModulesTabs").Status("SERVERSTATUS", true);
	}

	/// <summary>
	/// cumulativewidgetsfortab: tab_id, typeFilter (the widgets of that TYPE; all when empty). One WIDGET_TABS row per
	/// widget, with its WIDGET; a widget shown on the tab carries the id of its WIDGET_TABS row.
	/// </summary>
	private Reply WidgetsForTab()
	{
		string tabId = request["tab_id"] ?? "", type = request["typeFilter"];
		var links = store.Get("WIDGET_TABS").Rows.Where(l => SameText(l.Get("TAB_ID"), tabId)).ToList();
		var rows = new List<Row>();
		foreach (var widget in store.Get("WIDGET").Rows.Where(w => string.IsNullOrEmpty(type) || SameText(w.Get("TYPE"), type)).OrderBy(w => w.Get("NAME")))
		{
			Row link = links.FirstOrDefault(l => SameText(l.Get("WIDGET_ID"), widget.Get("WIDGET_ID")));
			var row = new Row { ["TAB_ID"] = tabId, ["WIDGET_ID"] = widget.Get("WIDGET_ID") };
			if (link != null)
				row["WIDGET_TABS_ID"] = link.Get("WIDGET_TABS_ID");
			row.Nested["WIDGET"] = Nested("WIDGET", widget);
			rows.Add(row);
		}
		return RowsReply("WIDGET_TABS", rows);
	}
}
