/*
 * Shows workflow profiles in a read-only four-column grid bound to the base browser's Data, with a
 * top panel holding two checkboxes. The "Enable Workflow Rules" checkbox turns the grid and button
 * panels on and off and raises ModuleEnabledChanged. The logging checkbox only raises
 * ProfilingEnabledChanged and leaves the host to act on it. Before each row paints, its profile is
 * read from Data so rows with a missing script turn red and disabled rules are struck out. The
 * base New and Configure buttons are relabeled Import and Order, and the host can hide or lock
 * controls through the SetDisallow methods.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using NullableTypes;

namespace Caldalix.Suite.Admin.RulesEngine
{
    /// <summary>
    /// Grid of workflow profiles. The grid and button panels start disabled and are usable only
    /// while the "Enable Workflow Rules" box is checked.
    /// </summary>
    public class WorkflowBrowser : AdminGridBrowser
    {
        private Caldalix.UI.ZenvitiaDataGridView grid;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn nameColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn programNameColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn tableNameColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn descriptionColumn;

        private Caldalix.UI.ZenvitiaCheckBox enabledCheckBox;
        private Caldalix.UI.ZenvitiaCheckBox ProfilingCheckbox;
        private System.ComponentModel.IContainer components = null;

        public WorkflowBrowser()
        {
            // This must run first, because grid is only created inside InitializeComponent and
            // would still be null when handed to the base class.
            InitializeComponent();

            this.mainCaption = "Workflow";
            // Gives this screen's grid to the base class as its admin grid.
            this.AdminGrid = grid;
        }


        public event EventHandler ModuleEnabledChanged;
        /// <summary>
        /// Raised on every change to ProfilingCheckbox, whether the user clicks it or the
        /// ProfilingEnabled setter changes it.
        /// </summary>
        public event EventHandler ProfilingEnabledChanged;

        /// <summary>
        /// Assigning a different value runs enabledCheckBox_CheckedChanged, which also switches the
        /// panels and raises ModuleEnabledChanged.
        /// </summary>
        public bool ModuleEnabled
        {
            get { return enabledCheckBox.Checked; }
            set { enabledCheckBox.Checked = value; }
        }

        public bool ProfilingEnabled
        {
            get { return ProfilingCheckbox.Checked; }
            // Unlike ModuleEnabled, changing this does not switch any panels. It only leads to
            // ProfilingEnabledChanged through the checkbox handler.
            set { ProfilingCheckbox.Checked = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The panels start disabled in InitializeComponent, so this handler is what makes them
        /// usable. It keeps both panels in step with the checkbox.
        /// </summary>
        private void enabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            GridClientPanel.Enabled = enabledCheckBox.Checked;
            ButtonPanel.Enabled = enabledCheckBox.Checked;

            // The event is raised after both panels are switched, so subscribers already see the
            // new enabled state.
            OnModuledEnabledChanged(EventArgs.Empty);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Besides adding the grid and columns, this relabels base-class buttons and inserts
        /// enabledPanel at the top of ContentPanel. It also disables GridClientPanel and
        /// ButtonPanel, so the screen starts unusable until enabledCheckBox is checked.
        /// </summary>
        private void InitializeComponent()
        {
            Caldalix.UI.ZenvitiaPanel enabledPanel;
            Caldalix.UI.HorizRule enabledHorizRule;

            this.ProfilingCheckbox = new Caldalix.UI.ZenvitiaCheckBox();
            this.enabledCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
            this.grid = new Caldalix.UI.ZenvitiaDataGridView();
            this.nameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.programNameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.tableNameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.descriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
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

            // *** Base class mods
            //
            this.GridClientPanel.Controls.Add(this.grid);
            this.GridClientPanel.Enabled = false;
            this.GridClientPanel.Location = new System.Drawing.Point(4, 36);
            this.GridClientPanel.Size = new System.Drawing.Size(360, 216);
            this.ButtonPanel.Enabled = false;
            this.ButtonPanel.Location = new System.Drawing.Point(364, 36);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 216);
            this.NewButton.Text = "Import";
            base.HorizRule.Size = new System.Drawing.Size(68, 2);
            base.horizRule1.Size = new System.Drawing.Size(65, 2);
            this.ConfigureButton.Text = "Order";
            this.ConfigureButton.Visible = true;
            this.ConfigureButton.Click += new EventHandler(ConfigureButton_Click);

            this.ContentPanel.Controls.Add(enabledPanel);
            this.ContentPanel.Padding = new System.Windows.Forms.Padding(4);
            this.ContentPanel.Controls.SetChildIndex(enabledPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ButtonPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.GridClientPanel, 0);

            this.HeaderLabel.Text = "Workflow Rules";

            // enabledpanel
            // 
            enabledPanel.Controls.Add(this.ProfilingCheckbox);
            enabledPanel.Controls.Add(enabledHorizRule);
            enabledPanel.Controls.Add(this.enabledCheckBox);
            enabledPanel.Dock = DockStyle.Top;
            enabledPanel.Location = new System.Drawing.Point(4, 4);
            enabledPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            enabledPanel.Name = "enabledPanel";
            enabledPanel.Size = new System.Drawing.Size(448, 32);
            enabledPanel.TabIndex = 0;

            // ProfilingCheckbox
            // 
            this.ProfilingCheckbox.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right)); 
            this.ProfilingCheckbox.AutoSize = true;
            this.ProfilingCheckbox.Location = new System.Drawing.Point(311, 3);
            this.ProfilingCheckbox.Name = "ProfilingCheckbox";
            this.ProfilingCheckbox.Size = new System.Drawing.Size(136, 17);
            this.ProfilingCheckbox.TabIndex = 2;
            this.ProfilingCheckbox.Text = "Enable detailed logging";
            this.ProfilingCheckbox.UseVisualStyleBackColor = true;
            this.ProfilingCheckbox.CheckedChanged += new EventHandler(ProfilingCheckbox_CheckedChanged);

            // enabledHorizRule
            // 
            enabledHorizRule.Dock = DockStyle.Top;
            enabledHorizRule.Location = new System.Drawing.Point(0, 24);
            enabledHorizRule.Name = "enabledHorizRule";
            enabledHorizRule.Size = new System.Drawing.Size(448, 2);

            // enabledCheckBox
            // 
            this.enabledCheckBox.Dock = DockStyle.Top;
            this.enabledCheckBox.Location = new System.Drawing.Point(0, 0);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.Size = new System.Drawing.Size(448, 24);
            this.enabledCheckBox.TabIndex = 0;
            this.enabledCheckBox.Text = "Enable Workflow Rules";
            this.enabledCheckBox.UseVisualStyleBackColor = true;
            this.enabledCheckBox.CheckedChanged += new EventHandler(enabledCheckBox_CheckedChanged);

            // 
            // grid
            // 
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(241)))), ((int)(((byte)(250)))));
            this.grid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.nameColumn,
            this.programNameColumn,
            this.tableNameColumn,
            this.descriptionColumn});
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Location = new System.Drawing.Point(0, 0);
            this.grid.Name = "grid";
            this.grid.Size = new System.Drawing.Size(360, 216);
            this.grid.TabIndex = 0;
            this.grid.RowPrePaint += new DataGridViewRowPrePaintEventHandler(grid_RowPrePaint);
            // 
            // nameColumn
            // 
            this.nameColumn.DataPropertyName = "Name";
            this.nameColumn.HeaderText = "Name";
            this.nameColumn.Name = "nameColumn";
            this.nameColumn.ReadOnly = true;
            this.nameColumn.Width = 60;
            // 
            // programNameColumn
            // 
            this.programNameColumn.DataPropertyName = "ProgramName";
            this.programNameColumn.HeaderText = "Program";
            this.programNameColumn.Name = "programNameColumn";
            this.programNameColumn.ReadOnly = true;
            this.programNameColumn.Width = 71;
            // 
            // tableNameColumn
            // 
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
            // WorkflowBrowser
            // 
            this.Name = "WorkflowBrowser";
            this.NewButtonCaption = "Import";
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
        /// These Set... calls only disable or hide. Nothing in this class reverses them.
        /// </summary>
        public void SetDisallowNew()
        {
            this.NewButton.Visible = false;
        }
        public void SetDisallowDelete()
        {
            this.DeleteButton.Visible = false;
        }
        public void SetDisallowProfilingToggling()
        {
            // This only stops the user from clicking the box. The ProfilingEnabled setter still
            // changes it and still raises the event.
            this.ProfilingCheckbox.Enabled = false;
        }
        public void SetDisallowRuleOrdering()
        {
            this.ConfigureButton.Visible = false;
        }
        public void SetDisallowAvailibilityToggling()
        {
            // As with profiling, ModuleEnabled can still be set in code, which still toggles the
            // panels.
            this.enabledCheckBox.Enabled = false;
        }
        /// <summary>
        /// The null check means raising the event with no subscribers does nothing.
        /// </summary>
        protected virtual void OnModuledEnabledChanged(EventArgs e)
        {
            if (this.ModuleEnabledChanged != null) ModuleEnabledChanged(this, e);

        }
        protected virtual void OnProfilingEnabledChanged(EventArgs e)
        {
            if (this.ProfilingEnabledChanged != null) ProfilingEnabledChanged(this, e);

        }

        /// <summary>
        /// This runs before each visible row is painted, so both checks below are repeated on every
        /// repaint, using e.RowIndex as the index into Data.
        /// </summary>
        private void grid_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            // This assumes Data is an IList of WorkflowProfile whose indexes match the grid rows.
            // Any other item type makes the cast throw.
            Caldalix.Suite.Data.WorkflowProfile profile = (Caldalix.Suite.Data.WorkflowProfile)((IList)this.Data)[e.RowIndex];

            //
            // Check if the script of this record is missing
            if( profile.MissingScript.IsTrue )
            {
                this.grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = System.Drawing.Color.Red;
                for (int i = 0; i < this.grid.Rows[e.RowIndex].Cells.Count; i++)
                {
                    // Tooltips in a DataGridView belong to individual cells, so the text is copied
                    // to each cell to show anywhere on the row.
                    this.grid.Rows[e.RowIndex].Cells[i].ToolTipText = "Error: The system is unable to locate the script associated with this record.";
                }
            }

            
            // This runs after the missing-script check. A row that is both keeps the red
            // background, but its tooltip becomes the disabled text.
            if (profile.isRuleDisabled())
            {
                this.grid.Rows[e.RowIndex].DefaultCellStyle.Font = strikeoutFont;
                for (int i = 0; i < this.grid.Rows[e.RowIndex].Cells.Count; i++)
                {
                    this.grid.Rows[e.RowIndex].Cells[i].ToolTipText = "This rule is currently disabled.";
                }
            }
        }

        private void ProfilingCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            OnProfilingEnabledChanged(EventArgs.Empty);
        }

        private void ConfigureButton_Click(object sender, EventArgs e)
        {

        }
    }
}
