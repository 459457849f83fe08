using Caldalix.UI;

namespace Caldalix.Suite.Admin.TemplateImport
{
    public partial class TemplateImportDocklet
    {
        #region Windows Form Designer generated code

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

        private void InitializeComponent()
        {
            this.locationComputerRadio = new Caldalix.UI.ZenvitiaRadioButton();
            this.locationWebServerRadio = new Caldalix.UI.ZenvitiaRadioButton();
            this.locationPanel = new Caldalix.UI.ZenvitiaPanel();
            this.locationWebServerTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.locationWebServerProxyPortText = new Caldalix.UI.ZenvitiaTextBox();
            this.locationWebServerAddressCombo = new Caldalix.UI.ZenvitiaComboBox();
            this.locationWebServerProxyServerText = new Caldalix.UI.ZenvitiaTextBox();
            this.locationComputerTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.locationComputerFolderBrowseButton = new Caldalix.UI.ZenvitiaButton();
            this.locationComputerFolderText = new Caldalix.UI.ZenvitiaTextBox();
            this.locationGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.progress = new Caldalix.UI.ZenvitiaProgressBar();
            this.typesGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.typesSecretariatCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.typesECounselCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.findTemplatesButton = new Caldalix.UI.ZenvitiaButton();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.error = new Caldalix.UI.ZenvitiaErrorProvider();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            ZenvitiaTableLayoutPanel locationTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            ZenvitiaFlowLayoutPanel locationFlow = new Caldalix.UI.ZenvitiaFlowLayoutPanel();
            ZenvitiaFieldLabel locationWebServerAddressLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            ZenvitiaFieldLabel locationWebServerProxyPortLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            ZenvitiaFieldLabel locationWebServerProxyServerLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            ZenvitiaFieldLabel locationComputerFolderLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            ZenvitiaTableLayoutPanel table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            ZenvitiaTableLayoutPanel typesTable = new ZenvitiaTableLayoutPanel();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            locationTable.SuspendLayout();
            locationFlow.SuspendLayout();
            this.locationPanel.SuspendLayout();
            this.locationWebServerTable.SuspendLayout();
            this.locationComputerTable.SuspendLayout();
            table.SuspendLayout();
            this.locationGroup.SuspendLayout();
            this.typesGroup.SuspendLayout();
            typesTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(table);
            // 
            // locationTable
            // 
            locationTable.AutoSize = true;
            locationTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            locationTable.ColumnCount = 1;
            locationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            locationTable.Controls.Add(locationFlow, 0, 0);
            locationTable.Controls.Add(this.locationPanel, 0, 1);
            locationTable.Dock = System.Windows.Forms.DockStyle.Top;
            locationTable.Location = new System.Drawing.Point(12, 21);
            locationTable.Name = "locationTable";
            locationTable.RowCount = 2;
            locationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            locationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            locationTable.Size = new System.Drawing.Size(312, 128);
            locationTable.TabIndex = 0;
            // 
            // locationFlow
            // 
            locationFlow.AutoSize = true;
            locationFlow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            locationFlow.Controls.Add(this.locationComputerRadio);
            locationFlow.Controls.Add(this.locationWebServerRadio);
            locationFlow.Dock = System.Windows.Forms.DockStyle.Top;
            locationFlow.Location = new System.Drawing.Point(0, 0);
            locationFlow.Name = "flow";
            locationFlow.Size = new System.Drawing.Size(312, 32);
            locationFlow.TabIndex = 0;
            locationFlow.WrapContents = false;
            // 
            // locationComputerRadio
            // 
            this.locationComputerRadio.AutoEllipsis = true;
            this.locationComputerRadio.Checked = true;
            this.locationComputerRadio.Location = new System.Drawing.Point(0, 0);
            this.locationComputerRadio.Name = "locationComputerRadio";
            this.locationComputerRadio.Size = new System.Drawing.Size(104, 32);
            this.locationComputerRadio.TabIndex = 0;
            this.locationComputerRadio.TabStop = true;
            this.locationComputerRadio.Text = "My &computer";
            this.locationComputerRadio.UseVisualStyleBackColor = false;
            this.locationComputerRadio.CheckedChanged += new System.EventHandler(this.ZenvitiaRadioButton_CheckedChanged);
            // 
            // locationWebServerRadio
            // 
            this.locationWebServerRadio.AutoEllipsis = true;
            this.locationWebServerRadio.Location = new System.Drawing.Point(104, 0);
            this.locationWebServerRadio.Name = "locationWebServerRadio";
            this.locationWebServerRadio.Size = new System.Drawing.Size(104, 32);
            this.locationWebServerRadio.TabIndex = 1;
            this.locationWebServerRadio.Text = "&Web server";
            this.locationWebServerRadio.UseVisualStyleBackColor = false;
            this.locationWebServerRadio.CheckedChanged += new System.EventHandler(this.ZenvitiaRadioButton_CheckedChanged);
            // 
            // locationPanel
            // 
            this.locationPanel.AutoSize = true;
            this.locationPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.locationPanel.Controls.Add(this.locationWebServerTable);
            this.locationPanel.Controls.Add(this.locationComputerTable);
            this.locationPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.locationPanel.Location = new System.Drawing.Point(0, 32);
            this.locationPanel.Name = "locationPanel";
            this.locationPanel.Size = new System.Drawing.Size(312, 96);
            this.locationPanel.TabIndex = 1;
            // 
            // locationWebServerTable
            // 
            this.locationWebServerTable.AutoSize = true;
            this.locationWebServerTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.locationWebServerTable.ColumnCount = 4;
            this.locationWebServerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.locationWebServerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.locationWebServerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.locationWebServerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.locationWebServerTable.Controls.Add(this.locationWebServerProxyPortText, 3, 1);
            this.locationWebServerTable.Controls.Add(this.locationWebServerAddressCombo, 1, 0);
            this.locationWebServerTable.Controls.Add(locationWebServerAddressLabel, 0, 0);
            this.locationWebServerTable.Controls.Add(locationWebServerProxyPortLabel, 2, 1);
            this.locationWebServerTable.Controls.Add(this.locationWebServerProxyServerText, 1, 1);
            this.locationWebServerTable.Controls.Add(locationWebServerProxyServerLabel, 0, 1);
            this.locationWebServerTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.locationWebServerTable.Location = new System.Drawing.Point(0, 32);
            this.locationWebServerTable.Name = "locationWebServerTable";
            this.locationWebServerTable.RowCount = 2;
            this.locationWebServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.locationWebServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.locationWebServerTable.Size = new System.Drawing.Size(312, 64);
            this.locationWebServerTable.TabIndex = 1;
            this.locationWebServerTable.Visible = false;
            // 
            // locationWebServerProxyPortText
            // 
            this.locationWebServerProxyPortText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locationWebServerProxyPortText.Location = new System.Drawing.Point(278, 38);
            this.locationWebServerProxyPortText.Name = "locationWebServerProxyPortText";
            this.locationWebServerProxyPortText.Size = new System.Drawing.Size(34, 20);
            this.locationWebServerProxyPortText.TabIndex = 5;
            this.locationWebServerProxyPortText.Enter += new System.EventHandler(this.locationWebServerProxyPortText_Enter);
            this.locationWebServerProxyPortText.Validated += new System.EventHandler(this.locationWebServerProxyPortText_Validated);
            // 
            // locationWebServerAddressCombo
            // 
            this.locationWebServerTable.SetColumnSpan(this.locationWebServerAddressCombo, 3);
            this.locationWebServerAddressCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locationWebServerAddressCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.locationWebServerAddressCombo.Items.AddRange(new object[] {
            "https://templates.vendor-cloud.example/templates/all/v8.11/BusinessObjectsReports/Oracle/templates",
            "https://templates.vendor-cloud.example/templates/all/v8.11/BusinessObjectsReports/SQLServer/templates",
            "https://templates.vendor-cloud.example/templates/all/v8.11/Documents/templates",
            "https://templates.vendor-cloud.example/templates/all/v8.11/i-netClearReports/Oracle/templates",
            "https://templates.vendor-cloud.example/templates/all/v8.11/i-netClearReports/SQLServer/templates"});
            this.locationWebServerAddressCombo.Location = new System.Drawing.Point(120, 6);
            this.locationWebServerAddressCombo.Name = "locationWebServerAddressCombo";
            this.locationWebServerAddressCombo.Size = new System.Drawing.Size(192, 21);
            this.locationWebServerAddressCombo.TabIndex = 1;
            // 
            // locationWebServerAddressLabel
            // 
            locationWebServerAddressLabel.Dock = System.Windows.Forms.DockStyle.Left;
            locationWebServerAddressLabel.Location = new System.Drawing.Point(0, 0);
            locationWebServerAddressLabel.Name = "locationWebServerAddressLabel";
            locationWebServerAddressLabel.Size = new System.Drawing.Size(112, 32);
            locationWebServerAddressLabel.TabIndex = 0;
            locationWebServerAddressLabel.Text = "Web server &address:";
            // 
            // locationWebServerProxyPortLabel
            // 
            locationWebServerProxyPortLabel.Dock = System.Windows.Forms.DockStyle.Left;
            locationWebServerProxyPortLabel.Location = new System.Drawing.Point(206, 32);
            locationWebServerProxyPortLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            locationWebServerProxyPortLabel.Name = "locationWebServerProxyPortLabel";
            locationWebServerProxyPortLabel.Size = new System.Drawing.Size(64, 32);
            locationWebServerProxyPortLabel.TabIndex = 4;
            locationWebServerProxyPortLabel.Text = "P&roxy port:";
            // 
            // locationWebServerProxyServerText
            // 
            this.locationWebServerProxyServerText.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.locationWebServerProxyServerText.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.AllUrl;
            this.locationWebServerProxyServerText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locationWebServerProxyServerText.Location = new System.Drawing.Point(120, 38);
            this.locationWebServerProxyServerText.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.locationWebServerProxyServerText.Name = "locationWebServerProxyServerText";
            this.locationWebServerProxyServerText.Size = new System.Drawing.Size(78, 20);
            this.locationWebServerProxyServerText.TabIndex = 3;
            // 
            // locationWebServerProxyServerLabel
            // 
            locationWebServerProxyServerLabel.Dock = System.Windows.Forms.DockStyle.Left;
            locationWebServerProxyServerLabel.Location = new System.Drawing.Point(0, 32);
            locationWebServerProxyServerLabel.Name = "locationWebServerProxyServerLabel";
            locationWebServerProxyServerLabel.Size = new System.Drawing.Size(112, 32);
            locationWebServerProxyServerLabel.TabIndex = 2;
            locationWebServerProxyServerLabel.Text = "&Proxy server:";
            // 
            // locationComputerTable
            // 
            this.locationComputerTable.AutoSize = true;
            this.locationComputerTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.locationComputerTable.ColumnCount = 3;
            this.locationComputerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.locationComputerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.locationComputerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.locationComputerTable.Controls.Add(this.locationComputerFolderBrowseButton, 2, 0);
            this.locationComputerTable.Controls.Add(locationComputerFolderLabel, 0, 0);
            this.locationComputerTable.Controls.Add(this.locationComputerFolderText, 1, 0);
            this.locationComputerTable.Dock = System.Windows.Forms.DockStyle.Top;
            this.locationComputerTable.Location = new System.Drawing.Point(0, 0);
            this.locationComputerTable.Name = "locationComputerTable";
            this.locationComputerTable.RowCount = 1;
            this.locationComputerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.locationComputerTable.Size = new System.Drawing.Size(312, 32);
            this.locationComputerTable.TabIndex = 0;
            // 
            // locationComputerFolderBrowseButton
            // 
            this.locationComputerFolderBrowseButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.locationComputerFolderBrowseButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.locationComputerFolderBrowseButton.Location = new System.Drawing.Point(292, 6);
            this.locationComputerFolderBrowseButton.Margin = new System.Windows.Forms.Padding(2, 6, 0, 0);
            this.locationComputerFolderBrowseButton.Name = "locationComputerFolderBrowseButton";
            this.locationComputerFolderBrowseButton.Size = new System.Drawing.Size(20, 20);
            this.locationComputerFolderBrowseButton.TabIndex = 2;
            this.locationComputerFolderBrowseButton.Text = "...";
            this.locationComputerFolderBrowseButton.UseVisualStyleBackColor = true;
            this.locationComputerFolderBrowseButton.Click += new System.EventHandler(this.locationComputerFolderBrowseButton_Click);
            // 
            // locationComputerFolderLabel
            // 
            locationComputerFolderLabel.Dock = System.Windows.Forms.DockStyle.Left;
            locationComputerFolderLabel.Location = new System.Drawing.Point(0, 0);
            locationComputerFolderLabel.Name = "locationComputerFolderLabel";
            locationComputerFolderLabel.Size = new System.Drawing.Size(112, 32);
            locationComputerFolderLabel.TabIndex = 0;
            locationComputerFolderLabel.Text = "&Folder:";
            // 
            // locationComputerFolderText
            // 
            this.locationComputerFolderText.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.locationComputerFolderText.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.locationComputerFolderText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.locationComputerFolderText.Location = new System.Drawing.Point(120, 6);
            this.locationComputerFolderText.Margin = new System.Windows.Forms.Padding(4, 6, 2, 0);
            this.locationComputerFolderText.Name = "locationComputerFolderText";
            this.locationComputerFolderText.Size = new System.Drawing.Size(168, 20);
            this.locationComputerFolderText.TabIndex = 1;
            // 
            // table
            // 
            table.AutoSize = true;
            table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            table.Controls.Add(this.locationGroup, 0, 0);
            table.Controls.Add(this.progress, 1, 2);
            table.Controls.Add(this.typesGroup, 1, 0);
            table.Controls.Add(this.findTemplatesButton, 1, 1);
            table.Dock = System.Windows.Forms.DockStyle.Top;
            table.Location = new System.Drawing.Point(0, 4);
            table.Name = "table";
            table.RowCount = 3;
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.Size = new System.Drawing.Size(456, 161);
            table.TabIndex = 0;
            // 
            // locationGroup
            // 
            this.locationGroup.AutoSize = true;
            this.locationGroup.Controls.Add(locationTable);
            this.locationGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.locationGroup.Location = new System.Drawing.Point(0, 0);
            this.locationGroup.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.locationGroup.Name = "locationGroup";
            table.SetRowSpan(this.locationGroup, 3);
            this.locationGroup.Size = new System.Drawing.Size(336, 161);
            this.locationGroup.TabIndex = 0;
            this.locationGroup.TabStop = false;
            this.locationGroup.Text = "Templates Location";
            // 
            // progress
            // 
            this.progress.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progress.Location = new System.Drawing.Point(344, 145);
            this.progress.Margin = new System.Windows.Forms.Padding(4, 4, 0, 0);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(112, 16);
            this.progress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progress.TabIndex = 3;
            this.progress.Visible = false;
            // 
            // typesGroup
            // 
            this.typesGroup.AutoSize = true;
            this.typesGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.typesGroup.Controls.Add(typesTable);
            this.typesGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.typesGroup.Location = new System.Drawing.Point(344, 0);
            this.typesGroup.Margin = new System.Windows.Forms.Padding(4, 0, 0, 4);
            this.typesGroup.Name = "typesGroup";
            this.typesGroup.Size = new System.Drawing.Size(112, 75);
            this.typesGroup.TabIndex = 1;
            this.typesGroup.TabStop = false;
            this.typesGroup.Text = "Template Types";
            // 
            // typesTable
            // 
            typesTable.AutoSize = true;
            typesTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            typesTable.ColumnCount = 1;
            typesTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            typesTable.Controls.Add(this.typesSecretariatCheck, 0, 1);
            typesTable.Controls.Add(this.typesECounselCheck, 0, 0);
            typesTable.Dock = System.Windows.Forms.DockStyle.Top;
            typesTable.Location = new System.Drawing.Point(12, 21);
            typesTable.Name = "typesTable";
            typesTable.RowCount = 2;
            typesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            typesTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            typesTable.Size = new System.Drawing.Size(88, 42);
            typesTable.TabIndex = 0;
            // 
            // typesSecretariatCheck
            // 
            this.typesSecretariatCheck.AutoCheck = false;
            this.typesSecretariatCheck.AutoSize = true;
            this.typesSecretariatCheck.Checked = true;
            this.typesSecretariatCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.typesSecretariatCheck.Dock = System.Windows.Forms.DockStyle.Top;
            this.typesSecretariatCheck.Location = new System.Drawing.Point(0, 25);
            this.typesSecretariatCheck.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.typesSecretariatCheck.Name = "typesSecretariatCheck";
            this.typesSecretariatCheck.Size = new System.Drawing.Size(88, 17);
            this.typesSecretariatCheck.TabIndex = 1;
            this.typesSecretariatCheck.Text = "&Secretariat";
            this.typesSecretariatCheck.UseVisualStyleBackColor = false;
            this.typesSecretariatCheck.MouseClick += new System.Windows.Forms.MouseEventHandler(this.typesSecretariatCheck_MouseClick);
            // 
            // typesECounselCheck
            // 
            this.typesECounselCheck.AutoCheck = false;
            this.typesECounselCheck.AutoSize = true;
            this.typesECounselCheck.Checked = true;
            this.typesECounselCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.typesECounselCheck.Dock = System.Windows.Forms.DockStyle.Top;
            this.typesECounselCheck.Location = new System.Drawing.Point(0, 0);
            this.typesECounselCheck.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.typesECounselCheck.Name = "typesECounselCheck";
            this.typesECounselCheck.Size = new System.Drawing.Size(88, 17);
            this.typesECounselCheck.TabIndex = 0;
            this.typesECounselCheck.Text = "&eCounsel";
            this.typesECounselCheck.UseVisualStyleBackColor = false;
            this.typesECounselCheck.MouseClick += new System.Windows.Forms.MouseEventHandler(this.typesECounselCheck_MouseClick);
            // 
            // findTemplatesButton
            // 
            this.findTemplatesButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.findTemplatesButton.Location = new System.Drawing.Point(344, 83);
            this.findTemplatesButton.Margin = new System.Windows.Forms.Padding(4, 4, 0, 4);
            this.findTemplatesButton.Name = "findTemplatesButton";
            this.findTemplatesButton.Size = new System.Drawing.Size(112, 24);
            this.findTemplatesButton.TabIndex = 2;
            this.findTemplatesButton.Text = "&Find Templates";
            this.findTemplatesButton.UseVisualStyleBackColor = true;
            this.findTemplatesButton.Click += new System.EventHandler(this.findTemplatesButton_Click);
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Insert the Caldalix Application Suite CD and browse to the Templates directory.";
            this.folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // error
            // 
            this.error.ContainerControl = this;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // TemplateImportDocklet
            // 
            this.Name = "TemplateImportDocklet";
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            locationTable.ResumeLayout(false);
            locationTable.PerformLayout();
            locationFlow.ResumeLayout(false);
            this.locationPanel.ResumeLayout(false);
            this.locationPanel.PerformLayout();
            this.locationWebServerTable.ResumeLayout(false);
            this.locationWebServerTable.PerformLayout();
            this.locationComputerTable.ResumeLayout(false);
            this.locationComputerTable.PerformLayout();
            table.ResumeLayout(false);
            table.PerformLayout();
            this.locationGroup.ResumeLayout(false);
            this.locationGroup.PerformLayout();
            this.typesGroup.ResumeLayout(false);
            this.typesGroup.PerformLayout();
            typesTable.ResumeLayout(false);
            typesTable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.error)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private bool status;
        private System.ComponentModel.IContainer components;
        private Caldalix.UI.ZenvitiaCheckBox typesECounselCheck;
        private Caldalix.UI.ZenvitiaCheckBox typesSecretariatCheck;
        private Caldalix.UI.ZenvitiaRadioButton locationWebServerRadio;
        private Caldalix.UI.ZenvitiaRadioButton locationComputerRadio;
        private Caldalix.UI.ZenvitiaPanel locationPanel;
        private Caldalix.UI.ZenvitiaTextBox locationWebServerProxyServerText;
        private Caldalix.UI.ZenvitiaButton locationComputerFolderBrowseButton;
        private Caldalix.UI.ZenvitiaTextBox locationComputerFolderText;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private Caldalix.UI.ZenvitiaButton findTemplatesButton;
        private Caldalix.UI.ZenvitiaGroupBox locationGroup;
        private Caldalix.UI.ZenvitiaGroupBox typesGroup;
        private Caldalix.UI.ZenvitiaProgressBar progress;
        private Caldalix.UI.ZenvitiaTableLayoutPanel locationWebServerTable;
        private Caldalix.UI.ZenvitiaTableLayoutPanel locationComputerTable;
        private Caldalix.UI.ZenvitiaComboBox locationWebServerAddressCombo;
        private Caldalix.UI.ZenvitiaTextBox locationWebServerProxyPortText;
        private Caldalix.UI.ZenvitiaErrorProvider error;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
    }
}
