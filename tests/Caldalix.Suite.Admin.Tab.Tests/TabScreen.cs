using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.Tab.Tests
{
	/// <summary>
	/// The Modules/Tabs module as the main window runs it: signed in as SYSTEM, launched through its
	/// toolbar entry into the dock area of a shown window; plays the user on its pages.
	/// </summary>
	internal sealed class TabScreen : ModuleScreen
	{
		public readonly TabModule Module = new TabModule();
		public readonly Program_ModuleBrowser Page;

		/// <summary>Texts of the unexpected windows (error boxes) the screen closed.</summary>
		public static readonly List<string> Unexpected = new List<string>();
		private static readonly Dictionary<Form, DateTime> seen = new Dictionary<Form, DateTime>();
		private readonly DialogDriver unexpected = new DialogDriver(delegate(Form form)
		{
			if (form is HostForm || form is DetailsForm)
				return false;
			// A message box a test answers is left to it for a while.
			if (form is ZenvitiaMessageBox)
			{
				if (!seen.ContainsKey(form))
					seen[form] = DateTime.Now;
				if (DateTime.Now - seen[form] < TimeSpan.FromSeconds(5))
					return false;
			}
			Unexpected.Add(form.GetType().Name + ": " + DialogDriver.TextOf(form));
			Console.WriteLine("UNEXPECTED " + Unexpected[Unexpected.Count - 1]);
			form.Close();
			return true;
		});

		public TabScreen()
		{
			Page = Find<Program_ModuleBrowser>(Launch(Module));
			// What the launch showed (the tree's loading) is the first job's business; the others start clean.
			Unexpected.Clear();
		}

		/// <summary>Picks a program or a module in the tree by its text, as a click does.</summary>
		public void Select(string text)
		{
			TreeView tree = Field<TreeView>(Page, "Tree");
			tree.SelectedNode = Node(tree.Nodes, text);
			Application.DoEvents();
			Assert.Empty(Unexpected);
		}

		/// <summary>
		/// Picks a program (module null) or one of its modules as the tree's selection does: the records read
		/// from the server, the module under its program, handed to the page's selection change.
		/// </summary>
		public void Open(string programName, string moduleName)
		{
			Caldalix.Suite.Data.Program program = null;
			foreach (Caldalix.Suite.Data.Program p in new DataFactory().GetItems(AdminTemplates.GetProgramTemplate(), false))
				if (p.ProgramName.Value == programName)
					program = p;
			DataItem selected = program;
			if (moduleName != null)
				foreach (Caldalix.Suite.Data.Module m in new DataFactory().GetItems(AdminTemplates.GetModuleTemplate(), false))
					if (m.Name.Value == moduleName)
					{
						m.Program = program;
						selected = m;
					}
			MethodInfo change = typeof(Program_ModuleBrowser).GetMethod("OnSelectedNodeObjectChanged", BindingFlags.Instance | BindingFlags.NonPublic);
			change.Invoke(Page, new object[] { new DataItemEventArgs(selected) });
			Application.DoEvents();
			Assert.Empty(Unexpected);
		}

		private static TreeNode Node(TreeNodeCollection nodes, string text)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Text == text)
					return node;
				TreeNode inner = Node(node.Nodes, text);
				if (inner != null)
					return inner;
			}
			return null;
		}

		/// <summary>The texts of the tree: programs, each followed by its modules.</summary>
		public List<string> TreeTexts()
		{
			List<string> texts = new List<string>();
			foreach (TreeNode program in Field<TreeView>(Page, "Tree").Nodes)
			{
				texts.Add(program.Text);
				foreach (TreeNode module in program.Nodes)
					texts.Add(" " + module.Text);
			}
			return texts;
		}

		/// <summary>The values of one property of each row of a list.</summary>
		public static List<string> Column(IList items, string property)
		{
			List<string> values = new List<string>();
			foreach (object item in items)
				values.Add(Convert.ToString(item.GetType().GetProperty(property).GetValue(item, null)));
			return values;
		}

		/// <summary>The stored rows of a template that meet a condition ("column$eq$value...").</summary>
		public static IList Rows(DataTemplate template, string condition)
		{
			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			return factory.GetItems(template, null, condition, false);
		}

		/// <summary>Selects a grid row, as a click does.</summary>
		public static void SelectRow(AdminGridBrowser browser, int index)
		{
			DataGridView grid = Find<DataGridView>(browser);
			grid.CurrentCell = grid.Rows[index].Cells[0];
			Application.DoEvents();
		}

		/// <summary>Types text into a grid cell and presses Enter.</summary>
		public static void Type(AdminGridBrowser browser, int row, string column, string text)
		{
			DataGridView grid = Find<DataGridView>(browser);
			grid.CurrentCell = grid.Rows[row].Cells[column];
			grid.BeginEdit(true);
			grid.EditingControl.Text = text;
			grid.EndEdit();
			Application.DoEvents();
		}

		/// <summary>A mouse click in the middle of a grid cell: button down, up and the click.</summary>
		public static void Click(AdminGridBrowser browser, int row, string column)
		{
			DataGridView grid = Find<DataGridView>(browser);
			System.Drawing.Rectangle cell = grid.GetCellDisplayRectangle(grid.Columns[column].Index, row, false);
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
			foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
				typeof(DataGridView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { e });
			Application.DoEvents();
		}

		/// <summary>Clicks the check box of a grid cell, as a mouse click on it does.</summary>
		public static void Tick(AdminGridBrowser browser, int row, string column)
		{
			DataGridView grid = Find<DataGridView>(browser);
			grid.CurrentCell = grid.Rows[row].Cells[column];
			typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
				.Invoke(grid, new object[] { new DataGridViewCellEventArgs(grid.CurrentCell.ColumnIndex, row) });
			Application.DoEvents();
		}

		/// <summary>Clicks a button of a page, also on a page of a details form tab not in front.</summary>
		public static void Press(Control page, string button)
		{
			typeof(Button).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Button>(page, button), new object[] { EventArgs.Empty });
			Application.DoEvents();
		}

		/// <summary>Answers message boxes with OK (the closing question with No), and keeps their texts.</summary>
		public static DialogDriver Answer(List<string> asked)
		{
			return new DialogDriver(delegate(Form form)
			{
				if (!(form is ZenvitiaMessageBox))
					return false;
				asked.Add(DialogDriver.TextOf(form));
				// "Save your changes?" on closing is answered No: the user drops the record.
				form.DialogResult = form.Text == "Unsaved Changes" ? DialogResult.No : DialogResult.OK;
				return true;
			});
		}

		/// <summary>Keeps the profile kind and field of each calendar push editor opened, and closes it.</summary>
		public static DialogDriver CalendarPush(List<string> pushed)
		{
			return new DialogDriver(delegate(Form form)
			{
				if (form.Text != "Calendar Push Editor")
					return false;
				DefaultValueDocklet docklet = Find<DefaultValueDocklet>(form);
				pushed.Add(docklet.RuleProfileColumn != null ? "rule " + docklet.RuleProfileColumn.ColumnName.Value : "view " + docklet.ViewProfileColumn.ColumnName.Value);
				form.Close();
				return true;
			});
		}

		/// <summary>Plays the user on the details form the page opens, then closes it.</summary>
		public static DialogDriver Details(Action<DetailsForm> play)
		{
			return new DialogDriver(delegate(Form form)
			{
				if (!(form is DetailsForm))
					return false;
				try
				{
					play((DetailsForm)form);
				}
				catch (Exception e)
				{
					Unexpected.Add("in " + form.Text + ": " + e);
				}
				finally
				{
					if (!form.IsDisposed)
						form.Close();
				}
				return true;
			});
		}

		public override void Dispose()
		{
			unexpected.Dispose();
			base.Dispose();
		}
	}
}
