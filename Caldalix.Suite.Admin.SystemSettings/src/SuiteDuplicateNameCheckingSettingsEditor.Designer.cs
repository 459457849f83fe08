namespace Caldalix.Suite.Admin.SystemSettings {
	partial class SuiteDuplicateNameCheckingSettingsEditor {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            Caldalix.UI.ZenvitiaGroupBox entityGroup;
            Caldalix.UI.ZenvitiaTableLayoutPanel entityTable;
            Caldalix.UI.ZenvitiaGroupBox peopleGroup;
            Caldalix.UI.ZenvitiaTableLayoutPanel peopleTable;
            Caldalix.UI.ZenvitiaTableLayoutPanel clientTable;
            this.entityExactRadio = new Caldalix.UI.ZenvitiaRadioButton();
            this.entityPartialLink = new Caldalix.UI.ZenvitiaLinkLabel();
            this.entityPartialRadio = new Caldalix.UI.ZenvitiaRadioButton();
            this.peopleExactRadio = new Caldalix.UI.ZenvitiaRadioButton();
            this.peoplePartialLink = new Caldalix.UI.ZenvitiaLinkLabel();
            this.peoplePartialRadio = new Caldalix.UI.ZenvitiaRadioButton();
            this.infoLabel = new Caldalix.UI.ZenvitiaLabel();
            entityGroup = new Caldalix.UI.ZenvitiaGroupBox();
            entityTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            peopleGroup = new Caldalix.UI.ZenvitiaGroupBox();
            peopleTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            clientTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            entityGroup.SuspendLayout();
            entityTable.SuspendLayout();
            peopleGroup.SuspendLayout();
            peopleTable.SuspendLayout();
            clientTable.SuspendLayout();
            this.SuspendLayout();
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(clientTable);
            // 
            // entityGroup
            // 
            entityGroup.AutoSize = true;
            entityGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            entityGroup.Controls.Add(entityTable);
            entityGroup.Dock = System.Windows.Forms.DockStyle.Top;
            entityGroup.Location = new System.Drawing.Point(0, 105);
            entityGroup.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            entityGroup.Name = "entityGroup";
            entityGroup.Size = new System.Drawing.Size(367, 97);
            entityGroup.TabIndex = 1;
            entityGroup.TabStop = false;
            entityGroup.Text = "&Entity";
            // 
            // entityTable
            // 
            entityTable.AutoSize = true;
            entityTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            entityTable.ColumnCount = 2;
            entityTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            entityTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            entityTable.Controls.Add(this.entityPartialLink, 1, 1);
            entityTable.Controls.Add(this.entityExactRadio, 0, 0);
            entityTable.Controls.Add(this.entityPartialRadio, 0, 1);
            entityTable.Dock = System.Windows.Forms.DockStyle.Top;
            entityTable.Location = new System.Drawing.Point(12, 21);
            entityTable.Name = "entityTable";
            entityTable.RowCount = 2;
            entityTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            entityTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            entityTable.Size = new System.Drawing.Size(343, 64);
            entityTable.TabIndex = 0;
            // 
            // entityExactRadio
            // 
            this.entityExactRadio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.entityExactRadio.Checked = true;
            entityTable.SetColumnSpan(this.entityExactRadio, 2);
            this.entityExactRadio.Location = new System.Drawing.Point(0, 0);
            this.entityExactRadio.Name = "entityExactRadio";
            this.entityExactRadio.Size = new System.Drawing.Size(343, 32);
            this.entityExactRadio.TabIndex = 0;
            this.entityExactRadio.TabStop = true;
            this.entityExactRadio.Text = "Look for a match on each word in Legal Name in sequential order (punctuation is ignored)";
            this.entityExactRadio.CheckedChanged += new System.EventHandler(this.entityExactRadio_CheckedChanged);
            // 
            // entityPartialLink
            // 
            this.entityPartialLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.entityPartialLink.Location = new System.Drawing.Point(16, 32);
            this.entityPartialLink.Name = "entityPartialLink";
            this.entityPartialLink.Size = new System.Drawing.Size(327, 32);
            this.entityPartialLink.TabIndex = 2;
            this.entityPartialLink.TabStop = true;
            this.entityPartialLink.Text = "entityPartialLink";
            this.entityPartialLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.entityPartialLink.Click += new System.EventHandler(this.entityPartialLink_Click);
            this.entityPartialLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.entityPartialLink_LinkClicked);
            // 
            // entityPartialRadio
            // 
            this.entityPartialRadio.Location = new System.Drawing.Point(0, 32);
            this.entityPartialRadio.Name = "entityPartialRadio";
            this.entityPartialRadio.Size = new System.Drawing.Size(16, 32);
            this.entityPartialRadio.TabIndex = 1;
            this.entityPartialRadio.MouseClick += new System.Windows.Forms.MouseEventHandler(this.entityPartialRadio_MouseClick);
            // 
            // peopleGroup
            // 
            peopleGroup.AutoSize = true;
            peopleGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            peopleGroup.Controls.Add(peopleTable);
            peopleGroup.Dock = System.Windows.Forms.DockStyle.Top;
            peopleGroup.Location = new System.Drawing.Point(0, 0);
            peopleGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            peopleGroup.Name = "peopleGroup";
            peopleGroup.Size = new System.Drawing.Size(367, 97);
            peopleGroup.TabIndex = 0;
            peopleGroup.TabStop = false;
            peopleGroup.Text = "&People";
            // 
            // peopleTable
            // 
            peopleTable.AutoSize = true;
            peopleTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            peopleTable.ColumnCount = 2;
            peopleTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            peopleTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            peopleTable.Controls.Add(this.peoplePartialLink, 1, 1);
            peopleTable.Controls.Add(this.peopleExactRadio, 0, 0);
            peopleTable.Controls.Add(this.peoplePartialRadio, 0, 1);
            peopleTable.Dock = System.Windows.Forms.DockStyle.Top;
            peopleTable.Location = new System.Drawing.Point(12, 21);
            peopleTable.Name = "peopleTable";
            peopleTable.RowCount = 2;
            peopleTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            peopleTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            peopleTable.Size = new System.Drawing.Size(343, 64);
            peopleTable.TabIndex = 0;
            // 
            // peopleExactRadio
            // 
            this.peopleExactRadio.Checked = true;
            peopleTable.SetColumnSpan(this.peopleExactRadio, 2);
            this.peopleExactRadio.Dock = System.Windows.Forms.DockStyle.Top;
            this.peopleExactRadio.Location = new System.Drawing.Point(0, 0);
            this.peopleExactRadio.Name = "peopleExactRadio";
            this.peopleExactRadio.Size = new System.Drawing.Size(343, 32);
            this.peopleExactRadio.TabIndex = 0;
            this.peopleExactRadio.TabStop = true;
            this.peopleExactRadio.Text = "Look for an exact match on First Name and Last Name";
            this.peopleExactRadio.CheckedChanged += new System.EventHandler(this.peopleExactRadio_CheckedChanged);
            // 
            // peoplePartialLink
            // 
            this.peoplePartialLink.Dock = System.Windows.Forms.DockStyle.Top;
            this.peoplePartialLink.Location = new System.Drawing.Point(18, 32);
            this.peoplePartialLink.Name = "peoplePartialLink";
            this.peoplePartialLink.Size = new System.Drawing.Size(325, 32);
            this.peoplePartialLink.TabIndex = 2;
            this.peoplePartialLink.TabStop = true;
            this.peoplePartialLink.Text = "peoplePartialLink";
            this.peoplePartialLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.peoplePartialLink.Click += new System.EventHandler(this.peoplePartialLink_Click);
            this.peoplePartialLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.peoplePartialLink_LinkClicked);
            // 
            // peoplePartialRadio
            // 
            this.peoplePartialRadio.Dock = System.Windows.Forms.DockStyle.Top;
            this.peoplePartialRadio.Location = new System.Drawing.Point(0, 32);
            this.peoplePartialRadio.Name = "peoplePartialRadio";
            this.peoplePartialRadio.Size = new System.Drawing.Size(18, 32);
            this.peoplePartialRadio.TabIndex = 1;
            this.peoplePartialRadio.MouseClick += new System.Windows.Forms.MouseEventHandler(this.peoplePartialRadio_MouseClick);
            // 
            // clientTable
            // 
            clientTable.AutoSize = true;
            clientTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            clientTable.ColumnCount = 1;
            clientTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            clientTable.Controls.Add(peopleGroup, 0, 0);
            clientTable.Controls.Add(entityGroup, 0, 1);
            clientTable.Controls.Add(this.infoLabel, 0, 2);
            clientTable.Dock = System.Windows.Forms.DockStyle.Top;
            clientTable.Location = new System.Drawing.Point(0, 0);
            clientTable.Name = "clientTable";
            clientTable.RowCount = 3;
            clientTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            clientTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            clientTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            clientTable.Size = new System.Drawing.Size(367, 248);
            clientTable.TabIndex = 2;
            // 
            // infoLabel
            // 
            this.infoLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.infoLabel.Location = new System.Drawing.Point(12, 210);
            this.infoLabel.Margin = new System.Windows.Forms.Padding(12, 4, 12, 0);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(343, 38);
            this.infoLabel.TabIndex = 2;
            this.infoLabel.Text = "You can enable and disable duplicate checking for users and groups on the Security" +
                " Attributes tab of Security Settings.";
            this.infoLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.infoLabel.UseMnemonic = false;
            // 
            // SuiteDuplicateNameCheckingSettingsEditor
            // 
            this.Name = "SuiteDuplicateNameCheckingSettingsEditor";
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            entityGroup.ResumeLayout(false);
            entityGroup.PerformLayout();
            entityTable.ResumeLayout(false);
            peopleGroup.ResumeLayout(false);
            peopleGroup.PerformLayout();
            peopleTable.ResumeLayout(false);
            clientTable.ResumeLayout(false);
            clientTable.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        private Caldalix.UI.ZenvitiaRadioButton entityPartialRadio;
        private Caldalix.UI.ZenvitiaRadioButton entityExactRadio;
        private Caldalix.UI.ZenvitiaLinkLabel peoplePartialLink;
        private Caldalix.UI.ZenvitiaRadioButton peoplePartialRadio;
        private Caldalix.UI.ZenvitiaRadioButton peopleExactRadio;
        private Caldalix.UI.ZenvitiaLinkLabel entityPartialLink;
        private Caldalix.UI.ZenvitiaLabel infoLabel;
	}
}
