using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Caldalix.Suite.Authentication;
using Caldalix.Tests;
using Xunit;

namespace Caldalix.Suite.Admin.Authentication.Tests
{
	/// <summary>
	/// A shown window with a dock area, as the main window gives a module, with the Authentication
	/// module launched into it; finds the settings page and plays the user on it.
	/// </summary>
	internal sealed class AuthenticationScreen : ModuleScreen
	{
		public readonly AuthenticationDocklet Page;

		public static new void SignIn(ServerFixture server)
		{
			Authenticator authenticator = new Authenticator();
			authenticator.ConnectionManager.Settings.Url = server.Url;
			Assert.True(authenticator.SilentAuthenticate("Caldalix", DatabasePlatform.SqlServer, ServerFixture.Login, ServerFixture.Password));
		}

		/// <summary>Launches the module as its toolbar button does.</summary>
		public AuthenticationScreen(AuthenticationModule module)
		{
			Page = Find<AuthenticationDocklet>(Launch(module));
			Assert.NotNull(Page);
		}

		public AuthenticationScreen() : this(new AuthenticationModule())
		{
		}

		public T Control<T>(string name) where T : Control
		{
			Control[] found = Page.Controls.Find(name, true);
			return found.Length > 0 ? (T)found[0] : null;
		}

		/// <summary>Types into a box and leaves it, which writes it to the settings object.</summary>
		public void Type(string box, string text)
		{
			TextBox t = Control<TextBox>(box);
			t.Text = text;
			foreach (Binding b in t.DataBindings)
				b.WriteValue();
		}

		public void Check(string box, bool value)
		{
			CheckBox c = Control<CheckBox>(box);
			c.Checked = value;
			foreach (Binding b in c.DataBindings)
				b.WriteValue();
		}

		public void Press(string button)
		{
			((IButtonControl)Control<Button>(button)).PerformClick();
			Application.DoEvents();
		}

		/// <summary>
		/// Presses a button and answers the message boxes it shows with OK (an open-file dialog with the
		/// given file); returns the message boxes' texts.
		/// </summary>
		public List<string> Messages(string button, string file = null)
		{
			List<string> seen = new List<string>();
			using (new DialogDriver(form =>
			{
				if (form is HostForm)
					return false;
				ComboBox fileName = form.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				if (file != null && fileName != null)
				{
					fileName.Text = file;
					form.AcceptButton.PerformClick();
					return true;
				}
				seen.Add(DialogDriver.TextOf(form));
				form.DialogResult = DialogResult.OK;
				form.Close();
				return true;
			}))
			{
				Press(button);
			}
			return seen;
		}

		/// <summary>The stored value of a system setting in the server's data file.</summary>
		public static string Stored(ServerFixture server, string item)
		{
			foreach (XElement row in XDocument.Load(server.DataFile).Descendants("ROW"))
				if ((string)row.Element("ITEM") == item && row.Parent.Attribute("NAME").Value == "SYSTEMSETTING")
					return (string)row.Element("VALUE");
			return null;
		}
	}
}
