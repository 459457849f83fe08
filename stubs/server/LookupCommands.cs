// Stand-in for the suite's application server (which can't be had here): the commands of the Lookups
// module (005 Caldalix.Suite.Admin.Lookup) that a plain list of commands.xml can't answer, over the
// LOOKUPCODECATEGORY, LOOKUPCODE and LOOKUPCODESUBCATEGORY tables (and the MATTER and ENTITY records
// that use the codes).
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	private const string CategoryClass = "com.norlania.dataclasses.bsicommon.LookupCodeCategory";
	private const string CodeClass = "com.norlania.dataclasses.bsicommon.LookupCode";

	/// <summary>
	/// lookupcodecategorylistforadmin: LOOKUPCODECATEGORY rows by name. Fields: lookupCodeCategory_id (that
	/// category), subCategory_id (the categories whose SUBCATEGORY_ID it is), searchText (the categories whose
	/// name holds the text, or that hold a code whose name holds it; with searchCategoriesOnly=T only the first),
	/// pinpointLookupCodeCategory_id (the chain of the category: its parents, itself, its sub-categories, top down).
	/// </summary>
	private Reply LookupCategoriesForAdmin()
	{
		var categories = store.Get("LOOKUPCODECATEGORY").Rows;
		IEnumerable<Row> rows = categories.OrderBy(r => r.Get("CATEGORYNAME"), StringComparer.OrdinalIgnoreCase);
		string pinpoint = request["pinpointLookupCodeCategory_id"];
		if (!string.IsNullOrEmpty(pinpoint))
			rows = CategoryChain(categories, pinpoint);
		if (!string.IsNullOrEmpty(request["lookupCodeCategory_id"]))
			rows = rows.Where(r => r.Get("LOOKUPCODECATEGORY_ID") == request["lookupCodeCategory_id"]);
		if (!string.IsNullOrEmpty(request["subCategory_id"]))
			rows = rows.Where(r => r.Get("SUBCATEGORY_ID") == request["subCategory_id"]);
		string text = request["searchText"];
		if (!string.IsNullOrEmpty(text))
		{
			var codes = store.Get("LOOKUPCODE").Rows;
			bool categoriesOnly = request["searchCategoriesOnly"] == "T";
			rows = rows.Where(r => Holds(r.Get("CATEGORYNAME"), text) || (!categoriesOnly
				&& codes.Any(c => c.Get("LOOKUPCODECATEGORY_ID") == r.Get("LOOKUPCODECATEGORY_ID") && Holds(c.Get("CODENAME"), text))));
		}
		return LookupRows("LOOKUPCODECATEGORY", rows, CategoryClass);
	}

	/// <summary>The category, the first category above it at each level, and the categories below it.</summary>
	private static List<Row> CategoryChain(List<Row> categories, string id)
	{
		var chain = new List<Row>();
		Row start = categories.FirstOrDefault(r => r.Get("LOOKUPCODECATEGORY_ID") == id);
		if (start == null)
			return chain;
		chain.Add(start);
		for (Row up = start; ; )
		{
			string upId = up.Get("LOOKUPCODECATEGORY_ID");
			up = categories.Where(r => r.Get("SUBCATEGORY_ID") == upId)
				.OrderBy(r => int.TryParse(r.Get("LOOKUPCODECATEGORY_ID"), out var n) ? n : 0).FirstOrDefault();
			if (up == null || chain.Contains(up))
				break;
			chain.Insert(0, up);
		}
		for (Row down = start; ; )
		{
			string subId = down.Get("SUBCATEGORY_ID");
			down = categories.FirstOrDefault(r => r.Get("LOOKUPCODECATEGORY_ID") == subId);
			if (down == null || chain.Contains(down))
				break;
			chain.Add(down);
		}
		return chain;
	}

	/// <summary>
	/// lookupcodelistforadmin: LOOKUPCODE rows by name. Fields: lookupCodeCategory_id (the codes of the category),
	/// searchText (the codes whose name holds the text), parentCode_id (the child codes linked under that code in
	/// LOOKUPCODESUBCATEGORY), subCode_id (the parent codes that code is linked under).
	/// </summary>
	private Reply LookupCodesForAdmin()
	{
		var links = store.Get("LOOKUPCODESUBCATEGORY").Rows;
		IEnumerable<Row> rows = store.Get("LOOKUPCODE").Rows.OrderBy(r => r.Get("CODENAME"), StringComparer.OrdinalIgnoreCase);
		if (!string.IsNullOrEmpty(request["lookupCodeCategory_id"]))
			rows = rows.Where(r => r.Get("LOOKUPCODECATEGORY_ID") == request["lookupCodeCategory_id"]);
		if (!string.IsNullOrEmpty(request["searchText"]))
			rows = rows.Where(r => Holds(r.Get("CODENAME"), request["searchText"]));
		if (!string.IsNullOrEmpty(request["parentCode_id"]))
			rows = rows.Where(r => links.Any(l => l.Get("PARENTCODE_ID") == request["parentCode_id"] && l.Get("SUBCODE_ID") == r.Get("LOOKUPCODE_ID")));
		if (!string.IsNullOrEmpty(request["subCode_id"]))
			rows = rows.Where(r => links.Any(l => l.Get("SUBCODE_ID") == request["subCode_id"] && l.Get("PARENTCODE_ID") == r.Get("LOOKUPCODE_ID")));
		return LookupRows("LOOKUPCODE", rows, CodeClass);
	}

	/// <summary>
	/// checkmatterrecordsexist / checkentityrecordsexist: HASRECORDS TRUE when a row of the table uses the code,
	/// that is has a column pair X_CAT = lookupCodeCategory_id and X_CD = codeName (e.g. MATTERTYPE_CAT, MATTERTYPE_CD).
	/// </summary>
	private Reply LookupCodeRecordsExist(string table)
	{
		string category = request["lookupCodeCategory_id"], code = request["codeName"];
		if (string.IsNullOrEmpty(category) || code == null)
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No lookup code given.");
		bool used = store.Get(table).Rows.Any(r => r.Keys.Any(k => k.EndsWith("_CAT") && r.Get(k) == category
			&& string.Equals(r.Get(k.Substring(0, k.Length - 4) + "_CD"), code, StringComparison.OrdinalIgnoreCase)));
		return new Reply().Status("SERVERSTATUS", true).Value("HASRECORDS", used ? "TRUE" : "FALSE");
	}

	private static bool Holds(string value, string text) =>
		value != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;

	/// <summary>The rows as a list answers them; an id column of -1 or less (none, as the client sends it) is left out.</summary>
	private static Reply LookupRows(string tag, IEnumerable<Row> rows, string className)
	{
		var copies = rows.Select(r =>
		{
			var copy = new Row();
			foreach (var c in r)
				if (!(c.Key.EndsWith("_ID") && int.TryParse(c.Value, out var n) && n < 0))
					copy[c.Key] = c.Value;
			return copy;
		}).ToList();
		var reply = new Reply().Rows(tag, copies, className).Status("SERVERSTATUS", true);
		reply.Root.Add(new XElement("REQUESTTIMESTAMP", new XElement("ROW",
			new XElement("REQUESTPOSTTIME", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")))));
		return reply;
	}
}
