namespace Caldalix.Suite.Admin.SystemSettings
{
    partial class CorridorConfiguration
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CorridorConfiguration));
            this.zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
            this.closeButton = new Caldalix.UI.ZenvitiaButton();
            this.connectButton = new Caldalix.UI.ZenvitiaButton();
            this.headPanel = new Caldalix.UI.ZenvitiaPanel();
            this.topLabel = new Caldalix.UI.ZenvitiaLabel();
            this.corridorTab = new Caldalix.UI.ZenvitiaTabControl();
            this.activatePage = new Caldalix.UI.ZenvitiaTabPage();
            this.firstPanel = new Caldalix.UI.ZenvitiaPanel();
            this.zenvitiaTableLayoutPanel1 = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.adminEmailAddressLabel = new Caldalix.UI.ZenvitiaLabel();
            this.taxidLabel = new Caldalix.UI.ZenvitiaLabel();
            this.companyNameLabel = new Caldalix.UI.ZenvitiaLabel();
            this.companyNameText = new Caldalix.UI.ZenvitiaTextBox();
            this.adminEmailText = new Caldalix.UI.ZenvitiaTextBox();
            this.taxIDText = new Caldalix.UI.ZenvitiaTextBox();
            this.zenvitiaLabel4 = new Caldalix.UI.ZenvitiaLabel();
            this.zenvitiaLabel3 = new Caldalix.UI.ZenvitiaLabel();
            this.zenvitiaLabel6 = new Caldalix.UI.ZenvitiaLabel();
            this.resultPage = new Caldalix.UI.ZenvitiaTabPage();
            this.secondPanel = new Caldalix.UI.ZenvitiaPanel();
            this.nextStep2Label = new Caldalix.UI.ZenvitiaLabel();
            this.infoBox = new Caldalix.UI.ZenvitiaGroupBox();
            this.printButton = new Caldalix.UI.ZenvitiaButton();
            this.zenvitiaLabel14 = new Caldalix.UI.ZenvitiaLabel();
            this.passwordLogin = new Caldalix.UI.ZenvitiaLabel();
            this.zenvitiaLabel5 = new Caldalix.UI.ZenvitiaLabel();
            this.webLogin = new Caldalix.UI.ZenvitiaLabel();
            this.companyNameLogin = new Caldalix.UI.ZenvitiaLabel();
            this.zenvitiaLabel10 = new Caldalix.UI.ZenvitiaLabel();
            this.zenvitiaLabel11 = new Caldalix.UI.ZenvitiaLabel();
            this.userNameLogin = new Caldalix.UI.ZenvitiaLabel();
            this.nextStepLabel = new Caldalix.UI.ZenvitiaLabel();
            this.zenvitiaLabel1 = new Caldalix.UI.ZenvitiaLabel();
            this.printPreview = new Caldalix.UI.ZenvitiaPrintPreviewDialog();
            this.printDoc = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.BackPanel.SuspendLayout();
            this.zenvitiaPanel1.SuspendLayout();
            this.headPanel.SuspendLayout();
            this.corridorTab.SuspendLayout();
            this.activatePage.SuspendLayout();
            this.firstPanel.SuspendLayout();
            this.zenvitiaTableLayoutPanel1.SuspendLayout();
            this.resultPage.SuspendLayout();
            this.secondPanel.SuspendLayout();
            this.infoBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.headPanel);
            this.BackPanel.Controls.Add(this.corridorTab);
            this.BackPanel.Controls.Add(this.zenvitiaPanel1);
            this.BackPanel.Location = new System.Drawing.Point(4, 30);
            this.BackPanel.Size = new System.Drawing.Size(466, 310);
            // 
            // zenvitiaPanel1
            // 
            this.zenvitiaPanel1.Controls.Add(this.closeButton);
            this.zenvitiaPanel1.Controls.Add(this.connectButton);
            this.zenvitiaPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.zenvitiaPanel1.Location = new System.Drawing.Point(0, 274);
            this.zenvitiaPanel1.Name = "zenvitiaPanel1";
            this.zenvitiaPanel1.Size = new System.Drawing.Size(466, 36);
            this.zenvitiaPanel1.TabIndex = 0;
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(360, 7);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.TabIndex = 1;
            this.closeButton.Text = "Close";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // connectButton
            // 
            this.connectButton.Location = new System.Drawing.Point(180, 7);
            this.connectButton.Name = "connectButton";
            this.connectButton.Size = new System.Drawing.Size(124, 23);
            this.connectButton.TabIndex = 0;
            this.connectButton.Text = "Connect to Corridor";
            this.connectButton.UseVisualStyleBackColor = true;
            this.connectButton.Click += new System.EventHandler(this.connectButton_Click);
            // 
            // headPanel
            // 
            this.headPanel.Controls.Add(this.topLabel);
            this.headPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headPanel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headPanel.Location = new System.Drawing.Point(0, 0);
            this.headPanel.Name = "headPanel";
            this.headPanel.Size = new System.Drawing.Size(466, 23);
            this.headPanel.TabIndex = 1;
            // 
            // topLabel
            // 
            this.topLabel.AutoSize = true;
            this.topLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.topLabel.Location = new System.Drawing.Point(3, 3);
            this.topLabel.Name = "topLabel";
            this.topLabel.Size = new System.Drawing.Size(351, 13);
            this.topLabel.TabIndex = 2;
            this.topLabel.Text = "Enter the information below to activate the Corridor link for your company.";
            // 
            // corridorTab
            // 
            this.corridorTab.Controls.Add(this.activatePage);
            this.corridorTab.Controls.Add(this.resultPage);
            this.corridorTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.corridorTab.Location = new System.Drawing.Point(0, 0);
            this.corridorTab.Name = "corridorTab";
            this.corridorTab.Size = new System.Drawing.Size(466, 274);
            this.corridorTab.TabIndex = 4;
            // 
            // activatePage
            // 
            this.activatePage.Controls.Add(this.firstPanel);
            this.activatePage.Name = "activatePage";
            this.activatePage.Padding = new System.Windows.Forms.Padding(0);
            this.activatePage.TabIndex = 0;
            this.activatePage.Text = "Activate";
            // 
            // firstPanel
            // 
            this.firstPanel.BackgroundStyle = Caldalix.UI.ZenvitiaControlBackgroundStyle.TabPage;
            this.firstPanel.Controls.Add(this.zenvitiaTableLayoutPanel1);
            this.firstPanel.Controls.Add(this.zenvitiaLabel4);
            this.firstPanel.Controls.Add(this.zenvitiaLabel3);
            this.firstPanel.Controls.Add(this.zenvitiaLabel6);
            this.firstPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.firstPanel.Location = new System.Drawing.Point(0, 0);
            this.firstPanel.Name = "firstPanel";
            this.firstPanel.Size = new System.Drawing.Size(460, 247);
            this.firstPanel.TabIndex = 3;
            // 
            // zenvitiaTableLayoutPanel1
            // 
            this.zenvitiaTableLayoutPanel1.ColumnCount = 2;
            this.zenvitiaTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.zenvitiaTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.zenvitiaTableLayoutPanel1.Controls.Add(this.adminEmailAddressLabel, 0, 1);
            this.zenvitiaTableLayoutPanel1.Controls.Add(this.taxidLabel, 0, 2);
            this.zenvitiaTableLayoutPanel1.Controls.Add(this.companyNameLabel, 0, 0);
            this.zenvitiaTableLayoutPanel1.Controls.Add(this.companyNameText, 1, 0);
            this.zenvitiaTableLayoutPanel1.Controls.Add(this.adminEmailText, 1, 1);
            this.zenvitiaTableLayoutPanel1.Controls.Add(this.taxIDText, 1, 2);
            this.zenvitiaTableLayoutPanel1.Location = new System.Drawing.Point(3, 15);
            this.zenvitiaTableLayoutPanel1.Name = "zenvitiaTableLayoutPanel1";
            this.zenvitiaTableLayoutPanel1.RowCount = 3;
            this.zenvitiaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.zenvitiaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.zenvitiaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.zenvitiaTableLayoutPanel1.Size = new System.Drawing.Size(396, 82);
            this.zenvitiaTableLayoutPanel1.TabIndex = 5;
            // 
            // adminEmailAddressLabel
            // 
            this.adminEmailAddressLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.adminEmailAddressLabel.Location = new System.Drawing.Point(0, 27);
            this.adminEmailAddressLabel.Name = "adminEmailAddressLabel";
            this.adminEmailAddressLabel.Size = new System.Drawing.Size(153, 27);
            this.adminEmailAddressLabel.TabIndex = 1;
            this.adminEmailAddressLabel.Text = "Admin E-mail Address:";
            this.adminEmailAddressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // taxidLabel
            // 
            this.taxidLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.taxidLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.taxidLabel.Location = new System.Drawing.Point(0, 54);
            this.taxidLabel.Name = "taxidLabel";
            this.taxidLabel.Size = new System.Drawing.Size(153, 28);
            this.taxidLabel.TabIndex = 2;
            this.taxidLabel.Text = "Tax ID/User Name:";
            this.taxidLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // companyNameLabel
            // 
            this.companyNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.companyNameLabel.Location = new System.Drawing.Point(0, 0);
            this.companyNameLabel.Name = "companyNameLabel";
            this.companyNameLabel.Size = new System.Drawing.Size(153, 27);
            this.companyNameLabel.TabIndex = 0;
            this.companyNameLabel.Text = "Company Name:";
            this.companyNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // companyNameText
            // 
            this.companyNameText.Location = new System.Drawing.Point(157, 6);
            this.companyNameText.Name = "companyNameText";
            this.companyNameText.ReadOnly = true;
            this.companyNameText.Size = new System.Drawing.Size(220, 20);
            this.companyNameText.TabIndex = 3;
            // 
            // adminEmailText
            // 
            this.adminEmailText.Location = new System.Drawing.Point(157, 33);
            this.adminEmailText.Name = "adminEmailText";
            this.adminEmailText.ReadOnly = true;
            this.adminEmailText.Size = new System.Drawing.Size(220, 20);
            this.adminEmailText.TabIndex = 4;
            // 
            // taxIDText
            // 
            this.taxIDText.Location = new System.Drawing.Point(157, 60);
            this.taxIDText.Name = "taxIDText";
            this.taxIDText.ReadOnly = true;
            this.taxIDText.Size = new System.Drawing.Size(220, 20);
            this.taxIDText.TabIndex = 5;
            // 
            // zenvitiaLabel4
            // 
            this.zenvitiaLabel4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zenvitiaLabel4.Location = new System.Drawing.Point(17, 196);
            this.zenvitiaLabel4.Name = "zenvitiaLabel4";
            this.zenvitiaLabel4.Size = new System.Drawing.Size(422, 30);
            this.zenvitiaLabel4.TabIndex = 4;
            this.zenvitiaLabel4.Text = "Your company\'s Tax ID will serve as the Administrator\'s temporary User Name for the first time login to Corridor web and is required to proceed.";
            // 
            // zenvitiaLabel3
            // 
            this.zenvitiaLabel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zenvitiaLabel3.Location = new System.Drawing.Point(17, 145);
            this.zenvitiaLabel3.Name = "zenvitiaLabel3";
            this.zenvitiaLabel3.Size = new System.Drawing.Size(437, 39);
            this.zenvitiaLabel3.TabIndex = 3;
            this.zenvitiaLabel3.Text = "The Admin E-mail Address will serve as a general email address for the Administrat" +
    "or\'s login account in Corridor web. The Administrator login for Corridor web is" +
    " not a personalized account.";
            // 
            // zenvitiaLabel6
            // 
            this.zenvitiaLabel6.AutoSize = true;
            this.zenvitiaLabel6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zenvitiaLabel6.Location = new System.Drawing.Point(17, 115);
            this.zenvitiaLabel6.Name = "zenvitiaLabel6";
            this.zenvitiaLabel6.Size = new System.Drawing.Size(245, 13);
            this.zenvitiaLabel6.TabIndex = 2;
            this.zenvitiaLabel6.Text = "The Company Name is the name of your company.";
            // 
            // resultPage
            // 
            this.resultPage.Controls.Add(this.secondPanel);
            this.resultPage.Name = "resultPage";
            this.resultPage.Padding = new System.Windows.Forms.Padding(0);
            this.resultPage.TabIndex = 1;
            this.resultPage.Text = "Results";
            // 
            // secondPanel
            // 
            this.secondPanel.BackgroundStyle = Caldalix.UI.ZenvitiaControlBackgroundStyle.TabPage;
            this.secondPanel.Controls.Add(this.nextStep2Label);
            this.secondPanel.Controls.Add(this.infoBox);
            this.secondPanel.Controls.Add(this.nextStepLabel);
            this.secondPanel.Controls.Add(this.zenvitiaLabel1);
            this.secondPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.secondPanel.Location = new System.Drawing.Point(0, 0);
            this.secondPanel.Name = "secondPanel";
            this.secondPanel.Size = new System.Drawing.Size(460, 247);
            this.secondPanel.TabIndex = 4;
            // 
            // nextStep2Label
            // 
            this.nextStep2Label.Location = new System.Drawing.Point(20, 198);
            this.nextStep2Label.Name = "nextStep2Label";
            this.nextStep2Label.Size = new System.Drawing.Size(414, 40);
            this.nextStep2Label.TabIndex = 26;
            this.nextStep2Label.Text = "The next step is to activate your firms/vendors. In the firm\'s entity record in e" +
    "Counsel, check the Is Billing Entity box and Billing Info tab will display.\r\nActi" +
    "vate Corridor from this tab.";
            // 
            // infoBox
            // 
            this.infoBox.BackColor = System.Drawing.SystemColors.Control;
            this.infoBox.BackgroundStyle = Caldalix.UI.ZenvitiaControlBackgroundStyle.GroupBox;
            this.infoBox.Controls.Add(this.printButton);
            this.infoBox.Controls.Add(this.zenvitiaLabel14);
            this.infoBox.Controls.Add(this.passwordLogin);
            this.infoBox.Controls.Add(this.zenvitiaLabel5);
            this.infoBox.Controls.Add(this.webLogin);
            this.infoBox.Controls.Add(this.companyNameLogin);
            this.infoBox.Controls.Add(this.zenvitiaLabel10);
            this.infoBox.Controls.Add(this.zenvitiaLabel11);
            this.infoBox.Controls.Add(this.userNameLogin);
            this.infoBox.Location = new System.Drawing.Point(15, 36);
            this.infoBox.Name = "infoBox";
            this.infoBox.Size = new System.Drawing.Size(438, 135);
            this.infoBox.TabIndex = 25;
            this.infoBox.TabStop = false;
            this.infoBox.Text = "You will need the following login information to access the website for the firs" +
    "t time:";
            // 
            // printButton
            // 
            this.printButton.Location = new System.Drawing.Point(292, 99);
            this.printButton.Name = "printButton";
            this.printButton.Size = new System.Drawing.Size(134, 23);
            this.printButton.TabIndex = 32;
            this.printButton.Text = "Print Login Information";
            this.printButton.UseVisualStyleBackColor = true;
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // zenvitiaLabel14
            // 
            this.zenvitiaLabel14.AutoSize = true;
            this.zenvitiaLabel14.Location = new System.Drawing.Point(30, 104);
            this.zenvitiaLabel14.Name = "zenvitiaLabel14";
            this.zenvitiaLabel14.Size = new System.Drawing.Size(56, 13);
            this.zenvitiaLabel14.TabIndex = 31;
            this.zenvitiaLabel14.Text = "Password:";
            this.zenvitiaLabel14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // passwordLogin
            // 
            this.passwordLogin.Location = new System.Drawing.Point(90, 105);
            this.passwordLogin.Name = "passwordLogin";
            this.passwordLogin.Size = new System.Drawing.Size(138, 13);
            this.passwordLogin.TabIndex = 30;
            // 
            // zenvitiaLabel5
            // 
            this.zenvitiaLabel5.AutoSize = true;
            this.zenvitiaLabel5.Location = new System.Drawing.Point(1, 21);
            this.zenvitiaLabel5.Name = "zenvitiaLabel5";
            this.zenvitiaLabel5.Size = new System.Drawing.Size(85, 13);
            this.zenvitiaLabel5.TabIndex = 24;
            this.zenvitiaLabel5.Text = "Company Name:";
            this.zenvitiaLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // webLogin
            // 
            this.webLogin.Location = new System.Drawing.Point(90, 52);
            this.webLogin.Name = "webLogin";
            this.webLogin.Size = new System.Drawing.Size(344, 13);
            this.webLogin.TabIndex = 25;
            // 
            // companyNameLogin
            // 
            this.companyNameLogin.Location = new System.Drawing.Point(90, 22);
            this.companyNameLogin.Name = "companyNameLogin";
            this.companyNameLogin.Size = new System.Drawing.Size(336, 13);
            this.companyNameLogin.TabIndex = 26;
            // 
            // zenvitiaLabel10
            // 
            this.zenvitiaLabel10.Location = new System.Drawing.Point(5, 45);
            this.zenvitiaLabel10.Name = "zenvitiaLabel10";
            this.zenvitiaLabel10.Size = new System.Drawing.Size(82, 27);
            this.zenvitiaLabel10.TabIndex = 27;
            this.zenvitiaLabel10.Text = "Corridor web address:";
            this.zenvitiaLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // zenvitiaLabel11
            // 
            this.zenvitiaLabel11.AutoSize = true;
            this.zenvitiaLabel11.Location = new System.Drawing.Point(24, 80);
            this.zenvitiaLabel11.Name = "zenvitiaLabel11";
            this.zenvitiaLabel11.Size = new System.Drawing.Size(63, 13);
            this.zenvitiaLabel11.TabIndex = 28;
            this.zenvitiaLabel11.Text = "User Name:";
            this.zenvitiaLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // userNameLogin
            // 
            this.userNameLogin.Location = new System.Drawing.Point(90, 81);
            this.userNameLogin.Name = "userNameLogin";
            this.userNameLogin.Size = new System.Drawing.Size(170, 13);
            this.userNameLogin.TabIndex = 29;
            // 
            // nextStepLabel
            // 
            this.nextStepLabel.AutoSize = true;
            this.nextStepLabel.Location = new System.Drawing.Point(16, 180);
            this.nextStepLabel.Name = "nextStepLabel";
            this.nextStepLabel.Size = new System.Drawing.Size(70, 13);
            this.nextStepLabel.TabIndex = 24;
            this.nextStepLabel.Text = "NEXT STEP:";
            this.nextStepLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // zenvitiaLabel1
            // 
            this.zenvitiaLabel1.AutoSize = true;
            this.zenvitiaLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.zenvitiaLabel1.Location = new System.Drawing.Point(12, 12);
            this.zenvitiaLabel1.Name = "zenvitiaLabel1";
            this.zenvitiaLabel1.Size = new System.Drawing.Size(389, 13);
            this.zenvitiaLabel1.TabIndex = 2;
            this.zenvitiaLabel1.Text = "Your company has been successfully added to the Corridor service.";
            // 
            // printPreview
            // 
            this.printPreview.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreview.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreview.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreview.Document = this.printDoc;
            this.printPreview.Enabled = true;
            this.printPreview.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreview.Icon")));
            this.printPreview.Name = "zenvitiaPrintPreviewDialog1";
            this.printPreview.Visible = false;
            // 
            // printDoc
            // 
            this.printDoc.DocumentName = "Corridor Settings";
            this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDoc_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // CorridorConfiguration
            // 
            this.ClientSize = new System.Drawing.Size(474, 344);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "CorridorConfiguration";
            this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
            this.Text = "Corridor® Configuration";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CorridorConfiguration_FormClosing);
            this.BackPanel.ResumeLayout(false);
            this.zenvitiaPanel1.ResumeLayout(false);
            this.headPanel.ResumeLayout(false);
            this.headPanel.PerformLayout();
            this.corridorTab.ResumeLayout(false);
            this.activatePage.ResumeLayout(false);
            this.firstPanel.ResumeLayout(false);
            this.firstPanel.PerformLayout();
            this.zenvitiaTableLayoutPanel1.ResumeLayout(false);
            this.zenvitiaTableLayoutPanel1.PerformLayout();
            this.resultPage.ResumeLayout(false);
            this.secondPanel.ResumeLayout(false);
            this.secondPanel.PerformLayout();
            this.infoBox.ResumeLayout(false);
            this.infoBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Caldalix.UI.ZenvitiaPanel zenvitiaPanel1;
        private Caldalix.UI.ZenvitiaPanel headPanel;
        private Caldalix.UI.ZenvitiaLabel topLabel;
        private Caldalix.UI.ZenvitiaButton closeButton;
        private Caldalix.UI.ZenvitiaButton connectButton;
        private Caldalix.UI.ZenvitiaTabControl corridorTab;
        private Caldalix.UI.ZenvitiaTabPage activatePage;
        private Caldalix.UI.ZenvitiaPanel firstPanel;
        private Caldalix.UI.ZenvitiaTableLayoutPanel zenvitiaTableLayoutPanel1;
        private Caldalix.UI.ZenvitiaLabel adminEmailAddressLabel;
        private Caldalix.UI.ZenvitiaLabel taxidLabel;
        private Caldalix.UI.ZenvitiaLabel companyNameLabel;
        private Caldalix.UI.ZenvitiaTextBox companyNameText;
        private Caldalix.UI.ZenvitiaTextBox adminEmailText;
        private Caldalix.UI.ZenvitiaTextBox taxIDText;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel4;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel3;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel6;
        private Caldalix.UI.ZenvitiaTabPage resultPage;
        private Caldalix.UI.ZenvitiaPanel secondPanel;
        private Caldalix.UI.ZenvitiaLabel nextStep2Label;
        private Caldalix.UI.ZenvitiaGroupBox infoBox;
        private Caldalix.UI.ZenvitiaButton printButton;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel14;
        private Caldalix.UI.ZenvitiaLabel passwordLogin;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel5;
        private Caldalix.UI.ZenvitiaLabel webLogin;
        private Caldalix.UI.ZenvitiaLabel companyNameLogin;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel10;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel11;
        private Caldalix.UI.ZenvitiaLabel userNameLogin;
        private Caldalix.UI.ZenvitiaLabel nextStepLabel;
        private Caldalix.UI.ZenvitiaLabel zenvitiaLabel1;
        private Caldalix.UI.ZenvitiaPrintPreviewDialog printPreview;
        private System.Drawing.Printing.PrintDocument printDoc;
        private System.Windows.Forms.PrintDialog printDialog1;
    }
}
