/*
 * Drives the Scheduler module through its three pages: schedules, task templates and the scheduler
 * service. Each test opens a SchedulerScreen, plays the editor that a command opens through a
 * driver created beforehand, and reads the schedule back from the server with Stored. Commands
 * call the pages' handlers by name, sometimes with a null sender. Tests rely on seeded records
 * such as the "Removes expired sessions" schedule and the CleanUpTask and AlertDigestTask
 * templates. Some tests add schedules, and some delete seeded records.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using NullableTypes;
using Xunit;

namespace Caldalix.Suite.Admin.Scheduler.Tests
{
	/// <summary>
	/// The jobs of the Scheduler button against the server stand-in, each through the module's own
	/// classes as SchedulerManager joins them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		/// <summary>
		/// Runs before every test, because xUnit builds a new instance for each one.
		/// </summary>
		public JobTests(ServerFixture server)
		{
			SchedulerScreen.SignIn(server);
		}

		[Fact]
		public void ThePluginListNamesTheModuleAndItsButtonOpensItsPages()
		{
			new HostManager().Initialize();
			ConfigSection section = PluginConfigurator.GetInstance().GetConfigSection(SuiteConstants.SUITE_PLUGINS, typeof(SchedulerModule).FullName);
			Assert.Equal("Caldalix.Suite.Admin.Scheduler", section.Assembly);
			BaseAdminModule module = (BaseAdminModule)Activator.CreateInstance(Type.GetType(section.Name + ", " + section.Assembly, true));
			Assert.True(module.IsAvailable);
			Assert.Equal("Scheduler", ((ISMToolBarObject)module).Caption);
			Assert.NotNull(((ISMToolBarObject)module).Icon);

			using (SchedulerScreen screen = new SchedulerScreen())
			{
				Assert.Contains("Removes expired sessions", screen.ScheduleNames());
				// Select returns the schedule it made current, and its TaskName links it to the
				// CleanUpTask template.
				Assert.Equal("CleanUpTask", screen.Select("Removes expired sessions").TaskName.Value);
				List<string> tasks = new List<string>();
				// Each task panel carries its RunnableTask as Data.
				foreach (HeaderContentPanel panel in screen.TaskPanels())
					tasks.Add(((RunnableTask)panel.Data).Name.Value);
				Assert.Contains("CleanUpTask", tasks);
				// Calls the service docklet's load handler with the docklet as sender, as loading
				// the form would. After this the service reports started.
				SchedulerScreen.Command(screen.Service, "TaskSchedulerServiceDocklet_Load", screen.Service, EventArgs.Empty);
				Assert.Equal(SchedulerManager.status_started, screen.Service.ServiceStatus);
			}
		}

		[Fact]
		public void AWeeklyScheduleIsAddedEditedAndDeleted()
		{
			using (SchedulerScreen screen = new SchedulerScreen())
			{
				// The new schedule opens already tied to CleanUpTask, and the delegate fills in a
				// weekly timing and the required daysToKeep value.
				using (SchedulerScreen.Edit(delegate(TaskScheduleEditor editor)
				{
					TaskSchedule schedule = (TaskSchedule)editor.Data;
					Assert.Equal("CleanUpTask", schedule.Task.Name.Value);
					schedule.Description = "Weekly purge";
					schedule.RecurrenceWeekly = true;
					schedule.Monday = true;
					schedule.Friday = true;
					schedule.ExpressionHours = "6";
					schedule.ExpressionMinutes = "15";
					// The parameter is set as text and comes back as a short, checked below.
					schedule.Task.setParameterValue("daysToKeep", "10");
					SchedulerScreen.Save(editor);
				}))
					SchedulerScreen.Command(screen.Schedules, "NewItem");
				Assert.Contains("Weekly purge", screen.ScheduleNames());
				TaskSchedule stored = SchedulerScreen.Stored("Weekly purge");
				// The expression lists seconds, minutes, hours, day of month, month and days of
				// week. So 6:15 on Monday and Friday becomes "0 15 6 ? * MON,FRI".
				Assert.Equal("0 15 6 ? * MON,FRI", stored.Expression.Value);
				// The weekly choice is stored as recurrence 2.
				Assert.Equal(2, stored.Recurrence.Value);
				Assert.Equal("Normal", stored.Status.Value);
				Assert.Equal("CleanUpTask", stored.TaskName.Value);
				foreach (TaskParameter parameter in stored.Task.Parameters)
					if (parameter.Name.Value == "daysToKeep")
						Assert.Equal((short)10, parameter.ParValue);

				// Selects the schedule before EditSelectedItem, which edits whatever schedule is
				// current.
				screen.Select("Weekly purge");
				using (SchedulerScreen.Edit(delegate(TaskScheduleEditor editor)
				{
					TaskSchedule schedule = (TaskSchedule)editor.Data;
					Assert.True(schedule.Monday && schedule.Friday && !schedule.Sunday);
					schedule.Description = "Weekly purge (Fridays)";
					schedule.Monday = false;
					SchedulerScreen.Save(editor);
				}))
					SchedulerScreen.Command(screen.Schedules, "EditSelectedItem");
				Assert.Contains("Weekly purge (Fridays)", screen.ScheduleNames());
				// Unticking Monday leaves only FRI in the day-of-week field.
				Assert.Equal("0 15 6 ? * FRI", SchedulerScreen.Stored("Weekly purge (Fridays)").Expression.Value);

				screen.Select("Weekly purge (Fridays)");
				SchedulerScreen.Command(screen.Schedules, "DeleteSelectedItem");
				Assert.DoesNotContain("Weekly purge (Fridays)", screen.ScheduleNames());
				Assert.Null(SchedulerScreen.Stored("Weekly purge (Fridays)"));
			}
		}

		[Fact]
		public void AScheduleWithoutItsRequiredParameterIsRefusedWithTheCodesMessage()
		{
			using (SchedulerScreen screen = new SchedulerScreen())
			{
				List<string> said = new List<string>();
				string status = null;
				// The OK answer dismisses the refusal message and keeps its text.
				using (SchedulerScreen.Answer(DialogResult.OK, said))
				using (SchedulerScreen.Edit(delegate(TaskScheduleEditor editor)
				{
					((TaskSchedule)editor.Data).Description = "No days given";
					// Save returns the editor's status text, which is captured here for the
					// assertion below.
					status = SchedulerScreen.Save(editor);
				}))
					SchedulerScreen.Command(screen.Schedules, "NewItem");
				Assert.Contains("The 'Days to keep' parameter is required to save this task.", said[0]);
				Assert.Equal("Enter required parameter(s)", status);
				// The refused schedule is not stored.
				Assert.Null(SchedulerScreen.Stored("No days given"));
			}
		}

		[Fact]
		public void AMonthlyScheduleOnTheNthWeekdayKeepsItsTiming()
		{
			using (SchedulerScreen screen = new SchedulerScreen())
			{
				using (SchedulerScreen.Edit(delegate(TaskScheduleEditor editor)
				{
					TaskSchedule schedule = (TaskSchedule)editor.Data;
					schedule.Description = "Second Tuesday";
					schedule.RecurrenceMonthly = true;
					schedule.MonthlyNthDayOfWeek = true;
					schedule.MonthlyNthDayOfWeekDay = "TUE";
					schedule.MonthlyNthDayOfWeekOrder = "2";
					schedule.Task.setParameterValue("daysToKeep", "5");
					SchedulerScreen.Save(editor);
				}))
					SchedulerScreen.Command(screen.Schedules, "NewItem");
				TaskSchedule stored = SchedulerScreen.Stored("Second Tuesday");
				// No hours or minutes were set, so the time is midnight. "TUE#2" marks the second
				// Tuesday of the month.
				Assert.Equal("0 0 0 ? * TUE#2", stored.Expression.Value);
				// The nth-weekday fields read back from the stored expression match what was
				// entered.
				Assert.True(stored.MonthlyNthDayOfWeek);
				Assert.Equal("TUE", stored.MonthlyNthDayOfWeekDay);
				Assert.Equal("2", stored.MonthlyNthDayOfWeekOrder);
			}
		}

		[Fact]
		public void AnEndDatePickedFromTheOpenedCalendarIsStored()
		{
			using (SchedulerScreen screen = new SchedulerScreen())
			{
				// The end date is one month after today's midnight.
				DateTime end = DateTime.Today.AddMonths(1);
				bool open = false;
				using (SchedulerScreen.Edit(delegate(TaskScheduleEditor editor)
				{
					TaskSchedule schedule = (TaskSchedule)editor.Data;
					schedule.Description = "Ends next month";
					schedule.Task.setParameterValue("daysToKeep", "3");
					// The end-date box is ticked before the picker is used.
					SchedulerScreen.Field<ZenvitiaCheckBox>(editor, "endDateZenvitiaCheckBox").Checked = true;
					ZenvitiaDateTimePicker picker = SchedulerScreen.Field<ZenvitiaDateTimePicker>(editor, "endDateDateTimePicker");
					// The user's click on the empty box's drop-down button, as it reaches the window.
					SchedulerScreen.Call(picker, "WndProc", Message.Create(picker.Handle, 0x0201, new IntPtr(1), new IntPtr((picker.Height / 2 << 16) | (picker.Width - 8))));
					// Lets the picker handle the message before its calendar is checked.
					Application.DoEvents();
					// Mono's picker drops down its own month calendar.
					open = SchedulerScreen.Field<MonthCalendar>(picker, "month_calendar").Visible;
					picker.Value = end;
					// WriteValue pushes the picked date into the bound schedule before Save.
					picker.DataBindings[0].WriteValue();
					SchedulerScreen.Save(editor);
				}))
					SchedulerScreen.Command(screen.Schedules, "NewItem");
				Assert.True(open);
				// Only the date part is compared, because that is the part the picked date fixes.
				Assert.Equal(end, SchedulerScreen.Stored("Ends next month").EndDate.Value.Date);
			}
		}

		[Fact]
		public void AnEndDateSavedUnderAGermanCultureKeepsItsDayAndTime()
		{
			// The thread's culture is saved so the finally block can put it back.
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// Day 25 cannot be read as a month, so a day/month swap cannot go unnoticed, and 15:45
			// checks that the time survives.
			DateTime end = new DateTime(DateTime.Today.Year + 1, 3, 25, 15, 45, 0);
			try
			{
				// The culture is switched before the screen opens, so the editor and its save both
				// run under German formatting.
				System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
				using (SchedulerScreen screen = new SchedulerScreen())
				{
					using (SchedulerScreen.Edit(delegate(TaskScheduleEditor editor)
					{
						TaskSchedule schedule = (TaskSchedule)editor.Data;
						schedule.Description = "Ends in March";
						schedule.Task.setParameterValue("daysToKeep", "3");
						SchedulerScreen.Field<ZenvitiaCheckBox>(editor, "endDateZenvitiaCheckBox").Checked = true;
						ZenvitiaDateTimePicker picker = SchedulerScreen.Field<ZenvitiaDateTimePicker>(editor, "endDateDateTimePicker");
						picker.SafeBind = new NullableDateTime(end);
						picker.DataBindings[0].WriteValue();
						SchedulerScreen.Save(editor);
					}))
						SchedulerScreen.Command(screen.Schedules, "NewItem");
				}
			}
			finally
			{
				// Restored even if the test fails, so later tests run under the original culture.
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
			// The stored end date is read after the culture is restored and compared in full, time
			// included.
			Assert.Equal(end, SchedulerScreen.Stored("Ends in March").EndDate.Value);
		}

		[Fact]
		public void AScheduleIsPausedResumedAndRunNow()
		{
			using (SchedulerScreen screen = new SchedulerScreen())
			{
				List<string> said = new List<string>();
				screen.Select("Removes expired sessions");
				// The status is set by hand because the pause handler picks pause or resume from
				// it. "Normal" leads to a pause, which asks for confirmation first.
				screen.Schedules.CurrentItemStatus = "Normal";
				using (SchedulerScreen.Answer(DialogResult.OK, said))
					SchedulerScreen.Command(screen.Schedules, "pauseZenvitiaButton_Click", null, EventArgs.Empty);
				Assert.Contains("Pausing this task will stop it from running", said[0]);
				Assert.Equal("Paused", SchedulerScreen.Stored("Removes expired sessions").Status.Value);

				screen.Select("Removes expired sessions");
				screen.Schedules.CurrentItemStatus = "Paused";
				// With "Paused" the same handler resumes the schedule, and no answering driver is
				// set up for this call.
				SchedulerScreen.Command(screen.Schedules, "pauseZenvitiaButton_Click", null, EventArgs.Empty);
				Assert.Equal("Normal", SchedulerScreen.Stored("Removes expired sessions").Status.Value);

				screen.Select("Removes expired sessions");
				SchedulerScreen.Command(screen.Schedules, "runZenvitiaButton_Click", null, EventArgs.Empty);
				// Running the schedule now stamps its last execution within the last five minutes.
				Assert.True(SchedulerScreen.Stored("Removes expired sessions").LastExecutionDate.Value > DateTime.Now.AddMinutes(-5));
			}
		}

		[Fact]
		public void TheServicePageStopsAndStartsTheScheduler()
		{
			using (SchedulerScreen screen = new SchedulerScreen())
			{
				int tasks = screen.TaskPanels().Count;
				// A non-zero count makes the empty check after the stop meaningful.
				Assert.NotEqual(0, tasks);
				SchedulerScreen.Command(screen.Service, "stopZenvitiaButton_Click", null, EventArgs.Empty);
				Assert.Equal(SchedulerManager.status_paused, screen.Service.ServiceStatus);
				// While the service is stopped the template page lists no task.
				Assert.Empty(screen.TaskPanels());

				SchedulerScreen.Command(screen.Service, "startZenvitiaButton_Click", null, EventArgs.Empty);
				Assert.Equal(SchedulerManager.status_started, screen.Service.ServiceStatus);
				// Starting the service again lists the same number of task panels as before the
				// stop.
				Assert.Equal(tasks, screen.TaskPanels().Count);
			}
		}

		[Fact]
		public void ATaskScriptAndATaskListAreImportedAsTemplates()
		{
			// A Guid gives each run its own temporary folder.
			string dir = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "scheduler-import-" + Guid.NewGuid());
			System.IO.Directory.CreateDirectory(dir);
			// A task script: the rule script, with the task's descriptor beside it under the same name.
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "OverdueAlert.norlania"), "alert OverdueAlert");
			// The descriptor names the task OverdueTask and gives it two parameters.
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "OverdueAlert.xml"), "<TBL><TASKPROFILE><ROW><CLASSNAME>OverdueAlert</CLASSNAME>"
				+ "<NAME>OverdueTask</NAME><DESCRIPTION>Overdue matters</DESCRIPTION><PARAMETERS>"
				+ "<PARAMETER><NAME>days</NAME><PROMPT>Days overdue</PROMPT><TYPE>int</TYPE></PARAMETER>"
				+ "<PARAMETER><NAME>notify</NAME><PROMPT>Notify</PROMPT><TYPE>string</TYPE></PARAMETER></PARAMETERS></ROW></TASKPROFILE></TBL>");
			// The task list gives only a class name, and the test expects a template named after
			// its last part.
			System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "tasks.xml"),
				"<TASKS><SCRIPTS><SCRIPT><CLASSNAME>com.norlania.scheduler.tasks.PurgeAuditTrailTask</CLASSNAME></SCRIPT></SCRIPTS></TASKS>");
			using (SchedulerScreen screen = new SchedulerScreen())
			{
				// Each file is imported through the tasks page's NewItem. A new list for each file
				// makes said[0] that file's message.
				foreach (string file in new[] { "OverdueAlert.norlania", "tasks.xml" })
				{
					List<string> said = new List<string>();
					using (SchedulerScreen.Import(System.IO.Path.Combine(dir, file), said))
						SchedulerScreen.Command(screen.Tasks, "NewItem");
					Assert.Contains("Template imported", said[0]);
				}
				// The imported template takes its name and its two parameters from the descriptor.
				Assert.Equal(2, ((RunnableTask)screen.TaskPanel("OverdueTask").Data).Parameters.Count);
				Assert.Equal(2, ((RunnableTask)screen.TaskPanel("PurgeAuditTrailTask").Data).Parameters.Count);
			}
			// Deletes the temporary folder and everything in it.
			System.IO.Directory.Delete(dir, true);
		}

		[Fact]
		public void ATemplateIsDeletedOnlyOnceSelectedAndConfirmed()
		{
			using (SchedulerScreen screen = new SchedulerScreen())
			{
				List<string> said = new List<string>();
				// The first delete is tried with no template selected, and the template stays.
				using (SchedulerScreen.Answer(DialogResult.Yes, said))
					SchedulerScreen.Command(screen.Tasks, "DeleteSelectedItem");
				Assert.NotNull(screen.TaskPanel("AlertDigestTask"));

				// Triggers the panel's click event, which makes it the selected template.
				SchedulerScreen.Call(screen.TaskPanel("AlertDigestTask"), "TriggerPanelClickedEvent");
				// The same list spans both attempts: said[0] is the first refusal, said[1] the
				// confirmation answered Yes, and said[2] the result.
				using (SchedulerScreen.Answer(DialogResult.Yes, said))
					SchedulerScreen.Command(screen.Tasks, "DeleteSelectedItem");
				Assert.Contains("Please select a template to delete.", said[0]);
				Assert.Contains("Delete 'AlertDigestTask' ?", said[1]);
				Assert.Contains("Template deleted", said[2]);
				Assert.Null(screen.TaskPanel("AlertDigestTask"));
				// Only the selected template is removed, and CleanUpTask is still listed.
				Assert.NotNull(screen.TaskPanel("CleanUpTask"));
			}
		}
	}
}
