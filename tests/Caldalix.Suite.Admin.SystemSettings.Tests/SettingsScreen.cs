using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Caldalix.Suite.Authentication;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.SystemSettings.Tests
{
	/// <summary>
	/// A shown window with a dock area, as the main window gives a module, holding one settings
	/// page (or a launched module); finds the pages and plays the user on them.
	/// </summary>
	internal sealed class SettingsScreen : IDisposable
	{
		/// <summary>The status line of the main window: the pages write their messages to it.</summary>
		private sealed class StatusLine : IStatusService
		{
			public string Text = "";
			public void SetStatusText(string status, bool error) { Text = status; }
			public void SetStatusText(string status, string[] details, bool error) { Text = status; }
			public void SetStatusText(string status, string details, bool error) { Text = status; }
			public void ClearStatusText() { Text = ""; }
		}

		/// <summary>The main window's kind, told apart from the dialogs a page opens.</summary>
		public sealed class HostForm : ZenvitiaForm
		{
		}

		public readonly ZenvitiaForm Host = new HostForm();
		public readonly Panel Dock = new Panel();
		private readonly StatusLine statusLine = new StatusLine();

		/// <summary>The last message a page wrote to the status line.</summary>
		public string Status
		{
			get { return statusLine.Text; }
		}

		public static void SignIn(ServerFixture server)
		{
			Authenticator authenticator = new Authenticator();
			authenticator.ConnectionManager.Settings.Url = server.Url;
			Assert.True(authenticator.SilentAuthenticate("Caldalix", DatabasePlatform.SqlServer, ServerFixture.Login, ServerFixture.Password));
		}

		/// <summary>An exception a window's message handler let through (Windows Forms would otherwise close every window).</summary>
		public static readonly List<Exception> WindowErrors = new List<Exception>();

		static SettingsScreen()
		{
			Application.ThreadException += (o, e) => { WindowErrors.Add(e.Exception); Console.WriteLine("Window error: " + e.Exception); };
		}

		private readonly int errorsBefore = WindowErrors.Count;

		public SettingsScreen()
		{
			Host.ServiceContainer.AddService(typeof(IStatusService), statusLine);
			Dock.Dock = DockStyle.Fill;
			Host.Size = new Size(1000, 750);
			Host.Controls.Add(Dock);
			Host.Show();
		}

		/// <summary>Shows a page as the module's docklet does, which loads it.</summary>
		public SettingsScreen(IAdminPage page) : this()
		{
			page.Display.Dock = DockStyle.Fill;
			Dock.Controls.Add(page.Display);
			Application.DoEvents();
		}

		/// <summary>The pages of a settings tree, in tree order.</summary>
		public static List<IAdminPage> SubPages(AdminTreePage tree)
		{
			IDictionary<TreeNode, IAdminPage> pages = Field<IDictionary<TreeNode, IAdminPage>>(tree, "subPagesByTreeNode");
			List<IAdminPage> list = new List<IAdminPage>();
			foreach (TreeNode node in Field<TreeView>(tree, "Tree").Nodes)
				list.Add(pages[node]);
			return list;
		}

		/// <summary>Selects the page in its tree, which shows (and so loads) it.</summary>
		public static T Open<T>(AdminTreePage tree) where T : class, IAdminPage
		{
			IDictionary<TreeNode, IAdminPage> pages = Field<IDictionary<TreeNode, IAdminPage>>(tree, "subPagesByTreeNode");
			foreach (KeyValuePair<TreeNode, IAdminPage> pair in pages)
				if (pair.Value is T)
				{
					Field<TreeView>(tree, "Tree").SelectedNode = pair.Key;
					Application.DoEvents();
					return (T)pair.Value;
				}
			return null;
		}

		public static IAdminPage Open(AdminTreePage tree, string typeName)
		{
			foreach (IAdminPage page in SubPages(tree))
				if (page.GetType().Name == typeName)
				{
					IDictionary<TreeNode, IAdminPage> pages = Field<IDictionary<TreeNode, IAdminPage>>(tree, "subPagesByTreeNode");
					foreach (KeyValuePair<TreeNode, IAdminPage> pair in pages)
						if (pair.Value == page)
							Field<TreeView>(tree, "Tree").SelectedNode = pair.Key;
					Application.DoEvents();
					return page;
				}
			return null;
		}

		/// <summary>Presses an editor's Save button.</summary>
		public static void Save(AdminEditor editor)
		{
			Field<Button>(editor, "SaveButton").PerformClick();
			Application.DoEvents();
		}

		public static T Find<T>(Control root) where T : Control
		{
			foreach (Control c in root.Controls)
			{
				if (c is T)
					return (T)c;
				T found = Find<T>(c);
				if (found != null)
					return found;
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

		public static object Get(object o, string property)
		{
			return o.GetType().GetProperty(property).GetValue(o, null);
		}

		public static void Set(object o, string property, object value)
		{
			o.GetType().GetProperty(property).SetValue(o, value, null);
		}

		/// <summary>A fresh copy of a settings object, read from the server.</summary>
		public static object Reload(object settings)
		{
			object fresh = Activator.CreateInstance(settings.GetType(), true);
			Call(fresh, "Get");
			return fresh;
		}

		/// <summary>Closes the window; an error a window let through meanwhile fails the test (the program would have ended).</summary>
		public void Dispose()
		{
			Host.Close();
			Host.Dispose();
			Assert.Equal(new Exception[0], WindowErrors.GetRange(errorsBefore, WindowErrors.Count - errorsBefore));
		}
	}
}
