namespace Caldalix.Suite.Admin
{
	partial class InvAuditRuleEditor
	{
		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.zenvitiaFieldLabel1 = new Caldalix.UI.ZenvitiaFieldLabel();
			this.LabelName = new Caldalix.UI.ZenvitiaFieldLabel();
			this.LabelNameValue = new Caldalix.UI.ZenvitiaDataLabel();
			this.ParamsPanel = new Caldalix.UI.ZenvitiaPanel();
			this.NoParamsLabel = new Caldalix.UI.ZenvitiaDataLabel();
			this.LabelParameters = new Caldalix.UI.ZenvitiaFieldLabel();
			this.LabelDescription = new Caldalix.UI.ZenvitiaFieldLabel();
			this.LabelDescriptionValue = new Caldalix.UI.ZenvitiaDataLabel();
			this.ExecCombo = new Caldalix.UI.ZenvitiaComboBox();
			Caldalix.UI.ZenvitiaTableLayoutPanel table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			table.SuspendLayout();
			this.ParamsPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(383, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 359);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(table);
			this.ClientPanel.Size = new System.Drawing.Size(383, 327);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(383, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(383, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(471, 363);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(471, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(471, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(471, 427);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(471, 24);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(463, 16);
			// 
			// table
			// 
			table.AutoSize = true;
			table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			table.Controls.Add(this.zenvitiaFieldLabel1, 0, 2);
			table.Controls.Add(this.LabelName, 0, 0);
			table.Controls.Add(this.LabelNameValue, 1, 0);
			table.Controls.Add(this.ParamsPanel, 1, 5);
			table.Controls.Add(this.LabelParameters, 0, 5);
			table.Controls.Add(this.LabelDescription, 0, 1);
			table.Controls.Add(this.LabelDescriptionValue, 1, 1);
			table.Controls.Add(this.ExecCombo, 1, 2);
			table.Dock = System.Windows.Forms.DockStyle.Top;
			table.Location = new System.Drawing.Point(0, 0);
			table.Name = "table";
			table.RowCount = 6;
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.Size = new System.Drawing.Size(383, 257);
			table.TabIndex = 0;
			// 
			// zenvitiaFieldLabel1
			// 
			this.zenvitiaFieldLabel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.zenvitiaFieldLabel1.Location = new System.Drawing.Point(0, 123);
			this.zenvitiaFieldLabel1.Margin = new System.Windows.Forms.Padding(0, 4, 4, 4);
			this.zenvitiaFieldLabel1.Name = "zenvitiaFieldLabel1";
			this.zenvitiaFieldLabel1.Size = new System.Drawing.Size(104, 25);
			this.zenvitiaFieldLabel1.TabIndex = 13;
			this.zenvitiaFieldLabel1.Text = "Execution Level:";
			// 
			// LabelName
			// 
			this.LabelName.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelName.Location = new System.Drawing.Point(0, 0);
			this.LabelName.Name = "LabelName";
			this.LabelName.Size = new System.Drawing.Size(104, 32);
			this.LabelName.TabIndex = 0;
			this.LabelName.Text = "Name:";
			// 
			// LabelNameValue
			// 
			this.LabelNameValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.LabelNameValue.Location = new System.Drawing.Point(112, 0);
			this.LabelNameValue.Name = "LabelNameValue";
			this.LabelNameValue.Size = new System.Drawing.Size(271, 32);
			this.LabelNameValue.TabIndex = 1;
			// 
			// ParamsPanel
			// 
			this.ParamsPanel.Controls.Add(this.NoParamsLabel);
			this.ParamsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.ParamsPanel.Location = new System.Drawing.Point(112, 156);
			this.ParamsPanel.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
			this.ParamsPanel.Name = "ParamsPanel";
			this.ParamsPanel.Size = new System.Drawing.Size(271, 101);
			this.ParamsPanel.TabIndex = 11;
			// 
			// NoParamsLabel
			// 
			this.NoParamsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NoParamsLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
			this.NoParamsLabel.Location = new System.Drawing.Point(0, 0);
			this.NoParamsLabel.Name = "NoParamsLabel";
			this.NoParamsLabel.Size = new System.Drawing.Size(271, 101);
			this.NoParamsLabel.TabIndex = 0;
			this.NoParamsLabel.Text = "There are no parameters required for this profile.";
			this.NoParamsLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// LabelParameters
			// 
			this.LabelParameters.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelParameters.Location = new System.Drawing.Point(0, 156);
			this.LabelParameters.Margin = new System.Windows.Forms.Padding(0, 4, 4, 0);
			this.LabelParameters.Name = "LabelParameters";
			this.LabelParameters.Size = new System.Drawing.Size(104, 101);
			this.LabelParameters.TabIndex = 10;
			this.LabelParameters.Text = "Parameters:";
			this.LabelParameters.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelDescription
			// 
			this.LabelDescription.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelDescription.Location = new System.Drawing.Point(0, 36);
			this.LabelDescription.Margin = new System.Windows.Forms.Padding(0, 4, 4, 4);
			this.LabelDescription.Name = "LabelDescription";
			this.LabelDescription.Size = new System.Drawing.Size(104, 79);
			this.LabelDescription.TabIndex = 2;
			this.LabelDescription.Text = "Description:";
			this.LabelDescription.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// LabelDescriptionValue
			// 
			this.LabelDescriptionValue.Dock = System.Windows.Forms.DockStyle.Top;
			this.LabelDescriptionValue.Location = new System.Drawing.Point(112, 36);
			this.LabelDescriptionValue.Margin = new System.Windows.Forms.Padding(4, 4, 0, 4);
			this.LabelDescriptionValue.Name = "LabelDescriptionValue";
			this.LabelDescriptionValue.Size = new System.Drawing.Size(271, 79);
			this.LabelDescriptionValue.TabIndex = 3;
			this.LabelDescriptionValue.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			// 
			// ExecCombo
			// 
			this.ExecCombo.FormattingEnabled = true;
			this.ExecCombo.Items.AddRange(new object[] {
            "Rejection",
            "Warning"});
			this.ExecCombo.Location = new System.Drawing.Point(112, 125);
			this.ExecCombo.Name = "ExecCombo";
			this.ExecCombo.Size = new System.Drawing.Size(121, 21);
			this.ExecCombo.TabIndex = 12;
			// 
			// InvAuditRuleEditor
			// 
			this.Name = "InvAuditRuleEditor";
			this.Size = new System.Drawing.Size(471, 435);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.ClientPanel.PerformLayout();
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			table.ResumeLayout(false);
			this.ParamsPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		#region Global declarations
		protected Caldalix.UI.ZenvitiaFieldLabel LabelName;
		protected Caldalix.UI.ZenvitiaDataLabel LabelDescriptionValue;
		protected Caldalix.UI.ZenvitiaDataLabel LabelNameValue;
		protected Caldalix.UI.ZenvitiaFieldLabel LabelDescription;
		protected Caldalix.UI.ZenvitiaFieldLabel LabelParameters;
		protected Caldalix.UI.ZenvitiaDataLabel NoParamsLabel;
		protected Caldalix.UI.ZenvitiaPanel ParamsPanel;
		protected Caldalix.UI.ZenvitiaFieldLabel zenvitiaFieldLabel1;
		private Caldalix.UI.ZenvitiaComboBox ExecCombo;
		#endregion
	}
}
