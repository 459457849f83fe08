using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Caldalix.Suite.Authentication;
using Caldalix.Suite.Data;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>
	/// A module as the main window runs it: signed in as SYSTEM, launched through its toolbar entry into
	/// the dock area of a shown window with a status line. Each module's screen adds how the user plays its pages.
	/// </summary>
	internal abstract class ModuleScreen : IDisposable
	{
		/// <summary>The main window's status line: the pages write their messages to it.</summary>
		private sealed class StatusLine : IStatusService
		{
			public string Text = "";
			public bool Error;
			public void SetStatusText(string status, bool error) { Text = status; Error = error; }
			public void SetStatusText(string status, string[] details, bool error) { Text = status; Error = error; }
			public void SetStatusText(string status, string details, bool error) { Text = status; Error = error; }
			public void ClearStatusText() { Text = ""; }
		}

		public sealed class HostForm : ZenvitiaForm
		{
		}

		public readonly HostForm Host = new HostForm();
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

		/// <summary>Shows the window with its status line and an empty dock area.</summary>
		protected Panel ShowDock()
		{
			Host.ServiceContainer.AddService(typeof(IStatusService), statusLine);
			Panel dock = new Panel();
			dock.Dock = DockStyle.Fill;
			Host.Size = new Size(1000, 700);
			Host.Controls.Add(dock);
			Host.Show();
			return dock;
		}

		/// <summary>Launches the module into the dock area of the shown window, as its toolbar button does.</summary>
		protected Panel Launch(ISMToolBarObject module)
		{
			Panel dock = ShowDock();
			Assert.True(module.Launch(dock));
			Application.DoEvents();
			return dock;
		}

		/// <summary>The last message the pages wrote to the status line.</summary>
		public string Status
		{
			get { return statusLine.Text; }
		}

		/// <summary>Whether that message was shown as an error.</summary>
		public bool StatusIsError
		{
			get { return statusLine.Error; }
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

		public virtual void Dispose()
		{
			Host.Close();
			Host.Dispose();
		}
	}
}
