namespace Caldalix.Suite.Admin.SystemSettings
{
    partial class ECInvoiceSettingsEditor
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
            this.zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
            this.AutoPopulateServiceDatesCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.InvoiceOptionsGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.InvoiceDetailPanel = new Caldalix.UI.ZenvitiaPanel();
            this.CarryUnitsCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.InvoiceDetailDateLabel = new Caldalix.UI.ZenvitiaLabel();
            this.InvoiceDetailDateCombo = new Caldalix.UI.ZenvitiaComboBox();
            this.InvoiceDetailAmountLabel = new Caldalix.UI.ZenvitiaLabel();
            this.InvoiceDetailAmountCombo = new Caldalix.UI.ZenvitiaComboBox();
            this.MatterInvoiceAmountPanel = new Caldalix.UI.ZenvitiaPanel();
            this.MatterInvoiceAmountLabel = new Caldalix.UI.ZenvitiaLabel();
            this.MatterInvoiceAmountCombo = new Caldalix.UI.ZenvitiaComboBox();
            this.InvoiceOptionsPanel = new Caldalix.UI.ZenvitiaPanel();
            this.InvoiceDateLabel = new Caldalix.UI.ZenvitiaLabel();
            this.InvoiceDateCombo = new Caldalix.UI.ZenvitiaComboBox();
            this.MasterApproverGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.MasterApprover_EIDText = new Caldalix.UI.ZenvitiaTextBox();
            this.LimitText = new Caldalix.UI.ZenvitiaTextBox();
            this.zenvitiaLabel2 = new Caldalix.UI.ZenvitiaLabel();
            this.EllipseButton = new Caldalix.UI.ZenvitiaButton();
            this.MasterApproverText = new Caldalix.UI.ZenvitiaTextBox();
            this.AddMasterApproverCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.ServiceStartPanel = new Caldalix.UI.ZenvitiaGroupBox();
            this.AutoPopServiceDateCombo = new Caldalix.UI.ZenvitiaComboBox();
            this.AutoLoadGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.AutoLoadAllocationsCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.AutoLoadApproversCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.zenvitiaGroupBox1 = new Caldalix.UI.ZenvitiaGroupBox();
            this.cbEnableInvoiceLG = new Caldalix.UI.ZenvitiaCheckBox();
            this.LEDESImportGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.LEDESManualImportKeyLabel = new Caldalix.UI.ZenvitiaLabel();
            this.LEDESManualImportKeyText = new Caldalix.UI.ZenvitiaTextBox();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.InvoiceOptionsGroup.SuspendLayout();
            this.InvoiceDetailPanel.SuspendLayout();
            this.MatterInvoiceAmountPanel.SuspendLayout();
            this.InvoiceOptionsPanel.SuspendLayout();
            this.MasterApproverGroup.SuspendLayout();
            this.ServiceStartPanel.SuspendLayout();
            this.AutoLoadGroup.SuspendLayout();
            this.zenvitiaGroupBox1.SuspendLayout();
            this.LEDESImportGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(391, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(89, 549);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.zenvitiaGroupBox1);
            this.ClientPanel.Controls.Add(this.AutoLoadGroup);
            this.ClientPanel.Controls.Add(this.ServiceStartPanel);
            this.ClientPanel.Controls.Add(this.MasterApproverGroup);
            this.ClientPanel.Controls.Add(this.InvoiceOptionsGroup);
            this.ClientPanel.Controls.Add(this.zenvitiaPanel1);
            this.ClientPanel.Controls.Add(this.LEDESImportGroup);
            this.ClientPanel.Size = new System.Drawing.Size(391, 517);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(391, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(391, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 64);
            this.ContentPanel.Size = new System.Drawing.Size(480, 553);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 24);
            this.NoDataLabel.Size = new System.Drawing.Size(480, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(480, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(480, 617);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(480, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(472, 16);
            // 
            // zenvitiaPanel1
            // 
            this.zenvitiaPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.zenvitiaPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.zenvitiaPanel1.Location = new System.Drawing.Point(0, 0);
            this.zenvitiaPanel1.Name = "zenvitiaPanel1";
            this.zenvitiaPanel1.Size = new System.Drawing.Size(391, 1);
            this.zenvitiaPanel1.TabIndex = 1;
            // 
            // AutoPopulateServiceDatesCheck
            // 
            this.AutoPopulateServiceDatesCheck.Location = new System.Drawing.Point(22, 20);
            this.AutoPopulateServiceDatesCheck.Name = "AutoPopulateServiceDatesCheck";
            this.AutoPopulateServiceDatesCheck.Size = new System.Drawing.Size(287, 17);
            this.AutoPopulateServiceDatesCheck.TabIndex = 4;
            this.AutoPopulateServiceDatesCheck.Text = "Populate with the first and last day of invoice date";
            this.AutoPopulateServiceDatesCheck.UseVisualStyleBackColor = true;
            this.AutoPopulateServiceDatesCheck.CheckedChanged += new System.EventHandler(this.AutoPopulateServiceDatesCheck_CheckedChanged);
            // 
            // InvoiceOptionsGroup
            // 
            this.InvoiceOptionsGroup.Controls.Add(this.InvoiceDetailPanel);
            this.InvoiceOptionsGroup.Controls.Add(this.MatterInvoiceAmountPanel);
            this.InvoiceOptionsGroup.Controls.Add(this.InvoiceOptionsPanel);
            this.InvoiceOptionsGroup.Location = new System.Drawing.Point(2, 261);
            this.InvoiceOptionsGroup.Name = "InvoiceOptionsGroup";
            this.InvoiceOptionsGroup.Size = new System.Drawing.Size(358, 175);
            this.InvoiceOptionsGroup.TabIndex = 14;
            this.InvoiceOptionsGroup.TabStop = false;
            this.InvoiceOptionsGroup.Text = "Options (for new records)";
            // 
            // InvoiceDetailPanel
            // 
            this.InvoiceDetailPanel.Controls.Add(this.CarryUnitsCheck);
            this.InvoiceDetailPanel.Controls.Add(this.InvoiceDetailDateLabel);
            this.InvoiceDetailPanel.Controls.Add(this.InvoiceDetailDateCombo);
            this.InvoiceDetailPanel.Controls.Add(this.InvoiceDetailAmountLabel);
            this.InvoiceDetailPanel.Controls.Add(this.InvoiceDetailAmountCombo);
            this.InvoiceDetailPanel.Location = new System.Drawing.Point(8, 85);
            this.InvoiceDetailPanel.Name = "InvoiceDetailPanel";
            this.InvoiceDetailPanel.Size = new System.Drawing.Size(342, 87);
            this.InvoiceDetailPanel.TabIndex = 14;
            // 
            // CarryUnitsCheck
            // 
            this.CarryUnitsCheck.Location = new System.Drawing.Point(15, 67);
            this.CarryUnitsCheck.Name = "CarryUnitsCheck";
            this.CarryUnitsCheck.Size = new System.Drawing.Size(113, 17);
            this.CarryUnitsCheck.TabIndex = 12;
            this.CarryUnitsCheck.Text = "Carry Units/Rate";
            this.CarryUnitsCheck.UseVisualStyleBackColor = true;
            // 
            // InvoiceDetailDateLabel
            // 
            this.InvoiceDetailDateLabel.AutoSize = true;
            this.InvoiceDetailDateLabel.Location = new System.Drawing.Point(11, 40);
            this.InvoiceDetailDateLabel.Name = "InvoiceDetailDateLabel";
            this.InvoiceDetailDateLabel.Size = new System.Drawing.Size(101, 13);
            this.InvoiceDetailDateLabel.TabIndex = 11;
            this.InvoiceDetailDateLabel.Text = "Invoice Detail Date:";
            // 
            // InvoiceDetailDateCombo
            // 
            this.InvoiceDetailDateCombo.FormattingEnabled = true;
            this.InvoiceDetailDateCombo.Items.AddRange(new object[] {
            "Leave date blank",
            "Use today\'s date",
            "Use date from previous record"});
            this.InvoiceDetailDateCombo.Location = new System.Drawing.Point(134, 37);
            this.InvoiceDetailDateCombo.Name = "InvoiceDetailDateCombo";
            this.InvoiceDetailDateCombo.Size = new System.Drawing.Size(176, 21);
            this.InvoiceDetailDateCombo.TabIndex = 10;
            // 
            // InvoiceDetailAmountLabel
            // 
            this.InvoiceDetailAmountLabel.AutoSize = true;
            this.InvoiceDetailAmountLabel.Location = new System.Drawing.Point(12, 11);
            this.InvoiceDetailAmountLabel.Name = "InvoiceDetailAmountLabel";
            this.InvoiceDetailAmountLabel.Size = new System.Drawing.Size(114, 13);
            this.InvoiceDetailAmountLabel.TabIndex = 9;
            this.InvoiceDetailAmountLabel.Text = "Invoice Detail Amount:";
            // 
            // InvoiceDetailAmountCombo
            // 
            this.InvoiceDetailAmountCombo.FormattingEnabled = true;
            this.InvoiceDetailAmountCombo.Items.AddRange(new object[] {
            "Make amount zero",
            "Carry amount from previous entry"});
            this.InvoiceDetailAmountCombo.Location = new System.Drawing.Point(134, 5);
            this.InvoiceDetailAmountCombo.Name = "InvoiceDetailAmountCombo";
            this.InvoiceDetailAmountCombo.Size = new System.Drawing.Size(204, 21);
            this.InvoiceDetailAmountCombo.TabIndex = 5;
            // 
            // MatterInvoiceAmountPanel
            // 
            this.MatterInvoiceAmountPanel.Controls.Add(this.MatterInvoiceAmountLabel);
            this.MatterInvoiceAmountPanel.Controls.Add(this.MatterInvoiceAmountCombo);
            this.MatterInvoiceAmountPanel.Location = new System.Drawing.Point(8, 51);
            this.MatterInvoiceAmountPanel.Name = "MatterInvoiceAmountPanel";
            this.MatterInvoiceAmountPanel.Size = new System.Drawing.Size(342, 27);
            this.MatterInvoiceAmountPanel.TabIndex = 12;
            // 
            // MatterInvoiceAmountLabel
            // 
            this.MatterInvoiceAmountLabel.AutoSize = true;
            this.MatterInvoiceAmountLabel.Location = new System.Drawing.Point(11, 6);
            this.MatterInvoiceAmountLabel.Name = "MatterInvoiceAmountLabel";
            this.MatterInvoiceAmountLabel.Size = new System.Drawing.Size(117, 13);
            this.MatterInvoiceAmountLabel.TabIndex = 9;
            this.MatterInvoiceAmountLabel.Text = "Matter Invoice Amount:";
            // 
            // MatterInvoiceAmountCombo
            // 
            this.MatterInvoiceAmountCombo.FormattingEnabled = true;
            this.MatterInvoiceAmountCombo.Items.AddRange(new object[] {
            "Make amount zero",
            "Carry amount from previous entry"});
            this.MatterInvoiceAmountCombo.Location = new System.Drawing.Point(134, 3);
            this.MatterInvoiceAmountCombo.Name = "MatterInvoiceAmountCombo";
            this.MatterInvoiceAmountCombo.Size = new System.Drawing.Size(205, 21);
            this.MatterInvoiceAmountCombo.TabIndex = 5;
            // 
            // InvoiceOptionsPanel
            // 
            this.InvoiceOptionsPanel.Controls.Add(this.InvoiceDateLabel);
            this.InvoiceOptionsPanel.Controls.Add(this.InvoiceDateCombo);
            this.InvoiceOptionsPanel.Location = new System.Drawing.Point(9, 18);
            this.InvoiceOptionsPanel.Name = "InvoiceOptionsPanel";
            this.InvoiceOptionsPanel.Size = new System.Drawing.Size(342, 27);
            this.InvoiceOptionsPanel.TabIndex = 10;
            // 
            // InvoiceDateLabel
            // 
            this.InvoiceDateLabel.AutoSize = true;
            this.InvoiceDateLabel.Location = new System.Drawing.Point(11, 6);
            this.InvoiceDateLabel.Name = "InvoiceDateLabel";
            this.InvoiceDateLabel.Size = new System.Drawing.Size(71, 13);
            this.InvoiceDateLabel.TabIndex = 9;
            this.InvoiceDateLabel.Text = "Invoice Date:";
            // 
            // InvoiceDateCombo
            // 
            this.InvoiceDateCombo.FormattingEnabled = true;
            this.InvoiceDateCombo.Items.AddRange(new object[] {
            "Leave date blank",
            "Use today\'s date",
            "Use date from previous record"});
            this.InvoiceDateCombo.Location = new System.Drawing.Point(133, 3);
            this.InvoiceDateCombo.Name = "InvoiceDateCombo";
            this.InvoiceDateCombo.Size = new System.Drawing.Size(176, 21);
            this.InvoiceDateCombo.TabIndex = 5;
            // 
            // MasterApproverGroup
            // 
            this.MasterApproverGroup.Controls.Add(this.MasterApprover_EIDText);
            this.MasterApproverGroup.Controls.Add(this.LimitText);
            this.MasterApproverGroup.Controls.Add(this.zenvitiaLabel2);
            this.MasterApproverGroup.Controls.Add(this.EllipseButton);
            this.MasterApproverGroup.Controls.Add(this.MasterApproverText);
            this.MasterApproverGroup.Controls.Add(this.AddMasterApproverCheck);
            this.MasterApproverGroup.Location = new System.Drawing.Point(2, 70);
            this.MasterApproverGroup.Name = "MasterApproverGroup";
            this.MasterApproverGroup.Size = new System.Drawing.Size(358, 70);
            this.MasterApproverGroup.TabIndex = 16;
            this.MasterApproverGroup.TabStop = false;
            this.MasterApproverGroup.Text = "Master Approver Options";
            // 
            // MasterApprover_EIDText
            // 
            this.MasterApprover_EIDText.Location = new System.Drawing.Point(306, 16);
            this.MasterApprover_EIDText.Name = "MasterApprover_EIDText";
            this.MasterApprover_EIDText.Size = new System.Drawing.Size(40, 20);
            this.MasterApprover_EIDText.TabIndex = 6;
            this.MasterApprover_EIDText.Visible = false;
            // 
            // LimitText
            // 
            this.LimitText.Location = new System.Drawing.Point(140, 42);
            this.LimitText.Name = "LimitText";
            this.LimitText.Size = new System.Drawing.Size(80, 20);
            this.LimitText.TabIndex = 10;
            // 
            // zenvitiaLabel2
            // 
            this.zenvitiaLabel2.AutoSize = true;
            this.zenvitiaLabel2.Location = new System.Drawing.Point(63, 45);
            this.zenvitiaLabel2.Name = "zenvitiaLabel2";
            this.zenvitiaLabel2.Size = new System.Drawing.Size(73, 13);
            this.zenvitiaLabel2.TabIndex = 9;
            this.zenvitiaLabel2.Text = "if invoice over";
            // 
            // EllipseButton
            // 
            this.EllipseButton.Location = new System.Drawing.Point(208, 15);
            this.EllipseButton.Name = "EllipseButton";
            this.EllipseButton.Size = new System.Drawing.Size(24, 23);
            this.EllipseButton.TabIndex = 8;
            this.EllipseButton.Text = "...";
            this.EllipseButton.UseVisualStyleBackColor = true;
            this.EllipseButton.Click += new System.EventHandler(this.EllipseButton_Click);
            // 
            // MasterApproverText
            // 
            this.MasterApproverText.Location = new System.Drawing.Point(65, 17);
            this.MasterApproverText.Name = "MasterApproverText";
            this.MasterApproverText.ReadOnly = true;
            this.MasterApproverText.Size = new System.Drawing.Size(141, 20);
            this.MasterApproverText.TabIndex = 7;
            // 
            // AddMasterApproverCheck
            // 
            this.AddMasterApproverCheck.AutoSize = true;
            this.AddMasterApproverCheck.Location = new System.Drawing.Point(23, 19);
            this.AddMasterApproverCheck.Name = "AddMasterApproverCheck";
            this.AddMasterApproverCheck.Size = new System.Drawing.Size(45, 17);
            this.AddMasterApproverCheck.TabIndex = 5;
            this.AddMasterApproverCheck.Text = "Add";
            this.AddMasterApproverCheck.UseVisualStyleBackColor = true;
            // 
            // ServiceStartPanel
            // 
            this.ServiceStartPanel.Controls.Add(this.AutoPopServiceDateCombo);
            this.ServiceStartPanel.Controls.Add(this.AutoPopulateServiceDatesCheck);
            this.ServiceStartPanel.Location = new System.Drawing.Point(2, 149);
            this.ServiceStartPanel.Name = "ServiceStartPanel";
            this.ServiceStartPanel.Size = new System.Drawing.Size(357, 71);
            this.ServiceStartPanel.TabIndex = 10;
            this.ServiceStartPanel.TabStop = false;
            this.ServiceStartPanel.Text = "Service Start and End";
            // 
            // AutoPopServiceDateCombo
            // 
            this.AutoPopServiceDateCombo.FormattingEnabled = true;
            this.AutoPopServiceDateCombo.Items.AddRange(new object[] {
            "Using same month as invoice date",
            "Using prior month of invoice date"});
            this.AutoPopServiceDateCombo.Location = new System.Drawing.Point(42, 42);
            this.AutoPopServiceDateCombo.Name = "AutoPopServiceDateCombo";
            this.AutoPopServiceDateCombo.Size = new System.Drawing.Size(200, 21);
            this.AutoPopServiceDateCombo.TabIndex = 6;
            // 
            // AutoLoadGroup
            // 
            this.AutoLoadGroup.BackgroundStyle = Caldalix.UI.ZenvitiaControlBackgroundStyle.Panel;
            this.AutoLoadGroup.Controls.Add(this.AutoLoadAllocationsCheck);
            this.AutoLoadGroup.Controls.Add(this.AutoLoadApproversCheck);
            this.AutoLoadGroup.Location = new System.Drawing.Point(3, 8);
            this.AutoLoadGroup.Name = "AutoLoadGroup";
            this.AutoLoadGroup.Size = new System.Drawing.Size(357, 56);
            this.AutoLoadGroup.TabIndex = 17;
            this.AutoLoadGroup.TabStop = false;
            this.AutoLoadGroup.Text = "Auto Load";
            // 
            // AutoLoadAllocationsCheck
            // 
            this.AutoLoadAllocationsCheck.Location = new System.Drawing.Point(22, 37);
            this.AutoLoadAllocationsCheck.Name = "AutoLoadAllocationsCheck";
            this.AutoLoadAllocationsCheck.Size = new System.Drawing.Size(220, 17);
            this.AutoLoadAllocationsCheck.TabIndex = 5;
            this.AutoLoadAllocationsCheck.Text = "Allocations from Matter Players";
            this.AutoLoadAllocationsCheck.UseVisualStyleBackColor = true;
            // 
            // AutoLoadApproversCheck
            // 
            this.AutoLoadApproversCheck.Location = new System.Drawing.Point(22, 18);
            this.AutoLoadApproversCheck.Name = "AutoLoadApproversCheck";
            this.AutoLoadApproversCheck.Size = new System.Drawing.Size(220, 17);
            this.AutoLoadApproversCheck.TabIndex = 4;
            this.AutoLoadApproversCheck.Text = "Approvers from Matter Players";
            this.AutoLoadApproversCheck.UseVisualStyleBackColor = true;
            // 
            // zenvitiaGroupBox1
            // 
            this.zenvitiaGroupBox1.Controls.Add(this.cbEnableInvoiceLG);
            this.zenvitiaGroupBox1.Location = new System.Drawing.Point(3, 220);
            this.zenvitiaGroupBox1.Name = "zenvitiaGroupBox1";
            this.zenvitiaGroupBox1.Size = new System.Drawing.Size(358, 41);
            this.zenvitiaGroupBox1.TabIndex = 18;
            this.zenvitiaGroupBox1.TabStop = false;
            this.zenvitiaGroupBox1.Text = "Invoice Logical Group";
            // 
            // cbEnableInvoiceLG
            // 
            this.cbEnableInvoiceLG.Location = new System.Drawing.Point(23, 16);
            this.cbEnableInvoiceLG.Name = "cbEnableInvoiceLG";
            this.cbEnableInvoiceLG.Size = new System.Drawing.Size(238, 19);
            this.cbEnableInvoiceLG.TabIndex = 9;
            this.cbEnableInvoiceLG.Text = "Enable Invoice Logical Group";
            this.cbEnableInvoiceLG.UseVisualStyleBackColor = true;
            // 
            // LEDESImportGroup
            // 
            this.LEDESImportGroup.Controls.Add(this.LEDESManualImportKeyLabel);
            this.LEDESImportGroup.Controls.Add(this.LEDESManualImportKeyText);
            this.LEDESImportGroup.Location = new System.Drawing.Point(3, 436);
            this.LEDESImportGroup.Name = "LEDESImportGroup";
            this.LEDESImportGroup.Size = new System.Drawing.Size(358, 48);
            this.LEDESImportGroup.TabIndex = 20;
            this.LEDESImportGroup.TabStop = false;
            this.LEDESImportGroup.Text = "Manual Ledes Import";
            // 
            // LEDESManualImportKeyLabel
            // 
            this.LEDESManualImportKeyLabel.Location = new System.Drawing.Point(18, 21);
            this.LEDESManualImportKeyLabel.Name = "LEDESManualImportKeyLabel";
            this.LEDESManualImportKeyLabel.Size = new System.Drawing.Size(110, 20);
            this.LEDESManualImportKeyLabel.TabIndex = 21;
            this.LEDESManualImportKeyLabel.Text = "License Key:";
            // 
            // LEDESManualImportKeyText
            // 
            this.LEDESManualImportKeyText.Location = new System.Drawing.Point(137, 21);
            this.LEDESManualImportKeyText.Name = "LEDESManualImportKeyText";
            this.LEDESManualImportKeyText.Size = new System.Drawing.Size(206, 20);
            this.LEDESManualImportKeyText.TabIndex = 22;
            // 
            // ECInvoiceSettingsEditor
            // 
            this.Name = "ECInvoiceSettingsEditor";
            this.Size = new System.Drawing.Size(480, 625);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.InvoiceOptionsGroup.ResumeLayout(false);
            this.InvoiceDetailPanel.ResumeLayout(false);
            this.InvoiceDetailPanel.PerformLayout();
            this.MatterInvoiceAmountPanel.ResumeLayout(false);
            this.MatterInvoiceAmountPanel.PerformLayout();
            this.InvoiceOptionsPanel.ResumeLayout(false);
            this.InvoiceOptionsPanel.PerformLayout();
            this.MasterApproverGroup.ResumeLayout(false);
            this.MasterApproverGroup.PerformLayout();
            this.ServiceStartPanel.ResumeLayout(false);
            this.AutoLoadGroup.ResumeLayout(false);
            this.zenvitiaGroupBox1.ResumeLayout(false);
            this.LEDESImportGroup.ResumeLayout(false);
            this.LEDESImportGroup.PerformLayout();
            this.ResumeLayout(false);


        }
    

        #endregion

        private Caldalix.UI.ZenvitiaPanel zenvitiaPanel1;
        private Caldalix.UI.ZenvitiaCheckBox AutoPopulateServiceDatesCheck;
        private Caldalix.UI.ZenvitiaGroupBox InvoiceOptionsGroup;
        private Caldalix.UI.ZenvitiaPanel InvoiceDetailPanel;
        private Caldalix.UI.ZenvitiaCheckBox CarryUnitsCheck;
        private Caldalix.UI.ZenvitiaLabel InvoiceDetailDateLabel;
        private Caldalix.UI.ZenvitiaComboBox InvoiceDetailDateCombo;
        private Caldalix.UI.ZenvitiaLabel InvoiceDetailAmountLabel;
        private Caldalix.UI.ZenvitiaComboBox InvoiceDetailAmountCombo;
        private Caldalix.UI.ZenvitiaPanel MatterInvoiceAmountPanel;
        private Caldalix.UI.ZenvitiaLabel MatterInvoiceAmountLabel;
        private Caldalix.UI.ZenvitiaComboBox MatterInvoiceAmountCombo;
        private Caldalix.UI.ZenvitiaPanel InvoiceOptionsPanel;
        private Caldalix.UI.ZenvitiaLabel InvoiceDateLabel;
        private Caldalix.UI.ZenvitiaComboBox InvoiceDateCombo;
        private Caldalix.UI.ZenvitiaGroupBox MasterApproverGroup;
        private Caldalix.UI.ZenvitiaTextBox MasterApprover_EIDText;
        private Caldalix.UI.ZenvitiaTextBox LimitText;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel2;
        private Caldalix.UI.ZenvitiaButton EllipseButton;
        private Caldalix.UI.ZenvitiaTextBox MasterApproverText;
        private Caldalix.UI.ZenvitiaCheckBox AddMasterApproverCheck;
        private Caldalix.UI.ZenvitiaGroupBox ServiceStartPanel;
        private Caldalix.UI.ZenvitiaComboBox AutoPopServiceDateCombo;
        private Caldalix.UI.ZenvitiaGroupBox AutoLoadGroup;
        private Caldalix.UI.ZenvitiaCheckBox AutoLoadAllocationsCheck;
        private Caldalix.UI.ZenvitiaCheckBox AutoLoadApproversCheck;
        private Caldalix.UI.ZenvitiaGroupBox zenvitiaGroupBox1;
        private Caldalix.UI.ZenvitiaCheckBox cbEnableInvoiceLG;
        private Caldalix.UI.ZenvitiaGroupBox LEDESImportGroup;
        private Caldalix.UI.ZenvitiaLabel LEDESManualImportKeyLabel;
        private Caldalix.UI.ZenvitiaTextBox LEDESManualImportKeyText;
    }
}
