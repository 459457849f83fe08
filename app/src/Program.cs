using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using Caldalix;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Authentication;
using Caldalix.Suite.Net;
using Caldalix.UI;

namespace Caldalix.Admin
{
	/// <summary>
	/// The start of the administration program: the host, the sign-in, the plug-in list from the
	/// server, the modules it names, and the main window.
	/// </summary>
	public class Program
	{
		/// <summary>
		/// The name the program signs in under (the login form knows it as SuiteMan).
		/// </summary>
		public const string ApplicationName = "SuiteMan";
		public const string ApplicationCaption = "Caldalix Suite Administration";

		[STAThread]
		public static void Main()
		{
			Application.EnableVisualStyles();

			// HostManager must be the first component of Suite to be created.
			HostManager hostManager = new HostManager();

			// The server URL comes from the connection settings in the registry, or from the
			// settings dialog the sign-in shows when there are none.
			if (!SignIn())
				return;

			hostManager.Initialize();

			MainForm mainForm = new MainForm(CreateModules());
			hostManager.SetStatusDisplayer(mainForm.StatusLabel);
			AppManager.SetStatus("Signed in as " + SessionState.GetInstance().AppCredentials.LoginName);
			Run(mainForm);
		}

		/// <summary>
		/// Runs the main window. An exception that escapes an event handler is shown as the program
		/// shows its errors and the program goes on, as Windows Forms does by default (Mono's Windows
		/// Forms ends the program unless a handler is registered).
		/// </summary>
		public static void Run(Form mainForm)
		{
			Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) { ZenvitiaMessageBox.ShowDialog(e.Exception.Message); };
			Application.Run(mainForm);
		}

		/// <summary>
		/// Shows the login form until the user has signed in or given up.
		/// </summary>
		/// <returns>true once the user is signed in.</returns>
		private static bool SignIn()
		{
			bool signedIn = false;
			Authenticator authenticator = new Authenticator();
			authenticator.ApplicationName = ApplicationName;
			authenticator.ApplicationCaption = ApplicationCaption;
			authenticator.AuthenticationSucceeded += delegate(object sender, EventArgs e) { signedIn = true; };
			authenticator.Authenticate();
			return signedIn;
		}

		/// <summary>
		/// Creates one module for each entry of the plug-in list that HostManager.Initialize()
		/// read: the entry's Name is the module class, its Assembly the assembly that holds it.
		/// The modules come in their display order.
		/// </summary>
		public static List<BaseAdminModule> CreateModules()
		{
			List<BaseAdminModule> modules = new List<BaseAdminModule>();
			IDictionary<string, ConfigSection> sections =
				PluginConfigurator.GetInstance().GetAllConfigSections(SuiteConstants.SUITE_PLUGINS);
			if (sections == null)
				return modules;

			foreach (ConfigSection section in sections.Values)
			{
				Type moduleType = ZenvitiaType.GetType(section.Name + "," + section.Assembly);
				modules.Add((BaseAdminModule)Activator.CreateInstance(moduleType));
			}
			modules.Sort(delegate(BaseAdminModule a, BaseAdminModule b) { return a.DisplayOrder.CompareTo(b.DisplayOrder); });
			return modules;
		}
	}
}
