/*
 * Edits one account record: login and display names, password with confirmation, lockout and
 * inactive flags, expiration date, associated person, a directory or single sign-on identifier,
 * and Business Objects report credentials. SetData must run first, because it stores the User that
 * Bind, validation and every handler read, and it reads system settings to decide whether the
 * report credential controls stay enabled. Bind then attaches each control to a User property.
 * InternalValidateData rejects mismatched passwords and, with enterprise report authentication,
 * duplicate report user names. Person association and directory lookup are handed to subscribers
 * of the two public events, after which the editor refreshes its own text from the user.
 */
using System;

namespace Caldalix.Suite.Admin.Account
{
	#region Using Directives

	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using Caldalix.Suite.Data;
	using Caldalix.UI;
	using NullableTypes;

	#endregion

	public class UserEditor : AdminEditor
	{
		#region Public events

		/// <summary>
		/// Raised by the person "..." button with the current Data; after the handlers return, the
		/// editor shows the user's UserEntityName and enables the delete button.
		/// </summary>
		public event EventHandler<EditEventArgs> AssociatePerson;
		/// <summary>
		/// Raised by the directory "..." button with the current Data; after the handlers return,
		/// the identifier box is refreshed from the user's DistinguishedName.
		/// </summary>
		public event EventHandler<EditEventArgs> LDAPUserListSelection;
		#endregion

		private ZenvitiaCheckBox CheckLockedOut;
		private ZenvitiaFieldLabel LabelLockedOut;
		private ZenvitiaDateTimePicker DateExpiration;
		private ZenvitiaFieldLabel LabelExpirationDate;
		private ZenvitiaTextBox TextPassword;
		private ZenvitiaFieldLabel LabelPassword;
		private ZenvitiaTextBox TextUserName;
		private ZenvitiaFieldLabel LabelUserName;
		private ZenvitiaTextBox TextLoginName;
		private ZenvitiaFieldLabel LabelLoginName;
		private System.ComponentModel.IContainer components = null;
		private ZenvitiaTextBox TextConfirmPassword;
		private ZenvitiaFieldLabel LabelConfirmPassword;
		private ZenvitiaFieldLabel reasonForLockoutLabel;
		private ZenvitiaTextBox LockedOutReasonText;
		private ZenvitiaFieldLabel LastLoginDateLabel;
		private ZenvitiaDataLabel LastLoginDateValueLabel;
		private ZenvitiaDataLabel LastLoginProgramValueLabel;
		private ZenvitiaFieldLabel LastLoginProgramLabel;
		private ZenvitiaButton AssociatePersonButton;
		private ZenvitiaTextBox AssociatedPersonText;
		private ZenvitiaFieldLabel EntityAssociationLabel;
		private ZenvitiaFieldLabel InactiveLabel;
		private ZenvitiaCheckBox InactiveCheckBox;
		private ZenvitiaLabel siteminderLabel;
		private ZenvitiaTextBox siteminderText;
		private ZenvitiaButton ldapUserListButton;
		private Button AssociatedPersonDeleteButton;
		private ZenvitiaFieldLabel reportUserNameLabel;
		private ZenvitiaTextBox reportUserNameTextBox;
		private ZenvitiaFieldLabel reportPasswordFieldLabel;
		private ZenvitiaTextBox reportPasswordTextBox;
		/// <summary>
		/// Set to true only in SetData and never reset, so once enabled the report controls stay
		/// enabled for this editor instance.
		/// </summary>
		private bool canEditReportArea = false;
		private System.Windows.Forms.Button testBoWebAppURLbutton;
		/// <summary>
		/// Filled only when the report area is enabled; the validate button passes this URL and the
		/// server name below to the helper calls.
		/// </summary>
		private String reportWepAppUrl;
		private String reportServerName;
		/// <summary>
		/// Cached result of isBOAuthTypeEnterprise, which SetData only calls when reports are
		/// active and the record is not SYSTEM; otherwise it stays false and InternalValidateData
		/// skips the uniqueness check.
		/// </summary>
		private bool isBoAuthTypeEnterprise = false;
		/// <summary>
		/// The same object as Data, cast once in SetData.
		/// </summary>
		private User user;

		public UserEditor()
		{
			InitializeComponent();

			mainCaption = "Base Info";
			
			// sync "Locked Out" with "Inactive" since they are tightly related
			CheckLockedOut.Checked = InactiveCheckBox.Checked;
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Caldalix.UI.ZenvitiaTableLayoutPanel table;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserEditor));
			this.testBoWebAppURLbutton = new System.Windows.Forms.Button();
			this.reportPasswordTextBox = new Caldalix.UI.ZenvitiaTextBox();
			this.reportPasswordFieldLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.reportUserNameTextBox = new Caldalix.UI.ZenvitiaTextBox();
			this.reportUserNameLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.TextLoginName = new Caldalix.UI.ZenvitiaTextBox();
			this.TextUserName = new Caldalix.UI.ZenvitiaTextBox();
			this.InactiveLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.InactiveCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
			this.TextPassword = new Caldalix.UI.ZenvitiaTextBox();
			this.LockedOutReasonText = new Caldalix.UI.ZenvitiaTextBox();
			this.EntityAssociationLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.AssociatedPersonText = new Caldalix.UI.ZenvitiaTextBox();
			this.reasonForLockoutLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.CheckLockedOut = new Caldalix.UI.ZenvitiaCheckBox();
			this.LastLoginProgramLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.LabelLockedOut = new Caldalix.UI.ZenvitiaFieldLabel();
			this.TextConfirmPassword = new Caldalix.UI.ZenvitiaTextBox();
			this.LabelExpirationDate = new Caldalix.UI.ZenvitiaFieldLabel();
			this.DateExpiration = new Caldalix.UI.ZenvitiaDateTimePicker(this.components);
			this.LastLoginDateLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.LastLoginDateValueLabel = new Caldalix.UI.ZenvitiaDataLabel();
			this.LastLoginProgramValueLabel = new Caldalix.UI.ZenvitiaDataLabel();
			this.LabelConfirmPassword = new Caldalix.UI.ZenvitiaFieldLabel();
			this.LabelLoginName = new Caldalix.UI.ZenvitiaFieldLabel();
			this.LabelUserName = new Caldalix.UI.ZenvitiaFieldLabel();
			this.LabelPassword = new Caldalix.UI.ZenvitiaFieldLabel();
			this.siteminderText = new Caldalix.UI.ZenvitiaTextBox();
			this.siteminderLabel = new Caldalix.UI.ZenvitiaLabel();
			this.AssociatePersonButton = new Caldalix.UI.ZenvitiaButton();
			this.ldapUserListButton = new Caldalix.UI.ZenvitiaButton();
			this.AssociatedPersonDeleteButton = new System.Windows.Forms.Button();
			table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			table.SuspendLayout();
			this.SuspendLayout();
			//
			// ButtonPanel
			//
			this.ButtonPanel.Location = new System.Drawing.Point(412, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(96, 612);
			//
			// ClientPanel
			//
			this.ClientPanel.AutoSize = true;
			this.ClientPanel.Controls.Add(table);
			this.ClientPanel.Size = new System.Drawing.Size(412, 580);
			//
			// messagePanel
			//
			this.messagePanel.Size = new System.Drawing.Size(412, 32);
			//
			// messageLabel
			//
			this.messageLabel.Size = new System.Drawing.Size(412, 24);
			//
			// SummaryButton
			//
			this.SummaryButton.Visible = true;
			//
			// ContentPanel
			//
			this.ContentPanel.Location = new System.Drawing.Point(0, 70);
			this.ContentPanel.Size = new System.Drawing.Size(508, 616);
			//
			// NoDataLabel
			//
			this.NoDataLabel.Location = new System.Drawing.Point(0, 30);
			this.NoDataLabel.Size = new System.Drawing.Size(508, 40);
			//
			// HeaderPanel
			//
			this.HeaderPanel.Location = new System.Drawing.Point(2, 2);
			this.HeaderPanel.Size = new System.Drawing.Size(508, 8);
			//
			// MainPanel
			//
			this.MainPanel.Location = new System.Drawing.Point(2, 10);
			this.MainPanel.Size = new System.Drawing.Size(508, 686);
			//
			// TopPanel
			//
			this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
			this.TopPanel.Size = new System.Drawing.Size(508, 30);
			//
			// HeaderLabel
			//
			this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
			this.HeaderLabel.Size = new System.Drawing.Size(496, 18);
			//
			// table
			//
			table.AutoSize = true;
			table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			table.ColumnCount = 4;
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100));
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			table.Controls.Add(this.testBoWebAppURLbutton, 1, 17);
			table.Controls.Add(this.reportPasswordTextBox, 1, 15);
			table.Controls.Add(this.reportPasswordFieldLabel, 0, 15);
			table.Controls.Add(this.reportUserNameTextBox, 1, 14);
			table.Controls.Add(this.reportUserNameLabel, 0, 14);
			table.Controls.Add(this.TextLoginName, 1, 0);
			table.Controls.Add(this.TextUserName, 1, 1);
			table.Controls.Add(this.InactiveLabel, 0, 10);
			table.Controls.Add(this.InactiveCheckBox, 1, 10);
			table.Controls.Add(this.TextPassword, 1, 2);
			table.Controls.Add(this.LockedOutReasonText, 1, 11);
			table.Controls.Add(this.EntityAssociationLabel, 0, 7);
			table.Controls.Add(this.reasonForLockoutLabel, 0, 11);
			table.Controls.Add(this.CheckLockedOut, 1, 9);
			table.Controls.Add(this.LastLoginProgramLabel, 0, 5);
			table.Controls.Add(this.LabelLockedOut, 0, 9);
			table.Controls.Add(this.TextConfirmPassword, 1, 3);
			table.Controls.Add(this.LabelExpirationDate, 0, 8);
			table.Controls.Add(this.LastLoginDateLabel, 0, 4);
			table.Controls.Add(this.AssociatedPersonText, 1, 7);
			table.Controls.Add(this.LastLoginDateValueLabel, 1, 4);
			table.Controls.Add(this.LastLoginProgramValueLabel, 1, 5);
			table.Controls.Add(this.LabelConfirmPassword, 0, 3);
			table.Controls.Add(this.DateExpiration, 1, 8);
			table.Controls.Add(this.LabelLoginName, 0, 0);
			table.Controls.Add(this.LabelUserName, 0, 1);
			table.Controls.Add(this.LabelPassword, 0, 2);
			table.Controls.Add(this.siteminderText, 1, 6);
			table.Controls.Add(this.siteminderLabel, 0, 6);
			table.Controls.Add(this.AssociatePersonButton, 2, 7);
			table.Controls.Add(this.ldapUserListButton, 3, 6);
			table.Controls.Add(this.AssociatedPersonDeleteButton, 3, 7);
			table.Dock = System.Windows.Forms.DockStyle.Top;
			table.Location = new System.Drawing.Point(0, 0);
			table.Name = "table";
			table.RowCount = 18;
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.Size = new System.Drawing.Size(412, 535);
			table.TabIndex = 0;
			//
			// testBoWebAppURLbutton
			//
			table.SetColumnSpan(this.testBoWebAppURLbutton, 2);
			this.testBoWebAppURLbutton.Location = new System.Drawing.Point(119, 509);
			this.testBoWebAppURLbutton.Name = "testBoWebAppURLbutton";
			this.testBoWebAppURLbutton.Size = new System.Drawing.Size(263, 23);
			this.testBoWebAppURLbutton.TabIndex = 34;
			this.testBoWebAppURLbutton.Text = "Validate Business Objects Login Information";
			this.testBoWebAppURLbutton.UseVisualStyleBackColor = true;
			this.testBoWebAppURLbutton.Click += new System.EventHandler(this.testBoWebAppURLbutton_Click);
			//
			// reportPasswordTextBox
			//
			table.SetColumnSpan(this.reportPasswordTextBox, 3);
			this.reportPasswordTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportPasswordTextBox.Location = new System.Drawing.Point(120, 480);
			this.reportPasswordTextBox.MaxLength = 100;
			this.reportPasswordTextBox.Name = "reportPasswordTextBox";
			this.reportPasswordTextBox.Size = new System.Drawing.Size(292, 20);
			this.reportPasswordTextBox.TabIndex = 31;
			this.reportPasswordTextBox.UseSystemPasswordChar = true;
			//
			// reportPasswordFieldLabel
			//
			this.reportPasswordFieldLabel.AssociatedControl = this.reportPasswordTextBox;
			this.reportPasswordFieldLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.reportPasswordFieldLabel.Location = new System.Drawing.Point(0, 474);
			this.reportPasswordFieldLabel.Name = "reportPasswordFieldLabel";
			this.reportPasswordFieldLabel.Size = new System.Drawing.Size(112, 32);
			this.reportPasswordFieldLabel.TabIndex = 31;
			this.reportPasswordFieldLabel.Text = "Business Objects Password:";
			//
			// reportUserNameTextBox
			//
			table.SetColumnSpan(this.reportUserNameTextBox, 3);
			this.reportUserNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportUserNameTextBox.Location = new System.Drawing.Point(120, 448);
			this.reportUserNameTextBox.MaxLength = 100;
			this.reportUserNameTextBox.Name = "reportUserNameTextBox";
			this.reportUserNameTextBox.Size = new System.Drawing.Size(292, 20);
			this.reportUserNameTextBox.TabIndex = 29;
			//
			// reportUserNameLabel
			//
			this.reportUserNameLabel.AssociatedControl = this.reportUserNameTextBox;
			this.reportUserNameLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.reportUserNameLabel.Location = new System.Drawing.Point(0, 442);
			this.reportUserNameLabel.Name = "reportUserNameLabel";
			this.reportUserNameLabel.Size = new System.Drawing.Size(112, 32);
			this.reportUserNameLabel.TabIndex = 29;
			this.reportUserNameLabel.Text = "Business Objects User Name:";
			//
			// TextLoginName
			//
			table.SetColumnSpan(this.TextLoginName, 3);
			this.TextLoginName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextLoginName.Location = new System.Drawing.Point(120, 6);
			this.TextLoginName.Name = "TextLoginName";
			this.TextLoginName.Size = new System.Drawing.Size(292, 20);
			this.TextLoginName.TabIndex = 1;
			//
			// TextUserName
			//
			table.SetColumnSpan(this.TextUserName, 3);
			this.TextUserName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextUserName.Location = new System.Drawing.Point(120, 38);
			this.TextUserName.Name = "TextUserName";
			this.TextUserName.Size = new System.Drawing.Size(292, 20);
			this.TextUserName.TabIndex = 3;
			//
			// InactiveLabel
			//
			this.InactiveLabel.AssociatedControl = this.InactiveCheckBox;
			this.InactiveLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.InactiveLabel.Location = new System.Drawing.Point(0, 320);
			this.InactiveLabel.Name = "InactiveLabel";
			this.InactiveLabel.Size = new System.Drawing.Size(112, 32);
			this.InactiveLabel.TabIndex = 19;
			this.InactiveLabel.Text = "Inactive:";
			//
			// InactiveCheckBox
			//
			this.InactiveCheckBox.AutoSize = true;
			table.SetColumnSpan(this.InactiveCheckBox, 3);
			this.InactiveCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.InactiveCheckBox.Location = new System.Drawing.Point(120, 320);
			this.InactiveCheckBox.Name = "InactiveCheckBox";
			this.InactiveCheckBox.Size = new System.Drawing.Size(292, 32);
			this.InactiveCheckBox.TabIndex = 20;
			this.InactiveCheckBox.UseVisualStyleBackColor = true;
			this.InactiveCheckBox.CheckedChanged += new System.EventHandler(this.InactiveCheckBox_CheckedChanged);
			//
			// TextPassword
			//
			table.SetColumnSpan(this.TextPassword, 3);
			this.TextPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextPassword.Location = new System.Drawing.Point(120, 70);
			this.TextPassword.Name = "TextPassword";
			this.TextPassword.Size = new System.Drawing.Size(292, 20);
			this.TextPassword.TabIndex = 5;
			this.TextPassword.UseSystemPasswordChar = true;
			//
			// LockedOutReasonText
			//
			table.SetColumnSpan(this.LockedOutReasonText, 3);
			this.LockedOutReasonText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LockedOutReasonText.Location = new System.Drawing.Point(120, 358);
			this.LockedOutReasonText.Multiline = true;
			this.LockedOutReasonText.Name = "LockedOutReasonText";
			table.SetRowSpan(this.LockedOutReasonText, 2);
			this.LockedOutReasonText.Size = new System.Drawing.Size(292, 64);
			this.LockedOutReasonText.TabIndex = 22;
			//
			// EntityAssociationLabel
			//
			this.EntityAssociationLabel.AssociatedControl = this.AssociatedPersonText;
			this.EntityAssociationLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.EntityAssociationLabel.Location = new System.Drawing.Point(0, 224);
			this.EntityAssociationLabel.Name = "EntityAssociationLabel";
			this.EntityAssociationLabel.Size = new System.Drawing.Size(112, 32);
			this.EntityAssociationLabel.TabIndex = 12;
			this.EntityAssociationLabel.Text = "Associated Person:";
			//
			// AssociatedPersonText
			//
			this.AssociatedPersonText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AssociatedPersonText.Location = new System.Drawing.Point(120, 230);
			this.AssociatedPersonText.Name = "AssociatedPersonText";
			this.AssociatedPersonText.ReadOnly = true;
			this.AssociatedPersonText.Size = new System.Drawing.Size(239, 20);
			this.AssociatedPersonText.TabIndex = 13;
			//
			// reasonForLockoutLabel
			//
			this.reasonForLockoutLabel.AssociatedControl = this.LockedOutReasonText;
			this.reasonForLockoutLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.reasonForLockoutLabel.Location = new System.Drawing.Point(0, 352);
			this.reasonForLockoutLabel.Name = "reasonForLockoutLabel";
			this.reasonForLockoutLabel.Size = new System.Drawing.Size(112, 32);
			this.reasonForLockoutLabel.TabIndex = 21;
			this.reasonForLockoutLabel.Text = "Reason for lock out:";
			//
			// CheckLockedOut
			//
			table.SetColumnSpan(this.CheckLockedOut, 3);
			this.CheckLockedOut.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CheckLockedOut.Location = new System.Drawing.Point(120, 288);
			this.CheckLockedOut.Name = "CheckLockedOut";
			this.CheckLockedOut.Size = new System.Drawing.Size(292, 32);
			this.CheckLockedOut.TabIndex = 18;
			this.CheckLockedOut.CheckedChanged += new System.EventHandler(CheckLockedOut_CheckedChanged);
			//
			// LastLoginProgramLabel
			//
			this.LastLoginProgramLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.LastLoginProgramLabel.Location = new System.Drawing.Point(0, 160);
			this.LastLoginProgramLabel.Name = "LastLoginProgramLabel";
			this.LastLoginProgramLabel.Size = new System.Drawing.Size(112, 32);
			this.LastLoginProgramLabel.TabIndex = 10;
			this.LastLoginProgramLabel.Text = "Last Login Program:";
			//
			// LabelLockedOut
			//
			this.LabelLockedOut.AssociatedControl = this.CheckLockedOut;
			this.LabelLockedOut.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelLockedOut.Location = new System.Drawing.Point(0, 288);
			this.LabelLockedOut.Name = "LabelLockedOut";
			this.LabelLockedOut.Size = new System.Drawing.Size(112, 32);
			this.LabelLockedOut.TabIndex = 17;
			this.LabelLockedOut.Text = "Locked Out:";
			//
			// TextConfirmPassword
			//
			table.SetColumnSpan(this.TextConfirmPassword, 3);
			this.TextConfirmPassword.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TextConfirmPassword.Location = new System.Drawing.Point(120, 102);
			this.TextConfirmPassword.Name = "TextConfirmPassword";
			this.TextConfirmPassword.Size = new System.Drawing.Size(292, 20);
			this.TextConfirmPassword.TabIndex = 7;
			this.TextConfirmPassword.UseSystemPasswordChar = true;
			//
			// LabelExpirationDate
			//
			this.LabelExpirationDate.AssociatedControl = this.DateExpiration;
			this.LabelExpirationDate.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelExpirationDate.Location = new System.Drawing.Point(0, 256);
			this.LabelExpirationDate.Name = "LabelExpirationDate";
			this.LabelExpirationDate.Size = new System.Drawing.Size(112, 32);
			this.LabelExpirationDate.TabIndex = 15;
			this.LabelExpirationDate.Text = "Expiration Date:";
			//
			// DateExpiration
			//
			table.SetColumnSpan(this.DateExpiration, 3);
			this.DateExpiration.Dock = System.Windows.Forms.DockStyle.Fill;
			this.DateExpiration.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.DateExpiration.Location = new System.Drawing.Point(120, 262);
			this.DateExpiration.Name = "DateExpiration";
			this.DateExpiration.Size = new System.Drawing.Size(292, 20);
			this.DateExpiration.TabIndex = 16;
			//
			// LastLoginDateLabel
			//
			this.LastLoginDateLabel.AssociatedControl = this.LastLoginDateValueLabel;
			this.LastLoginDateLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.LastLoginDateLabel.Location = new System.Drawing.Point(0, 128);
			this.LastLoginDateLabel.Name = "LastLoginDateLabel";
			this.LastLoginDateLabel.Size = new System.Drawing.Size(112, 32);
			this.LastLoginDateLabel.TabIndex = 8;
			this.LastLoginDateLabel.Text = "Last Login Date:";
			//
			// LastLoginDateValueLabel
			//
			table.SetColumnSpan(this.LastLoginDateValueLabel, 3);
			this.LastLoginDateValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LastLoginDateValueLabel.Location = new System.Drawing.Point(120, 128);
			this.LastLoginDateValueLabel.Name = "LastLoginDateValueLabel";
			this.LastLoginDateValueLabel.Size = new System.Drawing.Size(292, 32);
			this.LastLoginDateValueLabel.TabIndex = 9;
			//
			// LastLoginProgramValueLabel
			//
			table.SetColumnSpan(this.LastLoginProgramValueLabel, 3);
			this.LastLoginProgramValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LastLoginProgramValueLabel.Location = new System.Drawing.Point(120, 160);
			this.LastLoginProgramValueLabel.Name = "LastLoginProgramValueLabel";
			this.LastLoginProgramValueLabel.Size = new System.Drawing.Size(292, 32);
			this.LastLoginProgramValueLabel.TabIndex = 11;
			//
			// LabelConfirmPassword
			//
			this.LabelConfirmPassword.AssociatedControl = this.TextConfirmPassword;
			this.LabelConfirmPassword.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelConfirmPassword.Location = new System.Drawing.Point(0, 96);
			this.LabelConfirmPassword.Name = "LabelConfirmPassword";
			this.LabelConfirmPassword.Size = new System.Drawing.Size(112, 32);
			this.LabelConfirmPassword.TabIndex = 6;
			this.LabelConfirmPassword.Text = "Confirm Password:";
			//
			// LabelLoginName
			//
			this.LabelLoginName.AssociatedControl = this.TextLoginName;
			this.LabelLoginName.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelLoginName.Location = new System.Drawing.Point(0, 0);
			this.LabelLoginName.Name = "LabelLoginName";
			this.LabelLoginName.Size = new System.Drawing.Size(112, 32);
			this.LabelLoginName.TabIndex = 0;
			this.LabelLoginName.Text = "Login Name:";
			//
			// LabelUserName
			//
			this.LabelUserName.AssociatedControl = this.TextUserName;
			this.LabelUserName.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelUserName.Location = new System.Drawing.Point(0, 32);
			this.LabelUserName.Name = "LabelUserName";
			this.LabelUserName.Size = new System.Drawing.Size(112, 32);
			this.LabelUserName.TabIndex = 2;
			this.LabelUserName.Text = "User Name:";
			//
			// LabelPassword
			//
			this.LabelPassword.AssociatedControl = this.TextPassword;
			this.LabelPassword.Dock = System.Windows.Forms.DockStyle.Left;
			this.LabelPassword.Location = new System.Drawing.Point(0, 64);
			this.LabelPassword.Name = "LabelPassword";
			this.LabelPassword.Size = new System.Drawing.Size(112, 32);
			this.LabelPassword.TabIndex = 4;
			this.LabelPassword.Text = "Password:";
			//
			// siteminderText
			//
			table.SetColumnSpan(this.siteminderText, 2);
			this.siteminderText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.siteminderText.Location = new System.Drawing.Point(120, 198);
			this.siteminderText.Name = "siteminderText";
			this.siteminderText.Size = new System.Drawing.Size(265, 20);
			this.siteminderText.TabIndex = 24;
			//
			// siteminderLabel
			//
			this.siteminderLabel.Location = new System.Drawing.Point(0, 192);
			this.siteminderLabel.Name = "siteminderLabel";
			this.siteminderLabel.Size = new System.Drawing.Size(112, 32);
			this.siteminderLabel.TabIndex = 23;
			this.siteminderLabel.Text = "SiteMinder ID:";
			this.siteminderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// AssociatePersonButton
			//
			this.AssociatePersonButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AssociatePersonButton.Location = new System.Drawing.Point(363, 229);
			this.AssociatePersonButton.Margin = new System.Windows.Forms.Padding(4, 5, 0, 0);
			this.AssociatePersonButton.Name = "AssociatePersonButton";
			this.AssociatePersonButton.Size = new System.Drawing.Size(22, 23);
			this.AssociatePersonButton.TabIndex = 14;
			this.AssociatePersonButton.Text = "...";
			this.AssociatePersonButton.UseVisualStyleBackColor = true;
			this.AssociatePersonButton.Click += new System.EventHandler(AssociatePersonButton_Click);
			//
			// ldapUserListButton
			//
			this.ldapUserListButton.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.ldapUserListButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ldapUserListButton.Location = new System.Drawing.Point(387, 196);
			this.ldapUserListButton.Name = "ldapUserListButton";
			this.ldapUserListButton.Size = new System.Drawing.Size(22, 23);
			this.ldapUserListButton.TabIndex = 26;
			this.ldapUserListButton.Text = "...";
			this.ldapUserListButton.UseVisualStyleBackColor = true;
			this.ldapUserListButton.Click += new System.EventHandler(ldapUserListButton_Click);
			//
			// AssociatedPersonDeleteButton
			//
			this.AssociatedPersonDeleteButton.Image = ((System.Drawing.Image)(resources.GetObject("AssociatedPersonDeleteButton.Image")));
			this.AssociatedPersonDeleteButton.Location = new System.Drawing.Point(387, 229);
			this.AssociatedPersonDeleteButton.Margin = new System.Windows.Forms.Padding(2, 5, 3, 3);
			this.AssociatedPersonDeleteButton.Name = "AssociatedPersonDeleteButton";
			this.AssociatedPersonDeleteButton.Size = new System.Drawing.Size(22, 23);
			this.AssociatedPersonDeleteButton.TabIndex = 27;
			this.AssociatedPersonDeleteButton.UseVisualStyleBackColor = true;
			this.AssociatedPersonDeleteButton.Click += new System.EventHandler(this.AssociatedPersonDeleteButton_Click);
			//
			// UserEditor
			//
			this.Name = "UserEditor";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(512, 698);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.ClientPanel.PerformLayout();
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.ContentPanel.PerformLayout();
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			table.ResumeLayout(false);
			table.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		protected override void SetData(object data)
		{
			base.SetData( data );
			user = (User)data;
			
			// The SYSTEM record's password can only be edited when the session's own login is
			// SYSTEM too.
			if (isThisUserTheSystemUser() && !isTheLoggedInUserTheSystemUser())
			{
				DisablePasswordEdit();
			}
			SystemSettingServer settingServer = new SystemSettingServer();
			// A missing or unparsable setting gives a null value, which the next test treats as
			// reports being off.
			NullableBoolean boTurnedOn = (ZenvitiaUtil.ToBoolean(settingServer.Get("BUSINESS OBJECTS ACTIVE")));
			// The authentication check is last, so it only runs, and only sets the cached flag,
			// when the earlier conditions pass.
			if (!boTurnedOn.IsNull
				&& boTurnedOn 
				&& (!isThisUserTheSystemUser())
				&& isBOAuthTypeEnterprise(settingServer)) {
				reportWepAppUrl = settingServer.Get("BO REPORT APP URL");
				reportServerName = settingServer.Get("BUSINESS OBJECTS SERVER");
				canEditReportArea = true;
			} 
			if (!canEditReportArea) {
				this.reportPasswordTextBox.Enabled = false;
				this.reportUserNameTextBox.Enabled = false;
				this.testBoWebAppURLbutton.Enabled = false;
			}
		}

		private bool isBOAuthTypeEnterprise(SystemSettingServer systemSettingServer) {
			isBoAuthTypeEnterprise = false;
			NullableString boAuthType = systemSettingServer.Get("BO AUTHENTICATION TYPE");
			// A null, empty or "secEnterprise" setting counts as enterprise; any other value
			// returns false.
			if (boAuthType.IsNull || boAuthType.IsEmpty || boAuthType.Equals("secEnterprise")) {
				isBoAuthTypeEnterprise = true;
			}
			return isBoAuthTypeEnterprise;
		}
		
		private bool isThisUserTheSystemUser() {
			// Upper-casing makes the match case-insensitive, so "system" and "System" also count.
			return user.LoginName.ToString().ToUpper().Equals("SYSTEM");
		}

		private bool isTheLoggedInUserTheSystemUser() {
			return Caldalix.Suite.Net.SessionState.GetInstance()
				.AppCredentials.LoginName.ToUpper() == "SYSTEM";
		}
		
		protected void DisablePasswordEdit()
		{
			TextPassword.Enabled = false;
			TextConfirmPassword.Enabled = false;
		}

		protected override void Bind()
		{
			// Disable the login name if this item has been saved
			if ( !user.User_id.IsNull )
			{
				TextLoginName.Enabled = false;
			}

			// Bind the controls
			TextUserName.DataBindings.Add("SafeStringBind", user, "UserName");
			TextLoginName.DataBindings.Add("SafeStringBind", user, "LoginName");

			TextPassword.DataBindings.Add("SafeStringBind", user, "Password");

			// Filled directly rather than bound, so it starts equal to the stored password and
			// validation passes until one of the two boxes is edited.
			TextConfirmPassword.Text = user.Password.IsNull ? "" : user.Password.Value;

			CheckLockedOut.DataBindings.Add("SafeStringBind", user, "LockedOut");
			InactiveCheckBox.DataBindings.Add("SafeStringBind", user, "Inactive");			
			DateExpiration.DataBindings.Add("SafeBind", user, "ExpirationDate");
			LockedOutReasonText.DataBindings.Add("SafeStringBind", user, "LockedOutReason");

			LastLoginDateValueLabel.DataBindings.Add("SafeDateTimeBind", user, "LastLoginDate");
			LastLoginProgramValueLabel.DataBindings.Add("SafeStringBind", user, "LastLoginProgramName");

			AssociatedPersonText.DataBindings.Add("SafeStringBind", user, "UserEntityName");

			// disable and enable reason for locking out for lockeout checkbox
			LockedOutReasonText.Enabled = CheckLockedOut.Checked;
			
			//SiteMinder ID
			siteminderText.DataBindings.Add("SafeStringBind", user, "DistinguishedName");
			// The validate button compares this box's text with EncryptedReportPassword to tell
			// whether the password was left unchanged.
			reportPasswordTextBox.DataBindings.Add("SafeStringBind", user, "ReportPassword");
			reportUserNameTextBox.DataBindings.Add("SafeStringBind", user, "ReportUserName");
		}

		protected override bool InternalValidateData()
		{
			if( TextPassword.Text != TextConfirmPassword.Text )
			{
				ZenvitiaMessageBox.Show( "Passwords do not match - please check your password." );
				return false;
			}
			String reportUserName = reportUserNameTextBox.Text;
			// Runs only for enterprise authentication and a non-blank name; surrounding spaces are
			// trimmed before the lookup, so "  jdoe " is checked as "jdoe".
			if (isBoAuthTypeEnterprise && reportUserName != null && !reportUserName.Trim().Equals(""))
			{
				// Stays null for a user that has no id yet and is passed to the helper that way.
				String currentUserId = null;
				if (user != null)
				{
					if (!user.User_id.IsNull)
					{
						currentUserId = user.User_id.ToString();
					}
				}
				reportUserName = reportUserName.Trim();
				BOLoginInfo vo = BusinessObjectHelper.isReportUserNameUnique(reportUserName, currentUserId);
				String isUniqueFlag = vo.IsReportUserNameUnique.ToString();
				// Any flag text other than exactly "true" is treated as not unique, and the
				// helper's message is shown.
				if (!"true".Equals(isUniqueFlag))
				{
					showDuplicateReportUserNameDialog(vo.LoginErrorMessage);
					return false;
				}
			}
			return true;
		}

		private void CheckLockedOut_CheckedChanged(object sender, System.EventArgs e)
		{
			// disable and enable reason for locking out for lockeout checkbox
			LockedOutReasonText.Enabled = CheckLockedOut.Checked;
		}

		private void AssociatePersonButton_Click( object sender, System.EventArgs e )
		{
			EditEventArgs ve = new EditEventArgs();
			ve.Data = this.Data;

			// With no subscriber nothing happens: the text box and delete button keep their state.
			if ( AssociatePerson != null )
			{
				AssociatePerson( this, ve );
				AssociatedPersonText.Text = user.UserEntityName.IsNull ? "" : user.UserEntityName.Value;
				AssociatedPersonDeleteButton.Enabled = true;
			}
		}

		/// <summary>
		/// Checking Inactive also checks Locked Out and disables it; unchecking clears Locked Out
		/// and enables it again. The flag is then written to the user directly as "T" or "F".
		/// </summary>
		private void InactiveCheckBox_CheckedChanged(object sender, System.EventArgs e)
		{
			// sync "Locked Out" with "Inactive" since they are tightly related
			CheckLockedOut.Checked = InactiveCheckBox.Checked;

			// they work together - if they are deactivated they are locked out
			// we can also lock them out (not deactivate)
			CheckLockedOut.Enabled = !InactiveCheckBox.Checked;
			user.LockedOut = CheckLockedOut.Checked ? "T" : "F";
		}

		/* SiteMinder */
		/* Method to only allow Site Minder entries */
		public void HideSiteMinderInfo() 
		{
			// Only the label text is cleared; the label stays visible, so its row keeps its place
			// in the layout.
			siteminderLabel.Text = "";
			ldapUserListButton.Visible = false;
			siteminderText.Visible = false;
		}

		/* Method to show LDAP entries and button for listing users */
		public void ShowLDAPInfo()
		{
			// ShowLDAPInfo and ShowSAMLSSOInfo set the same label and differ only in whether the
			// user list button is visible.
			siteminderLabel.Text = "Distinguished Name:";
			ldapUserListButton.Visible = true;
			siteminderText.Visible = true;
		}

		/* Method to show LDAP and SiteMinder entries */
		public void ShowSiteMinderInfo()
		{
			siteminderLabel.Text = "SiteMinder ID:";
			ldapUserListButton.Visible = false;
			siteminderText.Visible = true;
		}

		/* Method to show SAML SSO entries */
		public void ShowSAMLSSOInfo()
		{
			siteminderLabel.Text = "Distinguished Name:";
			ldapUserListButton.Visible = false;
			siteminderText.Visible = true;
		}

		private void ldapUserListButton_Click(object sender, EventArgs e)
		{
			EditEventArgs ve = new EditEventArgs();
			ve.Data = this.Data;
			if (LDAPUserListSelection != null)
			{
				LDAPUserListSelection(this, ve);
				siteminderText.Text = user.DistinguishedName.IsNull ? "" : user.DistinguishedName.Value;
			}
		}

		private void AssociatedPersonDeleteButton_Click(object sender, EventArgs e)
		{
			// The confirmation only appears when a person is associated; the && stops before the
			// prompt otherwise.
			if (((User)Data).UserEntity != null
				&& MessageBox.Show("Do you wish to delete the associated person?", "Delete Associated Person",
					MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// A person that was already saved is deleted from the store right away through
				// DataFactory, even before the user is saved; an unsaved one is just dropped.
				if (((User)Data).UserEntity.User_Entity_id.IsNull == false)
				{
					//delete this item, if it was already saved
					DataFactory factory = new DataFactory();
					factory.DeleteItem(AdminTemplates.GetUserEntityTemplate(), ((User)Data).UserEntity.User_Entity_id.Value.ToString());
				}

				// now CLEAR the reference to the user entity
				((User)Data).UserEntity = null;

				AssociatedPersonText.Text = "";
				AssociatedPersonDeleteButton.Enabled = false;
			}
		}
		
		private void showDuplicateReportUserNameDialog(NullableString msg)
		{
			MessageBox.Show(msg.ToString());
		}

		/// <summary>
		/// Checks run in order: both fields filled, web application version recognised, report user
		/// name unique, then a login attempt; the first failure shows a message and stops.
		/// </summary>
		private void testBoWebAppURLbutton_Click(object sender, EventArgs e)
		{
			try {
				if (reportUserNameTextBox.Text == null || 
					reportUserNameTextBox.Text.Trim().Equals("")  ||
					reportPasswordTextBox.Text == null || 
					reportPasswordTextBox.Text.Trim().Equals(""))
				{
					MessageBox.Show("Please input a Business Objects User Name and Password.");
					return;
				}

				String boVersion = BusinessObjectHelper.getBOWebAppURLBOVersion(reportWepAppUrl);
				// Only the two version strings "boxir3" and "boxir4" are accepted; anything else,
				// including null, stops the check.
				if (!"boxir3".Equals(boVersion) && !"boxir4".Equals(boVersion))
				{
					MessageBox.Show("Unable to verify the Business Objects web application server.  Cannot verify login information.");
					return;
				}
				String testBOPW = reportPasswordTextBox.Text;
				String testBOUN = reportUserNameTextBox.Text;
				String encryptedPw = ((User)this.Data).EncryptedReportPassword.ToString();
				if (testBOPW.Equals(encryptedPw)) 
				{
					// password may not have been changed and we got a
					// encrypted password from the db, so must decrypt it
					testBOPW = BusinessObjectHelper.decrypt(testBOPW);
				}

				String currentUserId = null;
				if (user != null)
				{
					if (!user.User_id.IsNull)
					{
						currentUserId = user.User_id.ToString();
					}
				}

				// The same uniqueness check as InternalValidateData, but without the enterprise
				// condition and without trimming the name.
				BOLoginInfo isValidUser = BusinessObjectHelper.isReportUserNameUnique(testBOUN, currentUserId);
				String isUniqueFlag = isValidUser.IsReportUserNameUnique.ToString();
				if (!"true".Equals(isUniqueFlag))
				{
					showDuplicateReportUserNameDialog(isValidUser.LoginErrorMessage);
					return;
				}

				String loginCheckMsg = BusinessObjectHelper.doBOWebAppLoginCheck(reportWepAppUrl, testBOUN, testBOPW, reportServerName, "", boVersion);
				// The helper returns "true" on success; any other text is shown to the user as the
				// failure reason.
				if (!"true".Equals(loginCheckMsg)) {
					MessageBox.Show(loginCheckMsg);
				} else {
					MessageBox.Show("Login information was successfully validated.");
				}
			} catch (Exception exception) {
				// Any exception from the helper calls is shown as a message box instead of leaving
				// the handler.
				MessageBox.Show(exception.Message);
			}
		}
	}
}
