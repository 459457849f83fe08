using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.RuleProfile
{
    partial class SingleTabRuleConfigBrowser
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            this.CarryButton = new Caldalix.UI.ZenvitiaButton();
            this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
            this.ProfileColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.CaptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.PositionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ReadOnlyColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.HiddenColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.RefreshServerButton = new Caldalix.UI.ZenvitiaButton();
            this.GridClientPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.Visible = true;
            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Controls.Add(this.ListView);
            this.GridClientPanel.Size = new System.Drawing.Size(504, 332);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.RefreshServerButton);
            this.ButtonPanel.Controls.Add(this.CarryButton);
            this.ButtonPanel.Location = new System.Drawing.Point(504, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 332);
            this.ButtonPanel.Controls.SetChildIndex(this.ConfigureButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.horizRule1, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.HorizRule, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.DeleteButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.CopyButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.CarryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.RefreshServerButton, 0);
            // 
            // EditButton
            // 
            this.EditButton.Visible = false;
            // 
            // DeleteButton
            // 
            this.DeleteButton.Visible = false;
            // 
            // NewButton
            // 
            this.NewButton.Visible = false;
            // 
            // HorizRule
            // 
            this.HorizRule.Size = new System.Drawing.Size(68, 2);
            this.HorizRule.Visible = false;
            // 
            // horizRule1
            // 
            this.horizRule1.Size = new System.Drawing.Size(65, 2);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 64);
            this.ContentPanel.Size = new System.Drawing.Size(592, 336);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 24);
            this.NoDataLabel.Size = new System.Drawing.Size(592, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(592, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(592, 400);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(592, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(584, 16);
            // 
            // CarryButton
            // 
            this.CarryButton.Location = new System.Drawing.Point(8, 72);
            this.CarryButton.Name = "CarryButton";
            this.CarryButton.Size = new System.Drawing.Size(72, 23);
            this.CarryButton.TabIndex = 2;
            this.CarryButton.Text = "Carry";
            this.CarryButton.Click += new System.EventHandler(this.CarryButton_Click);
            // 
            // ListView
            // 
            this.ListView.AddNewItemVisible = false;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(220,222,217);
            this.ListView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ListView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ProfileColumn,
            this.CaptionColumn,
            this.PositionColumn,
            this.ReadOnlyColumn,
            this.HiddenColumn});
            this.ListView.DeleteItemVisible = false;
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.EditItemVisible = false;
            this.ListView.Location = new System.Drawing.Point(0, 0);
            this.ListView.Name = "ListView";
            this.ListView.ReadOnly = false;
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new System.Drawing.Size(504, 332);
            this.ListView.TabIndex = 23;
            // 
            // ProfileColumn
            // 
            this.ProfileColumn.DataPropertyName = "Description";
            this.ProfileColumn.HeaderText = "Profile";
            this.ProfileColumn.Name = "ProfileColumn";
            this.ProfileColumn.ReadOnly = true;
            this.ProfileColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.ProfileColumn.Width = 61;
            // 
            // CaptionColumn
            // 
            this.CaptionColumn.DataPropertyName = "Caption";
            this.CaptionColumn.HeaderText = "Caption";
            this.CaptionColumn.Name = "CaptionColumn";
            this.CaptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.CaptionColumn.Width = 68;
            // 
            // PositionColumn
            // 
            this.PositionColumn.DataPropertyName = "Position";
            this.PositionColumn.HeaderText = "Position";
            this.PositionColumn.Name = "PositionColumn";
            this.PositionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.PositionColumn.Width = 69;
            // 
            // ReadOnlyColumn
            // 
            this.ReadOnlyColumn.DataPropertyName = "ReadOnly";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = "F";
            this.ReadOnlyColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.ReadOnlyColumn.HeaderText = "Read Only";
            this.ReadOnlyColumn.Name = "ReadOnlyColumn";
            this.ReadOnlyColumn.Width = 82;
            // 
            // HiddenColumn
            // 
            this.HiddenColumn.DataPropertyName = "Hidden";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = "F";
            this.HiddenColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.HiddenColumn.HeaderText = "Hidden";
            this.HiddenColumn.Name = "HiddenColumn";
            this.HiddenColumn.Width = 66;
            // 
            // RefreshServerButton
            // 
            this.RefreshServerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.RefreshServerButton.Location = new System.Drawing.Point(8, 218);
            this.RefreshServerButton.Name = "RefreshServerButton";
            this.RefreshServerButton.Size = new System.Drawing.Size(72, 33);
            this.RefreshServerButton.TabIndex = 6;
            this.RefreshServerButton.Text = "Refresh Server";
            this.RefreshServerButton.UseVisualStyleBackColor = true;
            this.RefreshServerButton.Visible = false;
            // 
            // SingleTabRuleConfigBrowser
            // 
            this.Name = "SingleTabRuleConfigBrowser";
            this.Size = new System.Drawing.Size(592, 408);
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ZenvitiaButton CarryButton;
        private ZenvitiaDataGridView ListView;
        private ZenvitiaDataGridViewTextBoxColumn ProfileColumn;
        private ZenvitiaDataGridViewTextBoxColumn CaptionColumn;
        private ZenvitiaDataGridViewTextBoxColumn PositionColumn;
        private ZenvitiaDataGridViewCheckBoxColumn ReadOnlyColumn;
        private ZenvitiaDataGridViewCheckBoxColumn HiddenColumn;
        private ZenvitiaButton RefreshServerButton;
    }
}
