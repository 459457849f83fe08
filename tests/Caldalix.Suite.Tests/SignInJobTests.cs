/*
 * Tests for the sign-in paths: the settings dialog, the login form driven through Authenticator,
 * LoginManager called directly, and the password reset, with DialogDriver answering each dialog.
 * The constructor rewrites the registry connection key and the session settings before every test.
 * Dialog buttons are pressed through BeginInvoke, so the click runs after the driver's tick
 * returns instead of inside it. FillAndLogin returns false until the login form is ready, and the
 * driver keeps offering the form on later ticks.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Caldalix.Net;
using Caldalix.Suite;
using Caldalix.Suite.Authentication;
using Caldalix.Suite.Net;
using Caldalix.UI;
using Microsoft.Win32;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>
	/// The jobs of Caldalix.Suite against the server stand-in, through the settings dialog, the
	/// login form and the Authenticator as the program joins them.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class SignInJobTests
	{
		private readonly ServerFixture server;

		public SignInJobTests(ServerFixture server)
		{
			this.server = server;
			// The Authenticator reads the server address from the registry.
			SaveUrl(server.Url);
			SessionState.GetInstance().ConnectionSettings = server.Settings;
		}

		[Fact]
		public void SettingsDialogSavesTheServerAddressAfterTheServerVerifiedIt()
		{
			// A blank address means the saved value can only have come from the dialog.
			SaveUrl("");
			HttpConnectionManager manager = new HttpConnectionManager();
			string verifyMessage = null;

			bool saved;
			using (new DialogDriver(delegate(Form form)
			{
				if (form is HttpConnectionSettingsForm)
				{
					DialogDriver.Find(form, "TextUrl").Text = server.Url;
					// Clicking inside the tick would open the verify box while the driver's busy
					// flag is set, and every tick would be skipped until the click returned.
					form.BeginInvoke(new MethodInvoker(((Button)DialogDriver.Find(form, "SaveButton")).PerformClick));
					return true;
				}
				// Any other form is the verification box that the save opens.
				verifyMessage = DialogDriver.TextOf(form);
				form.Close();
				return true;
			}))
			{
				saved = manager.ShowSettings();
			}

			Assert.True(saved);
			Assert.Contains("Url is valid and responsive.", verifyMessage);
			// Read through a new manager, not the one that showed the dialog.
			Assert.Equal(server.Url, new HttpConnectionManager().Settings.Url);
		}

		[Fact]
		public void LoginFormListsTheServersDatabasesAndSignsTheUserIn()
		{
			Authenticator authenticator = new Authenticator();
			authenticator.ApplicationName = "SuiteMan";
			bool succeeded = false;
			authenticator.AuthenticationSucceeded += delegate { succeeded = true; };
			ComboBox databases = null;

			using (new DialogDriver(delegate(Form form)
			{
				if (form is LoginForm)
					return FillAndLogin((LoginForm)form, ServerFixture.Password, ref databases);
				form.Close();	// the version notice
				return true;
			}))
			{
				authenticator.Authenticate();
			}

			Assert.Contains("CALDALIX", databases.Items.Cast<object>().Select(o => o.ToString()));
			Assert.True(succeeded);
			Assert.Equal(ServerFixture.Login, SessionState.GetInstance().AppCredentials.LoginName);
			Assert.True(SessionState.GetInstance().ServerSessionParams.ContainsKey("APPSTAMP"));
		}

		[Fact]
		public void AWrongPasswordIsRefusedWithTheServersMessageAndCountsAnAttempt()
		{
			Authenticator authenticator = new Authenticator();
			authenticator.ApplicationName = "SuiteMan";
			ComboBox databases = null;
			bool clicked = false;
			string refusal = null;
			int attempts = -1;

			using (new DialogDriver(delegate(Form form)
			{
				if (form is LoginForm)
				{
					// clicked stops a second login. After the refusal box is closed, the login
					// form remains, and a later tick reads its attempt count and closes it.
					if (!clicked)
						clicked = FillAndLogin((LoginForm)form, "not-the-password", ref databases);
					else if (refusal != null)
					{
						attempts = ((LoginForm)form).Attempts;
						form.Close();
						return true;
					}
					// Returning false keeps the login form open to later ticks.
					return false;
				}
				refusal = DialogDriver.TextOf(form);
				form.Close();
				return true;
			}))
			{
				authenticator.Authenticate();
			}

			Assert.Contains("Invalid user name or password.", refusal);
			Assert.Equal(1, attempts);
			Assert.Null(SessionState.GetInstance().AppCredentials);
		}

		[Fact]
		public void AServerAddressWithoutAPathSignsIn()
		{
			HttpConnectionSettings bare = new HttpConnectionSettings();
			// Scheme, host and port only, with no path.
			bare.Url = "http://127.0.0.1:" + server.Port;
			SessionState.GetInstance().ConnectionSettings = bare;
			try
			{
				Assert.True(Login(ServerFixture.Password));
			}
			finally
			{
				// Restored so that the other tests in the collection use the full settings.
				SessionState.GetInstance().ConnectionSettings = server.Settings;
			}
		}

		[Fact]
		public void PasswordChangeReachesTheServer()
		{
			Assert.True(Login(ServerFixture.Password));
			Assert.True(ChangePassword(ServerFixture.Password, "changed-1"));
			// The finally puts the original password back even if an assert fails, so later
			// sign-ins in the collection still work.
			try
			{
				Assert.False(Login(ServerFixture.Password));
				Assert.True(Login("changed-1"));
			}
			finally
			{
				Assert.True(ChangePassword("changed-1", ServerFixture.Password));
			}
		}

		/// <summary>Only the server address in the registry's connection settings (no web or proxy sign-in).</summary>
		private static void SaveUrl(string url)
		{
			// The false argument means no error if the key is absent; deleting it first stops any
			// earlier value from surviving.
			Registry.CurrentUser.DeleteSubKeyTree(SuiteConstants.ZENVITIA_REG_CONNECTION, false);
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SuiteConstants.ZENVITIA_REG_CONNECTION))
			{
				key.SetValue("Server Url", url);
				key.SetValue("Server Requires Authentication", "False");
				key.SetValue("Server Authentication Type", "");
			}
		}

		/// <summary>Picks the first platform when none is remembered, waits for the database list, then types the user and password and presses Login.</summary>
		private static bool FillAndLogin(LoginForm form, string password, ref ComboBox databases)
		{
			ComboBox platforms = (ComboBox)DialogDriver.Find(form, "platformCombo");
			if (platforms.SelectedIndex < 0 && platforms.Items.Count > 0)
				platforms.SelectedIndex = 0;
			databases = (ComboBox)DialogDriver.Find(form, "databaseCombo");
			// An empty database list means the form is not ready yet: return false and try again
			// on a later tick.
			if (databases.Items.Count == 0)
				return false;
			Button login = (Button)DialogDriver.Find(form, "loginButton");
			Control passwordText = DialogDriver.Find(form, "passwordText");
			// The fields are filled only once; later ticks with the password already typed go
			// straight to checking the button.
			if (passwordText.Text != password)
			{
				databases.SelectedIndex = 0;
				DialogDriver.Find(form, "loginText").Text = ServerFixture.Login;
				passwordText.Text = password;
			}
			// Waits on later ticks until the form enables the button.
			if (!login.Enabled)
				return false;
			form.BeginInvoke(new MethodInvoker(login.PerformClick));
			return true;
		}

		private static bool Login(string password)
		{
			LoginManager loginManager = new LoginManager(SessionState.GetInstance().ConnectionSettings, false);
			loginManager.LoginName = ServerFixture.Login;
			loginManager.Password = password;
			loginManager.Database = "CALDALIX";
			return loginManager.LoginUser();
		}

		/// <summary>Authenticator's password reset, with the user typing into its dialog.</summary>
		private static bool ChangePassword(string oldPassword, string newPassword)
		{
			// ResetPassword is non-public, so it is reached through reflection.
			MethodInfo resetPassword = typeof(Authenticator).GetMethod("ResetPassword", BindingFlags.Instance | BindingFlags.NonPublic);
			using (new DialogDriver(delegate(Form form)
			{
				// Any form other than the reset dialog, such as a result message, is closed.
				if (!(form is PasswordResetForm))
				{
					form.Close();
					return true;
				}
				DialogDriver.Find(form, "oldText").Text = oldPassword;
				DialogDriver.Find(form, "newText").Text = newPassword;
				DialogDriver.Find(form, "verifyText").Text = newPassword;
				form.BeginInvoke(new MethodInvoker(((Button)DialogDriver.Find(form, "okButton")).PerformClick));
				return true;
			}))
			{
				// The driver stays active for the whole reset call; Invoke returns object, which
				// is cast to the method's bool result.
				return (bool)resetPassword.Invoke(new Authenticator(), new object[] { false });
			}
		}
	}
}
