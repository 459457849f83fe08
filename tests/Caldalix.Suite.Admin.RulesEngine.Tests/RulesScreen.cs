using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Authentication;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.RulesEngine.Tests
{
	/// <summary>
	/// The Rules Engine module as the main window runs it: signed in as SYSTEM, launched through its
	/// toolbar entry into the dock area of a shown window; plays the user on its pages.
	/// </summary>
	internal sealed class RulesScreen : IDisposable
	{
		public readonly ZenvitiaForm Host = new ZenvitiaForm();
		public readonly RulesEngineModule Module = new RulesEngineModule();
		public readonly Panel Dock = new Panel();

		public static void SignIn(ServerFixture server)
		{
			LoginManager login = new LoginManager(server.Settings, false);
			login.LoginName = ServerFixture.Login;
			login.Password = ServerFixture.Password;
			login.Database = "CALDALIX";
			Assert.True(login.LoginUser());
		}

		public RulesScreen()
		{
			Dock.Dock = DockStyle.Fill;
			Host.Size = new Size(1000, 700);
			Host.Controls.Add(Dock);
			Host.Show();
			Assert.True(((ISMToolBarObject)Module).Launch(Dock));
			Application.DoEvents();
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

		public static T Find<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				if (c is T)
					return (T)c;
				T inner = Find<T>(c);
				if (inner != null)
					return inner;
			}
			return null;
		}

		public static T Field<T>(object o, string name)
		{
			for (Type type = o.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
					return (T)field.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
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

		public void Dispose()
		{
			Host.Close();
			Host.Dispose();
		}
	}
}
