namespace Caldalix.Suite.Admin.SystemSettings
	{
	partial class SuiteDocumentStorageSettingsEditor
		{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
			{
			if (disposing && components != null)
				{ components.Dispose(); }
			base.Dispose(disposing);
			}
		#region Windows Form Designer generated code

		/// <summary>
		/// Column 1 takes all spare width. The path box spans columns 1 and 2 beside Verify in
		/// column 3, and the help note spans all four columns of row 2.
		/// </summary>
		private void InitializeComponent()
			{
			Caldalix.UI.ZenvitiaTableLayoutPanel table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			Caldalix.UI.ZenvitiaFieldLabel locationLabel = new Caldalix.UI.ZenvitiaFieldLabel();

			this.locationFileServerPathVerifyButton = new Caldalix.UI.ZenvitiaButton();
			this.locationFileServerPathHelpLabel = new Caldalix.UI.ZenvitiaLabel();
			this.locationFileServerPathLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.locationFileServerPathText = new Caldalix.UI.ZenvitiaTextBox();
			this.locationCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.suiteFileStorageGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			table.SuspendLayout();
			this.suiteFileStorageGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(604, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(89, 588);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.suiteFileStorageGroup);
			this.ClientPanel.Size = new System.Drawing.Size(604, 556);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(604, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(604, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(693, 592);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(693, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(693, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(693, 680);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(693, 48);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(685, 16);
			// 
			// table
			// 
			table.AutoSize = true;
			table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			table.ColumnCount = 4;
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			table.Controls.Add(this.locationFileServerPathVerifyButton, 3, 1);
			table.Controls.Add(this.locationFileServerPathHelpLabel, 0, 2);
			table.Controls.Add(this.locationFileServerPathLabel, 0, 1);
			table.Controls.Add(this.locationFileServerPathText, 1, 1);
			table.Controls.Add(locationLabel, 0, 0);
			table.Controls.Add(this.locationCombo, 1, 0);
			table.Dock = System.Windows.Forms.DockStyle.Fill;
			table.Location = new System.Drawing.Point(12, 21);
			table.Name = "table";
			table.RowCount = 3;
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.Size = new System.Drawing.Size(580, 111);
			table.TabIndex = 1;
			// 
			// locationFileServerPathVerifyButton
			// 
			this.locationFileServerPathVerifyButton.AutoSize = true;
			this.locationFileServerPathVerifyButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.locationFileServerPathVerifyButton.Location = new System.Drawing.Point(533, 38);
			this.locationFileServerPathVerifyButton.Margin = new System.Windows.Forms.Padding(4, 6, 0, 0);
			this.locationFileServerPathVerifyButton.Name = "locationFileServerPathVerifyButton";
			this.locationFileServerPathVerifyButton.Size = new System.Drawing.Size(47, 22);
			this.locationFileServerPathVerifyButton.TabIndex = 4;
			this.locationFileServerPathVerifyButton.Text = "Verify";
			this.locationFileServerPathVerifyButton.UseVisualStyleBackColor = true;
			this.locationFileServerPathVerifyButton.Click += new System.EventHandler(this.locationFileServerPathVerifyButton_Click);
			// 
			// locationFileServerPathHelpLabel
			// 
			table.SetColumnSpan(this.locationFileServerPathHelpLabel, 4);
			this.locationFileServerPathHelpLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.locationFileServerPathHelpLabel.Location = new System.Drawing.Point(0, 64);
			this.locationFileServerPathHelpLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.locationFileServerPathHelpLabel.Name = "locationFileServerPathHelpLabel";
			this.locationFileServerPathHelpLabel.Size = new System.Drawing.Size(580, 48);
			this.locationFileServerPathHelpLabel.TabIndex = 5;
			this.locationFileServerPathHelpLabel.Text = "Specify a file path on the file server where documents will be stored. The path mu" +
				"st exist on the file server and the Java Server must have read-write access to i" +
				"t.";
			this.locationFileServerPathHelpLabel.UseMnemonic = false;
			// 
			// locationFileServerPathLabel
			// 
			this.locationFileServerPathLabel.AssociatedControl = this.locationFileServerPathText;
			this.locationFileServerPathLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.locationFileServerPathLabel.Location = new System.Drawing.Point(0, 32);
			this.locationFileServerPathLabel.Name = "locationFileServerPathLabel";
			this.locationFileServerPathLabel.Size = new System.Drawing.Size(144, 32);
			this.locationFileServerPathLabel.TabIndex = 2;
			this.locationFileServerPathLabel.Text = "&Path:";
			// 
			// locationFileServerPathText
			// 
			table.SetColumnSpan(this.locationFileServerPathText, 2);
			this.locationFileServerPathText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.locationFileServerPathText.Location = new System.Drawing.Point(152, 38);
			this.locationFileServerPathText.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
			this.locationFileServerPathText.Name = "locationFileServerPathText";
			this.locationFileServerPathText.Size = new System.Drawing.Size(373, 20);
			this.locationFileServerPathText.TabIndex = 3;
			// 
			// locationLabel
			// 
			locationLabel.AssociatedControl = this.locationCombo;
			locationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			locationLabel.Location = new System.Drawing.Point(0, 0);
			locationLabel.Name = "locationLabel";
			locationLabel.Size = new System.Drawing.Size(144, 32);
			locationLabel.TabIndex = 0;
			locationLabel.Text = "&Document storage location:";
			// 
			// locationCombo
			// 
			table.SetColumnSpan(this.locationCombo, 3);
			this.locationCombo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.locationCombo.FormattingEnabled = true;
			this.locationCombo.Location = new System.Drawing.Point(152, 6);
			this.locationCombo.Name = "locationCombo";
			this.locationCombo.Size = new System.Drawing.Size(428, 21);
			this.locationCombo.TabIndex = 1;
			this.locationCombo.SelectedIndexChanged += new System.EventHandler(this.documentStorageLocationCombo_SelectedIndexChanged);
			// 
			// suiteFileStorageGroup
			// 
			this.suiteFileStorageGroup.Controls.Add(table);
			this.suiteFileStorageGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.suiteFileStorageGroup.Location = new System.Drawing.Point(0, 0);
			this.suiteFileStorageGroup.Name = "suiteFileStorageGroup";
			this.suiteFileStorageGroup.Size = new System.Drawing.Size(604, 144);
			this.suiteFileStorageGroup.TabIndex = 2;
			this.suiteFileStorageGroup.TabStop = false;
			this.suiteFileStorageGroup.Text = "Galsator Suite File Storage";
			// 
			// SuiteDocumentStorageSettingsEditor
			// 
			this.Name = "SuiteDocumentStorageSettingsEditor";
			this.Size = new System.Drawing.Size(693, 688);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			table.ResumeLayout(false);
			table.PerformLayout();
			this.suiteFileStorageGroup.ResumeLayout(false);
			this.suiteFileStorageGroup.PerformLayout();
			this.ResumeLayout(false);

			}

		#endregion
		private Caldalix.UI.ZenvitiaGroupBox suiteFileStorageGroup;
		private Caldalix.UI.ZenvitiaLabel locationFileServerPathHelpLabel;
		private Caldalix.UI.ZenvitiaFieldLabel locationFileServerPathLabel;
		private Caldalix.UI.ZenvitiaTextBox locationFileServerPathText;
		private Caldalix.UI.ZenvitiaComboBox locationCombo;
		private Caldalix.UI.ZenvitiaButton locationFileServerPathVerifyButton;
		}
	}
