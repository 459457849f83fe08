namespace Caldalix.Suite.Admin.Security
{
	partial class ProgramAttributeBrowser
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
			this.AccessCheckPanel = new Caldalix.UI.ZenvitiaPanel();
			this.ProgramAccessLabel = new Caldalix.UI.ZenvitiaLinkLabel();
			this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
			this.ImageColumn = new System.Windows.Forms.DataGridViewImageColumn();
			this.NameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.GridClientPanel.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.HeaderPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.AccessCheckPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
			this.SuspendLayout();
			// 
			// GridClientPanel
			// 
			this.GridClientPanel.Controls.Add(this.ListView);
			this.GridClientPanel.Size = new System.Drawing.Size(448, 334);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(448, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 334);
			// 
			// EditButton
			// 
			this.EditButton.Location = new System.Drawing.Point(8, 8);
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
			this.HorizRule.Visible = false;
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 70);
			this.ContentPanel.Size = new System.Drawing.Size(536, 338);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Location = new System.Drawing.Point(0, 30);
			this.NoDataLabel.Size = new System.Drawing.Size(536, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.AccessCheckPanel);
			this.HeaderPanel.Size = new System.Drawing.Size(536, 24);
			this.HeaderPanel.Visible = true;
			// 
			// MainPanel
			// 
			this.MainPanel.Location = new System.Drawing.Point(0, 24);
			this.MainPanel.Size = new System.Drawing.Size(536, 408);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(536, 30);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(528, 22);
			this.HeaderLabel.Text = "Security Attributes [List of program level security attributes and access levels" +
    " for all groups accounts]";
			// 
			// AccessCheckPanel
			// 
			this.AccessCheckPanel.BackColor = System.Drawing.SystemColors.Highlight;
			this.AccessCheckPanel.Controls.Add(this.ProgramAccessLabel);
			this.AccessCheckPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.AccessCheckPanel.Location = new System.Drawing.Point(0, 0);
			this.AccessCheckPanel.Name = "AccessCheckPanel";
			this.AccessCheckPanel.Size = new System.Drawing.Size(536, 24);
			this.AccessCheckPanel.TabIndex = 3;
			// 
			// ProgramAccessLabel
			// 
			this.ProgramAccessLabel.AutoSize = true;
			this.ProgramAccessLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ProgramAccessLabel.LinkColor = System.Drawing.SystemColors.HighlightText;
			this.ProgramAccessLabel.Location = new System.Drawing.Point(8, 5);
			this.ProgramAccessLabel.Name = "ProgramAccessLabel";
			this.ProgramAccessLabel.Size = new System.Drawing.Size(28, 13);
			this.ProgramAccessLabel.TabIndex = 1;
			this.ProgramAccessLabel.TabStop = true;
			this.ProgramAccessLabel.Text = "Text";
			this.ProgramAccessLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ProgramAccessLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ProgramAccessLabel_LinkClicked);
			// 
			// ListView
			// 
			this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ImageColumn,
            this.NameColumn});
			this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListView.Location = new System.Drawing.Point(0, 0);
			this.ListView.Name = "ListView";
			this.ListView.RowTemplate.Height = 18;
			this.ListView.Size = new System.Drawing.Size(448, 334);
			this.ListView.TabIndex = 21;
			// 
			// ImageColumn
			// 
			this.ImageColumn.DataPropertyName = "Image";
			this.ImageColumn.HeaderText = "";
			this.ImageColumn.Name = "ImageColumn";
			this.ImageColumn.ReadOnly = true;
			this.ImageColumn.Width = 5;
			// 
			// NameColumn
			// 
			this.NameColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.NameColumn.DataPropertyName = "Description";
			this.NameColumn.HeaderText = "Security Attribute";
			this.NameColumn.Name = "NameColumn";
			this.NameColumn.ReadOnly = true;
			this.NameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			// 
			// ProgramAttributeBrowser
			// 
			this.Name = "ProgramAttributeBrowser";
			this.Size = new System.Drawing.Size(536, 432);
			this.Load += new System.EventHandler(this.ProgramAttributeBrowser_Load);
			this.GridClientPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.HeaderPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.AccessCheckPanel.ResumeLayout(false);
			this.AccessCheckPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private Caldalix.UI.ZenvitiaPanel AccessCheckPanel;
		private Caldalix.UI.ZenvitiaLinkLabel ProgramAccessLabel;
		private Caldalix.UI.ZenvitiaDataGridView ListView;
		private System.Windows.Forms.DataGridViewImageColumn ImageColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn NameColumn;
	}
}
