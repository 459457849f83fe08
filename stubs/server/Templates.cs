// Stand-in for the suite's application server (which can't be had here): which command works on which table.
// Read from data/commands.xml:
// - TEMPLATE, one per client DataTemplate (019 AdminTemplates and the modules' own templates): TABLE = the
//   template's Source, KEY = its KeyField, CLASS = its ServerClass, ITEMTYPE = its DataItem class,
//   LIST / VIEW / UPDATE / DELETE = its commands; FILTER children for list fields that are not plain columns.
// - SETTINGS, a view and an update command over system settings: ITEM children name the setting, the
//   posted FIELD and the reply TAG (and SECTION, VALUE); ROWS children nest a table's rows in a ROW view.
// - FOLDERCHECK, a command that answers whether the folder named by a posted field exists; SETTING / VALUE: the
//   system setting it sets up, when missing, once the folder exists.
using System.Xml.Linq;

namespace Caldalix.Server;

/// <summary>
/// A list field that is not a plain column: FIELD = the posted field, VALUE = only when it has this value,
/// COLUMNS = the columns (';', any one may match), MATCH = equals | startswith | contains | notempty | empty,
/// EQUALS = the value to compare with (default: the posted value).
/// CHILD / LINK / CHILDCOLUMNS: a row is kept too when a row of the CHILD table with the same LINK column
/// matches in CHILDCOLUMNS (e.g. a phase found through its tasks), unless the field UNLESS is posted as T.
/// </summary>
public class FilterMap
{
	public string Field, Value, Match, EqualsValue, Child, Link, Unless;
	public string[] Columns, ChildColumns;

	public bool Keeps(Row row, string posted) => Keeps(row, posted, Columns);

	/// <summary>Kept through a CHILD row (see the class); unlessPosted = the posted value of UNLESS.</summary>
	public bool KeepsThroughChild(Row row, string posted, Store store, string unlessPosted) =>
		Child != null && unlessPosted != "T" && row.Get(Link) != null
		&& store.Get(Child).Rows.Any(c => c.Get(Link) == row.Get(Link) && Keeps(c, posted, ChildColumns));

	private bool Keeps(Row row, string posted, string[] columns)
	{
		string wanted = EqualsValue ?? posted;
		return columns.Any(c =>
		{
			string v = row.Get(c);
			switch (Match)
			{
				case "startswith": return v != null && v.StartsWith(wanted, StringComparison.OrdinalIgnoreCase);
				case "contains": return v != null && v.IndexOf(wanted, StringComparison.OrdinalIgnoreCase) >= 0;
				case "notempty": return !string.IsNullOrEmpty(v);
				case "empty": return string.IsNullOrEmpty(v);
				default: return string.Equals(v, wanted, StringComparison.OrdinalIgnoreCase);
			}
		});
	}
}

/// <summary>
/// One setting of a SETTINGS entry: NAME = the system setting, FIELD = the posted field the update stores,
/// TAG = its reply element, SECTION = the nested section of the row it goes in (ROW views only),
/// VALUE = a value the update writes without a posted field.
/// </summary>
public class SettingItem
{
	public string Name, Field, Tag, Section, Value;
	/// <summary>When set, the item takes this Property of the ChangeRequest XML posted in Field (only when the request holds it).</summary>
	public string Property;
}

/// <summary>Rows of a table nested in a SETTINGS row view under TAG (e.g. the vendors of the e-billing settings).</summary>
public class NestedRows
{
	public string Tag, Table;
}

/// <summary>
/// System settings read and written together: VIEW answers each ITEM's value under its TAG (default: the item
/// name made a tag as ZenvitiaUtil.ToXmlTag does), or, with ROW, as the columns of one row of that element
/// (items with a SECTION go in a nested SECTION/ROW of that row, ROWS add a table's rows under their TAG);
/// UPDATE stores each posted FIELD (or fixed VALUE) into its item. ROOT names the reply's document element.
/// </summary>
public class SettingsMap
{
	public string View, Update, Row, Root;
	public List<SettingItem> Items = new();
	public List<NestedRows> Rows = new();
}

public class TemplateMap
{
	public string Table, Key, Class, ItemType, Servlet, List, View, Update, Delete;
	/// <summary>The reply element of the rows (default: the table).</summary>
	public string Source;
	/// <summary>The columns a record must hold (NOT NULL in the suite's database), from REQUIRED="A;B".</summary>
	public string[] Required;
	public List<FilterMap> Filters = new();

	/// <summary>The key columns (a multi-key template names them with ';').</summary>
	public string[] Keys => Key.Split(';', StringSplitOptions.RemoveEmptyEntries).Select(k => k.ToUpperInvariant()).ToArray();
}

public class Templates
{
	public readonly List<TemplateMap> All = new();
	public readonly List<SettingsMap> Settings = new();
	/// <summary>Folder check command to the posted field naming the folder.</summary>
	public readonly Dictionary<string, string> FolderChecks = new(StringComparer.OrdinalIgnoreCase);
	/// <summary>Folder check command to the system setting (NAME, VALUE) it sets up once the folder exists.</summary>
	public readonly Dictionary<string, SettingItem> FolderSettings = new(StringComparer.OrdinalIgnoreCase);
	private readonly Dictionary<string, (TemplateMap map, string action)> byCommand = new(StringComparer.OrdinalIgnoreCase);

	public Templates(string path)
	{
		var doc = XDocument.Load(path);
		foreach (var e in doc.Root.Elements("TEMPLATE"))
		{
			var m = new TemplateMap
			{
				Table = (string)e.Attribute("TABLE"),
				Source = (string)e.Attribute("SOURCE") ?? (string)e.Attribute("TABLE"),
				Key = (string)e.Attribute("KEY") ?? "",
				Class = (string)e.Attribute("CLASS"),
				ItemType = (string)e.Attribute("ITEMTYPE"),
				Servlet = (string)e.Attribute("SERVLET"),
				List = (string)e.Attribute("LIST"),
				View = (string)e.Attribute("VIEW"),
				Update = (string)e.Attribute("UPDATE"),
				Delete = (string)e.Attribute("DELETE"),
				Required = ((string)e.Attribute("REQUIRED") ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries),
			};
			foreach (var f in e.Elements("FILTER"))
				m.Filters.Add(new FilterMap
				{
					Field = (string)f.Attribute("FIELD"),
					Value = (string)f.Attribute("VALUE"),
					Match = (string)f.Attribute("MATCH") ?? "equals",
					EqualsValue = (string)f.Attribute("EQUALS"),
					Columns = ((string)f.Attribute("COLUMNS") ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries),
					Child = (string)f.Attribute("CHILD"),
					Link = (string)f.Attribute("LINK"),
					Unless = (string)f.Attribute("UNLESS"),
					ChildColumns = ((string)f.Attribute("CHILDCOLUMNS") ?? "").Split(';', StringSplitOptions.RemoveEmptyEntries),
				});
			All.Add(m);
			Add(m.List, m, "list");
			Add(m.View, m, "view");
			Add(m.Update, m, "update");
			Add(m.Delete, m, "delete");
		}
		foreach (var e in doc.Root.Elements("SETTINGS"))
			Settings.Add(new SettingsMap
			{
				View = (string)e.Attribute("VIEW"),
				Update = (string)e.Attribute("UPDATE"),
				Row = (string)e.Attribute("ROW"),
				Root = (string)e.Attribute("ROOT"),
				Items = e.Elements("ITEM").Select(i => new SettingItem
				{
					Name = (string)i.Attribute("NAME"),
					Field = (string)i.Attribute("FIELD"),
					Tag = (string)i.Attribute("TAG") ?? ToXmlTag((string)i.Attribute("NAME")),
					Section = (string)i.Attribute("SECTION"),
					Value = (string)i.Attribute("VALUE"),
					Property = (string)i.Attribute("PROPERTY"),
				}).ToList(),
				Rows = e.Elements("ROWS").Select(r => new NestedRows { Tag = (string)r.Attribute("TAG"), Table = (string)r.Attribute("TABLE") }).ToList(),
			});
		foreach (var e in doc.Root.Elements("FOLDERCHECK"))
		{
			FolderChecks[(string)e.Attribute("COMMAND")] = (string)e.Attribute("FIELD");
			if (e.Attribute("SETTING") != null)
				FolderSettings[(string)e.Attribute("COMMAND")] = new SettingItem { Name = (string)e.Attribute("SETTING"), Value = (string)e.Attribute("VALUE") };
		}
	}

	/// <summary>A setting's name as a tag, as the client's ZenvitiaUtil.ToXmlTag makes it.</summary>
	public static string ToXmlTag(string name) =>
		(name ?? "").Replace(" ", "_").Replace("(", "_").Replace(")", "_").Replace("/", "_").Replace("-", "");

	private void Add(string command, TemplateMap m, string action)
	{
		// The first template that names a command keeps it.
		if (!string.IsNullOrEmpty(command) && !byCommand.ContainsKey(command))
			byCommand[command] = (m, action);
	}

	public bool TryCommand(string command, out TemplateMap map, out string action)
	{
		map = null;
		action = null;
		if (command == null || !byCommand.TryGetValue(command, out var hit))
			return false;
		(map, action) = hit;
		return true;
	}

	/// <summary>The template of a ChangeRequest Object: by its ServerName (the ServerClass) and Name (the C# class).</summary>
	public TemplateMap ForObject(string serverName, string itemType) =>
		All.FirstOrDefault(m => m.Class == serverName && m.ItemType == itemType)
		?? All.FirstOrDefault(m => !string.IsNullOrEmpty(serverName) && m.Class == serverName)
		?? All.FirstOrDefault(m => m.ItemType == itemType);
}
