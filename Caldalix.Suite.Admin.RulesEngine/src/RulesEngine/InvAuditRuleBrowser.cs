/*
 * Lists invoice audit rules in a grid whose two read-only columns show each rule's ScriptPath and
 * ExecutionLevelStr, under a check box that switches the module on or off. Toggling the check box
 * enables or disables the grid and button panels together and raises ModuleEnabledChanged. Setting
 * ModuleEnabled in code goes through the same handler whenever the value actually changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;


namespace Caldalix.Suite.Admin.RulesEngine
{
	public class InvAuditRuleBrowser : AdminGridBrowser
	{
        private ZenvitiaDataGridView grid;
        private ZenvitiaCheckBox enabledCheckBox;
        private ZenvitiaDataGridViewTextBoxColumn nameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ExecutionLevelStr;
        private System.ComponentModel.IContainer components;

		public InvAuditRuleBrowser()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			mainCaption = "Invoice Audit Rules";
			AdminGrid = grid;
		}

		#region Writing by Hand

		#region ModuleEnabled

		/// <summary>
		/// Occurs when the <see cref="ModuleEnabled"/> value has been changed.
		/// </summary>
		public event EventHandler ModuleEnabledChanged;

		/// <summary>
		/// Gets or sets whether the invoice audit rules are enabled.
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

		#endregion ModuleEnabled


		#endregion Writing by Hand

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void enabledCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both panels start disabled in InitializeComponent, and the check box starts
			// unchecked, so the panels stay in step with it.
			GridClientPanel.Enabled = enabledCheckBox.Checked;
			ButtonPanel.Enabled = enabledCheckBox.Checked;
			OnModuledEnabledChanged(EventArgs.Empty);
		}

        private void InitializeComponent()
        {
            Caldalix.UI.ZenvitiaPanel enabledPanel;
            Caldalix.UI.HorizRule enabledHorizRule;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.enabledCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
            this.grid = new Caldalix.UI.ZenvitiaDataGridView();
            this.nameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ExecutionLevelStr = new System.Windows.Forms.DataGridViewTextBoxColumn();
            enabledPanel = new Caldalix.UI.ZenvitiaPanel();
            enabledHorizRule = new Caldalix.UI.HorizRule();
            this.GridClientPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            enabledPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Controls.Add(this.grid);
            this.GridClientPanel.Enabled = false;
            this.GridClientPanel.Location = new System.Drawing.Point(4, 36);
            this.GridClientPanel.Size = new System.Drawing.Size(360, 240);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Enabled = false;
            this.ButtonPanel.Location = new System.Drawing.Point(364, 36);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 240);
            // 
            // NewButton
            // 
            this.NewButton.Text = "Import";
            // 
            // HorizRule
            // 
            this.HorizRule.Size = new System.Drawing.Size(68, 2);
            // 
            // horizRule1
            // 
            this.horizRule1.Size = new System.Drawing.Size(65, 2);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(enabledPanel);
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(4);
            this.ContentPanel.Controls.SetChildIndex(enabledPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ButtonPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.GridClientPanel, 0);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Text = "InvAuditRule Rules";
            // 
            // enabledPanel
            // 
            enabledPanel.Controls.Add(enabledHorizRule);
            enabledPanel.Controls.Add(this.enabledCheckBox);
            enabledPanel.Dock = System.Windows.Forms.DockStyle.Top;
            enabledPanel.Location = new System.Drawing.Point(4, 4);
            enabledPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            enabledPanel.Name = "enabledPanel";
            enabledPanel.Size = new System.Drawing.Size(448, 32);
            enabledPanel.TabIndex = 0;
            // 
            // enabledHorizRule
            // 
            enabledHorizRule.Dock = System.Windows.Forms.DockStyle.Top;
            enabledHorizRule.Location = new System.Drawing.Point(0, 24);
            enabledHorizRule.Name = "enabledHorizRule";
            enabledHorizRule.Size = new System.Drawing.Size(448, 2);
            // 
            // enabledCheckBox
            // 
            this.enabledCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.enabledCheckBox.Location = new System.Drawing.Point(0, 0);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.Size = new System.Drawing.Size(448, 24);
            this.enabledCheckBox.TabIndex = 0;
            this.enabledCheckBox.Text = "Enable Invoice Audit Rules";
            this.enabledCheckBox.UseVisualStyleBackColor = true;
            this.enabledCheckBox.CheckedChanged += new System.EventHandler(this.enabledCheckBox_CheckedChanged);
            // 
            // grid
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(246)))), ((int)(((byte)(242)))));
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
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
            this.ExecutionLevelStr});
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(360, 240);
            this.grid.TabIndex = 0;
            // 
            // nameColumn
            // 
            this.nameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.nameColumn.DataPropertyName = "ScriptPath";
            this.nameColumn.HeaderText = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            // 
            // ExecutionLevelStr
            // 
            this.ExecutionLevelStr.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ExecutionLevelStr.DataPropertyName = "ExecutionLevelStr";
            this.ExecutionLevelStr.FillWeight = 72.9927F;
            this.ExecutionLevelStr.HeaderText = "Execution Level";
            this.ExecutionLevelStr.Name = "ExecutionLevelStr";
            this.ExecutionLevelStr.ReadOnly = true;
            // 
            // InvAuditRuleBrowser
            // 
            this.Name = "InvAuditRuleBrowser";
            this.NewButtonCaption = "Import";
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            enabledPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

		protected virtual void OnModuledEnabledChanged(EventArgs e)
		{
			// The null check skips raising the event when no handler is attached.
			if (ModuleEnabledChanged != null)
				ModuleEnabledChanged(this, e);
		}
	}
}
