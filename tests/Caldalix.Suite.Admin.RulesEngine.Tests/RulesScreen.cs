using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.RulesEngine.Tests
{
	/// <summary>
	/// The Rules Engine module as the main window runs it: signed in as SYSTEM, launched through its
	/// toolbar entry into the dock area of a shown window; plays the user on its pages.
	/// </summary>
	internal sealed class RulesScreen : ModuleScreen
	{
		public readonly RulesEngineModule Module = new RulesEngineModule();
		public readonly Panel Dock;

		public RulesScreen()
		{
			Dock = Launch(Module);
		}

		/// <summary>The page of type T the module put in its dock area.</summary>
		public T Page<T>() where T : Control
		{
			return Find<T>(Dock);
		}

		/// <summary>The names of the records a browser lists.</summary>
		public static string[] Names(AdminGridBrowser browser)
		{
			List<string> names = new List<string>();
			foreach (object item in browser.Data)
				names.Add(((NullableTypes.NullableString)item.GetType().GetProperty("Name").GetValue(item, null)).Value);
			return names.ToArray();
		}

		/// <summary>Makes the named record the browser's current one, as a click on its row does.</summary>
		public static void Select(AdminGridBrowser browser, string name)
		{
			IList list = browser.Data;
			for (int i = 0; i < list.Count; i++)
				if (((NullableTypes.NullableString)list[i].GetType().GetProperty("Name").GetValue(list[i], null)).Value == name)
					((CurrencyManager)browser.BindingContext[browser.Data, ""]).Position = i;
		}

		/// <summary>Presses one of a browser's buttons (NewButton, EditButton, DeleteButton...).</summary>
		public static void Press(Control page, string button)
		{
			// Its tab comes to the front, as a click on it does.
			((IAdminPage)page).BringToFocus();
			Application.DoEvents();
			Field<Button>(page, button).PerformClick();
			Application.DoEvents();
		}

		/// <summary>Plays the user on the editor of type T in the details form the page opens.</summary>
		public static DialogDriver Edit<T>(Action<DetailsForm, T> play) where T : Control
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

		/// <summary>Answers the next message box with OK, and keeps its text.</summary>
		public static DialogDriver Answer(List<string> asked)
		{
			return new DialogDriver(delegate(Form form)
			{
				if (!(form is ZenvitiaMessageBox))
					return false;
				asked.Add(DialogDriver.TextOf(form));
				form.DialogResult = DialogResult.OK;
				return true;
			});
		}

		/// <summary>Brings a page's tab in the details form to the front, as the user clicks it.</summary>
		public static void Show(Control page)
		{
			for (Control c = page; c.Parent != null; c = c.Parent)
				if (c.Parent is TabControl)
					((TabControl)c.Parent).SelectedTab = (TabPage)c;
			Application.DoEvents();
		}

		/// <summary>Presses an editor's Save button.</summary>
		public static void Save(AdminEditor editor)
		{
			Show(editor);
			Field<Button>(editor, "SaveButton").PerformClick();
			Application.DoEvents();
		}

		/// <summary>The stored records of a template, read from the server.</summary>
		public static IList Stored(DataTemplate template)
		{
			return new DataFactory().GetItems(template, new Dictionary<string, string>(), true);
		}
	}
}
