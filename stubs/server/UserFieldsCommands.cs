// Stand-in for the suite's application server (which can't be had here): the commands of the User Fields
// module (015 Caldalix.Suite.Admin.UserFields) that a plain list of commands.xml can't answer: the user field
// profiles with their module, tab and lookup category nested, the number of user fields (USERFIELD rows, the
// values records hold) of a profile, a profile's delete taking its user fields along, and the module and tab
// lists its editor reads (installed modules with tabs; tabs in their hierarchy).
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	/// <summary>The User Fields commands; null for any other command.</summary>
	private Reply UserFieldsCommand(string cmd)
	{
		switch (cmd)
		{
			case "userfieldprofilelist":
			case "userfieldprofileview": return UserFieldProfileList(templates.All.First(t => t.List == "userfieldprofilelist"));
			case "userfieldprofiledelete": return UserFieldProfileDelete(templates.All.First(t => t.List == "userfieldprofilelist"));
			case "userfieldprofileuserfieldscount":
				int count = store.Get("USERFIELD").Rows.Count(r => SameText(r.Get("USERFIELDPROFILE_ID"), request["userfieldprofile_id"]));
				return new Reply().Status("SERVERSTATUS", true).Value("COUNT", count.ToString());
			case "modulelist":
				return request["skipmodule_id"] == null && request["installedmodulesonly"] == null && request["mustHaveTabs"] == null
					? null : ModuleList(templates.All.First(t => t.List == "modulelist"));
			case "tabhierarchicallist": return TabHierarchy(templates.All.First(t => t.List == "tabhierarchicallist"));
		}
		return null;
	}

	/// <summary>
	/// userfieldprofilelist / userfieldprofileview (idValue): the generic list, each row with its MODULE (MODULE_ID, holding its PROGRAM),
	/// TAB (TAB_ID) and LOOKUPCATEGORYOBJ (the LOOKUPCODECATEGORY of LOOKUPCATEGORY) nested.
	/// </summary>
	private Reply UserFieldProfileList(TemplateMap map)
	{
		Reply reply = List(map);
		foreach (var row in reply.Root.Element(map.Source).Elements("ROW"))
		{
			void Add(string tag, string table, string key, string column)
			{
				Row related = store.Get(table).Find(key, (string)row.Element(column) ?? "");
				if (related != null)
					row.Add(Nested(tag, related));
			}
			Row module = store.Get("MODULE").Find("MODULE_ID", (string)row.Element("MODULE_ID") ?? "");
			if (module != null)
				row.Add(NestedModule(module));
			Add("TAB", "TAB", "TAB_ID", "TAB_ID");
			Add("LOOKUPCATEGORYOBJ", "LOOKUPCODECATEGORY", "LOOKUPCODECATEGORY_ID", "LOOKUPCATEGORY");
		}
		return reply;
	}

	/// <summary>userfieldprofiledelete (idValue): the generic delete; the profile's user fields go with it.</summary>
	private Reply UserFieldProfileDelete(TemplateMap map)
	{
		string id = request["idValue"];
		Reply reply = Delete(map);
		store.Get("USERFIELD").Rows.RemoveAll(r => SameText(r.Get("USERFIELDPROFILE_ID"), id));
		store.Save();
		return reply;
	}

	/// <summary>
	/// modulelist with skipmodule_id (that module left out), installedmodulesonly=true (modules of a PROGRAM row),
	/// mustHaveTabs=true (modules with a TAB row).
	/// </summary>
	private Reply ModuleList(TemplateMap map)
	{
		var tabs = store.Get("TAB").Rows;
		var programs = store.Get("PROGRAM");
		var rows = store.Get("MODULE").Rows.Where(m => !SameText(m.Get("MODULE_ID"), request["skipmodule_id"])
			&& (!IsTrue(request["installedmodulesonly"]) || programs.Find("PROGRAM_ID", m.Get("PROGRAM_ID") ?? "") != null)
			&& (!IsTrue(request["mustHaveTabs"]) || tabs.Any(t => SameText(t.Get("MODULE_ID"), m.Get("MODULE_ID")))));
		return new Reply().Rows(map.Source, rows.ToList(), map.Class).Status("SERVERSTATUS", true);
	}

	/// <summary>
	/// tabhierarchicallist (module_id): the module's tabs (all tabs without it), the top tabs by POSITION, each
	/// followed by its sub tabs; then the "[New Tab...]" entry, a tab row without id.
	/// </summary>
	private Reply TabHierarchy(TemplateMap map)
	{
		string module = request["module_id"];
		var tabs = store.Get("TAB").Rows.Where(t => module == null || SameText(t.Get("MODULE_ID"), module)).ToList();
		var rows = new List<Row>();
		void Add(string parent)
		{
			foreach (var tab in tabs.Where(t => SameText(t.Get("PARENTTAB_ID"), parent)).OrderBy(t => int.TryParse(t.Get("POSITION"), out var p) ? p : 0))
			{
				rows.Add(tab);
				Add(tab.Get("TAB_ID"));
			}
		}
		Add("");
		rows.Add(new Row { ["CAPTION"] = "[New Tab...]", ["DESCRIPTION"] = "New Tab" });
		return new Reply().Rows(map.Source, rows, map.Class).Status("SERVERSTATUS", true);
	}
}
