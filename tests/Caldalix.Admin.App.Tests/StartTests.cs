/*
 * Tests the admin program's start-up and the main window's module handling, with every test
 * sharing the ServerFixture collection. The first test signs in silently at the fixture's URL and
 * initializes the host. It then checks that Program.CreateModules yields one module per plugin
 * config section, and that the toolbar has one button per available module. The other tests build
 * a MainForm with no modules and drive it with FakeModule. They check three things: a module whose
 * CanClose is false stays open, an AdminPage's status text reaches the window's IStatusService,
 * and an exception thrown by a click inside Program.Run is shown in a dialog without blocking
 * later launches.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Admin;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Authentication;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Admin.App.Tests
{
	/// <summary>
	/// The start of the program against the server stand-in, and the main window's rule for
	/// replacing the open module.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class StartTests
	{
		/// <summary>
		/// xUnit passes the collection's shared fixture into the constructor; only its Url is read
		/// here.
		/// </summary>
		private readonly ServerFixture server;

		public StartTests(ServerFixture server)
		{
			this.server = server;
		}

		[Fact]
		public void SignsInReadsThePluginListAndShowsAButtonPerModule()
		{
			HostManager hostManager = new HostManager();
			Authenticator authenticator = new Authenticator();
			authenticator.ConnectionManager.Settings.Url = server.Url;
			authenticator.ApplicationName = Program.ApplicationName;
			// Sign-in comes before Initialize and the plugin read, so a refused login fails the
			// test here and not further on.
			Assert.True(authenticator.SilentAuthenticate("Caldalix", DatabasePlatform.SqlServer, ServerFixture.Login, ServerFixture.Password));

			hostManager.Initialize();
			IDictionary<string, ConfigSection> plugins = PluginConfigurator.GetInstance().GetAllConfigSections(SuiteConstants.SUITE_PLUGINS);
			List<BaseAdminModule> modules = Program.CreateModules();
			// A null section dictionary counts as zero plugins, so the expected module list is
			// then empty.
			Assert.Equal(plugins == null ? 0 : plugins.Count, modules.Count);

			using (MainForm form = new MainForm(modules))
			{
				// Only modules whose IsAvailable is true should get a toolbar button. For example,
				// three modules with one unavailable means two buttons.
				int available = modules.FindAll(delegate(BaseAdminModule m) { return m.IsAvailable; }).Count;
				Assert.Equal(available, ToolBarButtons(form).Count);
			}
		}

		[Fact]
		public void AModuleThatMayNotCloseStaysOpen()
		{
			using (MainForm form = new MainForm(new List<BaseAdminModule>()))
			{
				FakeModule first = new FakeModule();
				FakeModule second = new FakeModule();
				form.Launch(first);
				// MayClose is cleared only after the first launch, so the first module opens
				// normally and only its replacement is refused.
				first.MayClose = false;
				form.Launch(second);
				// Launch asks the open module's CanClose before replacing it. A false answer keeps
				// the first module open and never calls the second one's Launch.
				Assert.Same(first, form.OpenModule);
				Assert.False(second.Launched);

				first.MayClose = true;
				form.Launch(second);
				Assert.Same(second, form.OpenModule);
				// Once closing is allowed, the replaced module's view must be disposed, not just
				// hidden.
				Assert.True(first.View.IsDisposed);
			}
		}

		[Fact]
		public void AModulePagesStatusTextShowsInTheMainWindow()
		{
			using (MainForm form = new MainForm(new List<BaseAdminModule>()))
			{
				FakeModule module = new FakeModule();
				form.Launch(module);
				AdminPage page = new AdminPage();
				// The page is placed beside FakeModule's view in the dock site, so its status text
				// has to travel from there up to the main window's StatusPanel.
				page.Parent = module.View.Parent;
				page.SetStatusText("Please specify a folder.", true);
				Assert.Equal("Please specify a folder.", ((StatusPanel)form.ServiceContainer.GetService(typeof(IStatusService))).Status);
			}
		}

		[Fact]
		public void AnErrorThatEscapesAClickIsShownAndAModuleStillOpensAfterwards()
		{
			List<string> shown = new List<string>();
			FakeModule module = new FakeModule();
			bool clicked = false;
			using (MainForm form = new MainForm(new List<BaseAdminModule>()))
			{
				Button button = new Button();
				button.Click += delegate { throw new ServerLogicException("The code name 'Litigation' is already used in this category."); };
				form.Controls.Add(button);
				// The driver calls this callback for each open form. The first visit to the main
				// form posts one click. The error box that follows is recorded and closed with OK.
				// The next visit to the main form launches a module and closes the form, which
				// ends Program.Run.
				using (new DialogDriver(delegate(Form open)
				{
					if (open != form)
					{
						shown.Add(DialogDriver.TextOf(open));
						open.DialogResult = DialogResult.OK;
						return true;
					}
					if (shown.Count == 0)
					{
						// clicked stops a second click from being posted while the driver revisits
						// the main form before the error box appears.
						if (!clicked)
							Click(button);
						clicked = true;
						return false;
					}
					form.Launch(module);
					form.Close();
					return true;
				}))
					Program.Run(form);
			}
			// Exactly one dialog may have shown, and it must carry the exception's message.
			Assert.Contains("The code name 'Litigation' is already used in this category.", Assert.Single(shown));
			Assert.True(module.Launched);
		}

		/// <summary>A mouse click as Mono's message loop delivers it (posted to the button's window).</summary>
		private static void Click(Control button)
		{
			// Reflection reaches the internal XplatUI.PostMessage and Msg types, so the click
			// travels through the message queue instead of calling OnClick directly. That way the
			// exception escapes into the running message loop.
			Type xplatUI = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI"), msg = typeof(Form).Assembly.GetType("System.Windows.Forms.Msg");
			MethodInfo post = xplatUI.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
			post.Invoke(null, new object[] { button.Handle, Enum.ToObject(msg, 0x201), (IntPtr)1, (IntPtr)0x50005 });	// WM_LBUTTONDOWN
			post.Invoke(null, new object[] { button.Handle, Enum.ToObject(msg, 0x202), IntPtr.Zero, (IntPtr)0x50005 });	// WM_LBUTTONUP
		}

		private static List<Button> ToolBarButtons(Control parent)
		{
			List<Button> buttons = new List<Button>();
			foreach (Control control in parent.Controls)
			{
				// The search recurses into every control that is not an SMToolBar. Inside a
				// toolbar, only its direct Button children count.
				if (!(control is SMToolBar))
					buttons.AddRange(ToolBarButtons(control));
				else
					foreach (Control child in control.Controls)
						if (child is Button)
							buttons.Add((Button)child);
			}
			return buttons;
		}

		/// <summary>
		/// A minimal toolbar module: Launch records the call and parents View in the dock site, and
		/// CanClose answers with MayClose, which the tests flip.
		/// </summary>
		private class FakeModule : ISMToolBarObject
		{
			public bool MayClose = true;
			public bool Launched;
			public readonly Label View = new Label();

			public string Caption { get { return "Fake"; } }
			public Icon Icon { get { return SystemIcons.Application; } }
			public string Description { get { return "Fake"; } }
			public string ModuleName { get { return "Fake"; } }

			public bool Launch(Control dockSite)
			{
				Launched = true;
				View.Parent = dockSite;
				return true;
			}

			public bool CanClose()
			{
				return MayClose;
			}
		}
	}
}
