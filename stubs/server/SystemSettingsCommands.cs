// Stand-in for the suite's application server (which can't be had here): the commands of the System Settings
// module (020 Caldalix.Suite.Admin.SystemSettings) that ask the outside servers. The Business Objects, calendar
// and e-invoicing (Corridor / Collaborati) servers can't be had either, so their tests are refused plainly,
// each in the reply form its client reads; none reports a success.
// - testbousernameunique (reportUserName, userId): done here, on the USERS table: unique unless another user
//   has that REPORTUSERNAME.
// - automatternumberlist: the template's list, each rule by logical group with its LOGICALGROUP record nested
//   (the client reads the group's DESCRIPTION there as the rule's name).
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	private const string NoOutsideServer = "The server stand-in can't reach the {0} server.";

	/// <summary>The outside servers' commands, or null when cmd is none of them.</summary>
	private Reply SystemSettingsCommand(string cmd)
	{
		switch (cmd)
		{
			case "checkboversion":
				return Refused("BOVERSIONINFO", "ERRORMESSAGE", "Business Objects");
			case "testbosuitemanlogin":
				return Refused("BOLOGIN", "LOGINERRORMESSAGE", "Business Objects", ("ISLOGINSUCCESSFUL", "false"));
			case "testcalendarlinkconnection":
				return Refused("CALENDARLINKOPTIONS", "ERRORMESSAGE", "calendar", ("ISSUCCESSFUL", "false"));
			case "activateeinvoicing":
			case "colltestconnection":
				string message = string.Format(NoOutsideServer, "e-invoicing");
				return new Reply().Value("ACTIVATED", "FAILURE").Value("ACTIVATIONERROR", message)
					.Value("REACTIVATED", "FAILURE").Value("REACTIVATIONERROR", message).Status("SERVERSTATUS", false);
			case "testbousernameunique":
				return ReportUserNameUnique();
			case "automatternumberlist":
				return AutoMatterNumbers(cmd);
		}
		return null;
	}

	private static Reply Refused(string rowTag, string errorTag, string server, params (string tag, string value)[] values)
	{
		var row = new Row { [errorTag] = string.Format(NoOutsideServer, server) };
		foreach (var (tag, value) in values)
			row[tag] = value;
		return new Reply().Rows(rowTag, new[] { row }).Status("SERVERSTATUS", true);
	}

	private Reply ReportUserNameUnique()
	{
		string name = (request["reportUserName"] ?? "").Trim();
		Row other = store.Get("USERS").Rows.FirstOrDefault(u => u.Get("USER_ID") != request["userId"]
			&& string.Equals((u.Get("REPORTUSERNAME") ?? "").Trim(), name, StringComparison.OrdinalIgnoreCase));
		var row = new Row { ["ISREPORTUSERNAMEUNIQUE"] = other == null ? "true" : "false" };
		if (other != null)
			row["LOGINERRORMESSAGE"] = "The report user name " + name + " is already used by " + other.Get("LOGINNAME") + ".";
		return new Reply().Rows("BOLOGIN", new[] { row }).Status("SERVERSTATUS", true);
	}

	private Reply AutoMatterNumbers(string cmd)
	{
		templates.TryCommand(cmd, out var map, out _);
		Reply reply = List(map);
		foreach (XElement row in reply.Root.Elements(map.Source).Elements("ROW"))
		{
			Row group = store.Get("LOGICALGROUP").Find("LOGICALGROUP_ID", (string)row.Element("LOGICALGROUP_ID") ?? "");
			if (group != null)
				row.Add(Nested("LOGICALGROUP", group));
		}
		return reply;
	}
}
