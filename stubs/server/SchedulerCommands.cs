// Stand-in for the suite's application server (which can't be had here): the commands of the Scheduler
// module (009 Caldalix.Suite.Admin.Scheduler) on com.norlania.servlets.SchedulerServlet.
// - registeredtaskslist: the tasks a schedule can run, one TASK row per TASKPROFILE row (ID, NAME, DESCRIPTION,
//   TASKPROFILE_AND_DELEGATEPROFILE_IDS = "<TaskProfile_id>:<DelegateProfile_id or 0>", PARAMETERS = one PARAMETER
//   element per parameter: the profile's nested PARAMETERS, else parsed from its "::param::prm.name:..." text).
// - taskscheduleupd: the generic update of TASKSCHEDULE from updateXml, then the form fields the editor posts
//   (description, recurrence, expression, startDate / endDate "MM/dd/yyyy hh:mm:ss tt", repeatCount, repeatInterval,
//   task.id, taskParameter.<name>): the row gets the TASK it runs, with the parameter values, and STATUS Normal.
// - schedulercontrol: newStatus (0 stopped, 1 started, 2 paused; -1 asks only) sets the scheduler service's state,
//   a plain row of SCHEDULERSERVICE (NAME, STATUS): answers TASKMANAGERSTATUS and SCHEDULERNAME;
//   pause = the schedule's status, id: pauses a Normal schedule or resumes a Paused one (TASKPAUSESTATUS / TASKPAUSEERROR);
//   runNow = yes, id: records a run now (LASTEXECUTIONDATE = LASTSUCCESSDATE = now; TASKRUNSTATUS / TASKRUNERROR).
//   No task really runs here.
// - gettaskinfo (AdminServlet; service = a task class, from an XML task list): the TASKCLASS row of that class (the
//   task classes this server has, with NAME, DESCRIPTION, PARAMETERS as a task profile keeps them) as a SCRIPT row,
//   SERVICETYPE tasks; the client saves it with taskprofileupdate, so registeredtaskslist lists it.
using System.Globalization;
using System.Xml.Linq;

namespace Caldalix.Server;

public partial class Commands
{
	/// <summary>The scheduler service's state row (created started when the data has none).</summary>
	private Row SchedulerService()
	{
		var table = store.Get("SCHEDULERSERVICE");
		if (table.Rows.Count == 0)
			table.Rows.Add(new Row { ["NAME"] = "Caldalix", ["STATUS"] = "1" });
		return table.Rows[0];
	}

	/// <summary>registeredtaskslist: one TASK row per task profile.</summary>
	private Reply RegisteredTasks()
	{
		return new Reply().Rows("TASK", store.Get("TASKPROFILE").Rows.Select(RegisteredTask).ToList()).Status("SERVERSTATUS", true);
	}

	private Row RegisteredTask(Row profile)
	{
		string id = profile.Get("TASKPROFILE_ID");
		var task = new Row
		{
			["ID"] = id,
			["NAME"] = profile.Get("NAME") ?? "",
			["DESCRIPTION"] = profile.Get("DESCRIPTION") ?? "",
			["TASKPROFILE_AND_DELEGATEPROFILE_IDS"] = id + ":" + (profile.Get("DELEGATEPROFILE_ID") ?? "0"),
		};
		task.Nested["PARAMETERS"] = TaskParameters(profile);
		return task;
	}

	/// <summary>
	/// The PARAMETERS of a task profile: its nested element, else its text "::param::prm.name:n::prm.descname:d::prm.type:t..."
	/// made PARAMETER elements (NAME, PROMPT, TYPE as the client's TaskParameter codes, PROMPTUSER T, REQUIRED F).
	/// </summary>
	private static XElement TaskParameters(Row profile)
	{
		if (profile.Nested.TryGetValue("PARAMETERS", out var nested))
			return new XElement(nested);
		var parameters = new XElement("PARAMETERS");
		foreach (string text in (profile.Get("PARAMETERS") ?? "").Split("::param::", StringSplitOptions.RemoveEmptyEntries))
		{
			var fields = new Dictionary<string, string>();
			foreach (string field in text.Split("::", StringSplitOptions.RemoveEmptyEntries))
			{
				int colon = field.IndexOf(':');
				if (colon > 0)
					fields[field.Substring(0, colon)] = field.Substring(colon + 1);
			}
			if (!fields.TryGetValue("prm.name", out var name))
				continue;
			fields.TryGetValue("prm.type", out var type);
			string code = type switch { "int" => "2", "date" => "3", "float" => "6", _ => "1" };
			parameters.Add(new XElement("PARAMETER", new XElement("NAME", name),
				new XElement("PROMPT", fields.TryGetValue("prm.descname", out var prompt) ? prompt : name),
				new XElement("TYPE", code), new XElement("PROMPTUSER", "T"), new XElement("REQUIRED", "F")));
		}
		return parameters;
	}

	/// <summary>taskscheduleupd: the generic update, then the schedule's fields, task and parameter values from the form.</summary>
	private Reply TaskScheduleUpdate(TemplateMap map)
	{
		var table = store.Get(map.Table);
		var reply = Update(map);
		string id = request["id"];
		if (string.IsNullOrEmpty(id))
			id = reply.Root.Elements().FirstOrDefault(e => e.Name.LocalName.StartsWith("RECORD"))?.Value;
		Row row = id == null ? null : table.Find("ID", id);
		if (row == null)
		{
			row = new Row { ["ID"] = table.NewId("ID").ToString() };
			table.Rows.Add(row);
			reply.Value("RECORD1", row.Get("ID"));
		}

		foreach (var (field, column) in new[] { ("description", "DESCRIPTION"), ("recurrence", "RECURRENCE"), ("expression", "EXPRESSION"),
			("repeatCount", "REPEATCOUNT"), ("repeatInterval", "REPEATINTERVAL") })
			if (request[field] != null)
				row[column] = request[field];
		foreach (var (field, column) in new[] { ("startDate", "STARTDATE"), ("endDate", "ENDDATE") })
			if (request[field] != null)
				row[column] = DateTime.TryParseExact(request[field], "MM/dd/yyyy hh:mm:ss tt", CultureInfo.InvariantCulture, DateTimeStyles.None, out var date)
					|| DateTime.TryParse(request[field], CultureInfo.InvariantCulture, DateTimeStyles.None, out date)
					? date.ToString("yyyy-MM-dd HH:mm:ss") : "";
		if (string.IsNullOrEmpty(row.Get("STATUS")))
			row["STATUS"] = "Normal";

		Row profile = store.Get("TASKPROFILE").Find("TASKPROFILE_ID", request["task.id"] ?? "");
		if (profile != null)
		{
			Row task = RegisteredTask(profile);
			row["TASKPROFILE_AND_DELEGATEPROFILE_IDS"] = task.Get("TASKPROFILE_AND_DELEGATEPROFILE_IDS");
			foreach (var parameter in task.Nested["PARAMETERS"].Elements())
			{
				string value = request["taskParameter." + (string)parameter.Element("NAME")];
				parameter.Element("VALUE")?.Remove();
				if (!string.IsNullOrEmpty(value))
					parameter.Add(new XElement("VALUE", value));
			}
			row.Nested["TASK"] = new XElement("TASK", task.Select(c => new XElement(c.Key, c.Value)), task.Nested["PARAMETERS"]);
		}
		store.Save();
		return reply;
	}

	/// <summary>gettaskinfo: the task class named by service, as the task profile the import saves.</summary>
	private Reply TaskInfo()
	{
		Row task = store.Get("TASKCLASS").Find("SERVICE", request["service"] ?? "");
		if (task == null)
			return new Reply().Status("SERVERSTATUS", false).Value("SERVERERROR", "The server has no task class '" + request["service"] + "'.");
		return new Reply().Value("SERVICETYPE", "tasks").Rows("SCRIPT", new[] { task }).Status("SERVERSTATUS", true);
	}

	/// <summary>schedulercontrol: runs a schedule now, pauses or resumes it, or sets the service's state.</summary>
	private Reply SchedulerControl()
	{
		Row service = SchedulerService();
		Row schedule = store.Get("TASKSCHEDULE").Find("ID", request["id"] ?? "");
		if (request["runNow"] != null)
		{
			string error = schedule == null ? "No schedule " + request["id"] + "."
				: service.Get("STATUS") != "1" ? "The scheduler service is not running." : null;
			if (error != null)
				return new Reply().Status("TASKRUNSTATUS", false).Value("TASKRUNERROR", error);
			schedule["LASTEXECUTIONDATE"] = schedule["LASTSUCCESSDATE"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			store.Save();
			return new Reply().Status("TASKRUNSTATUS", true);
		}
		if (request["pause"] != null)
		{
			if (schedule == null)
				return new Reply().Status("TASKPAUSESTATUS", false).Value("TASKPAUSEERROR", "No schedule " + request["id"] + ".");
			schedule["STATUS"] = request["pause"] == "Paused" ? "Normal" : "Paused";
			store.Save();
			return new Reply().Status("TASKPAUSESTATUS", true);
		}
		if (request["newStatus"] is "0" or "1" or "2")
		{
			service["STATUS"] = request["newStatus"];
			store.Save();
		}
		return new Reply().Value("TASKMANAGERSTATUS", service.Get("STATUS")).Value("SCHEDULERNAME", service.Get("NAME")).Status("SERVERSTATUS", true);
	}
}
