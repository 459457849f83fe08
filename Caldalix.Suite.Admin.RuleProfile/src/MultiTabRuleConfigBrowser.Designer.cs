namespace Caldalix.Suite.Admin.RuleProfile
{
	partial class MultiTabRuleConfigBrowser
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
			this.carryButton = new Caldalix.UI.ZenvitiaButton();
			this.OriginalCaption = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DefaultCaptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.CaptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.PositionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.ReadOnlyColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
			this.HiddenColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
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
			this.GridClientPanel.Size = new System.Drawing.Size(424, 284);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.carryButton);
			this.ButtonPanel.Location = new System.Drawing.Point(424, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 284);
			this.ButtonPanel.Controls.SetChildIndex(this.ConfigureButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.horizRule1, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.carryButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.HorizRule, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.DeleteButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.CopyButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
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
			this.ContentPanel.Size = new System.Drawing.Size(512, 288);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(512, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(512, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(512, 352);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(512, 24);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(504, 16);
			// 
			// ListView
			// 
			this.ListView.AddNewItemVisible = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(222)))), ((int)(((byte)(217)))));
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
			this.OriginalCaption,
			this.DefaultCaptionColumn,
			this.CaptionColumn,
			this.PositionColumn,
			this.ReadOnlyColumn,
			this.HiddenColumn});
			this.ListView.DeleteItemVisible = false;
			this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListView.Location = new System.Drawing.Point(0, 0);
			this.ListView.Name = "ListView";
			this.ListView.ReadOnly = false;
			this.ListView.RowTemplate.Height = 18;
			this.ListView.Size = new System.Drawing.Size(424, 284);
			this.ListView.TabIndex = 24;
			// 
			// carryButton
			// 
			this.carryButton.Location = new System.Drawing.Point(8, 8);
			this.carryButton.Name = "carryButton";
			this.carryButton.Size = new System.Drawing.Size(72, 23);
			this.carryButton.TabIndex = 5;
			this.carryButton.Text = "Carry";
			this.carryButton.UseVisualStyleBackColor = true;
			this.carryButton.Click += new System.EventHandler(this.carryButton_Click);
			// 
			// OriginalCaption
			// 
			this.OriginalCaption.DataPropertyName = "DefaultTabCaption";
			this.OriginalCaption.HeaderText = "Original Caption";
			this.OriginalCaption.Name = "OriginalCaption";
			this.OriginalCaption.ReadOnly = true;
			this.OriginalCaption.Width = 106;
			// 
			// DefaultCaptionColumn
			// 
			this.DefaultCaptionColumn.DataPropertyName = "TabDescription";
			this.DefaultCaptionColumn.HeaderText = "Description";
			this.DefaultCaptionColumn.Name = "DefaultCaptionColumn";
			this.DefaultCaptionColumn.ReadOnly = true;
			this.DefaultCaptionColumn.Width = 85;
			// 
			// CaptionColumn
			// 
			this.CaptionColumn.DataPropertyName = "Caption";
			this.CaptionColumn.HeaderText = "New Caption";
			this.CaptionColumn.Name = "CaptionColumn";
			this.CaptionColumn.Width = 93;
			// 
			// PositionColumn
			// 
			this.PositionColumn.DataPropertyName = "Position";
			this.PositionColumn.HeaderText = "Position";
			this.PositionColumn.Name = "PositionColumn";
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
			// MultiTabRuleConfigBrowser
			// 
			this.Name = "MultiTabRuleConfigBrowser";
			this.Size = new System.Drawing.Size(512, 360);
			this.Load += new System.EventHandler(this.TabRuleBrowser_Load);
			this.GridClientPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		private Caldalix.UI.ZenvitiaDataGridView ListView;
		private Caldalix.UI.ZenvitiaButton carryButton;
		private System.Windows.Forms.DataGridViewTextBoxColumn OriginalCaption;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DefaultCaptionColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn CaptionColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn PositionColumn;
		private Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn ReadOnlyColumn;
		private Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn HiddenColumn;
	}
}
