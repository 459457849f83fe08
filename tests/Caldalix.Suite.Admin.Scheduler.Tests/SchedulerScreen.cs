using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Scheduler.Tests
{
	/// <summary>
	/// The Scheduler module as the main window runs it: signed in as SYSTEM, launched through its
	/// toolbar entry into the dock area of a shown window; plays the user on its three pages.
	/// </summary>
	internal sealed class SchedulerScreen : ModuleScreen
	{
		public readonly SchedulerModule Module = new SchedulerModule();
		public readonly ScheduleListDocklet Schedules;
		public readonly TaskListDocklet Tasks;
		public readonly TaskSchedulerServiceDocklet Service;

		public SchedulerScreen()
		{
			Panel dock = Launch(Module);
			Schedules = Find<ScheduleListDocklet>(dock);
			Tasks = Find<TaskListDocklet>(dock);
			Service = Find<TaskSchedulerServiceDocklet>(dock);
		}

		/// <summary>The schedule names (descriptions) the schedule page lists.</summary>
		public List<string> ScheduleNames()
		{
			List<string> names = new List<string>();
			foreach (TaskSchedule s in Schedules.Data)
				names.Add(s.Description.ToString());
			return names;
		}

		/// <summary>The registered tasks the template page lists.</summary>
		public List<HeaderContentPanel> TaskPanels()
		{
			List<HeaderContentPanel> panels = new List<HeaderContentPanel>();
			Collect(Tasks.ListDockSite, panels);
			return panels;
		}

		private static void Collect(Control parent, List<HeaderContentPanel> panels)
		{
			foreach (Control c in parent.Controls)
			{
				if (c is HeaderContentPanel)
					panels.Add((HeaderContentPanel)c);
				else
					Collect(c, panels);
			}
		}

		/// <summary>The panel of the registered task of that name.</summary>
		public HeaderContentPanel TaskPanel(string name)
		{
			foreach (HeaderContentPanel panel in TaskPanels())
				if (((RunnableTask)panel.Data).Name.Value == name)
					return panel;
			return null;
		}

		/// <summary>Selects the schedule of that name in the grid, as a click on its row does.</summary>
		public TaskSchedule Select(string name)
		{
			IList data = Schedules.Data;
			for (int i = 0; i < data.Count; i++)
				if (((TaskSchedule)data[i]).Description.ToString() == name)
					((CurrencyManager)Schedules.BindingContext[data, ""]).Position = i;
			Application.DoEvents();
			return (TaskSchedule)Schedules.SelectedItem;
		}

		/// <summary>Calls a page's verb or button handler (NewItem, EditSelectedItem, pauseZenvitiaButton_Click...).</summary>
		public static void Command(Control page, string name, params object[] args)
		{
			Call(page, name, args);
			Application.DoEvents();
		}

		/// <summary>Answers every message box with the given result and keeps its text.</summary>
		public static DialogDriver Answer(DialogResult result, List<string> said)
		{
			return new DialogDriver(delegate(Form form)
			{
				if (!(form is ZenvitiaMessageBox))
					return false;
				said.Add(DialogDriver.TextOf(form));
				// A details form closed after a refused save asks about its unsaved changes: drop them.
				form.DialogResult = form.Text == "Unsaved Changes" ? DialogResult.No : result;
				return true;
			});
		}

		/// <summary>Picks the file in the template import's file dialog; answers the message boxes that follow and keeps their text.</summary>
		public static DialogDriver Import(string file, List<string> said)
		{
			return new DialogDriver(delegate(Form form)
			{
				if (!form.Modal)
					return false;
				if (form.Text != "Select the XML or Script file for import.")
				{
					said.Add(DialogDriver.TextOf(form));
					form.DialogResult = DialogResult.OK;
					return true;
				}
				foreach (ComboBox box in FindAll<ComboBox>(form))
					if (box.DropDownStyle == ComboBoxStyle.DropDown)
						box.Text = file;
				((Button)form.AcceptButton).PerformClick();
				return true;
			});
		}

		private static List<T> FindAll<T>(Control parent) where T : Control
		{
			List<T> found = new List<T>();
			foreach (Control c in parent.Controls)
			{
				if (c is T)
					found.Add((T)c);
				found.AddRange(FindAll<T>(c));
			}
			return found;
		}

		/// <summary>
		/// Plays the user on the schedule editor of the details form, then closes the form. (The
		/// message boxes it raises meanwhile are answered by a driver of their own: see Answer.)
		/// </summary>
		public static DialogDriver Edit(Action<TaskScheduleEditor> play)
		{
			return new DialogDriver(delegate(Form form)
			{
				TaskScheduleEditor editor = form is DetailsForm ? Find<TaskScheduleEditor>(form) : null;
				if (editor == null)
					return false;
				play(editor);
				form.Close();
				return true;
			});
		}

		/// <summary>Presses the editor's Save button; returns the details form's status line.</summary>
		public static string Save(AdminEditor editor)
		{
			Field<Button>(editor, "SaveButton").PerformClick();
			Application.DoEvents();
			return Field<Label>(Field<StatusDocklet>(editor.FindForm(), "statusDocklet"), "StatusLabel").Text;
		}

		/// <summary>The stored schedules, read from the server.</summary>
		public static TaskSchedule Stored(string name)
		{
			foreach (TaskSchedule s in new DataFactory().GetItems(AdminTemplates.GetTaskScheduleTemplate(), true))
				if (s.Description.ToString() == name)
					return s;
			return null;
		}
	}
}
