using System;
using System.Collections;
using System.Xml;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// A schedule of the scheduler servlet: when a RunnableTask runs. The times are kept as a cron
	/// expression "seconds minutes hours day-of-month month day-of-week" (for example
	/// "0 30 7 ? * MON,FRI"); the recurrence (1 daily, 2 weekly, 3 monthly, 4 custom) decides which
	/// of the editable parts make up the expression.
	/// </summary>
	public class TaskSchedule : DataItem
	{
		public const int Recurrence_Daily = 1;
		public const int Recurrence_Weekly = 2;
		public const int Recurrence_Monthly = 3;
		public const int Recurrence_Custom = 4;

		private static readonly string[] dayNames = new string[] { "SUN", "MON", "TUE", "WED", "THU", "FRI", "SAT" };

		private NullableInt32 id;
		private NullableString name;
		private NullableString description;
		private NullableString status;
		private RunnableTask task;
		private NullableString taskProfile_and_DelegateProfile_ids;
		private NullableInt32 recurrence;
		private NullableDateTime startDate;
		private NullableDateTime endDate;
		private NullableInt32 repeatCount;
		private NullableInt32 repeatInterval;
		private NullableDateTime lastExecutionDate;
		private NullableDateTime lastSuccessDate;
		private NullableDateTime nextExecutionDate;

		// the parts of the cron expression
		private NullableString expressionMinutes = "0";
		private NullableString expressionHours = "0";
		private NullableString expressionDays = "*";
		private NullableString expressionMonths = "*";
		private NullableString expressionDaysOfWeek = "?";
		// the views the daily, weekly and monthly editors work on
		private decimal expressionDaysInterval = 1;
		private decimal expressionDaysNumber = 1;
		private bool[] weekDays = new bool[7];
		private bool monthlyNthDayOfWeek;
		private string monthlyNthDayOfWeekDay = "MON";
		private string monthlyNthDayOfWeekOrder = "1";

		public TaskSchedule()
		{
			// A new schedule starts from now: its editor sets only the time of day, and saving sends
			// the start date.
			startDate = new NullableDateTime(DateTime.Now);
		}

		public NullableInt32 Id
		{
			get { return id; }
			set { id = value; }
		}

		public NullableString Name
		{
			get { return name; }
			set { name = value; }
		}

		public NullableString Description
		{
			get { return description; }
			set { description = value; }
		}

		public NullableString Status
		{
			get { return status; }
			set { status = value; }
		}

		public RunnableTask Task
		{
			get { return task; }
			set { task = value; }
		}

		/// <summary>
		/// The name of the task, as the schedule list shows it.
		/// </summary>
		public NullableString TaskName
		{
			get { return task == null ? NullableString.Null : task.Name; }
		}

		public NullableString TaskProfile_and_DelegateProfile_ids
		{
			get { return taskProfile_and_DelegateProfile_ids; }
			set { taskProfile_and_DelegateProfile_ids = value; }
		}

		public NullableInt32 Recurrence
		{
			get { return recurrence; }
			set { recurrence = value; }
		}

		public bool RecurrenceDaily
		{
			get { return IsRecurrence(Recurrence_Daily); }
			set { SetRecurrence(Recurrence_Daily, value); }
		}

		public bool RecurrenceWeekly
		{
			get { return IsRecurrence(Recurrence_Weekly); }
			set { SetRecurrence(Recurrence_Weekly, value); }
		}

		public bool RecurrenceMonthly
		{
			get { return IsRecurrence(Recurrence_Monthly); }
			set { SetRecurrence(Recurrence_Monthly, value); }
		}

		public bool RecurrenceCustom
		{
			get { return IsRecurrence(Recurrence_Custom); }
			set { SetRecurrence(Recurrence_Custom, value); }
		}

		public NullableDateTime StartDate
		{
			get { return startDate; }
			set { startDate = value; }
		}

		public NullableDateTime EndDate
		{
			get { return endDate; }
			set { endDate = value; }
		}

		public NullableInt32 RepeatCount
		{
			get { return repeatCount; }
			set { repeatCount = value; }
		}

		public NullableInt32 RepeatInterval
		{
			get { return repeatInterval; }
			set { repeatInterval = value; }
		}

		public NullableDateTime LastExecutionDate
		{
			get { return lastExecutionDate; }
			set { lastExecutionDate = value; }
		}

		public NullableDateTime LastSuccessDate
		{
			get { return lastSuccessDate; }
			set { lastSuccessDate = value; }
		}

		public NullableDateTime NextExecutionDate
		{
			get { return nextExecutionDate; }
			set { nextExecutionDate = value; }
		}

		/// <summary>
		/// The last run, as the schedule list shows it.
		/// </summary>
		public NullableDateTime LastRun
		{
			get { return lastExecutionDate; }
		}

		/// <summary>
		/// The last successful run, as the schedule list shows it.
		/// </summary>
		public NullableDateTime LastSuccess
		{
			get { return lastSuccessDate; }
		}

		#region cron expression
		/// <summary>
		/// The cron expression made from the parts the recurrence uses; setting it splits it into
		/// those parts again.
		/// </summary>
		public NullableString Expression
		{
			get
			{
				string days = Part(expressionDays, "*");
				string months = Part(expressionMonths, "*");
				string daysOfWeek = Part(expressionDaysOfWeek, "?");

				if (IsRecurrence(Recurrence_Daily))
				{
					days = expressionDaysInterval > 1 ? "1/" + expressionDaysInterval.ToString("0") : "*";
					months = "*";
					daysOfWeek = "?";
				}
				else if (IsRecurrence(Recurrence_Weekly))
				{
					days = "?";
					months = "*";
					daysOfWeek = WeekDayList();
				}
				else if (IsRecurrence(Recurrence_Monthly))
				{
					months = "*";
					if (monthlyNthDayOfWeek)
					{
						days = "?";
						daysOfWeek = monthlyNthDayOfWeekDay + "#" + monthlyNthDayOfWeekOrder;
					}
					else
					{
						days = expressionDaysNumber.ToString("0");
						daysOfWeek = "?";
					}
				}

				return new NullableString("0 " + Part(expressionMinutes, "0") + " " + Part(expressionHours, "0") + " "
					+ days + " " + months + " " + daysOfWeek);
			}
			set
			{
				if (value.IsNull)
					return;

				string[] parts = value.Value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				// The seconds come first; an expression without them starts with the minutes.
				int start = parts.Length >= 6 ? 1 : 0;
				if (parts.Length - start < 5)
					return;

				expressionMinutes = parts[start];
				expressionHours = parts[start + 1];
				ExpressionDays = parts[start + 2];
				expressionMonths = parts[start + 3];
				ExpressionDaysOfWeek = parts[start + 4];
			}
		}

		public NullableString ExpressionMinutes
		{
			get { return expressionMinutes; }
			set { expressionMinutes = value; }
		}

		public NullableString ExpressionHours
		{
			get { return expressionHours; }
			set { expressionHours = value; }
		}

		/// <summary>
		/// The day-of-month part: "1/3" is every third day, "15" the fifteenth.
		/// </summary>
		public NullableString ExpressionDays
		{
			get { return expressionDays; }
			set
			{
				expressionDays = value;
				if (value.IsNull)
					return;

				int number;
				if (value.Value.StartsWith("1/") && Int32.TryParse(value.Value.Substring(2), out number))
					expressionDaysInterval = number;
				else if (Int32.TryParse(value.Value, out number))
					expressionDaysNumber = number;
			}
		}

		public NullableString ExpressionMonths
		{
			get { return expressionMonths; }
			set { expressionMonths = value; }
		}

		/// <summary>
		/// The day-of-week part: a list such as "MON,FRI", or "MON#2" for the second Monday.
		/// </summary>
		public NullableString ExpressionDaysOfWeek
		{
			get { return expressionDaysOfWeek; }
			set
			{
				expressionDaysOfWeek = value;
				if (value.IsNull)
					return;

				string text = value.Value.ToUpper();
				int hash = text.IndexOf('#');
				monthlyNthDayOfWeek = hash > 0;
				if (monthlyNthDayOfWeek)
				{
					monthlyNthDayOfWeekDay = text.Substring(0, hash);
					monthlyNthDayOfWeekOrder = text.Substring(hash + 1);
					return;
				}

				if (text == "?" || text == "*")
					return;
				string[] days = text.Split(',');
				for (int i = 0; i < dayNames.Length; i++)
					weekDays[i] = Array.IndexOf(days, dayNames[i]) >= 0;
			}
		}

		/// <summary>
		/// Daily: run every so many days.
		/// </summary>
		public decimal ExpressionDaysInterval
		{
			get { return expressionDaysInterval; }
			set { expressionDaysInterval = value; }
		}

		/// <summary>
		/// Monthly: the day of the month to run on.
		/// </summary>
		public decimal ExpressionDaysNumber
		{
			get { return expressionDaysNumber; }
			set { expressionDaysNumber = value; }
		}

		/// <summary>
		/// Monthly: run on a day of the month (the opposite of MonthlyNthDayOfWeek).
		/// </summary>
		public bool MonthlyDayOfMonth
		{
			get { return !monthlyNthDayOfWeek; }
			set { monthlyNthDayOfWeek = !value; }
		}

		/// <summary>
		/// Monthly: run on the nth weekday of the month.
		/// </summary>
		public bool MonthlyNthDayOfWeek
		{
			get { return monthlyNthDayOfWeek; }
			set { monthlyNthDayOfWeek = value; }
		}

		/// <summary>
		/// Monthly: the weekday ("SUN" to "SAT") of MonthlyNthDayOfWeek.
		/// </summary>
		public string MonthlyNthDayOfWeekDay
		{
			get { return monthlyNthDayOfWeekDay; }
			set { monthlyNthDayOfWeekDay = value; }
		}

		/// <summary>
		/// Monthly: which of those weekdays ("1" to "4").
		/// </summary>
		public string MonthlyNthDayOfWeekOrder
		{
			get { return monthlyNthDayOfWeekOrder; }
			set { monthlyNthDayOfWeekOrder = value; }
		}

		public bool Sunday { get { return weekDays[0]; } set { weekDays[0] = value; } }
		public bool Monday { get { return weekDays[1]; } set { weekDays[1] = value; } }
		public bool Tuesday { get { return weekDays[2]; } set { weekDays[2] = value; } }
		public bool Wednesday { get { return weekDays[3]; } set { weekDays[3] = value; } }
		public bool Thursday { get { return weekDays[4]; } set { weekDays[4] = value; } }
		public bool Friday { get { return weekDays[5]; } set { weekDays[5] = value; } }
		public bool Saturday { get { return weekDays[6]; } set { weekDays[6] = value; } }

		private string WeekDayList()
		{
			string list = "";
			for (int i = 0; i < dayNames.Length; i++)
			{
				if (!weekDays[i])
					continue;
				if (list != "")
					list += ",";
				list += dayNames[i];
			}
			// No day ticked runs on every day of the week.
			return list == "" ? "*" : list;
		}

		private static string Part(NullableString part, string empty)
		{
			return (part.IsNull || part.IsEmpty) ? empty : part.Value;
		}
		#endregion

		private bool IsRecurrence(int kind)
		{
			return !recurrence.IsNull && recurrence.Value == kind;
		}

		private void SetRecurrence(int kind, bool on)
		{
			// Unticking one choice leaves the recurrence to the choice ticked next.
			if (on)
				recurrence = kind;
		}

		protected override void InternalInit()
		{
			if (values == null)
				return;

			if (values.Contains("ID"))
				id = Convert.ToInt32((string)values["ID"]);
			if (values.Contains("NAME"))
				name = (string)values["NAME"];
			if (values.Contains("DESCRIPTION"))
				description = (string)values["DESCRIPTION"];
			if (values.Contains("STATUS"))
				status = (string)values["STATUS"];
			if (values.Contains("TASKPROFILE_AND_DELEGATEPROFILE_IDS"))
				taskProfile_and_DelegateProfile_ids = (string)values["TASKPROFILE_AND_DELEGATEPROFILE_IDS"];
			if (values.Contains("RECURRENCE"))
				recurrence = Convert.ToInt32((string)values["RECURRENCE"]);
			if (values.Contains("EXPRESSION"))
				Expression = (string)values["EXPRESSION"];
			if (values.Contains("STARTDATE"))
				startDate = Convert.ToDateTime((string)values["STARTDATE"]);
			if (values.Contains("ENDDATE"))
				endDate = Convert.ToDateTime((string)values["ENDDATE"]);
			if (values.Contains("REPEATCOUNT"))
				repeatCount = Convert.ToInt32((string)values["REPEATCOUNT"]);
			if (values.Contains("REPEATINTERVAL"))
				repeatInterval = Convert.ToInt32((string)values["REPEATINTERVAL"]);
			if (values.Contains("LASTEXECUTIONDATE"))
				lastExecutionDate = Convert.ToDateTime((string)values["LASTEXECUTIONDATE"]);
			if (values.Contains("LASTSUCCESSDATE"))
				lastSuccessDate = Convert.ToDateTime((string)values["LASTSUCCESSDATE"]);
			if (values.Contains("NEXTEXECUTIONDATE"))
				nextExecutionDate = Convert.ToDateTime((string)values["NEXTEXECUTIONDATE"]);

			// The task arrives as a TASK element holding ID, NAME, DESCRIPTION,
			// TASKPROFILE_AND_DELEGATEPROFILE_IDS and PARAMETERS.
			if (values["TASK"] is XmlNode)
			{
				XmlTraverser traverser = new XmlTraverser();
				task = new RunnableTask();
				task.Init(traverser.Get((XmlNode)values["TASK"]));
			}
		}
	}
}
