using Caldalix.UI;
namespace Caldalix.Suite.Admin.SystemSettings
{
    public partial class EbillingSettingsDocklet
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private ZenvitiaTextBox serviceIDsKeyText;
        private ZenvitiaTextBox serviceIDsGuidText;
        private ZenvitiaCheckBox eMailEInvoiceActivateCheck;
        private ZenvitiaTextBox notificationSenderAddressText;
        private ZenvitiaTextBox notificationAdminAddressText;
        private ZenvitiaTextBox attachmentsLocationText;
        private ZenvitiaLabel vendorsLabel;
        private ZenvitiaDataGridView vendorsGrid;
        private System.Windows.Forms.BindingSource ebillingSettingsDockletBindingSource;
        private System.Windows.Forms.BindingSource ebillingSettingsDockletBindingSource1;
        private System.Windows.Forms.BindingSource ebillingSettingsDockletBindingSource2;
        private ZenvitiaTextBox incomingEmailPopPasswordText;
        private ZenvitiaTextBox incomingEmailPopUserAccountText;
        private ZenvitiaTextBox incomingEmailPopServerText;
        private ZenvitiaCheckBox attachmentsAllowCheck;
        private ZenvitiaTextBox notificationSmtpServerText;
        private ZenvitiaLabel eMailEInvoiceHelpLabel;
        private ZenvitiaDataGridViewTextBoxColumn Column1;
        private ZenvitiaDataGridViewTextBoxColumn Column2;
        private ZenvitiaDataGridViewTextBoxColumn Column3;
        private ZenvitiaGroupBox eMailEInvoiceGroup;
        private Caldalix.UI.ZenvitiaPanel vendorsPanel;
private ZenvitiaButton serviceIDsGuidButton;
        private ZenvitiaButton serviceIDsKeyButton;
        private ZenvitiaToolTip toolTip;
        private ZenvitiaCheckBox securePOPCheck;
        private ZenvitiaTextBox incomingEmailPopPortText;
        private ZenvitiaFieldLabel incomingEmailPopPortLabel;
        private ZenvitiaButton licenseProxyOverride;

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
            this.components = new System.ComponentModel.Container();
            Caldalix.UI.ZenvitiaGroupBox serviceIDsGroup;
            Caldalix.UI.ZenvitiaTableLayoutPanel serviceIDsTable;
            Caldalix.UI.ZenvitiaFieldLabel serviceIDsGuidLabel;
            Caldalix.UI.ZenvitiaFieldLabel serviceIDsKeyLabel;
            Caldalix.UI.ZenvitiaGroupBox attachmentsGroup;
            Caldalix.UI.ZenvitiaTableLayoutPanel attachmentsTable;
            Caldalix.UI.ZenvitiaFieldLabel attachmentsAllowLabel;
            Caldalix.UI.ZenvitiaFieldLabel attachmentsLocationLabel;
            Caldalix.UI.ZenvitiaGroupBox notificationGroup;
            Caldalix.UI.ZenvitiaTableLayoutPanel notificationTable;
            Caldalix.UI.ZenvitiaFieldLabel notificationSmtpServerLabel;
            Caldalix.UI.ZenvitiaFieldLabel notificationAdminAddressLabel;
            Caldalix.UI.ZenvitiaFieldLabel notificationSenderAddressLabel;
            Caldalix.UI.ZenvitiaGroupBox incomingEmailGroup;
            Caldalix.UI.ZenvitiaTableLayoutPanel incomingEmailTable;
            Caldalix.UI.ZenvitiaFieldLabel incomingEmailPopServerLabel;
            Caldalix.UI.ZenvitiaFieldLabel incomingEmailPopPasswordLabel;
            Caldalix.UI.ZenvitiaFieldLabel incomingEmailPopUserAccountLabel;
            Caldalix.UI.ZenvitiaTableLayoutPanel table;
            Caldalix.UI.ZenvitiaPanel eMailEInvoicePanel;
            Caldalix.UI.ZenvitiaTableLayoutPanel eMailEInvoiceTable;
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            serviceIDsGroup = new Caldalix.UI.ZenvitiaGroupBox();
            serviceIDsTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.serviceIDsKeyButton = new Caldalix.UI.ZenvitiaButton();
            serviceIDsGuidLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.serviceIDsKeyText = new Caldalix.UI.ZenvitiaTextBox();
            serviceIDsKeyLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.serviceIDsGuidText = new Caldalix.UI.ZenvitiaTextBox();
            this.serviceIDsGuidButton = new Caldalix.UI.ZenvitiaButton();
            attachmentsGroup = new Caldalix.UI.ZenvitiaGroupBox();
            attachmentsTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            attachmentsAllowLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.attachmentsAllowCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.attachmentsLocationText = new Caldalix.UI.ZenvitiaTextBox();
            attachmentsLocationLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            notificationGroup = new Caldalix.UI.ZenvitiaGroupBox();
            notificationTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            notificationSmtpServerLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.notificationSmtpServerText = new Caldalix.UI.ZenvitiaTextBox();
            this.notificationAdminAddressText = new Caldalix.UI.ZenvitiaTextBox();
            notificationAdminAddressLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            notificationSenderAddressLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.notificationSenderAddressText = new Caldalix.UI.ZenvitiaTextBox();
            incomingEmailGroup = new Caldalix.UI.ZenvitiaGroupBox();
            incomingEmailTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            incomingEmailPopServerLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.incomingEmailPopServerText = new Caldalix.UI.ZenvitiaTextBox();
            this.incomingEmailPopPasswordText = new Caldalix.UI.ZenvitiaTextBox();
            incomingEmailPopPasswordLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            incomingEmailPopUserAccountLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.incomingEmailPopUserAccountText = new Caldalix.UI.ZenvitiaTextBox();
            this.securePOPCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.incomingEmailPopPortLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.incomingEmailPopPortText = new Caldalix.UI.ZenvitiaTextBox();
            table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            eMailEInvoicePanel = new Caldalix.UI.ZenvitiaPanel();
            this.eMailEInvoiceActivateCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.eMailEInvoiceGroup = new Caldalix.UI.ZenvitiaGroupBox();
            eMailEInvoiceTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.eMailEInvoiceHelpLabel = new Caldalix.UI.ZenvitiaLabel();
            this.vendorsPanel = new Caldalix.UI.ZenvitiaPanel();
            this.vendorsGrid = new Caldalix.UI.ZenvitiaDataGridView();
            this.Column1 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.Column2 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.Column3 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.vendorsLabel = new Caldalix.UI.ZenvitiaLabel();
            this.toolTip = new Caldalix.UI.ZenvitiaToolTip(this.components);
            this.ebillingSettingsDockletBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.ebillingSettingsDockletBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.ebillingSettingsDockletBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
            this.licenseProxyOverride = new Caldalix.UI.ZenvitiaButton();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            serviceIDsGroup.SuspendLayout();
            serviceIDsTable.SuspendLayout();
            attachmentsGroup.SuspendLayout();
            attachmentsTable.SuspendLayout();
            notificationGroup.SuspendLayout();
            notificationTable.SuspendLayout();
            incomingEmailGroup.SuspendLayout();
            incomingEmailTable.SuspendLayout();
            table.SuspendLayout();
            eMailEInvoicePanel.SuspendLayout();
            this.eMailEInvoiceGroup.SuspendLayout();
            eMailEInvoiceTable.SuspendLayout();
            this.vendorsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.vendorsGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ebillingSettingsDockletBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ebillingSettingsDockletBindingSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ebillingSettingsDockletBindingSource2)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(389, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(89, 521);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(table);
            this.ClientPanel.Size = new System.Drawing.Size(389, 489);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(389, 32);
            this.messageLabel.Size = new System.Drawing.Size(389, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 64);
            this.ContentPanel.Size = new System.Drawing.Size(478, 525);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 24);
            this.NoDataLabel.Size = new System.Drawing.Size(478, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(478, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(478, 589);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(478, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(470, 16);
            // 
            // serviceIDsGroup
            // 
            serviceIDsGroup.AutoSize = true;
            serviceIDsGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            serviceIDsGroup.Controls.Add(serviceIDsTable);
            serviceIDsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            serviceIDsGroup.Location = new System.Drawing.Point(0, 0);
            serviceIDsGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            serviceIDsGroup.Name = "serviceIDsGroup";
            serviceIDsGroup.Size = new System.Drawing.Size(372, 121);
            serviceIDsGroup.TabIndex = 0;
            serviceIDsGroup.TabStop = false;
            serviceIDsGroup.Text = "E-mail eInvoice Service IDs";
            // 
            // serviceIDsTable
            // 
            serviceIDsTable.AutoSize = true;
            serviceIDsTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            serviceIDsTable.ColumnCount = 3;
            serviceIDsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            serviceIDsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            serviceIDsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            serviceIDsTable.Controls.Add(this.serviceIDsKeyButton, 2, 1);
            serviceIDsTable.Controls.Add(serviceIDsGuidLabel, 0, 0);
            serviceIDsTable.Controls.Add(this.serviceIDsKeyText, 1, 1);
            serviceIDsTable.Controls.Add(serviceIDsKeyLabel, 0, 1);
            serviceIDsTable.Controls.Add(this.serviceIDsGuidText, 1, 0);
            serviceIDsTable.Controls.Add(this.serviceIDsGuidButton, 2, 0);
            serviceIDsTable.Controls.Add(this.licenseProxyOverride, 1, 2);
            serviceIDsTable.Dock = System.Windows.Forms.DockStyle.Top;
            serviceIDsTable.Location = new System.Drawing.Point(12, 21);
            serviceIDsTable.Name = "serviceIDsTable";
            serviceIDsTable.RowCount = 3;
            serviceIDsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            serviceIDsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            serviceIDsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            serviceIDsTable.Size = new System.Drawing.Size(348, 88);
            serviceIDsTable.TabIndex = 0;
            // 
            // serviceIDsKeyButton
            // 
            this.serviceIDsKeyButton.Location = new System.Drawing.Point(324, 38);
            this.serviceIDsKeyButton.Margin = new System.Windows.Forms.Padding(2, 6, 0, 0);
            this.serviceIDsKeyButton.Name = "serviceIDsKeyButton";
            this.serviceIDsKeyButton.Size = new System.Drawing.Size(24, 20);
            this.serviceIDsKeyButton.TabIndex = 5;
            this.serviceIDsKeyButton.Text = "...";
            this.toolTip.SetToolTip(this.serviceIDsKeyButton, "Change ...");
            this.serviceIDsKeyButton.Click += new System.EventHandler(this.serviceIDsKeyButton_Click);
            // 
            // serviceIDsGuidLabel
            // 
            serviceIDsGuidLabel.AssociatedControl = this.serviceIDsGuidText;
            serviceIDsGuidLabel.Dock = System.Windows.Forms.DockStyle.Left;
            serviceIDsGuidLabel.Location = new System.Drawing.Point(0, 0);
            serviceIDsGuidLabel.Name = "serviceIDsGuidLabel";
            serviceIDsGuidLabel.Size = new System.Drawing.Size(86, 32);
            serviceIDsGuidLabel.TabIndex = 0;
            serviceIDsGuidLabel.Text = "Service GUID:";
            // 
            // serviceIDsKeyText
            // 
            this.serviceIDsKeyText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serviceIDsKeyText.Location = new System.Drawing.Point(94, 38);
            this.serviceIDsKeyText.Margin = new System.Windows.Forms.Padding(4, 6, 2, 0);
            this.serviceIDsKeyText.Name = "serviceIDsKeyText";
            this.serviceIDsKeyText.ReadOnly = true;
            this.serviceIDsKeyText.Size = new System.Drawing.Size(226, 20);
            this.serviceIDsKeyText.TabIndex = 4;
            // 
            // serviceIDsKeyLabel
            // 
            serviceIDsKeyLabel.AssociatedControl = this.serviceIDsKeyText;
            serviceIDsKeyLabel.Dock = System.Windows.Forms.DockStyle.Left;
            serviceIDsKeyLabel.Location = new System.Drawing.Point(0, 32);
            serviceIDsKeyLabel.Name = "serviceIDsKeyLabel";
            serviceIDsKeyLabel.Size = new System.Drawing.Size(86, 32);
            serviceIDsKeyLabel.TabIndex = 4;
            serviceIDsKeyLabel.Text = "Service Key ID:";
            // 
            // serviceIDsGuidText
            // 
            this.serviceIDsGuidText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serviceIDsGuidText.Location = new System.Drawing.Point(94, 6);
            this.serviceIDsGuidText.Margin = new System.Windows.Forms.Padding(4, 6, 2, 0);
            this.serviceIDsGuidText.Name = "serviceIDsGuidText";
            this.serviceIDsGuidText.ReadOnly = true;
            this.serviceIDsGuidText.Size = new System.Drawing.Size(226, 20);
            this.serviceIDsGuidText.TabIndex = 1;
            // 
            // serviceIDsGuidButton
            // 
            this.serviceIDsGuidButton.Location = new System.Drawing.Point(324, 6);
            this.serviceIDsGuidButton.Margin = new System.Windows.Forms.Padding(2, 6, 0, 0);
            this.serviceIDsGuidButton.Name = "serviceIDsGuidButton";
            this.serviceIDsGuidButton.Size = new System.Drawing.Size(24, 20);
            this.serviceIDsGuidButton.TabIndex = 2;
            this.serviceIDsGuidButton.Text = "...";
            this.toolTip.SetToolTip(this.serviceIDsGuidButton, "Change ...");
            this.serviceIDsGuidButton.Click += new System.EventHandler(this.serviceIDsGuidButton_Click);
            // 
            // attachmentsGroup
            // 
            attachmentsGroup.AutoSize = true;
            attachmentsGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            attachmentsGroup.Controls.Add(attachmentsTable);
            attachmentsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            attachmentsGroup.Location = new System.Drawing.Point(0, 358);
            attachmentsGroup.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            attachmentsGroup.Name = "attachmentsGroup";
            attachmentsGroup.Size = new System.Drawing.Size(348, 93);
            attachmentsGroup.TabIndex = 3;
            attachmentsGroup.TabStop = false;
            attachmentsGroup.Text = "Attachments";
            // 
            // attachmentsTable
            // 
            attachmentsTable.ColumnCount = 2;
            attachmentsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            attachmentsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            attachmentsTable.Controls.Add(attachmentsAllowLabel, 0, 0);
            attachmentsTable.Controls.Add(this.attachmentsLocationText, 1, 1);
            attachmentsTable.Controls.Add(attachmentsLocationLabel, 0, 1);
            attachmentsTable.Controls.Add(this.attachmentsAllowCheck, 1, 0);
            attachmentsTable.Dock = System.Windows.Forms.DockStyle.Top;
            attachmentsTable.Location = new System.Drawing.Point(12, 21);
            attachmentsTable.Name = "attachmentsTable";
            attachmentsTable.RowCount = 2;
            attachmentsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            attachmentsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            attachmentsTable.Size = new System.Drawing.Size(324, 60);
            attachmentsTable.TabIndex = 0;
            // 
            // attachmentsAllowLabel
            // 
            attachmentsAllowLabel.AssociatedControl = this.attachmentsAllowCheck;
            attachmentsAllowLabel.Dock = System.Windows.Forms.DockStyle.Left;
            attachmentsAllowLabel.Location = new System.Drawing.Point(0, 0);
            attachmentsAllowLabel.Name = "attachmentsAllowLabel";
            attachmentsAllowLabel.Size = new System.Drawing.Size(152, 32);
            attachmentsAllowLabel.TabIndex = 0;
            attachmentsAllowLabel.Text = "Allow Attachments:";
            // 
            // attachmentsAllowCheck
            // 
            this.attachmentsAllowCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachmentsAllowCheck.Location = new System.Drawing.Point(160, 0);
            this.attachmentsAllowCheck.Name = "attachmentsAllowCheck";
            this.attachmentsAllowCheck.Size = new System.Drawing.Size(164, 32);
            this.attachmentsAllowCheck.TabIndex = 1;
            this.attachmentsAllowCheck.UseVisualStyleBackColor = true;
            // 
            // attachmentsLocationText
            // 
            this.attachmentsLocationText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attachmentsLocationText.Location = new System.Drawing.Point(160, 38);
            this.attachmentsLocationText.Name = "attachmentsLocationText";
            this.attachmentsLocationText.Size = new System.Drawing.Size(164, 20);
            this.attachmentsLocationText.TabIndex = 3;
            // 
            // attachmentsLocationLabel
            // 
            attachmentsLocationLabel.AssociatedControl = this.attachmentsLocationText;
            attachmentsLocationLabel.Dock = System.Windows.Forms.DockStyle.Left;
            attachmentsLocationLabel.Location = new System.Drawing.Point(0, 32);
            attachmentsLocationLabel.Name = "attachmentsLocationLabel";
            attachmentsLocationLabel.Size = new System.Drawing.Size(152, 32);
            attachmentsLocationLabel.TabIndex = 2;
            attachmentsLocationLabel.Text = "Attachments Location:";
            // 
            // notificationGroup
            // 
            notificationGroup.AutoSize = true;
            notificationGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            notificationGroup.Controls.Add(notificationTable);
            notificationGroup.Dock = System.Windows.Forms.DockStyle.Top;
            notificationGroup.Location = new System.Drawing.Point(0, 221);
            notificationGroup.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            notificationGroup.Name = "notificationGroup";
            notificationGroup.Size = new System.Drawing.Size(348, 129);
            notificationGroup.TabIndex = 2;
            notificationGroup.TabStop = false;
            notificationGroup.Text = "Notification";

            // 
            // notificationTable
            // 
            notificationTable.AutoSize = true;
            notificationTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            notificationTable.ColumnCount = 2;
            notificationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            notificationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            notificationTable.Controls.Add(notificationSmtpServerLabel, 0, 0);
            notificationTable.Controls.Add(this.notificationAdminAddressText, 1, 2);
            notificationTable.Controls.Add(notificationAdminAddressLabel, 0, 2);
            notificationTable.Controls.Add(this.notificationSmtpServerText, 1, 0);
            notificationTable.Controls.Add(notificationSenderAddressLabel, 0, 1);
            notificationTable.Controls.Add(this.notificationSenderAddressText, 1, 1);
            notificationTable.Dock = System.Windows.Forms.DockStyle.Top;
            notificationTable.Location = new System.Drawing.Point(12, 21);
            notificationTable.Name = "notificationTable";
            notificationTable.RowCount = 3;
            notificationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            notificationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            notificationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            notificationTable.Size = new System.Drawing.Size(324, 96);
            notificationTable.TabIndex = 0;
            // 
            // notificationSmtpServerLabel
            // 
            notificationSmtpServerLabel.AssociatedControl = this.notificationSmtpServerText;
            notificationSmtpServerLabel.Dock = System.Windows.Forms.DockStyle.Left;
            notificationSmtpServerLabel.Location = new System.Drawing.Point(0, 0);
            notificationSmtpServerLabel.Name = "notificationSmtpServerLabel";
            notificationSmtpServerLabel.Size = new System.Drawing.Size(152, 32);
            notificationSmtpServerLabel.TabIndex = 0;
            notificationSmtpServerLabel.Text = "SMTP Server:";
            // 
            // notificationSmtpServerText
            // 
            this.notificationSmtpServerText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notificationSmtpServerText.Location = new System.Drawing.Point(160, 6);
            this.notificationSmtpServerText.Name = "notificationSmtpServerText";
            this.notificationSmtpServerText.Size = new System.Drawing.Size(164, 20);
            this.notificationSmtpServerText.TabIndex = 1;

            // 
            // notificationAdminAddressText
            // 
            this.notificationAdminAddressText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notificationAdminAddressText.Location = new System.Drawing.Point(160, 70);
            this.notificationAdminAddressText.Name = "notificationAdminAddressText";
            this.notificationAdminAddressText.Size = new System.Drawing.Size(164, 20);
            this.notificationAdminAddressText.TabIndex = 5;
            // 
            // notificationAdminAddressLabel
            // 
            notificationAdminAddressLabel.AssociatedControl = this.notificationAdminAddressText;
            notificationAdminAddressLabel.Location = new System.Drawing.Point(0, 64);
            notificationAdminAddressLabel.Margin = new System.Windows.Forms.Padding(0);
            notificationAdminAddressLabel.Name = "notificationAdminAddressLabel";
            notificationAdminAddressLabel.Size = new System.Drawing.Size(152, 32);
            notificationAdminAddressLabel.TabIndex = 4;
            notificationAdminAddressLabel.Text = "Admin Address:";
            // 
            // notificationSenderAddressLabel
            // 
            notificationSenderAddressLabel.AssociatedControl = this.notificationSenderAddressText;
            notificationSenderAddressLabel.Dock = System.Windows.Forms.DockStyle.Left;
            notificationSenderAddressLabel.Location = new System.Drawing.Point(0, 32);
            notificationSenderAddressLabel.Name = "notificationSenderAddressLabel";
            notificationSenderAddressLabel.Size = new System.Drawing.Size(152, 32);
            notificationSenderAddressLabel.TabIndex = 2;
            notificationSenderAddressLabel.Text = "Notification Sender Address:";
            // 
            // notificationSenderAddressText
            // 
            this.notificationSenderAddressText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.notificationSenderAddressText.Location = new System.Drawing.Point(160, 38);
            this.notificationSenderAddressText.Name = "notificationSenderAddressText";
            this.notificationSenderAddressText.Size = new System.Drawing.Size(164, 20);
            this.notificationSenderAddressText.TabIndex = 3;
            // 
            // incomingEmailGroup
            // 
            incomingEmailGroup.AutoSize = true;
            incomingEmailGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            incomingEmailGroup.Controls.Add(incomingEmailTable);
            incomingEmailGroup.Dock = System.Windows.Forms.DockStyle.Top;
            incomingEmailGroup.Location = new System.Drawing.Point(0, 35);
            incomingEmailGroup.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            incomingEmailGroup.Name = "incomingEmailGroup";
            incomingEmailGroup.Size = new System.Drawing.Size(348, 178);
            incomingEmailGroup.TabIndex = 1;
            incomingEmailGroup.TabStop = false;
            incomingEmailGroup.Text = "Incoming Email";     
            // 
            // incomingEmailTable
            // 
            incomingEmailTable.AutoSize = true;
            incomingEmailTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            incomingEmailTable.ColumnCount = 2;
            incomingEmailTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            incomingEmailTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            incomingEmailTable.Controls.Add(incomingEmailPopServerLabel, 0, 0);
            incomingEmailTable.Controls.Add(this.incomingEmailPopPasswordText, 1, 2);
            incomingEmailTable.Controls.Add(this.incomingEmailPopServerText, 1, 0);
            incomingEmailTable.Controls.Add(incomingEmailPopPasswordLabel, 0, 2);
            incomingEmailTable.Controls.Add(incomingEmailPopUserAccountLabel, 0, 1);
            incomingEmailTable.Controls.Add(this.incomingEmailPopUserAccountText, 1, 1);
            incomingEmailTable.Controls.Add(this.securePOPCheck, 1, 3);
            incomingEmailTable.Controls.Add(this.incomingEmailPopPortLabel, 0, 4);
            incomingEmailTable.Controls.Add(this.incomingEmailPopPortText, 1, 4);

            incomingEmailTable.Dock = System.Windows.Forms.DockStyle.Top;
            incomingEmailTable.Location = new System.Drawing.Point(12, 21);
            incomingEmailTable.Name = "incomingEmailTable";
            incomingEmailTable.RowCount = 5;
            incomingEmailTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            incomingEmailTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            incomingEmailTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            incomingEmailTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            incomingEmailTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            incomingEmailTable.Size = new System.Drawing.Size(324, 145);
            incomingEmailTable.TabIndex = 0;
            // 
            // incomingEmailPopServerLabel
            // 
            incomingEmailPopServerLabel.AssociatedControl = this.incomingEmailPopServerText;
            incomingEmailPopServerLabel.Dock = System.Windows.Forms.DockStyle.Left;
            incomingEmailPopServerLabel.Location = new System.Drawing.Point(0, 0);
            incomingEmailPopServerLabel.Name = "incomingEmailPopServerLabel";
            incomingEmailPopServerLabel.Size = new System.Drawing.Size(152, 32);
            incomingEmailPopServerLabel.TabIndex = 0;
            incomingEmailPopServerLabel.Text = "POP Server:";
            // incomingEmailPopServerText
            // 
            this.incomingEmailPopServerText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.incomingEmailPopServerText.Location = new System.Drawing.Point(160, 6);
            this.incomingEmailPopServerText.Name = "incomingEmailPopServerText";
            this.incomingEmailPopServerText.Size = new System.Drawing.Size(164, 20);
            this.incomingEmailPopServerText.TabIndex = 1;
            // 
            // incomingEmailPopPasswordText
            // 
            this.incomingEmailPopPasswordText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.incomingEmailPopPasswordText.Location = new System.Drawing.Point(160, 70);
            this.incomingEmailPopPasswordText.Name = "incomingEmailPopPasswordText";
            this.incomingEmailPopPasswordText.Size = new System.Drawing.Size(164, 20);
            this.incomingEmailPopPasswordText.TabIndex = 5;
            this.incomingEmailPopPasswordText.UseSystemPasswordChar = true;
            // 
            // incomingEmailPopPasswordLabel
            // 
            incomingEmailPopPasswordLabel.AssociatedControl = this.incomingEmailPopPasswordText;
            incomingEmailPopPasswordLabel.Dock = System.Windows.Forms.DockStyle.Left;
            incomingEmailPopPasswordLabel.Location = new System.Drawing.Point(0, 64);
            incomingEmailPopPasswordLabel.Name = "incomingEmailPopPasswordLabel";
            incomingEmailPopPasswordLabel.Size = new System.Drawing.Size(152, 32);
            incomingEmailPopPasswordLabel.TabIndex = 4;
            incomingEmailPopPasswordLabel.Text = "POP Password:";
 
            // incomingEmailPopUserAccountLabel
            // 
            incomingEmailPopUserAccountLabel.AssociatedControl = this.incomingEmailPopUserAccountText;
            incomingEmailPopUserAccountLabel.Dock = System.Windows.Forms.DockStyle.Left;
            incomingEmailPopUserAccountLabel.Location = new System.Drawing.Point(0, 32);
            incomingEmailPopUserAccountLabel.Name = "incomingEmailPopUserAccountLabel";
            incomingEmailPopUserAccountLabel.Size = new System.Drawing.Size(152, 32);
            incomingEmailPopUserAccountLabel.TabIndex = 2;
            incomingEmailPopUserAccountLabel.Text = "POP User Account:";
            // incomingEmailPopUserAccountText
            // 
            this.incomingEmailPopUserAccountText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.incomingEmailPopUserAccountText.Location = new System.Drawing.Point(160, 38);
            this.incomingEmailPopUserAccountText.Name = "incomingEmailPopUserAccountText";
            this.incomingEmailPopUserAccountText.Size = new System.Drawing.Size(164, 20);
            this.incomingEmailPopUserAccountText.TabIndex = 3;
            // 
            // securePOPCheck
            // 
            this.securePOPCheck.AutoSize = true;
            this.securePOPCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.securePOPCheck.Location = new System.Drawing.Point(160, 96);
            this.securePOPCheck.Name = "securePOPCheck";
            this.securePOPCheck.Size = new System.Drawing.Size(164, 17);
            this.securePOPCheck.TabIndex = 6;
            this.securePOPCheck.Text = "Use Secure POP";
            this.securePOPCheck.UseVisualStyleBackColor = true;

            // 
            // incomingEmailPopPortLabel
            // 
            this.incomingEmailPopPortLabel.AssociatedControl = this.incomingEmailPopPortText;
            this.incomingEmailPopPortLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.incomingEmailPopPortLabel.Location = new System.Drawing.Point(0, 113);
            this.incomingEmailPopPortLabel.Name = "incomingEmailPopPortLabel";
            this.incomingEmailPopPortLabel.Size = new System.Drawing.Size(152, 32);
            this.incomingEmailPopPortLabel.TabIndex = 0;
            this.incomingEmailPopPortLabel.Text = "POP Port:";
            // 
            // incomingEmailPopPortText
            // 
            this.incomingEmailPopPortText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.incomingEmailPopPortText.Location = new System.Drawing.Point(160, 119);
            this.incomingEmailPopPortText.Name = "incomingEmailPopPortText";
            this.incomingEmailPopPortText.Size = new System.Drawing.Size(164, 20);
            this.incomingEmailPopPortText.TabIndex = 1;
            
            // table
            // 
            table.AutoSize = true;
            table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            table.ColumnCount = 1;
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            table.Controls.Add(serviceIDsGroup, 0, 0);
            table.Controls.Add(eMailEInvoicePanel, 0, 1);
            table.Dock = System.Windows.Forms.DockStyle.Top;
            table.Location = new System.Drawing.Point(0, 0);
            table.Name = "table";
            table.RowCount = 2;
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.Size = new System.Drawing.Size(372, 709);
            table.TabIndex = 0;
            // 
            // eMailEInvoicePanel
            // 
            eMailEInvoicePanel.AutoSize = true;
            eMailEInvoicePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            eMailEInvoicePanel.Controls.Add(this.eMailEInvoiceActivateCheck);
            eMailEInvoicePanel.Controls.Add(this.eMailEInvoiceGroup);
            eMailEInvoicePanel.Dock = System.Windows.Forms.DockStyle.Top;
            eMailEInvoicePanel.Location = new System.Drawing.Point(0, 129);
            eMailEInvoicePanel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            eMailEInvoicePanel.Name = "eMailEInvoicePanel";
            eMailEInvoicePanel.Size = new System.Drawing.Size(372, 580);
            eMailEInvoicePanel.TabIndex = 1;
            // 
            // eMailEInvoiceActivateCheck
            // 
            this.eMailEInvoiceActivateCheck.AutoSize = true;
            this.eMailEInvoiceActivateCheck.Location = new System.Drawing.Point(8, 0);
            this.eMailEInvoiceActivateCheck.Margin = new System.Windows.Forms.Padding(0);
            this.eMailEInvoiceActivateCheck.Name = "eMailEInvoiceActivateCheck";
            this.eMailEInvoiceActivateCheck.Size = new System.Drawing.Size(140, 17);
            this.eMailEInvoiceActivateCheck.TabIndex = 0;
            this.eMailEInvoiceActivateCheck.Text = "Activate E-mail eInvoice";
            this.eMailEInvoiceActivateCheck.UseVisualStyleBackColor = true;
            this.eMailEInvoiceActivateCheck.Validated += new System.EventHandler(this.eMailEInvoiceActivateCheck_Validated);
            this.eMailEInvoiceActivateCheck.CheckedChanged += new System.EventHandler(this.eMailEInvoiceActivateCheck_CheckedChanged);
            // 
            // eMailEInvoiceGroup
            // 
            this.eMailEInvoiceGroup.AutoSize = true;
            this.eMailEInvoiceGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.eMailEInvoiceGroup.Controls.Add(eMailEInvoiceTable);
            this.eMailEInvoiceGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.eMailEInvoiceGroup.Enabled = false;
            this.eMailEInvoiceGroup.Location = new System.Drawing.Point(0, 0);
            this.eMailEInvoiceGroup.Name = "eMailEInvoiceGroup";
            this.eMailEInvoiceGroup.Size = new System.Drawing.Size(372, 580);
            this.eMailEInvoiceGroup.TabIndex = 1;
            this.eMailEInvoiceGroup.TabStop = false;
            // 
            // eMailEInvoiceTable
            // 
            eMailEInvoiceTable.AutoSize = true;
            eMailEInvoiceTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            eMailEInvoiceTable.ColumnCount = 1;
            eMailEInvoiceTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            eMailEInvoiceTable.Controls.Add(attachmentsGroup, 0, 3);
            eMailEInvoiceTable.Controls.Add(this.eMailEInvoiceHelpLabel, 0, 0);
            eMailEInvoiceTable.Controls.Add(notificationGroup, 0, 2);
            eMailEInvoiceTable.Controls.Add(incomingEmailGroup, 0, 1);
            eMailEInvoiceTable.Controls.Add(this.vendorsPanel, 0, 4);

            eMailEInvoiceTable.Dock = System.Windows.Forms.DockStyle.Top;
            eMailEInvoiceTable.Location = new System.Drawing.Point(12, 21);
            eMailEInvoiceTable.Name = "eMailEInvoiceTable";
            eMailEInvoiceTable.RowCount = 5;
            eMailEInvoiceTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            eMailEInvoiceTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            eMailEInvoiceTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            eMailEInvoiceTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            eMailEInvoiceTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            eMailEInvoiceTable.Size = new System.Drawing.Size(348, 547);
            eMailEInvoiceTable.TabIndex = 14;
            // 
            // eMailEInvoiceHelpLabel
            // 
            this.eMailEInvoiceHelpLabel.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.eMailEInvoiceHelpLabel.Location = new System.Drawing.Point(0, 0);
            this.eMailEInvoiceHelpLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.eMailEInvoiceHelpLabel.Name = "eMailEInvoiceHelpLabel";
            this.eMailEInvoiceHelpLabel.Size = new System.Drawing.Size(348, 27);
            this.eMailEInvoiceHelpLabel.TabIndex = 0;
            this.eMailEInvoiceHelpLabel.Text = "(The Smart Invoice E-mail Task must be enabled in Scheduler to complete the activ" +
    "ation of this feature.)";
            this.eMailEInvoiceHelpLabel.UseCompatibleTextRendering = true;
            // 
            // vendorsPanel
            // 
            this.vendorsPanel.AutoSize = true;
            this.vendorsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.vendorsPanel.Controls.Add(this.vendorsGrid);
            this.vendorsPanel.Controls.Add(this.vendorsLabel);
            this.vendorsPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.vendorsPanel.Location = new System.Drawing.Point(0, 459);
            this.vendorsPanel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.vendorsPanel.Name = "vendorsPanel";
            this.vendorsPanel.Size = new System.Drawing.Size(348, 88);
            this.vendorsPanel.TabIndex = 4;
            // 
            // vendorsGrid
            // 
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(241)))), ((int)(((byte)(250)))));
            this.vendorsGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.vendorsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.vendorsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.Column3});
            this.vendorsGrid.Dock = System.Windows.Forms.DockStyle.Top;
            this.vendorsGrid.Location = new System.Drawing.Point(0, 16);
            this.vendorsGrid.Name = "vendorsGrid";
            this.vendorsGrid.RowTemplate.Height = 18;
            this.vendorsGrid.Size = new System.Drawing.Size(348, 72);
            this.vendorsGrid.TabIndex = 1;
            // 
            // Column1
            // 
            this.Column1.DataPropertyName = "VendorName";
            this.Column1.HeaderText = "Vendor Name";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 97;
            // 
            // Column2
            // 
            this.Column2.DataPropertyName = "Active";
            this.Column2.HeaderText = "Active";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.Width = 62;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Password";
            this.Column3.HeaderText = "Zip Password";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.Width = 96;

            // 
            // vendorsLabel
            // 
            this.vendorsLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.vendorsLabel.Location = new System.Drawing.Point(0, 0);
            this.vendorsLabel.Name = "vendorsLabel";
            this.vendorsLabel.Size = new System.Drawing.Size(348, 16);
            this.vendorsLabel.TabIndex = 0;
            this.vendorsLabel.Text = "Vendors currently configured (see Entity | Billing Info):";
            // 
            // ebillingSettingsDockletBindingSource
            // 
            this.ebillingSettingsDockletBindingSource.DataSource = typeof(Caldalix.Suite.Admin.SystemSettings.EbillingSettingsDocklet);
            // 
            // ebillingSettingsDockletBindingSource1
            // 
            this.ebillingSettingsDockletBindingSource1.DataSource = typeof(Caldalix.Suite.Admin.SystemSettings.EbillingSettingsDocklet);
            // 
            // ebillingSettingsDockletBindingSource2
            // 
            this.ebillingSettingsDockletBindingSource2.DataSource = typeof(Caldalix.Suite.Admin.SystemSettings.EbillingSettingsDocklet);
            // 
            // licenseProxyOverride
            // 
            this.licenseProxyOverride.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.licenseProxyOverride.Location = new System.Drawing.Point(200, 64);
            this.licenseProxyOverride.Name = "licenseProxyOverride";
            this.licenseProxyOverride.Size = new System.Drawing.Size(122, 23);
            this.licenseProxyOverride.TabIndex = 6;
            this.licenseProxyOverride.Text = "License HTTP Proxy...";
            this.licenseProxyOverride.UseVisualStyleBackColor = true;
            this.licenseProxyOverride.Click += new System.EventHandler(this.licenseProxyOverride_Click);
            // 
            // EbillingSettingsDocklet
            // 
            this.Name = "EbillingSettingsDocklet";
            this.Size = new System.Drawing.Size(478, 597);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            serviceIDsGroup.ResumeLayout(false);
            serviceIDsGroup.PerformLayout();
            serviceIDsTable.ResumeLayout(false);
            serviceIDsTable.PerformLayout();
            attachmentsGroup.ResumeLayout(false);
            attachmentsTable.ResumeLayout(false);
            attachmentsTable.PerformLayout();
            notificationGroup.ResumeLayout(false);
            notificationGroup.PerformLayout();
            notificationTable.ResumeLayout(false);
            notificationTable.PerformLayout();
            incomingEmailGroup.ResumeLayout(false);
            incomingEmailGroup.PerformLayout();
            incomingEmailTable.ResumeLayout(false);
            incomingEmailTable.PerformLayout();
            table.ResumeLayout(false);
            table.PerformLayout();
            eMailEInvoicePanel.ResumeLayout(false);
            eMailEInvoicePanel.PerformLayout();
            this.eMailEInvoiceGroup.ResumeLayout(false);
            this.eMailEInvoiceGroup.PerformLayout();
            eMailEInvoiceTable.ResumeLayout(false);
            eMailEInvoiceTable.PerformLayout();
            this.vendorsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.vendorsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ebillingSettingsDockletBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ebillingSettingsDockletBindingSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ebillingSettingsDockletBindingSource2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
