/*
 * A user control that lists security attributes in a grid with image, description, inherited,
 * override, toggle and cumulative access columns, on top of AccountProgramAttributeBrowser. The
 * constructor builds the controls, then hands the override column, toggle column and grid to
 * base-class members so the base class can work through them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.Security;
using NullableTypes;

namespace Caldalix.Suite.Admin.Account
{
	public class UserProgramAttributeBrowser : AccountProgramAttributeBrowser
	{
		private Caldalix.UI.ZenvitiaDataGridComboBoxColumn zenvitiaDataGridComboBoxColumn1;
		private Caldalix.UI.ZenvitiaDataGridTextBoxColumn zenvitiaDataGridTextBoxColumn2;
		private Caldalix.UI.ZenvitiaDataGridTextBoxColumn zenvitiaDataGridTextBoxColumn3;
		private Caldalix.UI.ZenvitiaDataGridView ListView;
		private System.Windows.Forms.DataGridViewImageColumn ImageColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn InheritedAccessColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn OverrideAccessColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn CumulativeAccessColumn;
		private System.Windows.Forms.DataGridViewImageColumn ToggleColumn;
        private IContainer components;

		public UserProgramAttributeBrowser() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            
			// These assignments must follow InitializeComponent, because the columns and grid are
			// null until it creates them.
			accessColumn = this.OverrideAccessColumn;
			toggleColumn = this.ToggleColumn;
			this.AdminGrid = this.ListView;
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only when disposing is true; base.Dispose runs in both
			// cases.
			if (disposing)
				if (components != null)
				{
					components.Dispose();
				}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Layout is suspended on the inherited panels and the grid so that resizing and column
		/// setup take effect together at ResumeLayout and EndInit.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserProgramAttributeBrowser));
            this.zenvitiaDataGridComboBoxColumn1 = new Caldalix.UI.ZenvitiaDataGridComboBoxColumn();
            this.zenvitiaDataGridTextBoxColumn2 = new Caldalix.UI.ZenvitiaDataGridTextBoxColumn();
            this.zenvitiaDataGridTextBoxColumn3 = new Caldalix.UI.ZenvitiaDataGridTextBoxColumn();
            this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
            this.ImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.DescriptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.InheritedAccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.OverrideAccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ToggleColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.CumulativeAccessColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.GridClientPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
            this.SuspendLayout();
            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Controls.Add(this.ListView);
            this.GridClientPanel.Size = new System.Drawing.Size(403, 253);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(403, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 253);
            // 
            // CopyButton
            // 
            this.CopyButton.Location = new System.Drawing.Point(8, 120);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 70);
            this.ContentPanel.Size = new System.Drawing.Size(491, 257);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 30);
            this.NoDataLabel.Size = new System.Drawing.Size(491, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(491, 24);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(491, 327);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(491, 30);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.BackColor = System.Drawing.SystemColors.Control;
            this.HeaderLabel.Size = new System.Drawing.Size(483, 22);
            this.zenvitiaDataGridComboBoxColumn1.BackColor = System.Drawing.SystemColors.InactiveCaptionText;
            this.zenvitiaDataGridComboBoxColumn1.DataSource = null;
            this.zenvitiaDataGridComboBoxColumn1.DisplayMember = "";
            this.zenvitiaDataGridComboBoxColumn1.HeaderText = "Override Access";
            this.zenvitiaDataGridComboBoxColumn1.MappingName = "OverrideAccessLevel";
            this.zenvitiaDataGridComboBoxColumn1.SelectedItem = null;
            this.zenvitiaDataGridComboBoxColumn1.ValueMember = "";
            this.zenvitiaDataGridComboBoxColumn1.Width = 95;
            this.zenvitiaDataGridTextBoxColumn2.BoldFont = false;
            this.zenvitiaDataGridTextBoxColumn2.FixedColumn = false;
            this.zenvitiaDataGridTextBoxColumn2.ForeColor = System.Drawing.Color.Empty;
            this.zenvitiaDataGridTextBoxColumn2.Format = "";
            this.zenvitiaDataGridTextBoxColumn2.FormatInfo = null;
            this.zenvitiaDataGridTextBoxColumn2.Formatter = null;
            this.zenvitiaDataGridTextBoxColumn2.HeaderText = "Inherited Access";
            this.zenvitiaDataGridTextBoxColumn2.MappingName = "InheritedAccessLevel";
            this.zenvitiaDataGridTextBoxColumn2.NullText = "";
            this.zenvitiaDataGridTextBoxColumn2.Width = 95;
            this.zenvitiaDataGridTextBoxColumn3.BoldFont = true;
            this.zenvitiaDataGridTextBoxColumn3.FixedColumn = false;
            this.zenvitiaDataGridTextBoxColumn3.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.zenvitiaDataGridTextBoxColumn3.Format = "";
            this.zenvitiaDataGridTextBoxColumn3.FormatInfo = null;
            this.zenvitiaDataGridTextBoxColumn3.Formatter = null;
            this.zenvitiaDataGridTextBoxColumn3.HeaderText = "Cumulative Access";
            this.zenvitiaDataGridTextBoxColumn3.MappingName = "CumulativeAccessLevel";
            this.zenvitiaDataGridTextBoxColumn3.NullText = "";
            this.zenvitiaDataGridTextBoxColumn3.Width = 105;
            // 
            // ListView
            // 
            this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ImageColumn,
            this.DescriptionColumn,
            this.InheritedAccessColumn,
            this.OverrideAccessColumn,
            this.ToggleColumn,
            this.CumulativeAccessColumn});
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.Location = new System.Drawing.Point(0, 0);
            this.ListView.Name = "ListView";
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new System.Drawing.Size(403, 253);
            this.ListView.TabIndex = 22;
            this.ImageColumn.DataPropertyName = "Image";
            this.ImageColumn.HeaderText = "";
            this.ImageColumn.Name = "ImageColumn";
            this.ImageColumn.ReadOnly = true;
            this.ImageColumn.Width = 5;
            this.DescriptionColumn.DataPropertyName = "Description";
            this.DescriptionColumn.HeaderText = "Security Attribute";
            this.DescriptionColumn.Name = "DescriptionColumn";
            this.DescriptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.DescriptionColumn.Width = 103;
            this.InheritedAccessColumn.DataPropertyName = "InheritedAccessLevel";
            this.InheritedAccessColumn.HeaderText = "Inherited Access";
            this.InheritedAccessColumn.Name = "InheritedAccessColumn";
            this.InheritedAccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.InheritedAccessColumn.Width = 102;
            this.OverrideAccessColumn.DataPropertyName = "OverrideAccessLevel";
            this.OverrideAccessColumn.HeaderText = "Override Access";
            this.OverrideAccessColumn.Name = "OverrideAccessColumn";
            this.OverrideAccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.OverrideAccessColumn.Width = 101;
            this.ToggleColumn.DataPropertyName = "ToggleImage";
            this.ToggleColumn.HeaderText = "";
            this.ToggleColumn.Name = "ToggleColumn";
            this.ToggleColumn.ReadOnly = true;
            this.ToggleColumn.Width = 5;
            this.CumulativeAccessColumn.DataPropertyName = "CumulativeAccessLevel";
            this.CumulativeAccessColumn.HeaderText = "Cumulative Access";
            this.CumulativeAccessColumn.Name = "CumulativeAccessColumn";
            this.CumulativeAccessColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.CumulativeAccessColumn.Width = 112;
            // 
            // UserProgramAttributeBrowser
            // 
            this.Name = "UserProgramAttributeBrowser";
            this.Size = new System.Drawing.Size(495, 355);
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
