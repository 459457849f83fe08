// Stand-in for the suite's application server (which can't be had here): the commands of the Types
// module (014 Caldalix.Suite.Admin.Types) that a plain list of commands.xml can't answer: the copy of a
// matter or entity type (a LOOKUPCODE row and, on request, its linked rows), a type's rule profile
// association (RULEPROFILE_LOOKUPCODE joined to RULEPROFILE for the module), and the summary pages the
// web browser control shows.
using System.Net;
using System.Xml.Linq;
using System.Text;

namespace Caldalix.Server;

public partial class Commands
{
	private static bool IsTrue(string flag) => string.Equals(flag, "true", StringComparison.OrdinalIgnoreCase);

	/// <summary>
	/// typecodecopy: lookupCode_id, newCodeName; copyRuleProfileLookupCode, copyUserFieldProfile (the
	/// RULEPROFILE_LOOKUPCODE / USERFIELDPROFILE rows of TYPE_CAT / TYPE_CD), copyLookupCodeSubCat (the
	/// LOOKUPCODESUBCATEGORY links of the code), copyAssociatedPositions (PERMANENTRELATIONSHIP rows of ENTITYTYPE_CD)
	/// = "true" copies those rows onto the new type. A name the category already has is refused.
	/// </summary>
	private Reply TypeCodeCopy()
	{
		var codes = store.Get("LOOKUPCODE");
		Row source = codes.Find("LOOKUPCODE_ID", request["lookupCode_id"] ?? "");
		string name = (request["newCodeName"] ?? "").Trim();
		if (source == null)
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No lookup code " + request["lookupCode_id"] + ".");
		string category = source.Get("LOOKUPCODECATEGORY_ID"), oldName = source.Get("CODENAME");
		if (name == "")
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "A new code name is needed.");
		if (codes.Rows.Any(r => r.Get("LOOKUPCODECATEGORY_ID") == category && string.Equals(r.Get("CODENAME"), name, StringComparison.OrdinalIgnoreCase)))
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "The code name '" + name + "' is already used in this category.");

		Row copy = Copy(codes, "LOOKUPCODE_ID", source);
		copy["CODENAME"] = name;
		string newId = copy.Get("LOOKUPCODE_ID");

		bool OfType(Row r) => string.Equals(r.Get("TYPE_CD"), oldName, StringComparison.OrdinalIgnoreCase) && (r.Get("TYPE_CAT") == null || r.Get("TYPE_CAT") == category);
		if (IsTrue(request["copyRuleProfileLookupCode"]))
			CopyRows("RULEPROFILE_LOOKUPCODE", "RULEPROFILE_LOOKUPCODE_ID", OfType, r => r["TYPE_CD"] = name);
		if (IsTrue(request["copyUserFieldProfile"]))
			CopyRows("USERFIELDPROFILE", "USERFIELDPROFILE_ID", OfType, r => r["TYPE_CD"] = name);
		if (IsTrue(request["copyLookupCodeSubCat"]))
		{
			string oldId = source.Get("LOOKUPCODE_ID");
			CopyRows("LOOKUPCODESUBCATEGORY", "LOOKUPCODESUBCATEGORY_ID", r => r.Get("PARENTCODE_ID") == oldId || r.Get("SUBCODE_ID") == oldId, r =>
			{
				if (r.Get("PARENTCODE_ID") == oldId) r["PARENTCODE_ID"] = newId;
				if (r.Get("SUBCODE_ID") == oldId) r["SUBCODE_ID"] = newId;
			});
		}
		if (IsTrue(request["copyAssociatedPositions"]))
			CopyRows("PERMANENTRELATIONSHIP", "PERMANENTRELATIONSHIP_ID",
				r => string.Equals(r.Get("ENTITYTYPE_CD"), oldName, StringComparison.OrdinalIgnoreCase), r => r["ENTITYTYPE_CD"] = name);
		store.Save();
		return new Reply().Status("SERVERSTATUS", true).Value("LOOKUPCODE_ID", newId);
	}

	private static Row Copy(Table table, string key, Row source)
	{
		var copy = new Row();
		foreach (var c in source)
			copy[c.Key] = c.Value;
		copy[key] = table.NewId(key).ToString();
		table.Rows.Add(copy);
		return copy;
	}

	private void CopyRows(string tableName, string key, Func<Row, bool> which, Action<Row> change)
	{
		var table = store.Get(tableName);
		foreach (var row in table.Rows.Where(which).ToList())
			change(Copy(table, key, row));
	}

	/// <summary>
	/// getruleprofileassociationfortype: type_cd, module_id (program_id): the RULEPROFILE_LOOKUPCODE row of the type
	/// whose rule profile (RULEPROFILE_ID) belongs to the module, with that profile nested as RULEPROFILE.
	/// </summary>
	private Reply RuleProfileAssociationForType(TemplateMap map)
	{
		var profiles = store.Get("RULEPROFILE");
		var rows = store.Get("RULEPROFILE_LOOKUPCODE").Rows.Where(r =>
			string.Equals(r.Get("TYPE_CD"), request["type_cd"], StringComparison.OrdinalIgnoreCase)
			&& profiles.Rows.Any(p => p.Get("RULEPROFILE_ID") == r.Get("RULEPROFILE_ID") && p.Get("MODULE_ID") == request["module_id"])).ToList();
		var reply = new Reply().Rows(map.Source, rows, map.Class);
		foreach (var (element, row) in reply.Root.Element(map.Source).Elements("ROW").Zip(rows))
		{
			Row profile = profiles.Find("RULEPROFILE_ID", row.Get("RULEPROFILE_ID"));
			element.Add(new XElement("RULEPROFILE", profile.Where(c => c.Value != "").Select(c => new XElement(c.Key, c.Value))));
		}
		return reply.Status("SERVERSTATUS", true);
	}

	/// <summary>
	/// mattertypesummaryassociations (matterType_cd) / entitytypesummaryassociations (entityType_cd): the page the
	/// summary docklet shows: the type's records, phases or positions, rule profile and user field profiles.
	/// </summary>
	private Reply TypeSummary(bool matter)
	{
		string type = request[matter ? "matterType_cd" : "entityType_cd"] ?? "";
		bool Is(Row r, string column) => string.Equals(r.Get(column), type, StringComparison.OrdinalIgnoreCase);
		var page = new StringBuilder("<html><body><h3>" + WebUtility.HtmlEncode(type) + "</h3>");
		void Section(string title, IEnumerable<string> items)
		{
			page.Append("<p><b>" + title + "</b></p><ul>");
			foreach (string item in items)
				page.Append("<li>" + WebUtility.HtmlEncode(item ?? "") + "</li>");
			page.Append("</ul>");
		}
		if (matter)
		{
			Section("Matters", store.Get("MATTER").Rows.Where(r => Is(r, "MATTERTYPE_CD")).Select(r => r.Get("MATTERNAME")));
			Section("Phases", store.Get("MATTERTYPEPHASE").Rows.Where(r => Is(r, "MATTERTYPE_CD"))
				.Select(r => store.Get("PHASE").Find("PHASE_ID", r.Get("PHASE_ID"))?.Get("PHASENAME")));
		}
		else
		{
			Section("Entities", store.Get("ENTITY").Rows.Where(r => Is(r, "ENTITYTYPE_CD")).Select(r => r.Get("NAME")));
			Section("Positions", store.Get("PERMANENTRELATIONSHIP").Rows.Where(r => Is(r, "ENTITYTYPE_CD"))
				.Select(r => store.Get("RELATIONSHIPCLASS").Find("RELATIONSHIPCLASS_ID", r.Get("RELATIONSHIPCLASS_ID"))?.Get("DESCRIPTION")));
		}
		Section("Rule profiles", store.Get("RULEPROFILE_LOOKUPCODE").Rows.Where(r => Is(r, "TYPE_CD"))
			.Select(r => store.Get("RULEPROFILE").Find("RULEPROFILE_ID", r.Get("RULEPROFILE_ID"))?.Get("DESCRIPTION")));
		Section("User field profiles", store.Get("USERFIELDPROFILE").Rows.Where(r => Is(r, "TYPE_CD")).Select(r => r.Get("DESCRIPTION")));
		return new Reply { Text = page.Append("</body></html>").ToString() };
	}
}
