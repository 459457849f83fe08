using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Caldalix.Suite.Authentication;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.Authentication.Tests
{
	/// <summary>
	/// A shown window with a dock area, as the main window gives a module, with the Authentication
	/// module launched into it; finds the settings page and plays the user on it.
	/// </summary>
	internal sealed class AuthenticationScreen : IDisposable
	{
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

		public readonly ZenvitiaForm Host = new HostForm();
		public readonly Panel Dock = new Panel();
		private readonly StatusLine statusLine = new StatusLine();
		public readonly AuthenticationDocklet Page;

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

		/// <summary>Launches the module as its toolbar button does.</summary>
		public AuthenticationScreen(AuthenticationModule module)
		{
			Host.ServiceContainer.AddService(typeof(IStatusService), statusLine);
			Dock.Dock = DockStyle.Fill;
			Host.Size = new Size(1000, 750);
			Host.Controls.Add(Dock);
			Host.Show();
			Assert.True(((ISMToolBarObject)module).Launch(Dock));
			Application.DoEvents();
			Page = Find<AuthenticationDocklet>(Dock);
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

		/// <summary>Presses a button and answers the message boxes it shows with OK; returns their texts.</summary>
		public List<string> Messages(string button)
		{
			List<string> seen = new List<string>();
			using (new DialogDriver(form =>
			{
				if (form is HostForm)
					return false;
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

		public void Dispose()
		{
			Host.Close();
			Host.Dispose();
		}
	}
}
