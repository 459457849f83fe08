using System;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.RuleProfile;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.RuleProfile.Tests
{
	/// <summary>
	/// The Type Profiles module as the main window runs it: signed in as SYSTEM, launched through its
	/// toolbar entry into a dock area of a shown window.
	/// </summary>
	internal sealed class TypeProfileScreen : ModuleScreen
	{
		public readonly RuleProfileModule Module = new RuleProfileModule();
		public readonly Program_ModuleBrowser Tree;

		public TypeProfileScreen()
		{
			Tree = Find<Program_ModuleBrowser>(Launch(Module));
		}

		public TreeView TreeView
		{
			get { return (TreeView)Tree.Controls.Find("tree", true)[0]; }
		}

		/// <summary>Where the browser docks the list or editor of the selected module.</summary>
		public Control ModuleSite
		{
			get { return ((SplitContainer)Tree.Controls.Find("innerSplit", true)[0]).Panel1; }
		}

		public void SelectModule(string caption)
		{
			foreach (TreeNode program in TreeView.Nodes)
				foreach (TreeNode module in program.Nodes)
					if (module.Text == caption)
						TreeView.SelectedNode = module;
			Application.DoEvents();
		}

		public RuleProfileBrowser ProfileList
		{
			get { return Find<RuleProfileBrowser>(ModuleSite); }
		}

		/// <summary>Types into a box and leaves it, so its bindings take the text.</summary>
		public static void Type(Control parent, string box, string text)
		{
			Control control = parent.Controls.Find(box, true)[0];
			control.Text = text;
			foreach (Binding binding in control.DataBindings)
				binding.WriteValue();
		}

		/// <summary>Picks an entry of a grid's drop-down cell by its text, or types into a text cell, and leaves the cell.</summary>
		public static void Pick(Control parent, int row, string column, string text)
		{
			DataGridView grid = Find<DataGridView>(parent);
			grid.CurrentCell = grid.Rows[row].Cells[column];
			grid.BeginEdit(true);
			ComboBox box = grid.EditingControl as ComboBox;
			if (box != null)
				box.SelectedIndex = box.FindStringExact(text);
			else
				grid.EditingControl.Text = text;
			grid.EndEdit();
		}

		/// <summary>The texts of the message boxes the last Driver answered.</summary>
		public static readonly System.Collections.Generic.List<string> Messages = new System.Collections.Generic.List<string>();

		/// <summary>
		/// A dialog driver that also answers message boxes: it notes their text and presses No where
		/// there is one (keep nothing unsaved), else OK. A dialog still open after 90 seconds is closed.
		/// </summary>
		public static DialogDriver Driver(Func<Form, bool> step)
		{
			Messages.Clear();
			DateTime giveUp = DateTime.Now.AddSeconds(90);
			return new DialogDriver(delegate(Form form)
			{
				// A dialog the step never takes is closed in the end, so a failing test ends.
				if (DateTime.Now > giveUp && form.Modal)
				{
					form.BeginInvoke(new MethodInvoker(form.Close));
					return true;
				}
				if (form is ZenvitiaMessageBox || form.GetType().Name == "MessageBoxForm")
				{
					Messages.Add(DialogDriver.TextOf(form));
					Control no = DialogDriver.Find(form, "noButton");
					Button answer = (Button)(no != null && no.Visible ? no : DialogDriver.Find(form, "okButton"));
					form.BeginInvoke(answer != null ? new MethodInvoker(answer.PerformClick) : new MethodInvoker(form.Close));
					return true;
				}
				return step(form);
			});
		}

		/// <summary>Presses a button once the running step is over (for a button that opens another dialog).</summary>
		public static void ClickLater(Control parent, string button)
		{
			Button target = (Button)parent.Controls.Find(button, true)[0];
			parent.BeginInvoke(new MethodInvoker(target.PerformClick));
		}

		/// <summary>Closes a dialog opened from another one, then the one below it.</summary>
		public static void CloseDialogs(Form inner)
		{
			inner.FormClosed += delegate
			{
				foreach (Form form in Application.OpenForms)
					if (form is DetailsForm && form != inner)
						form.BeginInvoke(new MethodInvoker(form.Close));
			};
			inner.BeginInvoke(new MethodInvoker(inner.Close));
		}

		public static void Click(Control parent, string button)
		{
			((Button)parent.Controls.Find(button, true)[0]).PerformClick();
		}

		/// <summary>Makes the row of the profile with that description the grid's current row.</summary>
		public static void SelectProfile(AdminGridBrowser browser, string description)
		{
			DataGridView grid = Find<DataGridView>(browser);
			foreach (DataGridViewRow row in grid.Rows)
				if (row.DataBoundItem is Data.RuleProfile && ((Data.RuleProfile)row.DataBoundItem).Description.Value == description)
					grid.CurrentCell = row.Cells[0];
			Application.DoEvents();
		}

		public static string[] Descriptions(System.Collections.IList profiles)
		{
			string[] result = new string[profiles.Count];
			for (int i = 0; i < profiles.Count; i++)
				result[i] = ((Data.RuleProfile)profiles[i]).Description.Value;
			Array.Sort(result);
			return result;
		}

		/// <summary>The profiles the server holds for a module, read as the manager reads them.</summary>
		public Data.RuleProfile[] Stored(int module_id)
		{
			Module module = new Module();
			module.Module_id = module_id;
			IExtBindingList list = new RuleProfileManager(Module).GetRuleProfiles(module);
			Data.RuleProfile[] result = new Data.RuleProfile[list.Count];
			list.CopyTo(result, 0);
			return result;
		}

		/// <summary>Makes a row of a rule grid current: of the tab with that id, or of the field with that column name.</summary>
		public static void SelectRow(AdminGridBrowser browser, object key)
		{
			DataGridView grid = Find<DataGridView>(browser);
			foreach (DataGridViewRow row in grid.Rows)
			{
				RuleProfile_Tabs tab = row.DataBoundItem as RuleProfile_Tabs;
				RuleProfileColumn column = row.DataBoundItem as RuleProfileColumn;
				if ((tab != null && tab.Tab_id.Value.Equals(key)) || (column != null && column.ColumnName.Value.Equals(key)))
					grid.CurrentCell = row.Cells[0];
			}
			Application.DoEvents();
		}

		public static RuleProfileColumn Column(System.Collections.IList fields, string columnName)
		{
			foreach (RuleProfileColumn column in fields)
				if (column.ColumnName.Value == columnName)
					return column;
			return null;
		}

		public static string[] Codes(ListBox box)
		{
			string[] codes = new string[box.Items.Count];
			for (int i = 0; i < codes.Length; i++)
				codes[i] = ((RuleProfile_LookupCode)box.Items[i]).Type_cd.Value;
			return codes;
		}

		/// <summary>A profile of the module stored on the server, as a generic update writes it.</summary>
		public static Data.RuleProfile Add(int module_id, string description)
		{
			DataTemplate template = AdminTemplates.GetRuleProfileTemplate();
			Data.RuleProfile profile = (Data.RuleProfile)new DataFactory().CreateItem(template);
			profile.Description = description;
			profile.Module_id = module_id;
			profile.Program_id = 1;
			profile.SystemRequired = "F";
			new DataFactory().UpdateItem(template, profile, null);
			return profile;
		}

		private static object First(DataTemplate template, string condition)
		{
			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			IExtBindingList list = factory.GetItems(template, null, condition, false);
			return list.Count == 0 ? null : list[0];
		}

		/// <summary>The stored tab rule of a profile, read from the server.</summary>
		public static RuleProfile_Tabs TabRule(Data.RuleProfile profile, int tab_id)
		{
			return (RuleProfile_Tabs)First(AdminTemplates.GetRuleProfile_TabsTemplate(),
				"ruleProfile_id$eq$" + profile.RuleProfile_id.Value + "$tab_id$eq$" + tab_id);
		}

		/// <summary>The stored field rule of a profile, read from the server.</summary>
		public static RuleProfileColumn ColumnRule(Data.RuleProfile profile, int tab_id, string columnName)
		{
			return (RuleProfileColumn)First(AdminTemplates.GetRuleProfileColumnTemplate(),
				"ruleProfile_id$eq$" + profile.RuleProfile_id.Value + "$tab_id$eq$" + tab_id + "$columnName$eq$" + columnName);
		}

		/// <summary>The type codes linked to a profile on the server.</summary>
		public static string[] Types(int ruleProfile_id)
		{
			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			IExtBindingList links = factory.GetItems(AdminTemplates.GetRuleProfile_LookupCodeTemplate(), null, "ruleProfile_id$eq$" + ruleProfile_id, false);
			string[] codes = new string[links.Count];
			for (int i = 0; i < codes.Length; i++)
				codes[i] = ((RuleProfile_LookupCode)links[i]).Type_cd.Value;
			Array.Sort(codes);
			return codes;
		}

		/// <summary>The summary page of a profile, fetched from the address the summary docklet is sent to.</summary>
		public static string SummaryPage(int ruleProfile_id)
		{
			string url = new BrowserManager().GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=ruleprofilesummaryassociations&ruleProfile_id=" + ruleProfile_id);
			using (System.Net.WebClient client = new System.Net.WebClient())
				return client.DownloadString(url);
		}
	}
}
