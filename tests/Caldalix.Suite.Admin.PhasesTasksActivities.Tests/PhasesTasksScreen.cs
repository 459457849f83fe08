using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Tests;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.PhasesTasksActivities.Tests
{
	/// <summary>
	/// The Phases &amp; Tasks module as the main window runs it: signed in as SYSTEM, launched through its
	/// toolbar entry into the dock area of a shown window with a status line; plays the user on its page.
	/// </summary>
	internal sealed class PhasesTasksScreen : ModuleScreen
	{
		public readonly PhasesTasksActivitiesModule Module = new PhasesTasksActivitiesModule();
		public readonly PhasesTasksActivitiesDocklet Page;

		public PhasesTasksScreen()
		{
			Page = Find<PhasesTasksActivitiesDocklet>(Launch(Module));
		}

		public static string[] Names(IList items)
		{
			List<string> names = new List<string>();
			foreach (object item in items)
				names.Add(item.ToString());
			return names.ToArray();
		}

		public void SelectPhase(string text)
		{
			foreach (object phase in Page.Phases)
				if (phase.ToString() == text)
					Page.SelectedPhase = phase;
			Application.DoEvents();
		}

		public void SelectTask(string text)
		{
			foreach (object task in Page.Tasks)
				if (task.ToString() == text)
					Page.SelectedTask = task;
			Application.DoEvents();
		}

		/// <summary>The verbs of a list's context menu, as the user picks them.</summary>
		public const int Refresh = 0, Edit = 2, Delete = 3, AddNew = 5;

		public void Verb(string list, int verb)
		{
			Find<ZenvitiaListBox>(Page, list).ContextMenu.MenuItems[verb].PerformClick();
			Application.DoEvents();
		}

		/// <summary>Types into a box of the page and presses Enter (search, quick add).</summary>
		public void Accept(string box, string text)
		{
			Control control = Find<Control>(Page, box);
			control.Text = text;
			Call(control, "OnKeyDown", new KeyEventArgs(Keys.Return));
			Application.DoEvents();
		}

		/// <summary>
		/// Plays the user at the dialogs the next step opens: the details form goes to fill (which returns
		/// true when done with it), each message box is answered with the answer and its text kept in asked.
		/// </summary>
		public static DialogDriver Play(Func<DetailsForm, bool> fill, DialogResult answer, List<string> asked)
		{
			return new DialogDriver(delegate(Form form)
			{
				if (form is ZenvitiaMessageBox)
				{
					asked.Add(DialogDriver.TextOf(form));
					form.DialogResult = answer;
					return true;
				}
				DetailsForm details = form as DetailsForm;
				return details != null && fill(details);
			});
		}

		/// <summary>Types the values into the editor's boxes (name, code), as the user leaves each box, and presses Save.</summary>
		public static void TypeAndSave(DetailsForm form, string nameBox, string name, string code)
		{
			Find<TextBox>(form, nameBox).Text = name;
			Find<TextBox>(form, "accaText").Text = code;
			form.ValidateChildren();
			Find<Button>(form, "SaveButton").PerformClick();
		}
	}
}
