using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite.Authentication;
using Caldalix.Tests;
using Xunit;

namespace Caldalix.Suite.Admin.SystemSettings.Tests
{
	/// <summary>
	/// A shown window with a dock area, as the main window gives a module, holding one settings
	/// page (or a launched module); finds the pages and plays the user on them.
	/// </summary>
	internal sealed class SettingsScreen : ModuleScreen
	{
		public readonly Panel Dock;

		public static new void SignIn(ServerFixture server)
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
			Dock = ShowDock();
			Host.Size = new Size(1000, 750);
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
		public override void Dispose()
		{
			base.Dispose();
			Assert.Equal(new Exception[0], WindowErrors.GetRange(errorsBefore, WindowErrors.Count - errorsBefore));
		}
	}
}
