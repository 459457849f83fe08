/*
 * Drives the User Fields module against the shared server fixture through UserFieldsScreen, whose
 * Page is the grid of field profiles grouped by module and then by tab. Tests press the page's
 * buttons, fill UserFieldEditor in the details form that opens through TypesScreen drivers, and
 * compare the profiles stored on the server with the grid's shown lines, where a group header
 * comes before its fields. ManagerOf reaches the module's UserFieldManager through a handler on
 * the page, so counts of user fields can be asked of it directly.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Caldalix.Suite.Admin.Types.Tests;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Janus.Windows.GridEX;
using Xunit;

namespace Caldalix.Suite.Admin.UserFields.Tests
{
	/// <summary>
	/// The jobs of the User Fields button against the server stand-in, each through the module's own classes as
	/// UserFieldManager joins them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		public JobTests(ServerFixture server)
		{
			// xUnit makes a new instance for each test, so each test signs in first.
			TypesScreen.SignIn(server);
		}

		[Fact]
		public void ThePluginListNamesTheModuleAndItsButtonListsTheFieldsGroupedByModuleAndTab()
		{
			new HostManager().Initialize();
			ConfigSection section = PluginConfigurator.GetInstance().GetConfigSection(SuiteConstants.SUITE_PLUGINS, typeof(UserFieldModule).FullName);
			Assert.Equal("Caldalix.Suite.Admin.UserFields", section.Assembly);
			BaseAdminModule module = (BaseAdminModule)Activator.CreateInstance(Type.GetType(section.Name + ", " + section.Assembly, true));
			Assert.True(module.IsAvailable);
			Assert.Equal("User Fields", ((ISMToolBarObject)module).Caption);
			Assert.NotNull(((ISMToolBarObject)module).Icon);

			using (UserFieldsScreen screen = new UserFieldsScreen())
			{
				// Each field sits under the header of its tab, under the header of its module; modules by name.
				IDictionary items = TypesScreen.Field<IDictionary>(screen.Page, "items");
				// The page's items map holds one entry per stored profile, keyed by its grid row.
				Assert.Equal(UserFieldsScreen.Stored().Length, items.Count);
				foreach (GridEXRow row in screen.Page.Rows.Where(r => items.Contains(r)))
				{
					UserFieldProfile field = (UserFieldProfile)items[row];
					// A field row's parent is its tab group, and that group's parent is its module
					// group; each caption starts with the name and an opening bracket.
					Assert.StartsWith("Tab: " + field.TabNameAndID.Value + " [", row.Parent.GroupCaption);
					Assert.StartsWith("Module: " + field.ModuleName.Value + " [", row.Parent.Parent.GroupCaption);
				}
				Assert.StartsWith("Module: Entities [", screen.Shown()[0]);
			}
		}

		[Fact]
		public void ANewFieldIsSavedAndListedUnderItsModuleAndTab()
		{
			using (UserFieldsScreen screen = new UserFieldsScreen())
			{
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					Assert.Equal("User Field Information", form.Text);
					// Choose matches the start of an entry, so each combo must offer an entry that
					// begins with that text.
					Choose(editor, "ModuleEditCombo", "Matters");
					Choose(editor, "TabEditCombo", "Notes (Notes)");
					Choose(editor, "DataTypeCombo", "String");
					TypesScreen.Type(editor, "DescriptionText", "Billing Partner");
					TypesScreen.Click(editor, "SaveButton");
				}))
					TypesScreen.Click(screen.Page, "NewButton");

				UserFieldProfile saved = UserFieldsScreen.Stored().Single(p => p.Description.Value == "Billing Partner");
				// The chosen module and tab are stored by id, here 1 and 4.
				Assert.Equal(1, saved.Module_ID.Value);
				Assert.Equal(4, saved.Tab_ID.Value);
				Assert.Equal("String", saved.DataType.Value);
				string[] shown = screen.Shown();
				// The line just before the new field must be its tab's header, with a count of 1
				// items.
				Assert.Equal("Tab: Notes (Notes) -4 [1 items]", shown[Array.IndexOf(shown, "Billing Partner") - 1]);
			}
		}

		[Fact]
		public void NewTabInTheTabBoxOpensTheTabEditorAndSelectsTheSavedTab()
		{
			// The No answer and the tab editor driver span the whole block, because the tab editor
			// opens from inside the user field editor when [New Tab...] is picked.
			string selected = null;
			using (UserFieldsScreen screen = new UserFieldsScreen())
			using (TypesScreen.Answer(DialogResult.No, new List<string>()))
			using (TypesScreen.InDetails(delegate(DetailsForm form, Caldalix.Suite.Admin.Tab.TabEditor editor)
			{
				TypesScreen.Type(editor, "DescriptionText", "Billing details");
				TypesScreen.Type(editor, "CaptionText", "Billing");
				TypesScreen.Click(editor, "SaveButton");
			}))
			{
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					Choose(editor, "ModuleEditCombo", "Matters");
					Choose(editor, "TabEditCombo", "[New Tab...]");
					// This is read after the tab editor has saved and closed; the combo is
					// expected to show the new tab as its caption followed by its description.
					selected = TypesScreen.Field<ComboBox>(editor, "TabEditCombo").Text;
				}))
					TypesScreen.Click(screen.Page, "NewButton");
			}
			Assert.Equal("Billing (Billing details)", selected);
		}

		[Fact]
		public void AMaskPickedFromTheOpenedListIsStoredAndShownOnReopening()
		{
			string shown = null;
			using (UserFieldsScreen screen = new UserFieldsScreen())
			using (TypesScreen.Answer(DialogResult.No, new List<string>()))
			{
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					Choose(editor, "ModuleEditCombo", "Matters");
					Choose(editor, "TabEditCombo", "Notes (Notes)");
					Choose(editor, "DataTypeCombo", "Number");
					TypesScreen.Type(editor, "DescriptionText", "Invoice Count");
					ComboBox masks = TypesScreen.Field<ComboBox>(editor, "EditMaskCombo");
					// Its arrow, where the mouse opens the list, lies inside its panel.
					Assert.InRange(masks.Right, 0, masks.Parent.ClientSize.Width);
					// The list is opened and closed around the pick, as a mouse user would do.
					masks.DroppedDown = true;
					masks.SelectedIndex = masks.FindStringExact("Integer");
					masks.DroppedDown = false;
					TypesScreen.Click(editor, "SaveButton");
				}))
					TypesScreen.Click(screen.Page, "NewButton");
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					shown = TypesScreen.Field<ComboBox>(editor, "EditMaskCombo").Text;
				}))
					screen.Press("EditButton", "Invoice Count");
			}
			// The stored edit mask is the pattern behind the Integer entry, and reopening the
			// field shows that entry by name.
			Assert.Equal(@"[-]?\d*", UserFieldsScreen.Stored().Single(p => p.Description.Value == "Invoice Count").UserEditMask.Value);
			Assert.Equal("Integer", shown);
		}

		[Fact]
		public void AnEditedFieldIsSavedAndTheListShowsTheChange()
		{
			using (UserFieldsScreen screen = new UserFieldsScreen())
			{
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					Assert.Equal("Filing Date", TypesScreen.Field<TextBox>(editor, "DescriptionText").Text);
					TypesScreen.Type(editor, "DescriptionText", "Date Filed");
					TypesScreen.Click(editor, "SaveButton");
				}))
					screen.Press("EditButton", "Filing Date");

				Assert.Contains("Date Filed", UserFieldsScreen.Descriptions(UserFieldsScreen.Stored()));
				// The store and the grid must both show the new description, and the old one must
				// leave the grid.
				Assert.DoesNotContain("Filing Date", screen.Shown());
				Assert.Contains("Date Filed", screen.Shown());
			}
		}

		[Fact]
		public void ACopiedFieldIsSavedAsANewProfile()
		{
			using (UserFieldsScreen screen = new UserFieldsScreen())
			{
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					TypesScreen.Type(editor, "DescriptionText", "Registered Office Country");
					TypesScreen.Click(editor, "SaveButton");
				}))
					screen.Press("CopyButton", "Country of Registration");

				UserFieldProfile[] stored = UserFieldsScreen.Stored();
				UserFieldProfile copy = stored.Single(p => p.Description.Value == "Registered Office Country");
				Assert.Contains("Country of Registration", UserFieldsScreen.Descriptions(stored));
				// The copy keeps the source's LookupCategory of 500, and the source profile stays
				// stored.
				Assert.Equal(500, copy.LookupCategory.Value);
				Assert.Contains("Registered Office Country", screen.Shown());
			}
		}

		[Fact]
		public void ANewFieldIsSavedWhileSeveralFieldsAreSelected()
		{
			List<string> said = new List<string>();
			using (UserFieldsScreen screen = new UserFieldsScreen())
			using (TypesScreen.Answer(DialogResult.Yes, said))
			{
				// Press selects both named rows before New; the new field must not ask about
				// updating the selection, and exactly one profile with its description is stored.
				using (TypesScreen.InDetails(delegate(DetailsForm form, UserFieldEditor editor)
				{
					Choose(editor, "ModuleEditCombo", "Matters");
					Choose(editor, "TabEditCombo", "General (General)");
					Choose(editor, "DataTypeCombo", "String");
					TypesScreen.Type(editor, "DescriptionText", "Opposing Counsel");
					TypesScreen.Click(editor, "SaveButton");
				}))
					screen.Press("NewButton", "Country of Registration", "Closing Date");
			}
			Assert.DoesNotContain(said, s => s.Contains("You are about to update"));
			Assert.Single(UserFieldsScreen.Stored(), p => p.Description.Value == "Opposing Counsel");
		}

		[Fact]
		public void DeletingAProfileCountsItsFieldsAndTakesThemAlongAfterBothConfirmations()
		{
			using (UserFieldsScreen screen = new UserFieldsScreen())
			{
				UserFieldManager manager = ManagerOf(screen);
				// GetUserFieldCount for id 1 gives 2 before the delete, matching the second
				// confirmation, and 0 once the delete has taken the fields along.
				Assert.Equal(2, (int)TypesScreen.Call(manager, "GetUserFieldCount", (NullableTypes.NullableInt32)1));
				List<string> said = new List<string>();
				using (TypesScreen.Answer(DialogResult.Yes, said))
					screen.Press("DeleteButton", "Outside Counsel");

				// Both confirmations are answered Yes: the first counts the profiles, and the
				// second counts the user fields of that type.
				Assert.Contains("You are about to delete 1 user field profile(s).", said[0]);
				Assert.Contains("You are also deleting 2 user field(s) that are of type 'Outside Counsel'", said[1]);
				Assert.DoesNotContain("Outside Counsel", UserFieldsScreen.Descriptions(UserFieldsScreen.Stored()));
				Assert.DoesNotContain("Outside Counsel", screen.Shown());
				Assert.Equal(0, (int)TypesScreen.Call(manager, "GetUserFieldCount", (NullableTypes.NullableInt32)1));
			}
		}

		[Fact]
		public void GroupingByAnotherColumnIsReportedAndSuspendingGroupsRestoresTheLayout()
		{
			using (UserFieldsScreen screen = new UserFieldsScreen())
			{
				GroupsChangedEventArgs seen = null;
				screen.Page.OnGridGroupingChanged += (s, e) => seen = e;
				// Grouping by Data Type adds it after the default module and tab groups, and the
				// change is reported with all three groups.
				TypesScreen.Call(screen.Page, "GroupBy", screen.Page.GetColumn("DataType"));
				Assert.Equal(new[] { "ModuleName", "TabNameAndID", "DataType" }, seen.NewGroups);
				Assert.Contains(screen.Shown(), s => s.StartsWith("Data Type: Date/Time ["));

				ToolStripItem suspend = HeaderMenuItem(screen, "Suspend / Resume Groups");
				// Default grouping is set first, so suspending has groups to restore on resume.
				screen.Page.DoDefaultGrouping();
				suspend.PerformClick();
				Assert.False(screen.Page.IsGrouped);
				// While suspended, the grid shows only field lines, the same set as the store;
				// both are sorted so that order does not count.
				Assert.Equal(UserFieldsScreen.Descriptions(UserFieldsScreen.Stored()).OrderBy(s => s), screen.Shown().OrderBy(s => s));
				suspend.PerformClick();
				Assert.True(screen.Page.IsGrouped);
				Assert.StartsWith("Module: Entities [", screen.Shown()[0]);
			}
		}

		[Fact]
		public void TheFieldChooserHidesAColumnAndSortBySelectionPutsTheSelectedFieldFirst()
		{
			using (UserFieldsScreen screen = new UserFieldsScreen())
			{
				using (TypesScreen.On<GridEXFieldChooser>(delegate(GridEXFieldChooser chooser)
				{
					CheckedListBox fields = TypesScreen.Field<CheckedListBox>(chooser, "fieldList");
					// Unticking Data Type in the chooser's field list hides that column.
					fields.SetItemChecked(fields.Items.IndexOf("Data Type"), false);
					chooser.Close();
				}))
					HeaderMenuItem(screen, "Field Chooser").PerformClick();
				Assert.False(screen.Page.GetColumn("DataType").Visible);

				// Grouping and selection are cleared, so the last shown line is a field and the
				// only row selected.
				screen.Page.DoRemoveGrouping();
				screen.Page.ClearGridSelection();
				string last = screen.Shown().Last();
				screen.Page.SelectRow(screen.Page.Rows.Length - 1);
				HeaderMenuItem(screen, "Sort By Selection").PerformClick();
				Assert.Equal(last, screen.Shown()[0]);
			}
		}

		internal static ToolStripItem HeaderMenuItem(UserFieldsScreen screen, string text)
		{
			// Single throws if no menu item, or more than one, has that text.
			return TypesScreen.Field<ContextMenuStrip>(screen.Page, "headerMenu").Items.Cast<ToolStripItem>().Single(i => i.Text == text);
		}

		internal static UserFieldManager ManagerOf(UserFieldsScreen screen)
		{
			Delegate handler = TypesScreen.Field<Delegate>(screen.Page, "OnHeaderContextClickSelectAll");
			// The handler's Target must be the manager; the cast fails if the page holds some
			// other delegate there.
			return (UserFieldManager)handler.Target;
		}

		/// <summary>Picks the entry of a combo box of the editor whose text starts with the text.</summary>
		internal static void Choose(Control editor, string combo, string text)
		{
			ComboBox box = TypesScreen.Field<ComboBox>(editor, combo);
			// FindString matches the start of an entry, ignoring case, and returns -1 when none
			// matches; the assert then fails and names the text.
			int index = box.FindString(text);
			Assert.True(index >= 0, text);
			TypesScreen.Choose(box, index);
		}
	}
}
