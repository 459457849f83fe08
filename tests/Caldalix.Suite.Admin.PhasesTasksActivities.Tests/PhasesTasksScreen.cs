using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Authentication;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.PhasesTasksActivities.Tests
{
	/// <summary>
	/// The Phases &amp; Tasks module as the main window runs it: signed in as SYSTEM, launched through its
	/// toolbar entry into the dock area of a shown window with a status line; plays the user on its page.
	/// </summary>
	internal sealed class PhasesTasksScreen : IDisposable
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

		private sealed class HostForm : ZenvitiaForm
		{
		}

		private readonly HostForm host = new HostForm();
		private readonly StatusLine statusLine = new StatusLine();
		public readonly PhasesTasksActivitiesModule Module = new PhasesTasksActivitiesModule();
		public readonly PhasesTasksActivitiesDocklet Page;

		/// <summary>Signs in as SYSTEM, as the login form does.</summary>
		public static void SignIn(ServerFixture server)
		{
			LoginManager login = new LoginManager(server.Settings, false);
			login.LoginName = ServerFixture.Login;
			login.Password = ServerFixture.Password;
			login.Database = "CALDALIX";
			Assert.True(login.LoginUser());
		}

		public PhasesTasksScreen()
		{
			host.ServiceContainer.AddService(typeof(IStatusService), statusLine);
			Panel dock = new Panel();
			dock.Dock = DockStyle.Fill;
			host.Size = new Size(1000, 700);
			host.Controls.Add(dock);
			host.Show();
			Assert.True(((ISMToolBarObject)Module).Launch(dock));
			Application.DoEvents();
			Page = Find<PhasesTasksActivitiesDocklet>(dock);
		}

		public string Status
		{
			get { return statusLine.Text; }
		}

		public static string[] Names(IList items)
		{
			List<string> names = new List<string>();
			foreach (object item in items)
				names.Add(item.ToString());
			return names.ToArray();
		}

		public void SelectPhase(string text)
		{
			foreach (object phase in Page.Phases)
				if (phase.ToString() == text)
					Page.SelectedPhase = phase;
			Application.DoEvents();
		}

		public void SelectTask(string text)
		{
			foreach (object task in Page.Tasks)
				if (task.ToString() == text)
					Page.SelectedTask = task;
			Application.DoEvents();
		}

		/// <summary>The verbs of a list's context menu, as the user picks them.</summary>
		public const int Refresh = 0, Edit = 2, Delete = 3, AddNew = 5;

		public void Verb(string list, int verb)
		{
			Find<ZenvitiaListBox>(Page, list).ContextMenu.MenuItems[verb].PerformClick();
			Application.DoEvents();
		}

		/// <summary>Types into a box of the page and presses Enter (search, quick add).</summary>
		public void Accept(string box, string text)
		{
			Control control = Find<Control>(Page, box);
			control.Text = text;
			Call(control, "OnKeyDown", new KeyEventArgs(Keys.Return));
			Application.DoEvents();
		}

		/// <summary>
		/// Plays the user at the dialogs the next step opens: the details form goes to fill (which returns
		/// true when done with it), each message box is answered with the answer and its text kept in asked.
		/// </summary>
		public static DialogDriver Play(Func<DetailsForm, bool> fill, DialogResult answer, List<string> asked)
		{
			return new DialogDriver(delegate(Form form)
			{
				if (form is ZenvitiaMessageBox)
				{
					asked.Add(DialogDriver.TextOf(form));
					form.DialogResult = answer;
					return true;
				}
				DetailsForm details = form as DetailsForm;
				return details != null && fill(details);
			});
		}

		/// <summary>Types the values into the editor's boxes (name, code), as the user leaves each box, and presses Save.</summary>
		public static void TypeAndSave(DetailsForm form, string nameBox, string name, string code)
		{
			Find<TextBox>(form, nameBox).Text = name;
			Find<TextBox>(form, "accaText").Text = code;
			form.ValidateChildren();
			Find<Button>(form, "SaveButton").PerformClick();
		}

		/// <summary>The stored records of a template, read from the server.</summary>
		public static IList Stored(DataTemplate template, string field, string value)
		{
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			if (field != null)
				parameters.Add(field, value);
			return new DataFactory().GetItems(template, parameters, true);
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

		public static object Call(object o, string name, params object[] args)
		{
			for (Type type = o.GetType(); type != null; type = type.BaseType)
				foreach (System.Reflection.MethodInfo method in type.GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly))
					if (method.Name == name && method.GetParameters().Length == args.Length)
						return method.Invoke(o, args);
			throw new MissingMethodException(o.GetType().Name, name);
		}

		public void Dispose()
		{
			host.Close();
			host.Dispose();
		}
	}
}
