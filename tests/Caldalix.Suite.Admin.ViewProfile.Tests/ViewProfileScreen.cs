using System;
using System.Collections;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.ViewProfile;
using Caldalix.Suite.Data;
using Caldalix.Tests;
using Caldalix.UI;
using Xunit;

namespace Caldalix.Suite.Admin.ViewProfile.Tests
{
	/// <summary>
	/// The View Profiles module as the main window runs it: signed in as SYSTEM, launched through its
	/// toolbar entry into a dock area of a shown window.
	/// </summary>
	internal sealed class ViewProfileScreen : ModuleScreen
	{
		public readonly ViewProfileModule Module = new ViewProfileModule();
		public readonly ViewProfileBrowser List;
		/// <summary>The error boxes (System.Windows.Forms.MessageBox) the code showed; closed, so no test waits on them.</summary>
		public readonly System.Collections.Generic.List<string> Errors = new System.Collections.Generic.List<string>();
		private readonly DialogDriver errorBoxes;

		public ViewProfileScreen()
		{
			errorBoxes = new DialogDriver(delegate(Form form)
			{
				// After a failed step its dialog is closed without saving.
				if (Failure != null && form is ZenvitiaMessageBox)
				{
					form.DialogResult = DialogResult.No;
					return true;
				}
				if (form.GetType().Name != "MessageBoxForm")
					return false;
				Errors.Add(DialogDriver.TextOf(form));
				form.Close();
				return true;
			});
			List = Find<ViewProfileBrowser>(Launch(Module));
		}

		/// <summary>The first failure of a step played on a dialog; thrown when the screen is disposed.</summary>
		public Exception Failure;

		/// <summary>Plays a step on a dialog and closes the dialog, also when the step fails.</summary>
		public bool Within(Form form, Action step)
		{
			try
			{
				step();
			}
			catch (Exception e)
			{
				if (Failure == null)
					Failure = e;
			}
			if (form.Visible)
				form.Close();
			return true;
		}

		/// <summary>The visible profile editor of a details form, or null.</summary>
		public static ViewProfileEditor Editor(Form form)
		{
			ViewProfileEditor editor = Find<ViewProfileEditor>(form);
			return editor != null && editor.Visible ? editor : null;
		}

		/// <summary>Presses a button of the profile list and plays a step on the profile editor it opens.</summary>
		public void PlayEditor(string button, Action<ViewProfileEditor> step)
		{
			using (new DialogDriver(delegate(Form form)
			{
				ViewProfileEditor editor = Editor(form);
				if (editor == null)
					return false;
				return Within(form, delegate { step(editor); });
			}))
				Click(List, button);
		}

		/// <summary>Sets a box (text or check box) and writes its bindings, as leaving it does.</summary>
		public static void Set(Control parent, string name, object value)
		{
			Control control = parent.Controls.Find(name, true)[0];
			if (control is CheckBox)
				((CheckBox)control).Checked = (bool)value;
			else
				control.Text = (string)value;
			foreach (Binding binding in control.DataBindings)
				binding.WriteValue();
		}

		public static void Click(Control parent, string button)
		{
			((Button)parent.Controls.Find(button, true)[0]).PerformClick();
		}

		/// <summary>Makes the first grid row whose item passes the test the current row.</summary>
		public static void SelectRow(AdminGridBrowser browser, Predicate<object> test)
		{
			DataGridView grid = Find<DataGridView>(browser);
			foreach (DataGridViewRow row in grid.Rows)
				if (test(row.DataBoundItem))
				{
					grid.CurrentCell = row.Cells[0];
					break;
				}
			Application.DoEvents();
		}

		public void SelectProfile(string description)
		{
			SelectRow(List, delegate(object o) { return ((Data.ViewProfile)o).Description.Value == description; });
		}

		/// <summary>Selects a module in the programs and modules tree of a profile editor.</summary>
		public static void SelectModule(ViewProfileEditor editor, string caption)
		{
			TreeView tree = Find<TreeView>(editor);
			foreach (TreeNode program in tree.Nodes)
				foreach (TreeNode module in program.Nodes)
					if (module.Text == caption)
						tree.SelectedNode = module;
			Application.DoEvents();
		}

		public static string[] Descriptions(IList profiles)
		{
			string[] result = new string[profiles.Count];
			for (int i = 0; i < profiles.Count; i++)
				result[i] = ((Data.ViewProfile)profiles[i]).Description.Value;
			Array.Sort(result);
			return result;
		}

		/// <summary>The stored profile with that description, read as the manager reads the list.</summary>
		public Data.ViewProfile Stored(string description)
		{
			foreach (Data.ViewProfile profile in new ViewProfileManager(Module).GetAllViewProfiles())
				if (profile.Description.Value == description)
					return profile;
			return null;
		}

		/// <summary>The stored rows of a template that meet a condition ("column$eq$value...").</summary>
		public static IList Rows(DataTemplate template, string condition)
		{
			DataFactory factory = new DataFactory();
			factory.CreateDummyItem = false;
			return factory.GetItems(template, null, condition, false);
		}

		/// <summary>A profile stored on the server, as a generic update writes it.</summary>
		public static Data.ViewProfile Add(string description)
		{
			DataTemplate template = AdminTemplates.GetViewProfileTemplate();
			Data.ViewProfile profile = (Data.ViewProfile)new DataFactory().CreateItem(template);
			profile.Description = description;
			profile.SystemRequired = "F";
			new DataFactory().UpdateItem(template, profile, null);
			return profile;
		}

		/// <summary>
		/// The page a summary of a profile shows: the address its browser was sent to, fetched (Mono's
		/// WebBrowser keeps no address: then the summary's address of that profile).
		/// </summary>
		public static string Page(ViewProfileSummaryDocklet summary)
		{
			Control browser = Find<AxSHDocVw.AxWebBrowser>(summary);
			WebBrowser web = Find<WebBrowser>(browser);
			Label label = Find<Label>(browser);
			string url = web != null && web.Url != null ? web.Url.ToString() : label != null ? label.Text
				: new BrowserManager().GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=viewprofilesummary&viewProfile_id=" + summary.ViewProfile_id);
			using (System.Net.WebClient client = new System.Net.WebClient())
				return client.DownloadString(url);
		}

		public override void Dispose()
		{
			errorBoxes.Dispose();
			base.Dispose();
			if (Failure != null)
				throw new Xunit.Sdk.XunitException("A step on a dialog failed: " + Failure);
			Assert.Empty(Errors);
		}
	}
}
