// Test helpers shared by the test projects of the modules (what a person at the screen does). A test
// project includes it beside ServerFixture.cs with <Compile Include="../Shared/Person.cs" />; its own
// Screens.cs may add to the partial class Person what only its tests use.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite;
using Caldalix.Suite.Authentication;
using Caldalix.Suite.Net;
using Caldalix.UI;

namespace Caldalix.Tests
{
	/// <summary>What a person at the screen does: a window to launch into, finding controls, answering message boxes.</summary>
	public static partial class Person
	{
		/// <summary>Signs in as SYSTEM, as the login form does.</summary>
		public static void SignIn(ServerFixture server)
		{
			if (SessionState.GetInstance().ServerSessionParams.ContainsKey("APPSTAMP"))
				return;
			LoginManager login = new LoginManager(server.Settings, false);
			login.LoginName = ServerFixture.Login;
			login.Password = ServerFixture.Password;
			login.Database = "CALDALIX";
			if (!login.LoginUser())
				throw new InvalidOperationException("The sign-in as SYSTEM failed.");
		}

		public static Form DockSiteHost(out Panel dockSite)
		{
			Form host = new Form();
			host.ClientSize = new Size(900, 600);
			dockSite = new Panel();
			dockSite.Dock = DockStyle.Fill;
			host.Controls.Add(dockSite);
			host.Show();
			return host;
		}

		public static T Field<T>(Control parent, string name) where T : Control
		{
			return (T)parent.Controls.Find(name, true)[0];
		}

		public static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in All(parent))
				if (child is T)
					return (T)child;
			return null;
		}

		public static void Click(Control parent, string button)
		{
			Field<Button>(parent, button).PerformClick();
			Application.DoEvents();
		}

		private static Timer answering;

		/// <summary>Stops waiting for the message box of the last Answers call.</summary>
		public static void StopAnswering()
		{
			if (answering != null)
				answering.Stop();
		}

		/// <summary>Answers the next ZenvitiaMessageBox shown within 20 seconds; the list gets its text.</summary>
		public static List<string> Answers(DialogResult answer)
		{
			StopAnswering();
			List<string> seen = new List<string>();
			Timer timer = new Timer();
			answering = timer;
			timer.Interval = 50;
			DateTime until = DateTime.Now.AddSeconds(20);
			timer.Tick += delegate
			{
				if (DateTime.Now > until)
					timer.Stop();
				foreach (Form form in Application.OpenForms)
				{
					ZenvitiaMessageBox box = form as ZenvitiaMessageBox;
					if (box == null || !box.Visible)
						continue;
					timer.Stop();
					seen.Add(box.Message);
					box.DialogResult = answer;
					return;
				}
			};
			timer.Start();
			return seen;
		}

		/// <summary>What went wrong inside the last WhenShown action (the dialog is then closed); null when nothing.</summary>
		public static Exception Failure;

		/// <summary>
		/// Every few seconds closes the forms open besides host (message boxes the test did not expect),
		/// so a modal loop ends in a failure instead of a hang; Closed gets their titles. Dispose to stop.
		/// </summary>
		public class StrayForms : IDisposable
		{
			public readonly List<string> Closed = new List<string>();
			private readonly Timer timer = new Timer();

			public StrayForms(int seconds, Form host)
			{
				timer.Interval = seconds * 1000;
				timer.Tick += delegate
				{
					List<Form> open = new List<Form>();
					foreach (Form form in Application.OpenForms)
						if (form != host && form.Visible)
							open.Add(form);
					open.Reverse();
					foreach (Form form in open)
					{
						Closed.Add(form.GetType().Name + ": " + form.Text);
						form.Close();
					}
				};
				timer.Start();
			}

			public void Dispose()
			{
				timer.Stop();
			}
		}

		private static Timer waiting;

		/// <summary>Runs act on the next visible form of type T (a modal dialog) within 20 seconds.</summary>
		public static void WhenShown<T>(Action<T> act) where T : Form
		{
			if (waiting != null)
				waiting.Stop();
			Timer timer = new Timer();
			waiting = timer;
			timer.Interval = 50;
			DateTime until = DateTime.Now.AddSeconds(20);
			timer.Tick += delegate
			{
				if (DateTime.Now > until)
					timer.Stop();
				foreach (Form form in Application.OpenForms)
				{
					if (form is T && form.Visible)
					{
						timer.Stop();
						try
						{
							act((T)form);
						}
						catch (Exception e)
						{
							Failure = e;
							form.Close();
						}
						return;
					}
				}
			};
			timer.Start();
		}

		/// <summary>Makes row index the current row of a browser's list, as a click on the grid does.</summary>
		public static void Select(Control browser, System.Collections.IList data, int index)
		{
			((CurrencyManager)browser.BindingContext[data, ""]).Position = index;
		}

		public static Form Host(Control page)
		{
			Form host = new Form();
			host.ClientSize = new Size(900, 600);
			page.Dock = DockStyle.Fill;
			host.Controls.Add(page);
			host.Show();
			Application.DoEvents();
			return host;
		}

		/// <summary>A left click on a grid cell, as the grid raises it.</summary>
		public static void ClickCell(DataGridView grid, int column, int row)
		{
			typeof(DataGridView).GetMethod("OnCellMouseClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
				.Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(column, row, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)) });
			Application.DoEvents();
		}

		static IEnumerable<Control> All(Control parent)
		{
			foreach (Control child in parent.Controls)
			{
				yield return child;
				foreach (Control grandChild in All(child))
					yield return grandChild;
			}
		}
	}
}
