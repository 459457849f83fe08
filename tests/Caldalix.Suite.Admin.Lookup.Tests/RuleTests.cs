/*
 * Checks the smaller rules of the Lookups page one at a time: the quick add box, how a historical
 * code is drawn, the category chain shown in the hierarchy, which categories the sub category
 * picker offers, how many tabs a code editor gets and the plain delete question. Each test
 * launches a fresh LookupScreen after the constructor has signed in.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.Lookup.Tests
{
	/// <summary>The rules and branches the Lookups jobs rest on, against the server stand-in.</summary>
	[Collection(ServerFixture.Collection)]
	public class RuleTests
	{
		public RuleTests(ServerFixture server)
		{
			LookupScreen.SignIn(server);
		}

		[Fact]
		public void ACodeTypedInTheNewItemBoxIsAddedToTheSelectedCategory()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				screen.SelectCategory("Legal Section");
				screen.Type("codesNewText", "Tax");
				// The typed name becomes a new code that is selected at once.
				screen.Command("OnHotAddCode", EventArgs.Empty);
				Assert.Equal("Tax", ((LookupCode)screen.Page.SelectedCode).CodeName.Value);
				// The new code belongs to the category selected before the add.
				Assert.Equal(40, ((LookupCode)screen.Page.SelectedCode).LookupCodeCategory_ID.Value);
			}
		}

		[Fact]
		public void AHistoricalCodeIsTaggedAndItalic()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				screen.SelectCategory("Country");
				int index = Array.IndexOf(LookupScreen.Names(screen.Page.Codes), "Yugoslavia");
				// The item event is built by hand with Yugoslavia's index in the code list,
				// regular style and black colour, and the handler rewrites it in place.
				ZenvitiaCustomizeItemEventArgs e = new ZenvitiaCustomizeItemEventArgs(index, "Yugoslavia", Color.Black, FontStyle.Regular, false);
				screen.Command("OnCustomizeCode", e);
				// A historical code gets " [historical]" added to its text and is drawn italic in
				// the system gray text colour.
				Assert.Equal("Yugoslavia [historical]", e.DisplayText);
				Assert.Equal(FontStyle.Italic, e.FontStyle);
				Assert.Equal(SystemColors.GrayText, e.ForeColor);
			}
		}

		[Fact]
		public void TheHierarchyShowsTheChainOfTheSelectedCategory()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				screen.SelectCategory("State or Province");
				TreeNode root = screen.Page.BrowserTreeNodes[0];
				// Selecting "State or Province" shows a single root, Country, with the selected
				// category beneath it.
				Assert.Equal(1, screen.Page.BrowserTreeNodes.Count);
				Assert.Equal("Country", root.Text);
				Assert.Equal("State or Province", root.Nodes[0].Text);
				Assert.False(screen.Page.ChildCodesEnabled);
			}
		}

		[Fact]
		public void TheSubCategoryPickerLeavesOutTheCategoriesOfTheChain()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				screen.SelectCategory("State or Province");
				string[] offered = null;
				using (LookupScreen.Edit(delegate(DetailsForm form, LookupCodeCategoryEditor editor)
				{
					offered = LookupScreen.Names(editor.SubCategories);
					form.Close();
				}))
					screen.Command("OnEditCategory", EventArgs.Empty);
				// The picker starts with "<None>" and leaves out both categories in the chain of
				// the one being edited.
				Assert.Equal("<None>", offered[0]);
				Assert.Contains("Currency", offered);
				Assert.DoesNotContain("Country", offered);
				Assert.DoesNotContain("State or Province", offered);
			}
		}

		[Fact]
		public void ACodeOfACategoryWithoutSubCategoryOpensWithoutTheChildCodesTab()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				screen.SelectCategory("Currency");
				int tabs = 0;
				using (LookupScreen.Edit(delegate(DetailsForm form, LookupCodeEditor editor)
				{
					tabs = form.TabCount;
					form.Close();
				}))
					screen.Command("OnEditCode", EventArgs.Empty);
				// A code of Currency opens a details form with one tab and no child codes tab.
				Assert.Equal(1, tabs);
			}
		}

		[Fact]
		public void AnUnusedMatterTypeGetsThePlainQuestionAndNoKeepsIt()
		{
			using (LookupScreen screen = new LookupScreen())
			{
				screen.SelectCategory("Matter Type");
				screen.SelectCode("Contract");
				List<string> asked = new List<string>();
				using (LookupScreen.Answer(DialogResult.No, asked))
					screen.Command("OnDeleteCode", DeleteEventArgs.Empty);
				// An unused Matter Type gets the plain delete question instead of the in-use
				// warning.
				Assert.Contains("Delete the lookup code “Contract”?", asked[0]);
				Assert.Contains("Contract", LookupScreen.Names(screen.Page.Codes));
				// Answering No keeps the code and leaves the status line empty.
				Assert.Null(screen.Status);
			}
		}
	}
}
