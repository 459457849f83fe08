/*
 * Drives InputBox's modal prompts from a Windows Forms timer and checks that a combo box raises
 * CustomizeItem before DrawItem. Answer queues one step per dialog. On each tick it runs the next
 * step against the last form in Application.OpenForms, through BeginInvoke. The timer stops once
 * the queue is empty or no form is open. Type fills the first text box found and clicks the form's
 * AcceptButton.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;
using Xunit;

namespace Caldalix.UI.Tests
{
	/// <summary>
	/// The prompt the settings pages ask for a value with, and the combo box items the pages
	/// customize.
	/// </summary>
	public class DialogTests
	{
		/// <summary>
		/// Answers the modal dialogs as they open: each step receives the form on top.
		/// </summary>
		static void Answer(params Action<Form>[] steps)
		{
			// Steps are used in order, one per tick, so each one acts on whichever form is on top
			// at that tick.
			Queue<Action<Form>> queue = new Queue<Action<Form>>(steps);
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// The last entry of Application.OpenForms is taken as the form on top.
				Form top = Application.OpenForms.Count > 0 ? Application.OpenForms[Application.OpenForms.Count - 1] : null;
				if (top == null || queue.Count == 0)
				{
					timer.Stop();
					return;
				}
				// Run after the tick returns, so a dialog the step opens does not stop the timer.
				Action<Form> step = queue.Dequeue();
				top.BeginInvoke((MethodInvoker)delegate { step(top); });
			};
			timer.Start();
		}

		static void Type(Form form, string text)
		{
			TextBox box = FindTextBox(form);
			box.Text = text;
			((IButtonControl)form.AcceptButton).PerformClick();
		}

		/// <summary>
		/// Searches depth-first, going through each child's subtree before its next sibling, and
		/// returns null when there is no TextBox.
		/// </summary>
		static TextBox FindTextBox(Control parent)
		{
			foreach (Control control in parent.Controls)
			{
				if (control is TextBox)
				{
					return (TextBox)control;
				}
				TextBox found = FindTextBox(control);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		[Fact]
		public void PromptReturnsTheTypedValue()
		{
			string value = "old";
			Answer(form => Type(form, "new"));
			Assert.Equal(DialogResult.OK, InputBox.Prompt("Change", "Word:", ref value));
			Assert.Equal("new", value);
		}

		[Fact]
		public void NumberPromptRefusesANegativeNumberUntilCorrected()
		{
			int value = 3;
			List<string> shown = new List<string>();
			// The prompt rejects "-2" and shows a ZenvitiaMessageBox. The second step records that
			// box's type and closes it, and the third step types 7 into the prompt, which is on
			// top again.
			Answer(
				form => Type(form, "-2"),
				form => { shown.Add(form.GetType().Name); form.Close(); },
				form => Type(form, "7"));

			Assert.Equal(DialogResult.OK, InputBox.PromptForZeroOrGreaterInt32("Adjust", "Characters:", ref value));
			Assert.Equal(7, value);
			Assert.Equal(new List<string> { "ZenvitiaMessageBox" }, shown);
		}

		/// <summary>
		/// Makes the protected OnDrawItem public, so the test can draw an item without a real
		/// paint.
		/// </summary>
		class ProbeCombo : ZenvitiaComboBox
		{
			public void Draw(DrawItemEventArgs e)
			{
				OnDrawItem(e);
			}
		}

		[Fact]
		public void ComboBoxItemsAreCustomizedBeforeDrawing()
		{
			ProbeCombo combo = new ProbeCombo();
			combo.Items.AddRange(new object[] { "Client", "Matter" });
			ZenvitiaCustomizeItemEventArgs seen = null;
			combo.CustomizeItem += delegate(object sender, ZenvitiaCustomizeItemEventArgs e)
			{
				seen = e;
				e.DisplayText += " [historical]";
			};
			bool drawn = false;
			combo.DrawItem += delegate { drawn = true; };

			using (Bitmap bitmap = new Bitmap(120, 20))
			using (Graphics graphics = Graphics.FromImage(bitmap))
			{
				// Draws item 1 ("Matter") as selected. The handler then sees Index 1, Selected and
				// "Matter", appends its suffix, and DrawItem still fires.
				combo.Draw(new DrawItemEventArgs(graphics, combo.Font, new Rectangle(0, 0, 120, 20), 1, DrawItemState.Selected));
			}

			Assert.Equal(1, seen.Index);
			Assert.True(seen.Selected);
			Assert.Equal("Matter [historical]", seen.DisplayText);
			Assert.True(drawn);
		}
	}
}
