/*
 * Checks the refusals and clean-up rules of the Type Profiles module. A system required profile is
 * not deleted, and a tab rule stripped of its only override is dropped on save. The tree will not
 * move to another module while the editor holds unsaved changes. The calendar push is refused for
 * a String field and outside the Matter and Entity modules. Each refusal is read from
 * TypeProfileScreen.Messages, which each new Driver clears and which records every message box it
 * answers.
 */
using System;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.RuleProfile;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Xunit;

namespace Caldalix.Suite.Admin.RuleProfile.Tests
{
	/// <summary>
	/// The rules the type profile jobs rest on: what may be deleted, saved, pushed and left.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		public RuleTests(ServerFixture server)
		{
			TypeProfileScreen.SignIn(server);
		}

		/// <summary>
		/// Returns the stored profile of the module with that description, or null when none
		/// matches.
		/// </summary>
		private static Data.RuleProfile Profile(TypeProfileScreen screen, int module_id, string description)
		{
			return Array.Find(screen.Stored(module_id), delegate(Data.RuleProfile p) { return p.Description.Value == description; });
		}

		[Fact]
		public void ASystemRequiredProfileIsNotDeleted()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				screen.SelectModule("Matters");
				TypeProfileScreen.SelectProfile(screen.ProfileList, "Standard Matter");
				// A step that takes no form leaves only message boxes to the driver, which records
				// each one and answers it with No or OK.
				using (TypeProfileScreen.Driver(delegate(Form form) { return false; }))
				{
					TypeProfileScreen.Click(screen.ProfileList, "DeleteButton");
					Assert.Contains("A system required profile cannot be deleted.", TypeProfileScreen.Messages[0]);
				}
				// After the refusal the profile is still on the server.
				Assert.NotNull(Profile(screen, 1, "Standard Matter"));
			}
		}

		[Fact]
		public void ARuleEmptiedOfEveryOverrideIsRemovedOnSave()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				// A fresh profile with no rules yet, so the first save creates its tab rule and
				// the second save removes it.
				Data.RuleProfile doomed = TypeProfileScreen.Add(1, "Emptied Rules");
				screen.SelectModule("Matters");
				TypeProfileScreen.SelectProfile(screen.ProfileList, "Emptied Rules");
				using (TypeProfileScreen.Driver(delegate(Form form)
				{
					RuleProfileEditor editor = TypeProfileScreen.Find<RuleProfileEditor>(form);
					if (editor == null || !editor.Visible)
						return false;
					MultiTabRuleConfigBrowser tabs = TypeProfileScreen.Find<MultiTabRuleConfigBrowser>(editor);
					((RuleProfile_Tabs)tabs.Data[0]).Caption = "Front";
					TypeProfileScreen.Click(editor, "saveButton2");
					// The save reloads the rules: the stored one is now in a new list.
					tabs = TypeProfileScreen.Find<MultiTabRuleConfigBrowser>(editor);
					// The stored rule now has an id, which shows the first save wrote it.
					RuleProfile_Tabs stored = (RuleProfile_Tabs)tabs.Data[0];
					Assert.False(stored.RuleProfile_Tabs_id.IsNull);
					// Clearing the caption leaves the rule with no override, so the next save
					// removes it instead of storing it.
					stored.Caption = "";
					TypeProfileScreen.Click(editor, "saveButton2");
					form.Close();
					return true;
				}))
					TypeProfileScreen.Click(screen.ProfileList, "EditButton");
				// TabRule returns null when no row matches, so the rule is gone from the server.
				Assert.Null(TypeProfileScreen.TabRule(doomed, 1));
			}
		}

		[Fact]
		public void TheModuleIsNotLeftWhileARuleIsUnsaved()
		{
			using (TypeProfileScreen screen = new TypeProfileScreen())
			{
				screen.SelectModule("Contacts");
				RuleProfileEditor editor = TypeProfileScreen.Find<RuleProfileEditor>(screen.ModuleSite);
				MultiTabRuleConfigBrowser tabs = TypeProfileScreen.Find<MultiTabRuleConfigBrowser>(editor);
				((RuleProfile_Tabs)tabs.Data[0]).Caption = "Person";
				using (TypeProfileScreen.Driver(delegate(Form form) { return false; }))
				{
					screen.SelectModule("Matters");
					Assert.Contains("unsaved changes", TypeProfileScreen.Messages[0]);
				}
				// After the warning the tree stays on Contacts, and the same editor object is
				// still docked.
				Assert.Equal("Contacts", screen.TreeView.SelectedNode.Text);
				Assert.Same(editor, TypeProfileScreen.Find<RuleProfileEditor>(screen.ModuleSite));
			}
		}

		[Fact]
		public void OnlyADateFieldGetsACalendarPush()
		{
			Module matters = new Module();
			matters.Module_id = 1;
			Program eCounsel = new Program();
			eCounsel.ProgramName = "eCounsel";
			RuleProfileColumn name = new RuleProfileColumn();
			System.Collections.Hashtable values = new System.Collections.Hashtable();
			values["COLUMNNAME"] = "matterName";
			values["COLUMNTYPE"] = "String";
			name.Init(values);
			EditEventArgs e = new EditEventArgs();
			e.Data = name;
			using (TypeProfileScreen.Driver(delegate(Form form) { return false; }))
			{
				// Module 1 is Matters, so the String field is refused for not being a Date field.
				new RuleConfigCalendarPushManager(eCounsel, matters).Configure(this, e);
				Assert.Contains("only available for Date Type fields", TypeProfileScreen.Messages[0]);

				Module contacts = new Module();
				contacts.Module_id = 2;
				// With module 2, the same String field gets the module refusal instead.
				new RuleConfigCalendarPushManager(eCounsel, contacts).Configure(this, e);
				Assert.Contains("only available for the Matter and Entity modules", TypeProfileScreen.Messages[1]);
			}
		}

		/// <summary>
		/// Builds a field rule from a hashtable keyed by upper-case column names, with the caption
		/// set to the column name.
		/// </summary>
		private static RuleProfileColumn Field(string columnName, string columnType)
		{
			RuleProfileColumn column = new RuleProfileColumn();
			System.Collections.Hashtable values = new System.Collections.Hashtable();
			values["COLUMNNAME"] = columnName;
			values["COLUMNTYPE"] = columnType;
			values["DEFAULTCAPTION"] = columnName;
			column.Init(values);
			return column;
		}

		[Fact]
		public void OnlyAStringLookupFieldTakesALookupCategory()
		{
			using (Form host = new Form())
			{
				MultiColumnRuleConfigBrowser fields = new MultiColumnRuleConfigBrowser();
				fields.Dock = DockStyle.Fill;
				host.Controls.Add(fields);
				// The host form is shown so the grid can create its rows and take a current cell.
				host.Show();
				IExtBindingList data = new Caldalix.BindingList();
				data.Add(Field("matterType_cd", "String Lookup"));
				data.Add(Field("matterName", "String"));
				data.Add(Field("eventType_cd", "String Lookup"));
				fields.Data = data;
				Application.DoEvents();
				DataGridView grid = TypeProfileScreen.Find<DataGridView>(fields);
				DataGridViewColumn category = grid.Columns["LookupCategoryColumn"];
				bool[] readOnly = new bool[3];
				// Each row is made current in turn, and the category column's ReadOnly is read
				// after the browser has reacted to the new current row.
				for (int i = 0; i < 3; i++)
				{
					grid.CurrentCell = grid.Rows[i].Cells[0];
					Application.DoEvents();
					readOnly[i] = category.ReadOnly;
				}
				Assert.Equal(new[] { false, true, true }, readOnly);
			}
		}
	}
}
