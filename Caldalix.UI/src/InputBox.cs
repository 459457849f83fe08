using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Caldalix.UI
{
	/// <summary>
	/// A modal dialog that asks the user for one value. The value goes in and comes back by ref,
	/// and is changed only when the dialog ends with OK.
	/// </summary>
	public class InputBox : ZenvitiaForm
	{
		private readonly ZenvitiaLabel promptLabel = new ZenvitiaLabel();
		private readonly ZenvitiaTextBox valueText = new ZenvitiaTextBox();
		private readonly ZenvitiaButton okButton = new ZenvitiaButton();
		private readonly ZenvitiaButton cancelButton = new ZenvitiaButton();
		private EventHandler<PropertyChangingEventArgs> validator;

		private InputBox(string title, string prompt, string value)
		{
			this.Text = title;
			this.ClientSize = new Size(360, 130);
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;

			promptLabel.Text = prompt;
			promptLabel.SetBounds(12, 12, 320, 20);
			valueText.Text = value;
			valueText.SetBounds(12, 36, 320, 20);
			valueText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			okButton.Text = "OK";
			okButton.SetBounds(180, 68, 72, 23);
			okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			okButton.Click += new EventHandler(okButton_Click);
			cancelButton.Text = "Cancel";
			cancelButton.DialogResult = DialogResult.Cancel;
			cancelButton.SetBounds(260, 68, 72, 23);
			cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

			this.BackPanel.Controls.AddRange(new Control[] { promptLabel, valueText, okButton, cancelButton });
			this.AcceptButton = okButton;
			this.CancelButton = cancelButton;
		}

		public static DialogResult Prompt(string title, string prompt, ref string value)
		{
			return Prompt(title, prompt, ref value, null);
		}

		/// <summary>
		/// The validator sees each value the user confirms; when it cancels, its message is shown
		/// and the dialog stays open.
		/// </summary>
		public static DialogResult Prompt(string title, string prompt, ref string value,
			EventHandler<PropertyChangingEventArgs> validator)
		{
			return Show(title, prompt, ref value, validator, false);
		}

		/// <summary>
		/// As Prompt, with the typed characters hidden.
		/// </summary>
		public static DialogResult PromptForPassword(string title, string prompt, ref string value)
		{
			return Show(title, prompt, ref value, null, true);
		}

		/// <summary>
		/// Asks for a whole number of zero or more.
		/// </summary>
		public static DialogResult PromptForZeroOrGreaterInt32(string title, string prompt, ref int value)
		{
			string text = value.ToString(CultureInfo.CurrentCulture);
			DialogResult result = Show(title, prompt, ref text, new EventHandler<PropertyChangingEventArgs>(ValidateZeroOrGreaterInt32), false);
			if (result == DialogResult.OK)
			{
				value = int.Parse(text, NumberStyles.Integer, CultureInfo.CurrentCulture);
			}
			return result;
		}

		private static DialogResult Show(string title, string prompt, ref string value,
			EventHandler<PropertyChangingEventArgs> validator, bool password)
		{
			using (InputBox inputBox = new InputBox(title, prompt, value))
			{
				inputBox.validator = validator;
				if (password)
				{
					inputBox.valueText.UseSystemPasswordChar = true;
				}

				DialogResult result = inputBox.ShowDialog();
				if (result == DialogResult.OK)
				{
					value = inputBox.valueText.Text;
				}
				return result;
			}
		}

		private static void ValidateZeroOrGreaterInt32(object sender, PropertyChangingEventArgs e)
		{
			int number;
			if (!int.TryParse((string)e.Value, NumberStyles.Integer, CultureInfo.CurrentCulture, out number) || number < 0)
			{
				e.Cancel = true;
				e.Message = "Please enter a whole number of zero or more.";
			}
		}

		/// <summary>
		/// Closes with OK only when the validator, if any, lets the value through.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			if (validator != null)
			{
				PropertyChangingEventArgs args = new PropertyChangingEventArgs(valueText.Text);
				validator(this, args);
				if (args.Cancel)
				{
					ZenvitiaMessageBox.ShowDialog(args.Message, this.Text);
					valueText.Focus();
					return;
				}
			}

			this.DialogResult = DialogResult.OK;
		}
	}
}
