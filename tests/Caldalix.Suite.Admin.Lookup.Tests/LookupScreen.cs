using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Lookup.Tests
{
	/// <summary>
	/// The Lookups module as the main window runs it: signed in as SYSTEM, launched through its
	/// toolbar entry into the dock area of a shown window with a status line; plays the user on its page.
	/// </summary>
	internal sealed class LookupScreen : ModuleScreen
	{
		public readonly LookupModule Module = new LookupModule();
		public readonly LookupMainDocklet Page;

		public LookupScreen()
		{
			Page = Find<LookupMainDocklet>(Launch(Module));
		}

		public static string[] Names(IList items)
		{
			List<string> names = new List<string>();
			foreach (object item in items)
				names.Add(item is LookupCode ? ((LookupCode)item).CodeName.Value : ((LookupCodeCategory)item).CategoryName.Value);
			return names.ToArray();
		}

		public void SelectCategory(string name)
		{
			foreach (LookupCodeCategory category in Page.Categories)
				if (category.CategoryName.Value == name)
					Page.SelectedCategory = category;
			Application.DoEvents();
		}

		public void SelectCode(string name)
		{
			foreach (LookupCode code in Page.Codes)
				if (code.CodeName.Value == name)
					Page.SelectedCode = code;
			Application.DoEvents();
		}

		/// <summary>Raises one of the page's commands as its lists and boxes do (OnAddCode, OnDeleteCategory...).</summary>
		public void Command(string name, EventArgs e)
		{
			Call(Page, name, e);
			Application.DoEvents();
		}

		public void Type(string box, string text)
		{
			Find<Control>(Page, box).Text = text;
		}

		/// <summary>Answers the next message box with the button, and returns its text.</summary>
		public static DialogDriver Answer(DialogResult result, List<string> asked)
		{
			return new DialogDriver(delegate(Form form)
			{
				if (!(form is ZenvitiaMessageBox))
					return false;
				asked.Add(DialogDriver.TextOf(form));
				form.DialogResult = result;
				return true;
			});
		}

		/// <summary>Plays the user on the editor of type T in the details form the page opens.</summary>
		public static DialogDriver Edit<T>(Action<DetailsForm, T> play) where T : AdminEditor
		{
			return new DialogDriver(delegate(Form form)
			{
				T editor = form is DetailsForm ? Find<T>(form) : null;
				if (editor == null)
					return false;
				play((DetailsForm)form, editor);
				return true;
			});
		}

		/// <summary>The text of a details form's status line.</summary>
		public static string StatusOf(DetailsForm form)
		{
			return Field<Label>(Field<StatusDocklet>(form, "statusDocklet"), "StatusLabel").Text;
		}

		/// <summary>Presses an editor's Save button.</summary>
		public static void Save(AdminEditor editor)
		{
			Field<Button>(editor, "SaveButton").PerformClick();
			Application.DoEvents();
		}
	}
}
