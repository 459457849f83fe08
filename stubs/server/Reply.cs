// Stand-in for the suite's application server (which can't be had here): the XML replies the client reads.
// The client's XmlTraverser looks up dot-separated element names below the document element, case-insensitively:
//   <RESPONSE><SERVERSTATUS><ROW><STRINGVALUE>SUCCESS</STRINGVALUE></ROW></SERVERSTATUS>...</RESPONSE>
// A single value is <NAME><ROW><STRINGVALUE>v</STRINGVALUE></ROW></NAME>, a list is <NAME><ROW>..columns..</ROW>...</NAME>.
using System.Xml.Linq;

namespace Caldalix.Server;

public class Reply
{
	public readonly XElement Root = new("RESPONSE");

	/// <summary>Plain text instead of XML (the JavaScriptServlet's token answers).</summary>
	public string Text;

	public Reply Value(string tag, string value)
	{
		var row = new XElement("ROW");
		if (value != null)
			row.Add(new XElement("STRINGVALUE", value));
		Root.Add(new XElement(tag, row));
		return this;
	}

	public Reply Status(string tag, bool ok) => Value(tag, ok ? "SUCCESS" : "FAILURE");

	public Reply Rows(string tag, IEnumerable<Row> rows, string className = null)
	{
		var list = new XElement(tag);
		foreach (var r in rows)
		{
			var row = new XElement("ROW", r.Where(c => c.Value != "").Select(c => new XElement(c.Key, c.Value)), r.Nested.Values.Select(e => new XElement(e)));
			if (className != null)
				row.Add(new XElement("XML_CLASSNAME", className));
			list.Add(row);
		}
		Root.Add(list);
		return this;
	}

	/// <summary>
	/// A failed request, in every form the client's status checks read (an update's check also reads
	/// ALLUPDATEERRORS: were it missing, the client's lookup would find ERRORMESSAGE and throw a plain Exception).
	/// </summary>
	public static Reply Error(string message) => new Reply()
		.Status("SERVERSTATUS", false).Value("SERVERERROR", message)
		.Status("UPDATESTATUS", false).Value("UPDATEERROR", message)
		.Status("DELETESTATUS", false).Value("DELETEERROR", message)
		.Value("ERRORMESSAGE", message)
		.Rows("ALLUPDATEERRORS", new[] { new Row { ["ERRORMESSAGE"] = message } });

	public byte[] Body()
	{
		if (Text != null)
			return System.Text.Encoding.UTF8.GetBytes(Text);
		var doc = new XDocument(new XDeclaration("1.0", "utf-8", null), Root);
		using var ms = new MemoryStream();
		using (var w = System.Xml.XmlWriter.Create(ms, new System.Xml.XmlWriterSettings { Encoding = new System.Text.UTF8Encoding(false) }))
			doc.Save(w);
		return ms.ToArray();
	}
}
