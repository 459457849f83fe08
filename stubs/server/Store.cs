// Stand-in for the suite's application server (which can't be had here): its tables.
// The tables live in one plain XML data file:
//   <CALDALIXDATA><TABLE NAME="USERS" NEXTID="2"><ROW><USER_ID>1</USER_ID>...</ROW></TABLE>...</CALDALIXDATA>
// Column names are the upper-case element names the client's DataItem classes read.
// Every change is written back to the file at once.
using System.Xml.Linq;

namespace Caldalix.Server;

/// <summary>
/// One row: column name (upper case) to text value, in column order. A column that holds elements
/// (a record the row carries, such as a schedule's TASK) is kept whole in Nested.
/// </summary>
public class Row : Dictionary<string, string>
{
	public readonly Dictionary<string, XElement> Nested = new(StringComparer.OrdinalIgnoreCase);

	public Row() : base(StringComparer.OrdinalIgnoreCase) { }

	public string Get(string column) => TryGetValue(column, out var v) ? v : null;
}

public class Table
{
	public string Name;
	public int NextId = 1;
	public List<Row> Rows = new();

	/// <summary>True when some row carries the column.</summary>
	public bool HasColumn(string column) => Rows.Any(r => r.ContainsKey(column));

	public Row Find(string column, string value) =>
		Rows.FirstOrDefault(r => string.Equals(r.Get(column), value, StringComparison.OrdinalIgnoreCase));

	/// <summary>A fresh id for the key column: above the counter and above every numeric id in the table.</summary>
	public int NewId(string keyColumn)
	{
		int id = NextId;
		foreach (var r in Rows)
			if (int.TryParse(r.Get(keyColumn), out var n) && n >= id)
				id = n + 1;
		NextId = id + 1;
		return id;
	}
}

public class Store
{
	private readonly string path;
	private readonly Dictionary<string, Table> tables = new(StringComparer.OrdinalIgnoreCase);

	public Store(string path)
	{
		this.path = path;
		Load();
	}

	public string Path => path;

	public void Load()
	{
		tables.Clear();
		var doc = XDocument.Load(path);
		foreach (var t in doc.Root.Elements("TABLE"))
		{
			var table = new Table { Name = (string)t.Attribute("NAME") };
			if (int.TryParse((string)t.Attribute("NEXTID"), out var next))
				table.NextId = next;
			foreach (var r in t.Elements("ROW"))
			{
				var row = new Row();
				foreach (var c in r.Elements())
				{
					if (c.HasElements)
						row.Nested[c.Name.LocalName.ToUpperInvariant()] = new XElement(c.Name.LocalName.ToUpperInvariant(), c.Elements());
					else
						row[c.Name.LocalName.ToUpperInvariant()] = c.Value;
				}
				table.Rows.Add(row);
			}
			tables[table.Name] = table;
		}
	}

	public void Save()
	{
		var root = new XElement("CALDALIXDATA");
		foreach (var t in tables.Values)
			root.Add(new XElement("TABLE", new XAttribute("NAME", t.Name), new XAttribute("NEXTID", t.NextId),
				t.Rows.Select(r => new XElement("ROW", r.Select(c => new XElement(c.Key, c.Value)), r.Nested.Values.Select(e => new XElement(e))))));
		string tmp = path + ".tmp";
		new XDocument(root).Save(tmp);
		File.Move(tmp, path, true);
	}

	/// <summary>The table of that name; an unknown one is made empty (and kept once a row goes in).</summary>
	public Table Get(string name)
	{
		if (!tables.TryGetValue(name, out var t))
		{
			t = new Table { Name = name.ToUpperInvariant() };
			tables[t.Name] = t;
		}
		return t;
	}
}
