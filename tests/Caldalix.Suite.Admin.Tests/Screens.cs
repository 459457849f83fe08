/*
 * Builds a small group administration module on the frame's base classes so that frame tests can
 * drive it. GroupModule launches a GroupManager into a dock site, and the manager's AddPages puts
 * a GroupBrowser on the main docklet and records each of its New, Edit, Copy and Delete events as
 * a verb. Groups are stored through DataFactory with the group template, and each change to the
 * store reloads the browser's Data. Person plays the user on message boxes and finds controls by
 * name anywhere under a form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Tests
{
	/// <summary>
	/// A small admin module as a plug-in builds one on the frame: a module, its manager, a grid
	/// browser of groups and a group editor.
	/// </summary>
	public class GroupModule : BaseAdminModule
	{
		public GroupManager Manager;

		public GroupModule()
		{
			moduleName = "Groups";
			caption = "Groups";
			category = "Administration";
			visibilityAttribute = "Group Administration";
		}

		protected override bool InternalLaunch(Control dockSite)
		{
			Manager = new GroupManager(this);
			Manager.InitializeUI(dockSite, null);
			return true;
		}
	}

	public class GroupManager : SMModuleManager
	{
		public GroupBrowser Browser;
		public readonly List<string> Verbs = new List<string>();

		public GroupManager(BaseAdminModule module) : base(module)
		{
		}

		public ModuleMainDocklet Docklet { get { return mainDocklet; } }

		protected override void AddPages()
		{
			Browser = new GroupBrowser();
			Browser.Data = LoadGroups();
			Browser.OnNew += NewGroup;
			// Edit and Copy only record the verb with the group's description; they open no
			// editor.
			Browser.OnEdit += delegate(object sender, EditEventArgs e) { Verbs.Add("edit " + ((Group)e.Data).Description.Value); };
			Browser.OnCopy += delegate(object sender, CopyEventArgs e) { Verbs.Add("copy " + ((Group)e.Data).Description.Value); };
			Browser.OnDelete += DeleteGroup;
			mainDocklet.AddPage(Browser);
		}

		public static IExtBindingList LoadGroups()
		{
			return new DataFactory().GetItemsSilent(AdminTemplates.GetGroupTemplate(), true, true);
		}

		public static Group SaveGroup(string description)
		{
			DataTemplate template = AdminTemplates.GetGroupTemplate();
			Group group = (Group)new DataFactory().CreateItem(template);
			group.Description = description;
			new DataFactory().UpdateItem(template, group);
			return group;
		}

		/// <summary>
		/// New opens no dialog: it stores a group named Added by New and reloads the list, so the
		/// new row appears.
		/// </summary>
		void NewGroup(object sender, NewEventArgs e)
		{
			Verbs.Add("new");
			SaveGroup("Added by New");
			Browser.Data = LoadGroups();
		}

		void DeleteGroup(object sender, DeleteEventArgs e)
		{
			Group group = (Group)e.Data;
			Verbs.Add("delete " + group.Description.Value);
			// The store deletes by key passed as text, here the group's Groups_id; the list is
			// reloaded before the status is set.
			new DataFactory().DeleteItem(AdminTemplates.GetGroupTemplate(), group.Groups_id.Value.ToString());
			Browser.Data = LoadGroups();
			e.Status = "Group deleted.";
		}
	}

	public class GroupBrowser : AdminGridBrowser
	{
		public readonly ZenvitiaDataGridView Grid = new ZenvitiaDataGridView();

		public GroupBrowser()
		{
			mainCaption = "Groups";
			DataGridViewTextBoxColumn description = new DataGridViewTextBoxColumn();
			description.DataPropertyName = "Description";
			Grid.Columns.Add(description);
			Grid.Dock = DockStyle.Fill;
			GridClientPanel.Controls.Add(Grid);
			AdminGrid = Grid;
			CopyButton.Visible = true;
		}

		/// <summary>
		/// Moves the zero-based binding position of the browser's Data, which selects that row for
		/// the next button press.
		/// </summary>
		public void Select(int index)
		{
			((CurrencyManager)BindingContext[Data, ""]).Position = index;
		}

		/// <summary>
		/// Looks the button up by name among ButtonPanel's direct children only; a name not found
		/// there gives null and a NullReferenceException.
		/// </summary>
		public void Click(string button)
		{
			((Button)ButtonPanel.Controls[button]).PerformClick();
		}
	}

	public class GroupEditor : AdminEditor
	{
		public readonly ZenvitiaTextBox DescriptionBox = new ZenvitiaTextBox();

		public GroupEditor()
		{
			mainCaption = "Group";
			DescriptionBox.Dock = DockStyle.Top;
			ClientPanel.Controls.Add(DescriptionBox);
		}

		public void ClickSave()
		{
			SaveButton.PerformClick();
		}
	}

	/// <summary>
	/// Answers the next message box the way a user would, by clicking its button.
	/// </summary>
	public static class Person
	{
		/// <summary>
		/// Returns the list at once and fills it later: every 50 ms, for up to 20 seconds, the
		/// timer looks for the first visible ZenvitiaMessageBox, records its message and answers it
		/// once. The timer ticks on the message loop, so it must be started before the call that
		/// shows the box.
		/// </summary>
		public static List<string> Answers(DialogResult answer)
		{
			List<string> seen = new List<string>();
			Timer timer = new Timer();
			timer.Interval = 50;
			DateTime until = DateTime.Now.AddSeconds(20);
			timer.Tick += delegate
			{
				if (DateTime.Now > until)
					timer.Stop();
				foreach (Form form in Application.OpenForms)
				{
					ZenvitiaMessageBox box = form as ZenvitiaMessageBox;
					if (box == null || !box.Visible)
						continue;
					timer.Stop();
					seen.Add(box.Message);
					// Searches the box depth first for a visible button with that DialogResult and
					// clicks it; if there is none, the result is set on the box itself.
					foreach (Control control in Find(box))
					{
						Button button = control as Button;
						if (button != null && button.Visible && button.DialogResult == answer)
						{
							button.PerformClick();
							return;
						}
					}
					box.DialogResult = answer;
					return;
				}
			};
			timer.Start();
			return seen;
		}

		static IEnumerable<Control> Find(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in Find(child))
					yield return grandChild;
			}
		}

		public static T Field<T>(Control form, string name) where T : Control
		{
			// Searches all descendants and takes the first match; no match throws at the [0], and
			// a control of another type fails the cast.
			return (T)form.Controls.Find(name, true)[0];
		}
	}
}
