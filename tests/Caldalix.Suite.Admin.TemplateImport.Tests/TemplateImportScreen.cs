using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Authentication;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.TemplateImport.Tests
{
	/// <summary>
	/// The Template Import module as the main window runs it: signed in as SYSTEM, launched through
	/// its toolbar entry into the dock area of a shown window with a status line; plays the user on
	/// its page.
	/// </summary>
	internal sealed class TemplateImportScreen : ModuleScreen
	{
		public readonly TemplateImportModule Module = new TemplateImportModule();
		public readonly TemplateImportDocklet Page;

		/// <summary>The folder of sample templates the server stand-in ships (stubs/server/data/templates).</summary>
		public static readonly string Templates = FindTemplates();

		public static new void SignIn(ServerFixture server)
		{
			LoginManager login = new LoginManager(server.Settings, false);
			login.LoginName = ServerFixture.Login;
			login.Password = ServerFixture.Password;
			login.Database = "CALDALIX";
			// The login form passes the platform of the chosen database; the template list is asked for it.
			login.Platform = DatabasePlatform.SqlServer;
			Assert.True(login.LoginUser());
		}

		public TemplateImportScreen()
		{
			Panel dock = ShowDock();
			Host.Size = new Size(900, 600);
			Assert.True(((ISMToolBarObject)Module).Launch(dock));
			Application.DoEvents();
			Page = Find<TemplateImportDocklet>(dock);
		}

		private static string FindTemplates()
		{
			DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (dir != null && !Directory.Exists(Path.Combine(dir.FullName, "stubs", "server", "data", "templates")))
				dir = dir.Parent;
			return Path.Combine(dir.FullName, "stubs", "server", "data", "templates");
		}

		/// <summary>Picks "Web server" with the address (or "My computer" with the folder) and presses Find Templates.</summary>
		public void FindOnWeb(string address)
		{
			Find<RadioButton>(Page, "locationWebServerRadio").Checked = true;
			Find<Control>(Page, "locationWebServerAddressCombo").Text = address;
			PressFind();
		}

		public void FindInFolder(string folder)
		{
			Find<RadioButton>(Page, "locationComputerRadio").Checked = true;
			Find<Control>(Page, "locationComputerFolderText").Text = folder;
			PressFind();
		}

		/// <summary>Presses Find Templates and waits until the search (and any dialog it opened) is over.</summary>
		private void PressFind()
		{
			Call(Page, "findTemplatesButton_Click", Page, EventArgs.Empty);
			Stopwatch watch = Stopwatch.StartNew();
			while (Page.FindBackgroundWorker.IsBusy && watch.Elapsed.TotalSeconds < 60)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(20);
			}
			for (int i = 0; i < 5; i++)
				Application.DoEvents();
		}

		/// <summary>Plays the user on the "Templates to Import" dialog the search opens.</summary>
		public static DialogDriver OnTemplates(Action<DetailsForm, TemplateImportBrowser> play)
		{
			return new DialogDriver(delegate(Form form)
			{
				TemplateImportBrowser browser = form is DetailsForm ? Find<TemplateImportBrowser>(form) : null;
				if (browser == null)
					return false;
				try
				{
					play((DetailsForm)form, browser);
				}
				finally
				{
					form.Close();
				}
				return true;
			});
		}

		/// <summary>The message on a details form's status line (the line itself shows it without its last period).</summary>
		public static string StatusOf(DetailsForm form)
		{
			return Field<string>(Field<StatusDocklet>(form, "statusDocklet"), "status");
		}

		public static void Press(Control owner, string button)
		{
			Call(owner, button + "_Click", owner, EventArgs.Empty);
			Application.DoEvents();
		}
	}
}
