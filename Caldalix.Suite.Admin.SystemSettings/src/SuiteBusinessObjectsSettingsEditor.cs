/*
 * Shows the Business Objects report server settings in a two-column form and binds each input to a
 * property of the settings object given through SetData. Bind must follow SetData, because it
 * reads that object; it fills both combo lists first and then binds every control. The two proxy
 * buttons open a configuration dialog on a proxy object held by the settings. Test Login checks
 * only what is typed in the boxes, in three steps, and stops at the first failure with a message
 * box.
 */
using System;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// Editor for the Business Objects report server settings; each control is bound to a property
	/// of <see cref="SuiteBusinessObjectsSettings"/>. The Test button checks the report web
	/// application's version, the uniqueness of the system user name and the login.
	/// </summary>
	internal class SuiteBusinessObjectsSettingsEditor : AdminEditor
	{
		/// <summary>
		/// Set by SetData and read by Bind and by both proxy handlers; a proxy click before SetData
		/// ends in a NullReferenceException.
		/// </summary>
		private SuiteBusinessObjectsSettings data = null;
		private System.ComponentModel.IContainer components = null;

		private Caldalix.UI.ZenvitiaTableLayoutPanel table;
		private Caldalix.UI.ZenvitiaCheckBox activeCheck;
		private Caldalix.UI.ZenvitiaFieldLabel versionLabel;
		private Caldalix.UI.ZenvitiaComboBox versionCombo;
		private Caldalix.UI.ZenvitiaFieldLabel authenticationLabel;
		private Caldalix.UI.ZenvitiaComboBox authenticationCombo;
		private Caldalix.UI.ZenvitiaFieldLabel serverLabel;
		private Caldalix.UI.ZenvitiaTextBox serverText;
		private Caldalix.UI.ZenvitiaFieldLabel userNameLabel;
		private Caldalix.UI.ZenvitiaTextBox userNameText;
		private Caldalix.UI.ZenvitiaFieldLabel passwordLabel;
		private Caldalix.UI.ZenvitiaTextBox passwordText;
		private Caldalix.UI.ZenvitiaFieldLabel reportsFolderLabel;
		private Caldalix.UI.ZenvitiaTextBox reportsFolderText;
		private Caldalix.UI.ZenvitiaFieldLabel licenseKeyLabel;
		private Caldalix.UI.ZenvitiaTextBox licenseKeyText;
		private Caldalix.UI.ZenvitiaCheckBox useNamedCheck;
		private Caldalix.UI.ZenvitiaCheckBox webiActiveCheck;
		private Caldalix.UI.ZenvitiaFieldLabel webiLicenseKeyLabel;
		private Caldalix.UI.ZenvitiaTextBox webiLicenseKeyText;
		private Caldalix.UI.ZenvitiaFieldLabel urlContextLabel;
		private Caldalix.UI.ZenvitiaTextBox urlContextText;
		private Caldalix.UI.ZenvitiaFieldLabel infoViewUrlLabel;
		private Caldalix.UI.ZenvitiaTextBox infoViewUrlText;
		private Caldalix.UI.ZenvitiaFieldLabel openDocumentLabel;
		private Caldalix.UI.ZenvitiaTextBox openDocumentText;
		private Caldalix.UI.ZenvitiaButton boProxyButton;
		private Caldalix.UI.ZenvitiaButton infoViewProxyButton;
		private Caldalix.UI.ZenvitiaButton testButton;

		public SuiteBusinessObjectsSettingsEditor() : base()
		{
			InitializeComponent();

			this.mainCaption = "Business Objects";
		}

		protected override void SetData(Object data)
		{
			this.data = (SuiteBusinessObjectsSettings)data;
		}

		protected override void Bind()
		{
			// The display and value members are set before DataSource. Both lists are filled
			// before the SelectedValue bindings below, because SelectedValue can only take a value
			// found in the combo's list.
			versionCombo.DisplayMember = "DisplayText";
			versionCombo.ValueMember = "ValueText";
			versionCombo.DataSource = SuiteBusinessObjectsSettings.VersionType.GetAll();
			authenticationCombo.DisplayMember = "DisplayText";
			authenticationCombo.ValueMember = "ValueText";
			authenticationCombo.DataSource = SuiteBusinessObjectsSettings.AuthenticationType.GetAll();

			this.activeCheck.DataBindings.Add("SafeBind", data, "BOActive");
			this.versionCombo.DataBindings.Add("SelectedValue", data, "BOVersionType");
			this.authenticationCombo.DataBindings.Add("SelectedValue", data, "BOUserAuthenticationType");
			this.serverText.DataBindings.Add("SafeStringBind", data, "BOServer");
			this.userNameText.DataBindings.Add("SafeStringBind", data, "BOUserName");
			this.passwordText.DataBindings.Add("SafeStringBind", data, "BOPassword");
			this.reportsFolderText.DataBindings.Add("SafeStringBind", data, "BOReportsFolder");
			this.licenseKeyText.DataBindings.Add("SafeStringBind", data, "BOLicenseKey");
			this.useNamedCheck.DataBindings.Add("SafeBind", data, "BOUseNamed");
			this.webiActiveCheck.DataBindings.Add("SafeBind", data, "WIActive");
			this.webiLicenseKeyText.DataBindings.Add("SafeStringBind", data, "WILicenseKey");
			this.urlContextText.DataBindings.Add("SafeStringBind", data, "URLContext");
			this.infoViewUrlText.DataBindings.Add("SafeStringBind", data, "InfoViewURL");
			this.openDocumentText.DataBindings.Add("SafeStringBind", data, "BOOpenDocument");
			// The base Bind runs only after every binding above has been added.
			base.Bind();
		}

		private void boProxyButton_Click(object sender, EventArgs e)
		{
			// The dialog is given the settings' report proxy object itself; its DialogResult is
			// not read, so OK and Cancel return the same way here.
			ProxyConfiguration configurator = new ProxyConfiguration(data.BOProxy);
			configurator.ShowDialog();
		}

		private void infoViewProxyButton_Click(object sender, EventArgs e)
		{
			ProxyConfiguration configurator = new ProxyConfiguration(data.InfoViewProxy);
			configurator.ShowDialog();
		}

		/// <summary>
		/// Tests what is typed: the report web application must answer a supported version, the
		/// system user name must not be a user's report user name, and the login must succeed.
		/// Every failure ends in a message box.
		/// </summary>
		private void testButton_Click(object sender, EventArgs e)
		{
			// Reads the text boxes rather than the settings object, so what is on screen is tested
			// whether or not the binding has pushed it yet; any exception from the helper calls is
			// shown as its message.
			try
			{
				// Whitespace-only input counts as missing, but the later calls receive the
				// untrimmed text.
				if (userNameText.Text.Trim().Length == 0 || passwordText.Text.Trim().Length == 0)
				{
					MessageBox.Show("Please input a Business Objects User Name and Password.");
					return;
				}

				string boVersion = BusinessObjectHelper.getBOWebAppURLBOVersion(urlContextText.Text);
				// Only "boxir3" and "boxir4" go on; any other answer, null included, stops the
				// test, and the accepted string is passed on to the login check.
				if (!"boxir3".Equals(boVersion) && !"boxir4".Equals(boVersion))
				{
					MessageBox.Show("Unable to verify the Business Objects web application server.  Cannot verify login information.");
					return;
				}

				BOLoginInfo uniqueInfo = BusinessObjectHelper.isReportUserNameUnique(userNameText.Text, "");
				// Anything but the exact text "true" stops the test and shows the helper's error
				// message.
				if (!"true".Equals(uniqueInfo.IsReportUserNameUnique.ToString()))
				{
					MessageBox.Show(uniqueInfo.LoginErrorMessage.ToString());
					return;
				}

				string loginCheckMsg = BusinessObjectHelper.doBOWebAppLoginCheckOD(urlContextText.Text,
					userNameText.Text, passwordText.Text, serverText.Text, reportsFolderText.Text, boVersion,
					openDocumentText.Text);
				// The helper answers "true" on success; any other string is itself the error to
				// show.
				if (!"true".Equals(loginCheckMsg))
				{
					MessageBox.Show(loginCheckMsg);
				}
				else
				{
					MessageBox.Show("Login information was successfully validated.");
				}
			}
			catch (Exception exception)
			{
				MessageBox.Show(exception.Message);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private static void AddRow(Caldalix.UI.ZenvitiaTableLayoutPanel table, Control left, Control right, string name, string text, int row)
		{
			// Labels get the suffix Label and any other left control gets Check; the right control
			// is always suffixed Text, combos included, so "version" gives versionLabel and
			// versionText.
			left.Name = name + (left is Caldalix.UI.ZenvitiaFieldLabel ? "Label" : "Check");
			left.Text = text;
			left.Size = new System.Drawing.Size(150, 22);
			table.Controls.Add(left, 0, row);
			if (right != null)
			{
				right.Name = name + "Text";
				right.Size = new System.Drawing.Size(220, 20);
				// Tab order follows the rows: the server box in row 3 gets TabIndex 3, and the
				// buttons continue at 14 to 16.
				right.TabIndex = row;
				table.Controls.Add(right, 1, row);
				if (left is Caldalix.UI.ZenvitiaFieldLabel)
				{
					((Caldalix.UI.ZenvitiaFieldLabel)left).AssociatedControl = right;
				}
			}
		}

		/// <summary>
		/// Builds a 17-row table: AddRow fills rows 0 to 13, with checkbox rows leaving the right
		/// column empty, and the three buttons take column 0 of rows 14 to 16.
		/// </summary>
		private void InitializeComponent()
		{
			this.table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.activeCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.versionLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.versionCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.authenticationLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.authenticationCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.serverLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.serverText = new Caldalix.UI.ZenvitiaTextBox();
			this.userNameLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.userNameText = new Caldalix.UI.ZenvitiaTextBox();
			this.passwordLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.passwordText = new Caldalix.UI.ZenvitiaTextBox();
			this.reportsFolderLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.reportsFolderText = new Caldalix.UI.ZenvitiaTextBox();
			this.licenseKeyLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.licenseKeyText = new Caldalix.UI.ZenvitiaTextBox();
			this.useNamedCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.webiActiveCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.webiLicenseKeyLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.webiLicenseKeyText = new Caldalix.UI.ZenvitiaTextBox();
			this.urlContextLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.urlContextText = new Caldalix.UI.ZenvitiaTextBox();
			this.infoViewUrlLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.infoViewUrlText = new Caldalix.UI.ZenvitiaTextBox();
			this.openDocumentLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.openDocumentText = new Caldalix.UI.ZenvitiaTextBox();
			this.boProxyButton = new Caldalix.UI.ZenvitiaButton();
			this.infoViewProxyButton = new Caldalix.UI.ZenvitiaButton();
			this.testButton = new Caldalix.UI.ZenvitiaButton();
			this.ClientPanel.SuspendLayout();
			this.table.SuspendLayout();
			this.SuspendLayout();
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.table);
			// 
			// table
			// 
			this.table.ColumnCount = 2;
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 156F));
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.Name = "table";
			this.table.RowCount = 17;
			AddRow(this.table, this.activeCheck, null, "active", "Business Objects active", 0);
			AddRow(this.table, this.versionLabel, this.versionCombo, "version", "Version:", 1);
			AddRow(this.table, this.authenticationLabel, this.authenticationCombo, "authentication", "Authentication:", 2);
			AddRow(this.table, this.serverLabel, this.serverText, "server", "Server:", 3);
			AddRow(this.table, this.userNameLabel, this.userNameText, "userName", "User name:", 4);
			AddRow(this.table, this.passwordLabel, this.passwordText, "password", "Password:", 5);
			AddRow(this.table, this.reportsFolderLabel, this.reportsFolderText, "reportsFolder", "Reports folder:", 6);
			AddRow(this.table, this.licenseKeyLabel, this.licenseKeyText, "licenseKey", "License key:", 7);
			AddRow(this.table, this.useNamedCheck, null, "useNamed", "Use named users", 8);
			AddRow(this.table, this.webiActiveCheck, null, "webiActive", "Web Intelligence active", 9);
			AddRow(this.table, this.webiLicenseKeyLabel, this.webiLicenseKeyText, "webiLicenseKey", "WebI license key:", 10);
			AddRow(this.table, this.urlContextLabel, this.urlContextText, "urlContext", "Report web app URL:", 11);
			AddRow(this.table, this.infoViewUrlLabel, this.infoViewUrlText, "infoViewUrl", "InfoView URL:", 12);
			AddRow(this.table, this.openDocumentLabel, this.openDocumentText, "openDocument", "OpenDocument URL:", 13);
			this.versionCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.authenticationCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.passwordText.PasswordChar = '*';
			// 
			// boProxyButton
			// 
			this.boProxyButton.Name = "boProxyButton";
			this.boProxyButton.Size = new System.Drawing.Size(150, 23);
			this.boProxyButton.TabIndex = 14;
			this.boProxyButton.Text = "Report Proxy...";
			this.boProxyButton.Click += new System.EventHandler(this.boProxyButton_Click);
			this.table.Controls.Add(this.boProxyButton, 0, 14);
			// 
			// infoViewProxyButton
			// 
			this.infoViewProxyButton.Name = "infoViewProxyButton";
			this.infoViewProxyButton.Size = new System.Drawing.Size(150, 23);
			this.infoViewProxyButton.TabIndex = 15;
			this.infoViewProxyButton.Text = "InfoView Proxy...";
			this.infoViewProxyButton.Click += new System.EventHandler(this.infoViewProxyButton_Click);
			this.table.Controls.Add(this.infoViewProxyButton, 0, 15);
			// 
			// testButton
			// 
			this.testButton.Name = "testButton";
			this.testButton.Size = new System.Drawing.Size(150, 23);
			this.testButton.TabIndex = 16;
			this.testButton.Text = "Test Login";
			this.testButton.Click += new System.EventHandler(this.testButton_Click);
			this.table.Controls.Add(this.testButton, 0, 16);
			// 
			// SuiteBusinessObjectsSettingsEditor
			// 
			this.Name = "SuiteBusinessObjectsSettingsEditor";
			this.Size = new System.Drawing.Size(427, 480);
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ClientPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
