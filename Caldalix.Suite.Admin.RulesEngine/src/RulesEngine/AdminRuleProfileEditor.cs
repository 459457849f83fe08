/*
 * Lays out the shared rule profile editor as an eight-row, two-column table docked at the top of
 * the inherited ClientPanel, with captions in the first column and values in the second. The
 * parameters panel shows a no-parameters message until a subclass fills it. The controls are
 * protected so that subclasses can bind and read them, and getRuleDisableCheckBox exposes the
 * disabled flag.
 */
using System;
using System.Windows.Forms;

using Caldalix.UI;

namespace Caldalix.Suite.Admin.RulesEngine
{
	/// <summary>
	/// Common editor of the rule profiles (alert, validation rule and workflow profiles): name,
	/// description, program, table, type, version, the disabled flag and the parameters panel.
	/// Subclasses bind the profile and fill ParamsPanel; the disabled check box starts unchecked
	/// and disabled until a subclass enables it.
	/// </summary>
	public class AdminRuleProfileEditor : AdminEditor
	{
		protected Caldalix.UI.ZenvitiaFieldLabel LabelName;
		protected Caldalix.UI.ZenvitiaTextBox TextBoxNameValue;
		protected Caldalix.UI.ZenvitiaFieldLabel LabelDescription;
		protected Caldalix.UI.ZenvitiaTextBox TextBoxDescriptionValue;
		protected Caldalix.UI.ZenvitiaFieldLabel LabelProgram;
		protected Caldalix.UI.ZenvitiaDataLabel LabelProgramValue;
		protected Caldalix.UI.ZenvitiaFieldLabel LabelTable;
		protected Caldalix.UI.ZenvitiaDataLabel LabelTableValue;
		protected Caldalix.UI.ZenvitiaFieldLabel TypeLabel;
		protected Caldalix.UI.ZenvitiaDataLabel TypeValueLabel;
		protected Caldalix.UI.ZenvitiaFieldLabel VersionLabel;
		protected Caldalix.UI.ZenvitiaDataLabel VersionValueLabel;
		protected Caldalix.UI.ZenvitiaFieldLabel LabelDisabled;
		protected Caldalix.UI.ZenvitiaCheckBox RuleDisableCheckbox;
		protected Caldalix.UI.ZenvitiaFieldLabel LabelParameters;
		protected Caldalix.UI.ZenvitiaPanel ParamsPanel;
		protected Caldalix.UI.ZenvitiaDataLabel NoParamsLabel;

		public AdminRuleProfileEditor()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The state of the disabled check box, read by the managers when they save a profile.
		/// </summary>
		public bool getRuleDisableCheckBox()
		{
			// Returns the checked state even while the box is disabled, so the unchecked default
			// reads as false.
			return RuleDisableCheckbox.Checked;
		}

		/// <summary>
		/// Layout is suspended on ClientPanel, the table, ParamsPanel and the editor before any
		/// control is added, and is resumed at the end, so the auto-sized table is laid out only
		/// after all eight rows are in place.
		/// </summary>
		private void InitializeComponent()
		{
			this.LabelName = new Caldalix.UI.ZenvitiaFieldLabel();
			this.TextBoxNameValue = new Caldalix.UI.ZenvitiaTextBox();
			this.LabelDescription = new Caldalix.UI.ZenvitiaFieldLabel();
			this.TextBoxDescriptionValue = new Caldalix.UI.ZenvitiaTextBox();
			this.LabelProgram = new Caldalix.UI.ZenvitiaFieldLabel();
			this.LabelProgramValue = new Caldalix.UI.ZenvitiaDataLabel();
			this.LabelTable = new Caldalix.UI.ZenvitiaFieldLabel();
			this.LabelTableValue = new Caldalix.UI.ZenvitiaDataLabel();
			this.TypeLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.TypeValueLabel = new Caldalix.UI.ZenvitiaDataLabel();
			this.VersionLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.VersionValueLabel = new Caldalix.UI.ZenvitiaDataLabel();
			this.LabelDisabled = new Caldalix.UI.ZenvitiaFieldLabel();
			this.RuleDisableCheckbox = new Caldalix.UI.ZenvitiaCheckBox();
			this.LabelParameters = new Caldalix.UI.ZenvitiaFieldLabel();
			this.ParamsPanel = new Caldalix.UI.ZenvitiaPanel();
			this.NoParamsLabel = new Caldalix.UI.ZenvitiaDataLabel();
			Caldalix.UI.ZenvitiaTableLayoutPanel table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			System.Windows.Forms.FlowLayoutPanel tableCell = new System.Windows.Forms.FlowLayoutPanel();
			this.ClientPanel.SuspendLayout();
			table.SuspendLayout();
			this.ParamsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(table);
			// 
			// table
			// 
			table.AutoSize = true;
			table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			table.Controls.Add(this.LabelName, 0, 0);
			table.Controls.Add(this.TextBoxNameValue, 1, 0);
			table.Controls.Add(this.LabelDescription, 0, 1);
			table.Controls.Add(this.TextBoxDescriptionValue, 1, 1);
			table.Controls.Add(this.LabelProgram, 0, 2);
			table.Controls.Add(this.LabelProgramValue, 1, 2);
			table.Controls.Add(this.LabelTable, 0, 3);
			table.Controls.Add(tableCell, 1, 3);
			table.Controls.Add(this.TypeLabel, 0, 4);
			table.Controls.Add(this.TypeValueLabel, 1, 4);
			table.Controls.Add(this.VersionLabel, 0, 5);
			table.Controls.Add(this.VersionValueLabel, 1, 5);
			table.Controls.Add(this.LabelDisabled, 0, 6);
			table.Controls.Add(this.RuleDisableCheckbox, 1, 6);
			table.Controls.Add(this.LabelParameters, 0, 7);
			table.Controls.Add(this.ParamsPanel, 1, 7);
			table.Dock = System.Windows.Forms.DockStyle.Top;
			table.Name = "table";
			table.RowCount = 8;
			for (int i = 0; i < 8; i++)
				table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.TabIndex = 0;
			// 
			// LabelName
			// 
			this.LabelName.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelName.Name = "LabelName";
			this.LabelName.Size = new System.Drawing.Size(104, 32);
			this.LabelName.Text = "Name:";
			// 
			// TextBoxNameValue
			// 
			this.TextBoxNameValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.TextBoxNameValue.Name = "TextBoxNameValue";
			this.TextBoxNameValue.TabIndex = 1;
			// 
			// LabelDescription
			// 
			this.LabelDescription.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelDescription.Name = "LabelDescription";
			this.LabelDescription.Size = new System.Drawing.Size(104, 79);
			this.LabelDescription.Text = "Description:";
			this.LabelDescription.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// TextBoxDescriptionValue
			// 
			this.TextBoxDescriptionValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.TextBoxDescriptionValue.Multiline = true;
			this.TextBoxDescriptionValue.Name = "TextBoxDescriptionValue";
			this.TextBoxDescriptionValue.TabIndex = 2;
			// 
			// LabelProgram
			// 
			this.LabelProgram.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelProgram.Name = "LabelProgram";
			this.LabelProgram.Size = new System.Drawing.Size(104, 32);
			this.LabelProgram.Text = "Program:";
			// 
			// LabelProgramValue
			// 
			this.LabelProgramValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.LabelProgramValue.Name = "LabelProgramValue";
			// 
			// LabelTable
			// 
			this.LabelTable.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelTable.Name = "LabelTable";
			this.LabelTable.Size = new System.Drawing.Size(104, 32);
			this.LabelTable.Text = "Table:";
			// 
			// tableCell: the editors put a box in LabelTableValue's place by its Location and Parent;
			// in this panel the box takes the hidden label's place, whatever Location they give it
			// 
			tableCell.Controls.Add(this.LabelTableValue);
			tableCell.Size = new System.Drawing.Size(280, 32);
			// 
			// LabelTableValue
			// 
			this.LabelTableValue.Size = new System.Drawing.Size(271, 32);
			this.LabelTableValue.Name = "LabelTableValue";
			// 
			// TypeLabel
			// 
			this.TypeLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.TypeLabel.Name = "TypeLabel";
			this.TypeLabel.Size = new System.Drawing.Size(104, 32);
			this.TypeLabel.Text = "Type:";
			// 
			// TypeValueLabel
			// 
			this.TypeValueLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TypeValueLabel.Name = "TypeValueLabel";
			// 
			// VersionLabel
			// 
			this.VersionLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.VersionLabel.Name = "VersionLabel";
			this.VersionLabel.Size = new System.Drawing.Size(104, 32);
			this.VersionLabel.Text = "Version:";
			// 
			// VersionValueLabel
			// 
			this.VersionValueLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.VersionValueLabel.Name = "VersionValueLabel";
			// 
			// LabelDisabled
			// 
			this.LabelDisabled.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelDisabled.Enabled = false;
			this.LabelDisabled.Name = "LabelDisabled";
			this.LabelDisabled.Size = new System.Drawing.Size(104, 32);
			this.LabelDisabled.Text = "Disabled:";
			// 
			// RuleDisableCheckbox
			// 
			this.RuleDisableCheckbox.Enabled = false;
			this.RuleDisableCheckbox.Name = "RuleDisableCheckbox";
			this.RuleDisableCheckbox.TabIndex = 3;
			// 
			// LabelParameters
			// 
			this.LabelParameters.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelParameters.Name = "LabelParameters";
			this.LabelParameters.Size = new System.Drawing.Size(104, 101);
			this.LabelParameters.Text = "Parameters:";
			this.LabelParameters.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// ParamsPanel
			// 
			this.ParamsPanel.Controls.Add(this.NoParamsLabel);
			this.ParamsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ParamsPanel.Name = "ParamsPanel";
			this.ParamsPanel.Size = new System.Drawing.Size(271, 101);
			this.ParamsPanel.TabIndex = 4;
			// 
			// NoParamsLabel
			// 
			this.NoParamsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NoParamsLabel.Name = "NoParamsLabel";
			this.NoParamsLabel.Text = "There are no parameters required for this profile.";
			this.NoParamsLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// AdminRuleProfileEditor
			// 
			this.Name = "AdminRuleProfileEditor";
			this.ParamsPanel.ResumeLayout(false);
			table.ResumeLayout(false);
			table.PerformLayout();
			this.ClientPanel.ResumeLayout(false);
			this.ClientPanel.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
