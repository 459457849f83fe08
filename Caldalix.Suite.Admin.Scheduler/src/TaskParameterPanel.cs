/*
 * Edits one TaskParameter taken from the panel's data. Init shows either a combo box of the
 * parameter's value items or a text box, fills in the prompt, and then masks or reformats the text
 * according to the parameter type. Edits flow back into ParValue: the text box writes on every
 * change, and the combo box writes only when it is validated.
 */
using Caldalix.Suite.Data;
using Caldalix.UI;
using NullableTypes;
using System;
using System.ComponentModel;

namespace Caldalix.Suite.Admin.Scheduler
{
	public class TaskParameterPanel : DataPanel
	{
		private IContainer components = null;

		private ZenvitiaTextBox textParameterValue;

		private ZenvitiaLabel labelParameterPrompt;

		private ZenvitiaComboBox paramItemsComboBox;

		private TaskParameter parameter;

		public TaskParameterPanel()
		{
			this.InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		protected override void Init()
		{
			this.parameter = (TaskParameter)this.data;
			if (this.parameter != null)
			{
				if (this.parameter.IsValuesList.IsTrue)
				{
					int selectedIndex = -1;
					string parValue = (string)this.parameter.ParValue;
					foreach (TaskParameterItem item in this.parameter.ValuesList)
					{
						this.paramItemsComboBox.Items.Add(item);
						// A later item with the same value overrides an earlier one: with items A,
						// B, A and a stored A, index 2 is selected.
						if (item.ValueText.Equals((NullableString)parValue))
						{
							selectedIndex = this.paramItemsComboBox.Items.Count - 1;
						}
					}
					if (selectedIndex >= 0)
					{
						this.paramItemsComboBox.SelectedIndex = selectedIndex;
					}
					this.paramItemsComboBox.Visible = true;
					this.textParameterValue.Visible = false;
					base.Name = this.parameter.Name + "ParameterPanel";
				}
				this.textParameterValue.Enabled = true;
				this.labelParameterPrompt.Text = ((!(this.parameter.Prompt == (NullableString)(string)null).IsTrue) ? this.parameter.Prompt.ToString() : "");
				// For the base URL prompt the box is read-only, and if nothing is stored it keeps
				// whatever text it already had.
				if (SchedulerManager.base_url.Equals(this.labelParameterPrompt.Text))
				{
					this.textParameterValue.Text = ((this.parameter.ParValue != null) ? this.parameter.ParValue.ToString() : this.textParameterValue.Text);
					this.textParameterValue.Enabled = false;
				}
				else
				{
					this.textParameterValue.Text = ((this.parameter.ParValue != null) ? this.parameter.ParValue.ToString() : "");
				}
				if (this.parameter.Type == 7)
				{
					this.textParameterValue.UseSystemPasswordChar = true;
				}
				else if (this.parameter.Type == 3 && this.textParameterValue.Text != null && !this.textParameterValue.Text.Equals(""))
				{
					try
					{
						string text = this.textParameterValue.Text;
						// Setting Text below fires TextChanged, which overwrites ParValue with the
						// reformatted string, so the prior value is captured here and put back
						// afterwards.
						var storedValue = this.parameter.ParValue;
						// Parsing uses the current culture. A value with no time of day shows as the
						// short date, otherwise the time is shown too. The stored value is kept as it
						// was until the user edits the text.
						DateTime dateTime = DateTime.Parse(text);
						this.textParameterValue.Text = dateTime.ToString(dateTime.TimeOfDay == TimeSpan.Zero ? "d" : "G");
						this.parameter.ParValue = storedValue;
					}
					catch (Exception)
					{
						// When parsing fails, the raw stored value is shown instead.
						this.textParameterValue.Text = ((this.parameter.ParValue != null) ? this.parameter.ParValue.ToString() : "");
					}
				}
			}
		}

		private void InitializeComponent()
		{
			this.labelParameterPrompt = new Caldalix.UI.ZenvitiaLabel();
			this.textParameterValue = new Caldalix.UI.ZenvitiaTextBox();
			this.paramItemsComboBox = new Caldalix.UI.ZenvitiaComboBox();
			base.SuspendLayout();
			this.labelParameterPrompt.Location = new System.Drawing.Point(4, 8);
			this.labelParameterPrompt.Name = "labelParameterPrompt";
			this.labelParameterPrompt.Size = new System.Drawing.Size(209, 17);
			this.labelParameterPrompt.TabIndex = 0;
			this.labelParameterPrompt.Text = "Prompt";
			this.textParameterValue.Location = new System.Drawing.Point(217, 5);
			this.textParameterValue.Name = "textParameterValue";
			this.textParameterValue.Size = new System.Drawing.Size(256, 20);
			this.textParameterValue.TabIndex = 2;
			this.textParameterValue.TextChanged += new System.EventHandler(this.textParameterValue_TextChanged);
			this.paramItemsComboBox.DisplayMember = "DisplayText";
			this.paramItemsComboBox.Location = new System.Drawing.Point(217, 5);
			this.paramItemsComboBox.Name = "paramItemsComboBox";
			this.paramItemsComboBox.Size = new System.Drawing.Size(256, 21);
			this.paramItemsComboBox.TabIndex = 18;
			this.paramItemsComboBox.ValueMember = "ValueText";
			this.paramItemsComboBox.Visible = false;
			this.paramItemsComboBox.Validated += new System.EventHandler(this.paramItemsComboBox_Validated);
			base.Controls.Add(this.paramItemsComboBox);
			base.Controls.Add(this.textParameterValue);
			base.Controls.Add(this.labelParameterPrompt);
			base.Name = "TaskParameterPanel";
			base.Padding = new System.Windows.Forms.Padding(4, 0, 4, 0);
			base.Size = new System.Drawing.Size(488, 32);
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private void textParameterValue_TextChanged(object sender, EventArgs e)
		{
			if (this.parameter != null)
			{
				// This also runs for each Text assignment inside Init, because parameter is set
				// before those assignments.
				this.parameter.ParValue = ((System.Windows.Forms.TextBox)sender).Text;
			}
		}

		private void paramItemsComboBox_Validated(object sender, EventArgs e)
		{
			TaskParameterItem selectedItem = ((System.Windows.Forms.ComboBox)sender).SelectedItem as TaskParameterItem;
			if (this.parameter != null && selectedItem != null)
			{
				// Runs only after the combo box passes validation; with no selected item, ParValue
				// is left unchanged.
				this.parameter.ParValue = selectedItem.ValueText.ToString();
			}
		}

		public void SetTextParameterValue(string e)
		{
			this.textParameterValue.Text = e.Normalize();
		}
	}
}
