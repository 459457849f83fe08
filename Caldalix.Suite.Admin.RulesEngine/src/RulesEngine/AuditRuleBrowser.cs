/*
 * Shows validation rule profiles in a read-only grid below two checkboxes: one switches the whole
 * module on and off, the other switches detailed logging. Checking the module box enables the grid
 * and button panels, which start disabled, and raises ModuleEnabledChanged. The logging box only
 * raises ProfilingEnabledChanged, so the owner acts on either change. Each row is styled just
 * before it is painted, using the profile at the same index in Data: red for a missing script,
 * strikeout for a disabled rule.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Caldalix.UI;
using Caldalix.Suite;
using NullableTypes;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin.SystemSettings;

namespace Caldalix.Suite.Admin.RulesEngine
{
	/// <summary>
	/// Defines the user interface for listing validation rules.
	/// </summary>
	public class AuditRuleBrowser : AdminGridBrowser
	{
		public event EventHandler ModuleEnabledChanged;
		public event EventHandler ProfilingEnabledChanged;
		#region Properties

		/// <summary>
		/// Setting this changes the checkbox, so a real change runs enabledCheckBox_CheckedChanged:
		/// the panels toggle and ModuleEnabledChanged is raised, just as for a user click.
		/// </summary>
		public bool ModuleEnabled
		{
			get
			{
				return enabledCheckBox.Checked;
			}
			set
			{
				enabledCheckBox.Checked = value;
			}
		}

		public bool ProfilingEnabled
		{
			get
			{
				return ProfilingCheckbox.Checked;
			}
			set
			{
				ProfilingCheckbox.Checked = value;
			}
		}


		#endregion

		#region Constructor, Dispose and accessors
		/// <summary>
		/// Creates a new listing screen for validation rules.
		/// </summary>
		public AuditRuleBrowser()
		{
			InitializeComponent();
			mainCaption = "Validation Rules";
			// AdminGrid can only be assigned after InitializeComponent, because before that call
			// the grid field is still null.
			AdminGrid = this.grid;
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
				components.Dispose();

			base.Dispose(disposing);
		}

		private void enabledCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			this.GridClientPanel.Enabled = enabledCheckBox.Checked;
			this.ButtonPanel.Enabled = enabledCheckBox.Checked;
			OnModuledEnabledChanged(EventArgs.Empty);
		}

		

		private ZenvitiaDataGridView grid;
		private ZenvitiaDataGridViewTextBoxColumn nameColumn;
		private ZenvitiaDataGridViewTextBoxColumn programName;
		private ZenvitiaDataGridViewTextBoxColumn tableNameColumn;
		private ZenvitiaDataGridViewTextBoxColumn descriptionColumn;
		private ZenvitiaCheckBox enabledCheckBox;
		private ZenvitiaCheckBox ProfilingCheckbox;
		private System.ComponentModel.IContainer components;

		#region Designer codes
		private void InitializeComponent()
		{
			this.ProfilingCheckbox = new Caldalix.UI.ZenvitiaCheckBox();
			this.enabledCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
			this.grid = new Caldalix.UI.ZenvitiaDataGridView();
			this.nameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.programName = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.tableNameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.descriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			Caldalix.UI.ZenvitiaPanel enabledPanel = new Caldalix.UI.ZenvitiaPanel();
			Caldalix.UI.HorizRule enabledHorizRule = new Caldalix.UI.HorizRule();

			this.GridClientPanel.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			enabledPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
	
			this.GridClientPanel.Controls.Add(this.grid);
			this.GridClientPanel.Enabled = false;
			this.GridClientPanel.Location = new System.Drawing.Point(4, 36);
			this.GridClientPanel.Size = new System.Drawing.Size(364, 240);

			this.ButtonPanel.Enabled = false;
			this.ButtonPanel.Location = new System.Drawing.Point(368, 36);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 240);

			this.NewButton.Text = "Import";

			this.HorizRule.Size = new System.Drawing.Size(68, 2);

			this.horizRule1.Size = new System.Drawing.Size(65, 2);

			this.ContentPanel.Controls.Add(enabledPanel);
			this.ContentPanel.Padding = new System.Windows.Forms.Padding(4);
			this.ContentPanel.Size = new System.Drawing.Size(460, 280);
			this.ContentPanel.Controls.SetChildIndex(enabledPanel, 0);
			this.ContentPanel.Controls.SetChildIndex(this.ButtonPanel, 0);
			this.ContentPanel.Controls.SetChildIndex(this.GridClientPanel, 0);

			this.NoDataLabel.Size = new System.Drawing.Size(460, 40);

			this.HeaderPanel.Size = new System.Drawing.Size(460, 8);

			this.MainPanel.Size = new System.Drawing.Size(460, 368);

			this.TopPanel.Size = new System.Drawing.Size(460, 48);

			this.HeaderLabel.Size = new System.Drawing.Size(452, 16);
			this.HeaderLabel.Text = "Audit Rules";
			// 
			// enabledPanel
			// 
			enabledPanel.Controls.Add(this.ProfilingCheckbox);
			enabledPanel.Controls.Add(enabledHorizRule);
			enabledPanel.Controls.Add(this.enabledCheckBox);
			enabledPanel.Dock = System.Windows.Forms.DockStyle.Top;
			enabledPanel.Location = new System.Drawing.Point(4, 4);
			enabledPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			enabledPanel.Name = "enabledPanel";
			enabledPanel.Size = new System.Drawing.Size(452, 32);
			enabledPanel.TabIndex = 0;
			// 
			// ProfilingCheckbox
			// 
			this.ProfilingCheckbox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.ProfilingCheckbox.AutoSize = true;
			this.ProfilingCheckbox.Location = new System.Drawing.Point(310, 4);
			this.ProfilingCheckbox.Name = "ProfilingCheckbox";
			this.ProfilingCheckbox.Size = new System.Drawing.Size(136, 17);
			this.ProfilingCheckbox.TabIndex = 1;
			this.ProfilingCheckbox.Text = "Enable detailed logging";
			this.ProfilingCheckbox.UseVisualStyleBackColor = true;
			this.ProfilingCheckbox.CheckedChanged += new System.EventHandler(this.ProfilingCheckbox_CheckedChanged);
			// 
			// enabledHorizRule
			// 
			enabledHorizRule.Dock = System.Windows.Forms.DockStyle.Top;
			enabledHorizRule.Location = new System.Drawing.Point(0, 24);
			enabledHorizRule.Name = "enabledHorizRule";
			enabledHorizRule.Size = new System.Drawing.Size(452, 2);
			// 
			// enabledCheckBox
			// 
			this.enabledCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.enabledCheckBox.Location = new System.Drawing.Point(0, 0);
			this.enabledCheckBox.Name = "enabledCheckBox";
			this.enabledCheckBox.Size = new System.Drawing.Size(452, 24);
			this.enabledCheckBox.TabIndex = 0;
			this.enabledCheckBox.Text = "Enable Validation Rules";
			this.enabledCheckBox.UseVisualStyleBackColor = true;
			this.enabledCheckBox.CheckedChanged += new System.EventHandler(this.enabledCheckBox_CheckedChanged);
			// 
			// grid
			// 
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			dataGridViewCellStyle1.BackColor = Color.FromArgb(245, 246, 242);
			this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.programName,
            this.tableNameColumn,
						this.descriptionColumn});
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(364, 240);
			this.grid.TabIndex = 0;
			this.grid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.grid_RowPrePaint);
			// 
			// nameColumn
			// 
			this.nameColumn.DataPropertyName = "Name";
			this.nameColumn.HeaderText = "Name";
			this.nameColumn.Name = "nameColumn";
			this.nameColumn.ReadOnly = true;
			this.nameColumn.Width = 60;
			// 
			// programName
			// 
			this.programName.DataPropertyName = "ProgramName";
			this.programName.HeaderText = "Program";
			this.programName.Name = "programName";
			this.programName.ReadOnly = true;
			this.programName.Width = 71;

			this.tableNameColumn.DataPropertyName = "TableName";
			this.tableNameColumn.HeaderText = "Table";
			this.tableNameColumn.Name = "tableNameColumn";
			this.tableNameColumn.ReadOnly = true;
			this.tableNameColumn.Width = 59;
			// 
			// descriptionColumn
			// 
			this.descriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.descriptionColumn.DataPropertyName = "Description";
			this.descriptionColumn.HeaderText = "Description";
			this.descriptionColumn.Name = "descriptionColumn";
			this.descriptionColumn.ReadOnly = true;

			// 
			// AuditRuleBrowser
			// 
			this.Name = "AuditRuleBrowser";
			this.NewButtonCaption = "Import";
			this.Size = new System.Drawing.Size(460, 376);

			this.GridClientPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			enabledPanel.ResumeLayout(false);
			enabledPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Locks only the checkbox against user clicks; the ModuleEnabled setter can still change
		/// it and still raises the event.
		/// </summary>
		public void SetDisallowAvailibilityToggling()
		{
			enabledCheckBox.Enabled = false;
		}

		public void SetDisallowProfilingToggling()
		{
			ProfilingCheckbox.Enabled = false;
		}

		protected virtual void OnModuledEnabledChanged(EventArgs e)
		{
			if (ModuleEnabledChanged != null)
				ModuleEnabledChanged(this, e);
		}

		protected virtual void OnProfilingEnabledChanged(EventArgs e)
		{
			if (ProfilingEnabledChanged != null)
				ProfilingEnabledChanged(this, e);
		}

		/// <summary>
		/// Looks up Data by the grid's row index, which relies on Data and the grid rows being in
		/// the same order.
		/// </summary>
		private void grid_RowPrePaint(object sender, System.Windows.Forms.DataGridViewRowPrePaintEventArgs e)
		{
			// Show the row in red if the script for the rule is missing
			AuditRuleProfile aProfile = (AuditRuleProfile)Data[e.RowIndex];
			if (aProfile.MissingScript.IsTrue)
			{
				// if the script is missing, scream at the user to fix this
				grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
				for (int i = 0; i < grid.Rows[e.RowIndex].Cells.Count; i++)
				{
					grid.Rows[e.RowIndex].Cells[i].ToolTipText = "Error: The system is unable to locate the script associated with this record.";
				}
			}

			// A rule that is both missing its script and disabled gets the red background and the
			// strikeout. This block runs second, so its tooltip replaces the missing-script one.
			if (aProfile.isRuleDisabled())
			{
				grid.Rows[e.RowIndex].DefaultCellStyle.Font = strikeoutFont;
				for (int i = 0; i < grid.Rows[e.RowIndex].Cells.Count; i++)
				{
					grid.Rows[e.RowIndex].Cells[i].ToolTipText = "This rule is currently disabled.";
				}
			}
		}

		private void ProfilingCheckbox_CheckedChanged(object sender, EventArgs e)
		{
			OnProfilingEnabledChanged(EventArgs.Empty);
		}
	}
}
