/*
 * Shows tab view settings in an editable grid whose five columns bind to the data properties
 * Description, Caption, Position, ReadOnly and Hidden, with the Description column locked. The
 * constructor builds the controls first, then hands the grid to the base browser as AdminGrid and
 * marks it editable. New, Edit and Delete are hidden and Save is shown, while Carry forwards to
 * the grid's own Carry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Tab
{
    // A browser for Single tab view configuration
    public class SingleTabViewConfigBrowser : AdminGridBrowser
    {
        private ZenvitiaButton CarryButton;
        private ZenvitiaDataGridView ListView;
        private ZenvitiaDataGridViewTextBoxColumn ProfileColumn;
        private ZenvitiaDataGridViewTextBoxColumn CaptionColumn;
        private ZenvitiaDataGridViewTextBoxColumn PositionColumn;
        private ZenvitiaDataGridViewCheckBoxColumn ReadOnlyColumn;
        private ZenvitiaDataGridViewCheckBoxColumn HiddenColumn;
        private IContainer components;

        public SingleTabViewConfigBrowser()
        {
            this.InitializeComponent();
            mainCaption = "View Configuration";
            // This must follow InitializeComponent, since ListView stays null until that call
            // creates it.
            this.AdminGrid = ListView;
            isEditable = true;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            CarryButton = new ZenvitiaButton();
            ListView = new ZenvitiaDataGridView();
            ProfileColumn = new ZenvitiaDataGridViewTextBoxColumn();
            CaptionColumn = new ZenvitiaDataGridViewTextBoxColumn();
            PositionColumn = new ZenvitiaDataGridViewTextBoxColumn();
            ReadOnlyColumn = new ZenvitiaDataGridViewCheckBoxColumn();
            HiddenColumn = new ZenvitiaDataGridViewCheckBoxColumn();
            this.GridClientPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ListView).BeginInit();
            base.SuspendLayout();
            // 
            // SaveButton
            // 
            SaveButton.Visible = true;

            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Controls.Add(ListView);
            this.GridClientPanel.Size = new System.Drawing.Size(432, 332);

            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(CarryButton);
            this.ButtonPanel.Location = new System.Drawing.Point(432, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 332);
            this.ButtonPanel.Controls.SetChildIndex(ConfigureButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(horizRule1, 0);
            this.ButtonPanel.Controls.SetChildIndex(HorizRule, 0);
            this.ButtonPanel.Controls.SetChildIndex(NewButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(DeleteButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(EditButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(CopyButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(CarryButton, 0);

            // 
            // EditButton
            // 
            EditButton.Visible = false;

            // 
            // DeleteButton
            // 
            DeleteButton.Visible = false;

            // 
            // NewButton
            // 
            NewButton.Visible = false;

            // 
            // HorizRule
            // 
            HorizRule.Size = new System.Drawing.Size(68, 2);

            HorizRule.Visible = false;

            // 
            // horizRule1
            // 
            horizRule1.Size = new System.Drawing.Size(65, 2);

            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(520, 336);

            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Size = new System.Drawing.Size(520, 40);

            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(520, 8);

            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(520, 400);

            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(520, 24);

            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(512, 16);

            // 
            // CarryButton
            // 
            CarryButton.Location = new System.Drawing.Point(8, 72);
            CarryButton.Name = "CarryButton";
            CarryButton.Size = new System.Drawing.Size(72, 23);
            CarryButton.TabIndex = 2;
            CarryButton.Text = "Carry";
            CarryButton.Click += new EventHandler(this.CarryButton_Click);
            // 
            // ListView
            // 
            ListView.AddNewItemVisible = false;

            var dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb((220), (222), (217));
            ListView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;

            var dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            ListView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;

            ListView.Columns.AddRange(new DataGridViewColumn[] { ProfileColumn, CaptionColumn, PositionColumn, ReadOnlyColumn, HiddenColumn });
            ListView.DeleteItemVisible = false;
            ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            ListView.EditItemVisible = false;
            ListView.Location = new System.Drawing.Point(0, 0);
            ListView.Name = "ListView";
            ListView.ReadOnly = false;
            ListView.Size = new System.Drawing.Size(432, 332);
            ListView.TabIndex = 22;

            // 
            // ProfileColumn
            // 
            ProfileColumn.DataPropertyName = "Description";

            ProfileColumn.HeaderText = "Profile";
            ProfileColumn.Name = "ProfileColumn";
            ProfileColumn.ReadOnly = true;
            ProfileColumn.Width = 61;

            // 
            // CaptionColumn
            // 
            CaptionColumn.DataPropertyName = "Caption";
            CaptionColumn.HeaderText = "Caption";
            CaptionColumn.Name = "CaptionColumn";
            CaptionColumn.Width = 68;

            // 
            // PositionColumn
            // 
            PositionColumn.DataPropertyName = "Position";
            PositionColumn.HeaderText = "Position";
            PositionColumn.Name = "PositionColumn";
            PositionColumn.Width = 69;

            // 
            // ReadOnlyColumn
            // 
            ReadOnlyColumn.DataPropertyName = "ReadOnly";
            var dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = "F";
            ReadOnlyColumn.DefaultCellStyle = dataGridViewCellStyle3;
            ReadOnlyColumn.HeaderText = "Read Only";
            ReadOnlyColumn.Name = "ReadOnlyColumn";
            ReadOnlyColumn.Width = 82;

            // 
            // HiddenColumn
            // 
            HiddenColumn.DataPropertyName = "Hidden";
            var dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = "F";
            HiddenColumn.DefaultCellStyle = dataGridViewCellStyle4;
            HiddenColumn.HeaderText = "Hidden";
            HiddenColumn.Name = "HiddenColumn";
            HiddenColumn.Width = 66;

            // 
            // SingleTabViewConfigBrowser
            // 
            this.Name = "SingleTabViewConfigBrowser";
            this.Size = new System.Drawing.Size(520, 408);
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ListView).EndInit();
            base.ResumeLayout(false);
        }

        private void CarryButton_Click(object sender, EventArgs e)
        {
            ListView.Carry();
        }
    }
}
