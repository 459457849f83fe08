// Stand-in for the suite's application server (which can't be had here): the commands of the Rules Engine
// module (008 Caldalix.Suite.Admin.RulesEngine) that the generic list / view / update / delete of commands.xml
// can't express.
// - alertprofileuserlist with subcmd=allusers: one ALERTPROFILE_USER row per user for the profile in
//   filterAlertProfile_id; a user without a stored row gets one without ALERTPROFILE_USERS_ID.
// - the script imports (FileUploadServlet, File1 = the script): importalertscript, importauditrulesscript,
//   importworkflowscript, importinvoiceauditrulescript, importrulescript (the generic import that names the rule's
//   type in SERVICETYPE; the stand-in reads no script, so it answers every script as an alert rule, as which
//   the Scheduler keeps a task script); and getruleinfo / getinvoiceauditruleinfo (service = the
//   rule's class name, from an XML rule list). Each answers the rule as a SCRIPT row (NAME = the script's file
//   name without extension or the class name, the service column = the file or class name, ISSCRIPT T); the
//   client then saves it with the profile's update command.
// - getinvoiceauditruleinfoforid (idValue): the SCRIPTJOB row as a SCRIPT row.
using System.IO;
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	/// <summary>The rules engine's own commands, or null when cmd is none of them.</summary>
	private Reply RulesEngineCommand(string cmd)
	{
		switch (cmd)
		{
			case "alertprofileuserlist":
				return request["subcmd"] == "allusers" ? AlertProfileAllUsers() : null;
			case "importalertscript": return ImportRuleScript("ALERTSERVICE");
			case "importauditrulesscript": return ImportRuleScript("AUDITRULESERVICE");
			case "importworkflowscript": return ImportRuleScript("WORKFLOWSERVICE");
			case "importinvoiceauditrulescript": return ImportRuleScript("SCRIPTPATH");
			case "importrulescript": return ImportRuleScript("ALERTSERVICE").Value("SERVICETYPE", "alerts");
			case "getruleinfo":
			case "getinvoiceauditruleinfo":
			{
				string service = request["service"] ?? "";
				return RuleInfo(service, service.Substring(service.LastIndexOf('.') + 1), "ALERTSERVICE", "AUDITRULESERVICE", "WORKFLOWSERVICE", "SCRIPTPATH");
			}
			case "getinvoiceauditruleinfoforid":
			{
				Row job = store.Get("SCRIPTJOB").Find("SCRIPTJOB_ID", request["idValue"] ?? "");
				if (job == null)
					return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No invoice audit rule " + request["idValue"] + ".");
				return new Reply().Rows("SCRIPT", new[] { job }).Status("SERVERSTATUS", true);
			}
		}
		return null;
	}

	private Reply AlertProfileAllUsers()
	{
		string profileId = request["filterAlertProfile_id"] ?? "";
		var stored = store.Get("ALERTPROFILE_USER").Rows;
		Row profile = store.Get("ALERTPROFILE").Find("ALERTPROFILE_ID", profileId);
		var rows = new List<Row>();
		foreach (Row user in store.Get("USERS").Rows)
		{
			Row found = stored.FirstOrDefault(r => r.Get("ALERTPROFILE_ID") == profileId && r.Get("USER_ID") == user.Get("USER_ID"));
			var row = new Row();
			if (found != null)
				foreach (var column in found)
					row[column.Key] = column.Value;
			row["ALERTPROFILE_ID"] = profileId;
			row["USER_ID"] = user.Get("USER_ID");
			// AlertProfile_User reads its user (UserName) and profile (AlertName) from nested elements.
			row.Nested["USER"] = new XElement("USER", new XElement("USER_ID", user.Get("USER_ID")),
				new XElement("LOGINNAME", user.Get("LOGINNAME")), new XElement("USERNAME", user.Get("USERNAME")));
			if (profile != null)
				row.Nested["ALERTPROFILE"] = new XElement("ALERTPROFILE", new XElement("ALERTPROFILE_ID", profileId),
					new XElement("NAME", profile.Get("NAME")));
			rows.Add(row);
		}
		return new Reply().Rows("ALERTPROFILE_USER", rows, "com.norlania.dataclasses.bsicommon.AlertProfile_Users").Status("SERVERSTATUS", true);
	}

	private Reply ImportRuleScript(string serviceColumn)
	{
		if (!request.Files.TryGetValue("File1", out _))
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No script file was uploaded.");
		string fileName = request.FileNames.TryGetValue("File1", out var name) ? Path.GetFileName(name.Replace('\\', '/')) : "script";
		return RuleInfo(fileName, Path.GetFileNameWithoutExtension(fileName), serviceColumn);
	}

	private Reply RuleInfo(string service, string name, params string[] serviceColumns)
	{
		if (service == "")
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "No rule was named.");
		var row = new Row();
		row["NAME"] = name;
		foreach (string column in serviceColumns)
			row[column] = service;
		row["ISSCRIPT"] = "T";
		return new Reply().Rows("SCRIPT", new[] { row }).Status("SERVERSTATUS", true);
	}
}
