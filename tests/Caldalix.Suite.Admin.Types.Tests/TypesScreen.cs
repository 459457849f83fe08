using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.Types.Tests
{
	/// <summary>
	/// The Types module as the main window runs it: signed in as SYSTEM, launched through its toolbar
	/// entry into the dock area of a shown window; plays the user on its two lists and their dialogs.
	/// </summary>
	internal sealed class TypesScreen : ModuleScreen
	{
		public readonly TypesModule Module = new TypesModule();
		public readonly MatterTypeBrowser MatterTypes;
		public readonly EntityTypeBrowser EntityTypes;

		public TypesScreen()
		{
			Panel dock = Launch(Module);
			MatterTypes = Find<MatterTypeBrowser>(dock);
			EntityTypes = Find<EntityTypeBrowser>(dock);
		}

		public static string[] Names(IList items)
		{
			List<string> names = new List<string>();
			foreach (LookupCode code in items)
				names.Add(code.CodeName.Value);
			return names.ToArray();
		}

		/// <summary>Selects the row of that type and presses the browser's button (NewButton, CopyButton...).</summary>
		public static void Press(AdminGridBrowser browser, string type, string button)
		{
			TabPage tab = browser.Parent as TabPage;
			if (tab != null)
				((TabControl)tab.Parent).SelectedTab = tab;
			Application.DoEvents();
			if (type != null)
			{
				int index = Array.IndexOf(Names(browser.Data), type);
				Assert.True(index >= 0, type);
				((CurrencyManager)browser.BindingContext[browser.Data, ""]).Position = index;
			}
			Field<Button>(browser, button).PerformClick();
			Application.DoEvents();
		}

		/// <summary>Plays the user on the first open form of type T (closing a details form left open).</summary>
		public static DialogDriver On<T>(Action<T> play) where T : Form
		{
			return new DialogDriver(delegate(Form form)
			{
				if (!(form is T))
					return false;
				play((T)form);
				return true;
			});
		}

		/// <summary>Plays the user on the page of type T in the details form that opens, then closes the form.</summary>
		public static DialogDriver InDetails<T>(Action<DetailsForm, T> play) where T : Control
		{
			return new DialogDriver(delegate(Form form)
			{
				T page = form is DetailsForm ? Find<T>(form) : null;
				if (page == null)
					return false;
				play((DetailsForm)form, page);
				if (form.Visible)
					form.Close();
				return true;
			});
		}

		/// <summary>Answers each message box with the button, and keeps its text.</summary>
		public static DialogDriver Answer(DialogResult result, List<string> said)
		{
			return new DialogDriver(delegate(Form form)
			{
				if (!(form is ZenvitiaMessageBox))
					return false;
				said.Add(DialogDriver.TextOf(form));
				form.DialogResult = result;
				return true;
			});
		}

		/// <summary>Fills the copy dialog: the new name, the child record boxes to tick, then OK.</summary>
		public static void FillCopy(ZenvitiaCopyDialog dialog, string name, params string[] ticks)
		{
			Field<TextBox>(dialog, "CodeNameText").Text = name;
			foreach (string tick in ticks)
				Field<CheckBox>(dialog, tick).Checked = true;
			Field<Button>(dialog, "OkButton").PerformClick();
		}

		/// <summary>Types into a text box of the page and leaves it, as the user does.</summary>
		public static void Type(Control page, string box, string text)
		{
			TextBox textBox = Field<TextBox>(page, box);
			textBox.Text = text;
			// Leaving the box hands the text to the record.
			foreach (Binding binding in textBox.DataBindings)
				binding.WriteValue();
		}

		/// <summary>Picks an entry of a bound combo box; leaving the box hands the value to the record.</summary>
		public static void Choose(ComboBox combo, int index)
		{
			combo.SelectedIndex = index;
			foreach (Binding binding in combo.DataBindings)
				binding.WriteValue();
		}

		public static void Click(Control page, string button)
		{
			for (Control c = page; c != null; c = c.Parent)
				if (c is TabPage)
					((TabControl)c.Parent).SelectedTab = (TabPage)c;
			Application.DoEvents();
			Field<Button>(page, button).PerformClick();
			Application.DoEvents();
		}
	}
}
