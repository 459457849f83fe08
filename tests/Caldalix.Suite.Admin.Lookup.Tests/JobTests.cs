/*
 * Exercises each job of the Lookups page: categories, codes, child and parent links, deletion
 * questions, search and validation, checking both what the page lists and what the server stores.
 * Dialogs are played by LookupScreen.Edit, which hands the first details form holding an editor of
 * the asked type to the test's delegate, and by LookupScreen.Answer, which records each message
 * box text and answers it. StoredCategory and StoredCode read back through the module's data
 * templates, so an assertion on them checks the stored data rather than the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.Lookup.Tests
{
	/// <summary>
	/// The jobs of the Lookups button against the server stand-in, each through the module's own
	/// classes as LookupManager joins them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class JobTests
	{
		public JobTests(ServerFixture server)
		{
			// xUnit builds a new instance for every test, so the sign-in runs again before each
			// one.
			LookupScreen.SignIn(server);
		}

		[Fact]
		public void ThePluginListNamesTheModuleAndItsButtonOpensTheLookupPage()
		{
			new HostManager().Initialize();
			ConfigSection section = PluginConfigurator.GetInstance().GetConfigSection(SuiteConstants.SUITE_PLUGINS, typeof(LookupModule).FullName);
			Assert.Equal("Caldalix.Suite.Admin.Lookup", section.Assembly);
			// Type.GetType is called with throwOnError set to true, so a wrong type or assembly
			// name in the entry throws instead of returning null.
			BaseAdminModule module = (BaseAdminModule)Activator.CreateInstance(Type.GetType(section.Name + ", " + section.Assembly, true));
			Assert.True(module.IsAvailable);
			Assert.Equal("Lookups", ((ISMToolBarObject)module).Caption);
			Assert.NotNull(((ISMToolBarObject)module).Icon);

			// The page checks use a screen that launches its own module instance.
			using (LookupScreen screen = new LookupScreen())
			{
				Assert.NotNull(screen.Page);
				Assert.Contains("Country", LookupScreen.Names(screen.Page.Categories));
				screen.SelectCategory("Country");
				// Selecting a category loads its codes, and selecting a code loads its child
				// codes; each list comes back in the order shown.
				Assert.Equal(new[] { "Canada", "United States", "Yugoslavia" }, LookupScreen.Names(screen.Page.Codes));
				screen.SelectCode("United States");
				Assert.Equal(new[] { "New York" }, LookupScreen.Names(screen.Page.ChildCodes));
			}
		}

		/// <summary>
		/// The three templates are built once and shared by every test in the class.
		/// </summary>
		private static readonly DataTemplate Categories = AdminTemplates.GetLookupCodeCategoryTemplate();
		private static readonly DataTemplate Codes = AdminTemplates.GetLookupCodeTemplate();
		private static readonly DataTemplate Links = AdminTemplates.GetLookupCodeSubCategoryTemplate();

		/// <summary>
		/// Linear search over every stored category; returns null when no name matches, which the
		/// delete checks rely on.
		/// </summary>
		private static LookupCodeCategory StoredCategory(string name)
		{
			foreach (LookupCodeCategory c in LookupScreen.Stored(Categories, null, null))
				if (c.CategoryName.Value == name)
					return c;
			return null;
		}

		/// <summary>
		/// Same search over the codes stored under the given category id; null when absent.
		/// </summary>
		private static LookupCode StoredCode(string category, string name)
		{
			foreach (LookupCode c in LookupScreen.Stored(Codes, "lookupCodeCategory_id", category))
				if (c.CodeName.Value == name)
					return c;
			return null;
		}

		[Fact]
		public void ACategoryIsAddedEditedAndDeleted()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				using (LookupScreen.Edit(delegate(DetailsForm form, LookupCodeCategoryEditor editor)
				{
					((LookupCodeCategory)editor.Data).CategoryName = "Court";
					// Save presses the editor's Save button; with the name set, the add goes
					// through.
					LookupScreen.Save(editor);
				}))
					screen.Command("OnAddCategory", EventArgs.Empty);
				Assert.Contains("Court", LookupScreen.Names(screen.Page.Categories));
				// The new category becomes the page's selected one, so the following edit and
				// delete act on it.
				Assert.Equal("Court", ((LookupCodeCategory)screen.Page.SelectedCategory).CategoryName.Value);
				Assert.NotNull(StoredCategory("Court"));

				using (LookupScreen.Edit(delegate(DetailsForm form, LookupCodeCategoryEditor editor)
				{
					// The edit form's title is the category's current name.
					Assert.Equal("Court", form.Text);
					LookupCodeCategory category = (LookupCodeCategory)editor.Data;
					category.CategoryName = "Courts";
					// The sub category is set to the stored id of "State or Province", so the 501
					// asserted below is that id as read back.
					category.SubCategory_ID = StoredCategory("State or Province").LookupCodeCategory_ID;
					LookupScreen.Save(editor);
				}))
					screen.Command("OnEditCategory", EventArgs.Empty);
				Assert.Contains("Courts", LookupScreen.Names(screen.Page.Categories));
				Assert.Equal(501, StoredCategory("Courts").SubCategory_ID.Value);

				List<string> asked = new List<string>();
				using (LookupScreen.Answer(DialogResult.Yes, asked))
					screen.Command("OnDeleteCategory", DeleteEventArgs.Empty);
				// The question quotes the category name between typographic quotes, not ASCII
				// ones.
				Assert.Contains("Delete the lookup category “Courts”?", asked[0]);
				Assert.Equal("The category was deleted.", screen.Status);
				Assert.DoesNotContain("Courts", LookupScreen.Names(screen.Page.Categories));
				Assert.Null(StoredCategory("Courts"));
			}
		}

		[Fact]
		public void ACodeIsAddedEditedAndDeleted()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				screen.SelectCategory("Currency");
				using (LookupScreen.Edit(delegate(DetailsForm form, LookupCodeEditor editor)
				{
					((LookupCode)editor.Data).CodeName = "GBP";
					LookupScreen.Save(editor);
				}))
					screen.Command("OnAddCode", EventArgs.Empty);
				Assert.Contains("GBP", LookupScreen.Names(screen.Page.Codes));
				Assert.Equal("GBP", ((LookupCode)screen.Page.SelectedCode).CodeName.Value);
				// Codes are looked up by the category id passed as text, here "39".
				Assert.NotNull(StoredCode("39", "GBP"));

				using (LookupScreen.Edit(delegate(DetailsForm form, LookupCodeEditor editor)
				{
					LookupCode code = (LookupCode)editor.Data;
					code.CodeName = "Sterling";
					code.BoolHistorical = true;
					LookupScreen.Save(editor);
				}))
					screen.Command("OnEditCode", EventArgs.Empty);
				Assert.Contains("Sterling", LookupScreen.Names(screen.Page.Codes));
				// The historical flag set in the editor is what gets stored.
				Assert.True(StoredCode("39", "Sterling").BoolHistorical.Value);

				List<string> asked = new List<string>();
				using (LookupScreen.Answer(DialogResult.Yes, asked))
					screen.Command("OnDeleteCode", DeleteEventArgs.Empty);
				Assert.Contains("Delete the lookup code “Sterling”?", asked[0]);
				Assert.Equal("The code was deleted.", screen.Status);
				Assert.DoesNotContain("Sterling", LookupScreen.Names(screen.Page.Codes));
				Assert.Null(StoredCode("39", "Sterling"));
			}
		}

		[Fact]
		public void TheChildCodesOfACodeAreChosenAndSaved()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				screen.SelectCategory("Country");
				screen.SelectCode("Canada");
				Assert.Equal(new[] { "Ontario" }, LookupScreen.Names(screen.Page.ChildCodes));
				using (LookupScreen.Edit(delegate(DetailsForm form, LookupCodeSubcodesEditor editor)
				{
					// The details form opens on its second tab, index 1, where the child codes
					// editor sits.
					Assert.Equal(1, form.SelectedIndex);
					Assert.Equal(new[] { "New York", "Ontario", "Quebec" }, LookupScreen.Names(editor.AvailableSubcodes));
					// Unchecking the two current choices and checking only the third leaves one
					// link after the save.
					editor.SetSubcodeChecked(editor.AvailableSubcodes[0], false);
					editor.SetSubcodeChecked(editor.AvailableSubcodes[1], false);
					editor.SetSubcodeChecked(editor.AvailableSubcodes[2], true);
					LookupScreen.Save(editor);
					form.Close();
				}))
					screen.Command("OnEditChildCodes", EventArgs.Empty);
				Assert.Equal(new[] { "Quebec" }, LookupScreen.Names(screen.Page.ChildCodes));
				// The links are read back by parent code id, so only this code's children are
				// counted.
				IList links = LookupScreen.Stored(Links, "parentCode_id", "502");
				Assert.Equal(1, links.Count);
				Assert.Equal(506, ((LookupCodeSubCategory)links[0]).SubCode_ID.Value);
			}
		}

		[Fact]
		public void TheParentCodesOfACodeAreSavedTwiceInOneDialog()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				screen.SelectCategory("State or Province");
				screen.SelectCode("New York");
				DetailsForm form = new DetailsForm();
				// The parent codes editor is built directly through LookupManager and put into a
				// hand-made DetailsForm, then shown modally.
				form.AddTab(new LookupManager(null, screen.Page).PrepareParentCodesEditor((LookupCode)screen.Page.SelectedCode, "Countries", "State"));
				using (LookupScreen.Edit(delegate(DetailsForm shown, LookupCodeSubcodesEditor editor)
				{
					Assert.Equal(new[] { "Canada", "United States", "Yugoslavia" }, LookupScreen.Names(editor.AvailableSubcodes));
					editor.SetSubcodeChecked(editor.AvailableSubcodes[2], true);
					// Checking the third parent and saving, then unchecking it and saving again,
					// leaves a single link, so the second save undid the first.
					LookupScreen.Save(editor);
					editor.SetSubcodeChecked(editor.AvailableSubcodes[2], false);
					LookupScreen.Save(editor);
					shown.Close();
				}))
					form.ShowDialog();
				IList links = LookupScreen.Stored(Links, "subCode_id", "504");
				Assert.Equal(1, links.Count);
				Assert.Equal(501, ((LookupCodeSubCategory)links[0]).ParentCode_ID.Value);
			}
		}

		[Fact]
		public void DeletingACodeThatMattersUseAsksFirst()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				screen.SelectCategory("Matter Type");
				screen.SelectCode("Litigation");
				List<string> asked = new List<string>();
				// Litigation is in use, so the warning shown is the in-use one; No leaves the code
				// stored.
				using (LookupScreen.Answer(DialogResult.No, asked))
					screen.Command("OnDeleteCode", DeleteEventArgs.Empty);
				Assert.Contains("This Matter Type is being used, are you sure you want to delete this Matter Type?", asked[0]);
				Assert.NotNull(StoredCode("38", "Litigation"));

				screen.SelectCategory("Entity Type");
				screen.SelectCode("Corporation");
				asked.Clear();
				// For an in-use Entity Type, Yes goes through with the delete and leaves only
				// Partnership.
				using (LookupScreen.Answer(DialogResult.Yes, asked))
					screen.Command("OnDeleteCode", DeleteEventArgs.Empty);
				Assert.Contains("This Entity Type is being used, are you sure you want to delete this Entity Type?", asked[0]);
				Assert.Equal(new[] { "Partnership" }, LookupScreen.Names(screen.Page.Codes));
				Assert.Null(StoredCode("5000", "Corporation"));
			}
		}

		[Fact]
		public void TheSearchListsTheCategoriesItMatchesAndMarksTheDirectMatches()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				// "coun" is in the name "Country", and in "Player Role" by its code "Lead Counsel".
				screen.Type("searchText", "coun");
				screen.Command("OnSearch", EventArgs.Empty);
				Assert.Equal(new[] { "Country", "Player Role" }, LookupScreen.Names(screen.Page.Categories));
				// Only Country matches by name, so the match count is 1 even though two categories
				// are listed.
				Assert.Equal(1, screen.Page.CategoriesMatchCount);
				// The label counts the direct matches; the & marks its keyboard mnemonic.
				Assert.Equal("C&ategories (1 match):", LookupScreen.Find<Control>(screen.Page, "categoriesLabel").Text);
				Assert.Equal("Filter applied", screen.Status);
			}
		}

		[Fact]
		public void ACodeWithoutANameIsRefused()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				screen.SelectCategory("Currency");
				string status = null;
				List<string> asked = new List<string>();
				// Both drivers are in place, so any message box during the add is answered No
				// while the editor is played.
				using (LookupScreen.Answer(DialogResult.No, asked))
				using (LookupScreen.Edit(delegate(DetailsForm form, LookupCodeEditor editor)
				{
					LookupScreen.Save(editor);
					// StatusOf reads the details form's own status line, not the page's.
					status = LookupScreen.StatusOf(form);
					form.Close();
				}))
					screen.Command("OnAddCode", EventArgs.Empty);
				Assert.Equal("Validation failed!", status);
				// The category still holds its two stored codes, so the refused code was never
				// added.
				Assert.Equal(2, LookupScreen.Stored(Codes, "lookupCodeCategory_id", "39").Count);
			}
		}
	}
}
