/*
 * Tests rules the security pages depend on, without signing in: how an implementation cycles
 * access levels, which levels the row menu offers, and how the attribute tree holds on to an
 * unsaved group. Parallel runs are off for the whole assembly, because tests share Person's static
 * state such as dialog answers.
 */
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Caldalix.Suite.Admin.Security;
using Caldalix.Suite.Data;
using Caldalix.UI;
using NullableTypes;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Caldalix.Tests
{
	/// <summary>The rules the security jobs rest on: cycling access levels, the level menu, leaving an unsaved group.</summary>
	public class SecurityRuleTests
	{
		[Fact]
		public void ToggleCyclesTheAttributesLevelsAndStartsAnUnknownLevelAtTheFirst()
		{
			BooleanAccountAttributeImplementation yesNo = new BooleanAccountAttributeImplementation();
			Assert.Equal("No", yesNo.ToggleAccess("Yes"));
			Assert.Equal("Unspecified", yesNo.ToggleAccess("No"));
			Assert.Equal("Yes", yesNo.ToggleAccess("Unspecified"));
			// An empty level is not in the cycle, so it starts at the first level, Yes.
			Assert.Equal("Yes", yesNo.ToggleAccess(""));
			Assert.Equal("Limited", new CorpTaskAttributeImplementation().ToggleAccess("Unlimited"));
		}

		/// <summary>
		/// The smallest data item the access column can bind to.
		/// </summary>
		class Level : DataItem
		{
			private NullableString accessLevel;
			public NullableString AccessLevel { get { return accessLevel; } set { accessLevel = value; } }
		}

		[Fact]
		public void LevelMenuOffersEveryLevelButTheRowsOwn()
		{
			DataGridView grid = new DataGridView();
			grid.ContextMenu = new ContextMenu();
			DataGridViewTextBoxColumn access = new DataGridViewTextBoxColumn();
			access.DataPropertyName = "AccessLevel";
			grid.Columns.Add(access);
			DataGridViewImageColumn toggle = new DataGridViewImageColumn();
			grid.Columns.Add(toggle);
			grid.AutoGenerateColumns = false;
			BindingList rows = new BindingList();
			Level row = new Level();
			row.AccessLevel = "Allow";
			((IList)rows).Add(row);
			using (Form host = Person.Host(grid))
			{
				grid.DataSource = rows;
				// The service takes the three levels, the grid, the level column and the toggle
				// column, and fills the grid's context menu when it pops up.
				new AccessLevelSelectionService(grid, new string[] { "Allow", "Deny", "Unspecified" }, access, toggle);
				grid.CurrentCell = grid.Rows[0].Cells[0];

				typeof(ContextMenu).GetMethod("OnPopup", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(grid.ContextMenu, new object[] { System.EventArgs.Empty });

				ArrayList offered = new ArrayList();
				foreach (MenuItem item in grid.ContextMenu.MenuItems)
					offered.Add(item.Text);
				// A leading separator, then every level except the row's own Allow, in the order
				// given.
				Assert.Equal(new ArrayList { "-", "Change access level to \"Deny\"", "Change access level to \"Unspecified\"" }, offered);
			}
		}

		/// <summary>
		/// Fake group: CanUnload reports the opposite of Unsaved, and SaveAttributes counts its
		/// calls and returns SaveWorks, so the test can see whether leaving the node tried to save.
		/// </summary>
		class Group : IAttributeGroup
		{
			public bool Unsaved;
			public bool SaveWorks;
			public int Saves;
			public string Name;
			public string GroupName { get { return Name; } }
			public void InitAttributes() { }
			public void ShowAttributes(Control home) { }
			public bool SaveAttributes() { Saves++; return SaveWorks; }
			public bool CanUnload { get { return !Unsaved; } }
			public void Notify(object eventObj, object eventData) { }
		}

		[Fact]
		public void AnUnsavedGroupKeepsTheTreeUnlessItIsSaved()
		{
			SecurityAttributeBrowser browser = new SecurityAttributeBrowser();
			Group first = new Group { Name = "First", Unsaved = true };
			Group second = new Group { Name = "Second" };
			Hashtable groups = new Hashtable();
			groups.Add(first, null);
			groups.Add(second, null);
			using (Form host = Person.Host(browser))
			{
				browser.SecurityGroups = groups;
				TreeView tree = Person.Find<TreeView>(browser);
				// Hashtable order is not fixed, so the nodes are matched by text.
				TreeNode firstNode = tree.Nodes[0].Text == "First" ? tree.Nodes[0] : tree.Nodes[1];
				TreeNode secondNode = firstNode == tree.Nodes[0] ? tree.Nodes[1] : tree.Nodes[0];
				tree.SelectedNode = firstNode;
				Assert.False(browser.CanClose);

				// Yes asks for a save; the fake save fails because SaveWorks is false, so the tree
				// must stay on the first node.
				Person.Answers(DialogResult.Yes);
				tree.SelectedNode = secondNode;
				Assert.Equal(1, first.Saves);
				Assert.Same(firstNode, tree.SelectedNode);

				// No drops the changes: there is no further save, the selection moves, and the
				// browser may close.
				Person.Answers(DialogResult.No);
				tree.SelectedNode = secondNode;
				Assert.Equal(1, first.Saves);
				Assert.Same(secondNode, tree.SelectedNode);
				Assert.True(browser.CanClose);
			}
		}
	}
}
