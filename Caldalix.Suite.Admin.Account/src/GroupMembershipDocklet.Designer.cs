namespace Caldalix.Suite.Admin.Account
{
    partial class GroupMembershipDocklet
    {
        #region Components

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

        #endregion

        #region Designer Generated Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.includeButton = new Caldalix.UI.ZenvitiaButton();
            this.excludeButton = new Caldalix.UI.ZenvitiaButton();
            this.includeAllButton = new Caldalix.UI.ZenvitiaButton();
            this.excludeAllButton = new Caldalix.UI.ZenvitiaButton();
            this.availableUsersGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.excludedUsers = new UserListControl();
            this.includedUsersGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.includedUsers = new UserListControl();
            this.toolTip = new Caldalix.UI.ZenvitiaToolTip(this.components);
            Caldalix.UI.ZenvitiaTableLayoutPanel table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            Caldalix.UI.ZenvitiaFlowLayoutPanel middleButtonsFlow = new Caldalix.UI.ZenvitiaFlowLayoutPanel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            table.SuspendLayout();
            middleButtonsFlow.SuspendLayout();
            this.availableUsersGroup.SuspendLayout();
            this.includedUsersGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(468, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 276);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(table);
            this.ClientPanel.Size = new System.Drawing.Size(468, 244);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(468, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(468, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(556, 280);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Size = new System.Drawing.Size(556, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(556, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(556, 344);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(556, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(548, 16);
            // 
            // table
            // 
            table.ColumnCount = 3;
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            table.Controls.Add(middleButtonsFlow, 1, 1);
            table.Controls.Add(this.availableUsersGroup, 0, 0);
            table.Controls.Add(this.includedUsersGroup, 2, 0);
            table.Dock = System.Windows.Forms.DockStyle.Fill;
            table.Location = new System.Drawing.Point(0, 0);
            table.Name = "table";
            table.RowCount = 3;
            table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            table.Size = new System.Drawing.Size(468, 244);
            table.TabIndex = 0;
            // 
            // middleButtonsFlow
            // 
            middleButtonsFlow.AutoSize = true;
            middleButtonsFlow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            middleButtonsFlow.Controls.Add(this.includeButton);
            middleButtonsFlow.Controls.Add(this.excludeButton);
            middleButtonsFlow.Controls.Add(this.includeAllButton);
            middleButtonsFlow.Controls.Add(this.excludeAllButton);
            middleButtonsFlow.Dock = System.Windows.Forms.DockStyle.Fill;
            middleButtonsFlow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            middleButtonsFlow.Location = new System.Drawing.Point(217, 74);
            middleButtonsFlow.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            middleButtonsFlow.Name = "middleButtonsFlow";
            middleButtonsFlow.Size = new System.Drawing.Size(33, 96);
            middleButtonsFlow.TabIndex = 1;
            // 
            // includeButton
            // 
            this.includeButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.includeButton.Location = new System.Drawing.Point(0, 0);
            this.includeButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.includeButton.Name = "includeButton";
            this.includeButton.Size = new System.Drawing.Size(33, 22);
            this.includeButton.TabIndex = 0;
            this.includeButton.Text = ">";
            this.toolTip.SetToolTip(this.includeButton, "Include Selected User(s)");
            this.includeButton.UseVisualStyleBackColor = true;
            this.includeButton.Click += new System.EventHandler(this.includeButton_Click);
            // 
            // excludeButton
            // 
            this.excludeButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.excludeButton.Location = new System.Drawing.Point(0, 24);
            this.excludeButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 2);
            this.excludeButton.Name = "excludeButton";
            this.excludeButton.Size = new System.Drawing.Size(33, 22);
            this.excludeButton.TabIndex = 1;
            this.excludeButton.Text = "<";
            this.toolTip.SetToolTip(this.excludeButton, "Exclude Selected User(s)");
            this.excludeButton.UseVisualStyleBackColor = true;
            this.excludeButton.Click += new System.EventHandler(this.excludeButton_Click);
            // 
            // includeAllButton
            // 
            this.includeAllButton.AutoSize = true;
            this.includeAllButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.includeAllButton.Location = new System.Drawing.Point(0, 50);
            this.includeAllButton.Margin = new System.Windows.Forms.Padding(0, 2, 0, 1);
            this.includeAllButton.Name = "includeAllButton";
            this.includeAllButton.Size = new System.Drawing.Size(33, 22);
            this.includeAllButton.TabIndex = 2;
            this.includeAllButton.Text = ">>";
            this.toolTip.SetToolTip(this.includeAllButton, "Include All Users");
            this.includeAllButton.UseVisualStyleBackColor = true;
            this.includeAllButton.Click += new System.EventHandler(this.includeAllButton_Click);
            // 
            // excludeAllButton
            // 
            this.excludeAllButton.AutoSize = true;
            this.excludeAllButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.excludeAllButton.Location = new System.Drawing.Point(0, 74);
            this.excludeAllButton.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.excludeAllButton.Name = "excludeAllButton";
            this.excludeAllButton.Size = new System.Drawing.Size(33, 22);
            this.excludeAllButton.TabIndex = 3;
            this.excludeAllButton.Text = "<<";
            this.toolTip.SetToolTip(this.excludeAllButton, "Exclude All Users");
            this.excludeAllButton.UseVisualStyleBackColor = true;
            this.excludeAllButton.Click += new System.EventHandler(this.excludeAllButton_Click);
            // 
            // availableUsersGroup
            // 
            this.availableUsersGroup.Controls.Add(this.excludedUsers);
            this.availableUsersGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.availableUsersGroup.Location = new System.Drawing.Point(0, 0);
            this.availableUsersGroup.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.availableUsersGroup.Name = "availableUsersGroup";
            table.SetRowSpan(this.availableUsersGroup, 3);
            this.availableUsersGroup.Size = new System.Drawing.Size(209, 244);
            this.availableUsersGroup.TabIndex = 0;
            this.availableUsersGroup.TabStop = false;
            this.availableUsersGroup.Text = "Available Users";
            // 
            // excludedUsers
            // 
            this.excludedUsers.AddNewItemVisible = false;
            this.excludedUsers.DeleteItemVisible = false;
            this.excludedUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.excludedUsers.EditItemVisible = false;
            this.excludedUsers.Location = new System.Drawing.Point(12, 21);
            this.excludedUsers.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.excludedUsers.Name = "excludedUsers";
            this.excludedUsers.RefreshListVisible = false;
            this.excludedUsers.Size = new System.Drawing.Size(185, 211);
            this.excludedUsers.TabIndex = 0;
            // 
            // includedUsersGroup
            // 
            this.includedUsersGroup.Controls.Add(this.includedUsers);
            this.includedUsersGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.includedUsersGroup.Location = new System.Drawing.Point(258, 0);
            this.includedUsersGroup.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.includedUsersGroup.Name = "includedUsersGroup";
            table.SetRowSpan(this.includedUsersGroup, 3);
            this.includedUsersGroup.Size = new System.Drawing.Size(210, 244);
            this.includedUsersGroup.TabIndex = 2;
            this.includedUsersGroup.TabStop = false;
            this.includedUsersGroup.Text = "Included Users";
            // 
            // includedUsers
            // 
            this.includedUsers.AddNewItemVisible = false;
            this.includedUsers.DeleteItemVisible = false;
            this.includedUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.includedUsers.EditItemVisible = false;
            this.includedUsers.Location = new System.Drawing.Point(12, 21);
            this.includedUsers.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.includedUsers.Name = "includedUsers";
            this.includedUsers.RefreshListVisible = false;
            this.includedUsers.Size = new System.Drawing.Size(186, 211);
            this.includedUsers.TabIndex = 0;
            // 
            // GroupMembershipDocklet
            // 
            this.Name = "GroupMembershipDocklet";
            this.Size = new System.Drawing.Size(556, 352);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            table.ResumeLayout(false);
            table.PerformLayout();
            middleButtonsFlow.ResumeLayout(false);
            middleButtonsFlow.PerformLayout();
            this.availableUsersGroup.ResumeLayout(false);
            this.includedUsersGroup.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Caldalix.UI.ZenvitiaToolTip toolTip;
        private Caldalix.UI.ZenvitiaButton includeButton;
        private Caldalix.UI.ZenvitiaButton excludeButton;
        private Caldalix.UI.ZenvitiaButton includeAllButton;
        private Caldalix.UI.ZenvitiaButton excludeAllButton;
        private Caldalix.UI.ZenvitiaGroupBox availableUsersGroup;
        private UserListControl excludedUsers;
        private Caldalix.UI.ZenvitiaGroupBox includedUsersGroup;
        private UserListControl includedUsers;
    }

}
