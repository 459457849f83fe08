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

namespace Caldalix.Suite.Admin.Lookup.Tests
{
	/// <summary>
	/// The Lookups module as the main window runs it: signed in as SYSTEM, launched through its
	/// toolbar entry into the dock area of a shown window with a status line; plays the user on its page.
	/// </summary>
	internal sealed class LookupScreen : IDisposable
	{
		/// <summary>The main window's status line: the page writes its messages to it.</summary>
		private sealed class StatusLine : IStatusService
		{
			public string Text = "";
			public void SetStatusText(string status, bool error) { Text = status; }
			public void SetStatusText(string status, string[] details, bool error) { Text = status; }
			public void SetStatusText(string status, string details, bool error) { Text = status; }
			public void ClearStatusText() { Text = ""; }
		}

		public sealed class HostForm : ZenvitiaForm
		{
		}

		public readonly HostForm Host = new HostForm();
		public readonly LookupModule Module = new LookupModule();
		public readonly LookupMainDocklet Page;
		private readonly StatusLine statusLine = new StatusLine();

		/// <summary>Signs in as SYSTEM, as the login form does.</summary>
		public static void SignIn(ServerFixture server)
		{
			LoginManager login = new LoginManager(server.Settings, false);
			login.LoginName = ServerFixture.Login;
			login.Password = ServerFixture.Password;
			login.Database = "CALDALIX";
			Assert.True(login.LoginUser());
		}

		public LookupScreen()
		{
			Host.ServiceContainer.AddService(typeof(IStatusService), statusLine);
			Panel dock = new Panel();
			dock.Dock = DockStyle.Fill;
			Host.Size = new Size(1000, 700);
			Host.Controls.Add(dock);
			Host.Show();
			Assert.True(((ISMToolBarObject)Module).Launch(dock));
			Application.DoEvents();
			Page = Find<LookupMainDocklet>(dock);
		}

		/// <summary>The last message the page wrote to the status line.</summary>
		public string Status
		{
			get { return statusLine.Text; }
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

		public static T Find<T>(Control root, string name) where T : Control
		{
			Control[] found = root.Controls.Find(name, true);
			return found.Length > 0 ? (T)found[0] : null;
		}

		public static T Field<T>(object o, string name)
		{
			for (Type type = o.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
				if (field != null)
					return (T)field.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public static object Call(object o, string name, params object[] args)
		{
			for (Type type = o.GetType(); type != null; type = type.BaseType)
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (method.Name == name && method.GetParameters().Length == args.Length)
						return method.Invoke(o, args);
			throw new MissingMethodException(o.GetType().Name, name);
		}

		/// <summary>Presses an editor's Save button.</summary>
		public static void Save(AdminEditor editor)
		{
			Field<Button>(editor, "SaveButton").PerformClick();
			Application.DoEvents();
		}

		/// <summary>The stored records of a template, read from the server.</summary>
		public static IList Stored(DataTemplate template, string field, string value)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			if (field != null)
				parameters.Add(field, value);
			return new DataFactory().GetItems(template, parameters, true);
		}

		public void Dispose()
		{
			Host.Close();
			Host.Dispose();
		}
	}
}
