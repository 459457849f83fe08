using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Caldalix.Tests
{
	/// <summary>
	/// Plays the user at the dialogs the code under test opens: while a modal loop runs, a timer
	/// hands each visible form to the test's step until the step returns true for it.
	/// </summary>
	internal sealed class DialogDriver : IDisposable
	{
		private readonly Timer timer = new Timer();
		private readonly Func<Form, bool> step;
		private readonly List<Form> done = new List<Form>();
		private bool busy;

		public DialogDriver(Func<Form, bool> step)
		{
			this.step = step;
			timer.Interval = 100;
			timer.Tick += Tick;
			timer.Start();
		}

		private void Tick(object sender, EventArgs e)
		{
			if (busy)
				return;
			busy = true;
			try
			{
				foreach (Form form in new List<Form>(OpenForms()))
					if (form.Visible && !done.Contains(form) && step(form))
						done.Add(form);
			}
			finally
			{
				busy = false;
			}
		}

		private static IEnumerable<Form> OpenForms()
		{
			foreach (Form form in Application.OpenForms)
				yield return form;
		}

		public static Control Find(Form form, string name)
		{
			Control[] found = form.Controls.Find(name, true);
			return found.Length > 0 ? found[0] : null;
		}

		/// <summary>The form's caption, its controls' texts and its own string fields (a message box draws its text).</summary>
		public static string TextOf(Form form)
		{
			StringBuilder text = new StringBuilder(form.Text);
			AppendControls(form, text);
			for (Type type = form.GetType(); type != null && type != typeof(object); type = type.BaseType)
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
					if (field.FieldType == typeof(string))
						text.Append('\n').Append((string)field.GetValue(form));
			return text.ToString();
		}

		private static void AppendControls(Control parent, StringBuilder text)
		{
			foreach (Control c in parent.Controls)
			{
				text.Append('\n').Append(c.Text);
				AppendControls(c, text);
			}
		}

		public void Dispose()
		{
			timer.Stop();
			timer.Dispose();
		}
	}
}
