// Stand-in for the suite's application server (which can't be had here): the upload command of the
// Template Import module (013 Caldalix.Suite.Admin.TemplateImport). Its JavaServerTemplateUploader posts
// each template to com.norlania.servlets.FileUploadServlet as a multipart form: File1 = the template XML
// (a <report> element with OutputName, OutputType_CD, ..., Program_ID), then its companion files.
// The template becomes an OUTPUT row (a row of the same OUTPUTNAME is updated) and every posted file is
// kept in the OUTPUTFILE table (OUTPUTFILE_ID, OUTPUT_ID, FILENAME, CONTENT as base64).
using System.Text;
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	/// <summary>The template elements (as Output.InitFromXmlTemplateFile reads them) kept as OUTPUT columns.</summary>
	private static readonly string[] OutputColumns = { "OUTPUTNAME", "OUTPUTCATEGORY_ID", "OUTPUTCATEGORY_DESC", "OUTPUTTYPE_CD",
		"OUTPUTFILENAME", "OUTPUTFILETYPE", "OUTPUTPATH", "NAMINGCONVENTION", "DESCRIPTION", "REQUIRED", "OUTPUTTEMPLATE_ID",
		"HDTEMPLATE_ID", "PROGRAM_ID", "VERSIONNUMBER", "VERSIONDATE", "WIDGETCOMPATIBLE" };

	/// <summary>importanduploadoutputxmltemplates: stores the posted template as an OUTPUT row and its files.</summary>
	private Reply ImportTemplate()
	{
		if (!request.Files.TryGetValue("File1", out var xml))
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No template file was uploaded.");
		XElement report;
		try
		{
			report = XDocument.Parse(Encoding.UTF8.GetString(xml).TrimStart('\uFEFF')).Descendants("report").FirstOrDefault();
		}
		catch (System.Xml.XmlException e)
		{
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "The template " + FileName(request["File1"]) + " could not be read: " + e.Message);
		}
		string name = report?.Element("OutputName")?.Value;
		if (string.IsNullOrEmpty(name))
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "The template " + FileName(request["File1"]) + " has no output name.");

		var outputs = store.Get("OUTPUT");
		Row row = outputs.Find("OUTPUTNAME", name);
		if (row == null)
		{
			row = new Row { ["OUTPUT_ID"] = outputs.NewId("OUTPUT_ID").ToString() };
			outputs.Rows.Add(row);
		}
		foreach (var element in report.Elements())
		{
			string column = element.Name.LocalName.ToUpperInvariant();
			if (OutputColumns.Contains(column) && element.Value != "")
				row[column] = element.Value;
		}

		var files = store.Get("OUTPUTFILE");
		foreach (var posted in request.Files)
		{
			string fileName = FileName(request[posted.Key]);
			files.Rows.RemoveAll(f => f.Get("OUTPUT_ID") == row["OUTPUT_ID"] && string.Equals(f.Get("FILENAME"), fileName, StringComparison.OrdinalIgnoreCase));
			files.Rows.Add(new Row { ["OUTPUTFILE_ID"] = files.NewId("OUTPUTFILE_ID").ToString(), ["OUTPUT_ID"] = row["OUTPUT_ID"],
				["FILENAME"] = fileName, ["CONTENT"] = Convert.ToBase64String(posted.Value) });
		}
		store.Save();
		return new Reply().Status("SERVERSTATUS", true);
	}

	/// <summary>The file name of a client path (Windows or Unix separators).</summary>
	private static string FileName(string path) => (path ?? "").Substring((path ?? "").LastIndexOfAny(new[] { '\\', '/' }) + 1);
}
