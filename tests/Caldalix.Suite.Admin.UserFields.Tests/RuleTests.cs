/*
 * Checks the rules behind the User Fields jobs. The manager refuses a wrong grid selection, and
 * the editor refuses a new field that has no description. It also drops a new field closed unsaved
 * and clears a lookup category once the data type moves to Number. Other tests cover a mass edit
 * over several profiles, the first entries an editor selects when bound with no screen around it,
 * and a new field started from a group header. Most tests open a UserFieldsScreen and nest a
 * TypesScreen.Answer driver, which answers and records message boxes, around a
 * TypesScreen.InDetails driver, which plays the details form the clicked button opens; results are
 * read back through UserFieldsScreen.Stored.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Caldalix.Suite.Admin.Types.Tests;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Janus.Windows.GridEX;
using Xunit;

namespace Caldalix.Suite.Admin.UserFields.Tests
{
	/// <summary>The rules the User Fields jobs rest on: what the manager and the editor refuse, and what a mass edit writes.</summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so signing in through the shared fixture runs
		/// before every test of the class.
		/// </summary>
		public RuleTests(ServerFixture server)
		{
			TypesScreen.SignIn(server);
		}

		[Fact]
		public void EditDeleteAndCopyNeedTheRightSelection()
		{
			using (UserFieldsScreen screen = new UserFieldsScreen())
			{
				UserFieldManager manager = JobTests.ManagerOf(screen);
				// With nothing selected, both edit and delete are refused with a status text; only
				// the edit's Cancel flag is checked.
				screen.Page.ClearGridSelection();
				EditEventArgs edit = new EditEventArgs();
				TypesScreen.Call(manager, "EditField", screen.Page, edit);
				Assert.True(edit.Cancel);
				Assert.Equal("You must select record(s) to edit", edit.Status);
				DeleteEventArgs delete = new DeleteEventArgs();
				TypesScreen.Call(manager, "DeleteField", screen.Page, delete);
				Assert.Equal("You must select record(s) to delete", delete.Status);

				// The last row and the third row from the end are both selected, so the grid needs
				// at least three rows; with two selected, copy, which takes exactly one, is
				// refused.
				screen.Page.SelectRow(screen.Page.Rows.Length - 1);
				screen.Page.SelectRow(screen.Page.Rows.Length - 3);
				CopyEventArgs copy = new CopyEventArgs();
				TypesScreen.Call(manager, "CopyField", screen.Page, copy);
				Assert.Equal("You must select exactly one record to copy", copy.Status);
			}
		}

		[Fact]
		public void ANewFieldWithoutADescriptionIsRefusedAndNotSaved()
		{
			// The stored count taken first is the baseline that the refused save must leave
			// unchanged.
			int before = UserFieldsScreen.Stored().Length;
			List<string> said = new List<string>();
			using (UserFieldsScreen screen = new UserFieldsScreen())
			using (TypesScreen.Answer(DialogResult.No, said))
			{
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					// Module, tab and data type are chosen, but the description is left empty, so
					// the save is refused with a message box.
					JobTests.Choose(editor, "ModuleEditCombo", "Matters");
					JobTests.Choose(editor, "TabEditCombo", "General (General)");
					JobTests.Choose(editor, "DataTypeCombo", "Comment");
					TypesScreen.Click(editor, "SaveButton");
					// A Cancel result ends the form after the refusal rather than leaving it
					// waiting on the unsaved record.
					form.DialogResult = DialogResult.Cancel;
				}))
					TypesScreen.Click(screen.Page, "NewButton");
			}
			// said[0] holds the text of the first message box shown, which here is the refusal.
			Assert.Contains("Please input a description", said[0]);
			Assert.Equal(before, UserFieldsScreen.Stored().Length);
		}

		[Fact]
		public void ANewFieldClosedWithoutSavingIsDropped()
		{
			int before = UserFieldsScreen.Stored().Length;
			List<string> said = new List<string>();
			bool open = true;
			using (UserFieldsScreen screen = new UserFieldsScreen())
			using (TypesScreen.Answer(DialogResult.No, said))
			{
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					// Only the description is typed before Close is asked for; the unsaved-changes
					// question is answered No, which must drop the field.
					TypesScreen.Type(editor, "DescriptionText", "Dropped Field");
					form.Close();
					// open records whether the form survived the close; Cancel is set only as a
					// fallback so the driver can finish.
					open = form.Visible;
					if (open)
						form.DialogResult = DialogResult.Cancel;
				}))
					TypesScreen.Click(screen.Page, "NewButton");
			}
			Assert.Contains("have not been saved", said[0]);
			Assert.False(open);
			Assert.Equal(before, UserFieldsScreen.Stored().Length);
		}

		[Fact]
		public void ArrowingTheDataTypeFromLookupPastMultiSelectToNumberDropsTheLookupCategory()
		{
			List<string> said = new List<string>();
			using (UserFieldsScreen screen = new UserFieldsScreen())
			using (TypesScreen.Answer(DialogResult.No, said))
			{
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					JobTests.Choose(editor, "ModuleEditCombo", "Matters");
					JobTests.Choose(editor, "TabEditCombo", "General (General)");
					TypesScreen.Type(editor, "DescriptionText", "Docket Count");
					JobTests.Choose(editor, "DataTypeCombo", "Lookup");
					JobTests.Choose(editor, "LookupCatCombo", "Country");
					// The arrow keys step the focused data type box one entry at a time.
					ComboBox types = TypesScreen.Field<ComboBox>(editor, "DataTypeCombo");
					types.Focus();
					// Moving through Multi-Select on the way from Lookup to Number must not leave
					// the chosen Country category on the record.
					types.SelectedIndex = types.FindString("Multi-Select");
					types.SelectedIndex = types.FindString("Number");
					TypesScreen.Click(editor, "SaveButton");
					if (form.Visible)
						form.DialogResult = DialogResult.Cancel;
				}))
					TypesScreen.Click(screen.Page, "NewButton");
			}
			// No warning about a needless lookup category may appear, and the saved field is a
			// Number with a null category.
			Assert.DoesNotContain(said, s => s.Contains("Lookup category is only needed"));
			UserFieldProfile saved = UserFieldsScreen.Stored().Single(p => p.Description.Value == "Docket Count");
			Assert.Equal("Number", saved.DataType.Value);
			Assert.True(saved.LookupCategory.IsNull);
		}

		[Fact]
		public void AMassEditAsksFirstAndWritesTheSharedFieldToEverySelectedProfile()
		{
			List<string> said = new List<string>();
			// positionOpen starts true and requiredOpen false, so each assertion fails unless the
			// delegate ran and overwrote it.
			bool positionOpen = true, requiredOpen = false;
			using (UserFieldsScreen screen = new UserFieldsScreen())
			using (TypesScreen.Answer(DialogResult.Yes, said))
			{
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					// The two positions differ, so their box stays shut; the shared Required box is open.
					positionOpen = TypesScreen.Field<TextBox>(editor, "PositionText").Enabled;
					requiredOpen = TypesScreen.Field<CheckBox>(editor, "RequiredCheck").Enabled;
					// Setting Checked does not reach the records by itself; writing each binding
					// hands the value on, as TypesScreen.Type does for text boxes.
					TypesScreen.Field<CheckBox>(editor, "RequiredCheck").Checked = true;
					foreach (Binding binding in TypesScreen.Field<CheckBox>(editor, "RequiredCheck").DataBindings)
						binding.WriteValue();
					TypesScreen.Click(editor, "SaveButton");
				}))
					screen.Press("EditButton", "Closing Date", "Filing Date", "Date Filed");
			}
			Assert.False(positionOpen);
			Assert.True(requiredOpen);
			// The first message box asks before the update, and its Yes answer lets it run; the
			// stored profiles with ids 2 and 4 must both end up Required "T".
			Assert.Contains("You are about to update 2 records.", said[0]);
			UserFieldProfile[] stored = UserFieldsScreen.Stored().Where(p => p.UserFieldProfile_id.Value == 2 || p.UserFieldProfile_id.Value == 4).ToArray();
			Assert.Equal(new[] { "T", "T" }, stored.Select(p => p.Required.Value).ToArray());
		}

		[Fact]
		public void BindingTabsAndTypesIntoAnEditorNobodyListensToSelectsTheirFirstEntries()
		{
			// Two blank tabs and two blank lookup codes are enough, since only which entry ends up
			// selected is checked.
			DataList tabs = new DataList(), types = new DataList();
			tabs.Add(new Data.Tab());
			tabs.Add(new Data.Tab());
			types.Add(new LookupCode());
			types.Add(new LookupCode());
			using (Form form = new Form())
			{
				UserFieldEditor editor = new UserFieldEditor();
				// The editor sits on a form before its lists are assigned; setting RegisteredTabs
				// and then RegisteredTypes must leave the first tab selected and index 0 in the
				// type box.
				form.Controls.Add(editor);
				editor.RegisteredTabs = tabs;
				editor.RegisteredTypes = types;
				Assert.Same(tabs[0], editor.SelectedTab);
				Assert.Equal(0, TypesScreen.Field<ComboBox>(editor, "TypeEditCombo").SelectedIndex);
			}
		}

		[Fact]
		public void NewFromAGroupHeaderStartsWithTheGroupsModuleAndTab()
		{
			List<string> said = new List<string>();
			using (UserFieldsScreen screen = new UserFieldsScreen())
			using (TypesScreen.Answer(DialogResult.No, said))
			{
				string module = null, tab = null;
				// The header is the first grid row whose group caption starts with the Dates tab's
				// text; it is made current before the group menu's first item is clicked.
				GridEXRow header = screen.Page.Rows.First(r => r.GroupCaption != null && r.GroupCaption.StartsWith("Tab: Dates (Dates) -2 ["));
				TypesScreen.Call(screen.Page, "MakeCurrent", header);
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					module = TypesScreen.Field<ComboBox>(editor, "ModuleEditCombo").Text;
					tab = TypesScreen.Field<ComboBox>(editor, "TabEditCombo").Text;
				}))
					TypesScreen.Field<ContextMenuStrip>(screen.Page, "groupMenu").Items[0].PerformClick();
				Assert.Equal("Matters", module);
				Assert.Equal("Dates (Dates)", tab);
				// Starting a field from a header must leave SelectedNewGroups empty once the
				// details form has been played and closed.
				Assert.Empty(screen.Page.SelectedNewGroups);
			}
		}
	}
}
