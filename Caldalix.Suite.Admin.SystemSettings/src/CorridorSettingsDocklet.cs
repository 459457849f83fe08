/*
 * Implements an admin settings panel for two invoice integrations. A combo box picks one, and the
 * choice decides which integration's controls are visible. Bind fills the combo and ties every
 * field, check box and the vendor grid to the CorridorSettings object held in Data, so Data must
 * be set before Bind runs. Each activate check box enables its own settings group and locks the
 * combo while checked. The test, configure and regenerate-key buttons first compare the typed
 * values with a fresh copy of the settings read from the server. They send a server command only
 * when nothing is unsaved. The two GUID fields are read-only and change only through a validating
 * prompt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NullableTypes;

using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// Every handler casts Data to CorridorSettings, so another data type makes them throw
	/// InvalidCastException.
	/// </summary>
	public class CorridorSettingsDocklet : AdminEditor 
	{
		/// <summary>
		/// The object itself is the key into Events, so only its identity matters.
		/// </summary>
		private object onActivateCorridorCheckBox = new object();
		/// <summary>
		/// Stays null until the combo first raises SelectedIndexChanged, which happens as soon as
		/// Bind assigns the combo's DataSource. After that the combo handler sets it on each
		/// selection change, and callers may also set it through SelectedIntegration.
		/// </summary>
		private NullableString selectedIntegration;
		/// <summary>
		/// Owns the tooltip and the three binding sources created in InitializeComponent, so
		/// disposing it in Dispose disposes them too.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Option classes
		/// <summary>
		/// ToString returns the display text, so the combo shows the right caption even without
		/// DisplayMember.
		/// </summary>
		private abstract class Option
		{	
			private readonly string displayText;
			private readonly NullableString valueText;

			protected Option(string displayText,NullableString valueText)
			{
				this.displayText=displayText;
				this.valueText=valueText;
			}

			public string DisplayText
			{ get {return displayText;}}

			public NullableString ValueText
			{ get {return valueText;}}

			public override string ToString() 
			{
				return displayText;
			}
		}

		/// <summary>
		/// The constructor is private, so Corridor and Collaborati are the only instances. The
		/// combo handler compares SelectedItem with them by reference, which works only because the
		/// combo holds these same objects.
		/// </summary>
		private class InvoiceIntegrationType : Option
		{
			/// <summary>
			/// The ValueText strings are what SelectedValue is matched against and what
			/// SelectedIntegration exposes.
			/// </summary>
			public static readonly InvoiceIntegrationType Corridor=new InvoiceIntegrationType("Corridor® Settings","corridorEnabled");
			public static readonly InvoiceIntegrationType Collaborati = new InvoiceIntegrationType("Collaborati® Settings", "collaboratiEnabled");

			/// <summary>
			/// Builds a new array on each call. Its order is the combo's order, and the first entry
			/// becomes the default selection when the array is assigned as DataSource.
			/// </summary>
			public static InvoiceIntegrationType[] GetAll()
			{
				return
					new InvoiceIntegrationType[]
						{Corridor, Collaborati};
			}

			private InvoiceIntegrationType(string displayText,NullableString valueText) : base(displayText, valueText)
			{
			}
		}
		#endregion

		/// <summary>
		/// Handlers are stored in the base Events list under the onActivateCorridorCheckBox key,
		/// not in a field. They are raised only from corridorActivateCheck_Validated.
		/// </summary>
		public event EventHandler OnActivateCorridorCheckBox
		{
			add{Events.AddHandler(onActivateCorridorCheckBox, value);}
			remove{Events.RemoveHandler(onActivateCorridorCheckBox,value);}
		}

		public CorridorSettingsDocklet()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			mainCaption ="Invoice Integration Settings";
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// disposing is false on the finalizer path, where the managed components must not be
			// touched; the base class is told in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Caldalix.UI.ZenvitiaTableLayoutPanel corridorSettingsTable;
			Caldalix.UI.ZenvitiaTableLayoutPanel corridorIDsTable;
			Caldalix.UI.ZenvitiaFieldLabel corridorIDsGuidLabel;
			Caldalix.UI.ZenvitiaFieldLabel corridorIDsKeyLabel;
			Caldalix.UI.ZenvitiaGroupBox corridorattachmentsGroup;
			Caldalix.UI.ZenvitiaTableLayoutPanel corridorattachmentsTable;
			Caldalix.UI.ZenvitiaFieldLabel corridorattachmentsAllowLabel;
			Caldalix.UI.ZenvitiaFieldLabel corridorattachmentsLocationLabel;
			Caldalix.UI.ZenvitiaGroupBox corridornotificationGroup;
			Caldalix.UI.ZenvitiaTableLayoutPanel notificationTable;
			Caldalix.UI.ZenvitiaFieldLabel corridornotificationSmtpServerLabel;
			Caldalix.UI.ZenvitiaFieldLabel corridornotificationAdminAddressLabel;
			Caldalix.UI.ZenvitiaFieldLabel corridornotificationSenderAddressLabel;
			Caldalix.UI.ZenvitiaTableLayoutPanel corridorTable;
			Caldalix.UI.ZenvitiaPanel corridorPanel;
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.integrationGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.integrationCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.invoiceIntegrationLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.corridorIDsGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.serviceIDsKeyButton = new Caldalix.UI.ZenvitiaButton();
			this.corridorIDsGuidText = new Caldalix.UI.ZenvitiaTextBox();
			this.corridorIDsKeyText = new Caldalix.UI.ZenvitiaTextBox();
			this.serviceIDsGuidButton = new Caldalix.UI.ZenvitiaButton();
			this.corridorattachmentsAllowCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.corridorattachmentsLocationText = new Caldalix.UI.ZenvitiaTextBox();
			this.corridornotificationSmtpServerText = new Caldalix.UI.ZenvitiaTextBox();
			this.corridornotificationAdminAddressText = new Caldalix.UI.ZenvitiaTextBox();
			this.corridornotificationSenderAddressText = new Caldalix.UI.ZenvitiaTextBox();
			this.corridorActivateCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.corridorGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.corridorVendorsPanel = new Caldalix.UI.ZenvitiaPanel();
			this.corridorVendorsGrid = new Caldalix.UI.ZenvitiaDataGridView();
			this.Column1 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.TaxID = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.Column3 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.corridorvendorsLabel = new Caldalix.UI.ZenvitiaLabel();
			this.corridorDockletBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.corridorDockletBindingSource1 = new System.Windows.Forms.BindingSource(this.components);
			this.corridorDockletBindingSource2 = new System.Windows.Forms.BindingSource(this.components);
			this.corridorURLBox = new Caldalix.UI.ZenvitiaGroupBox();
			this.keyPairButton = new Caldalix.UI.ZenvitiaButton();
			this.licenseProxyOverride = new Caldalix.UI.ZenvitiaButton();
			this.corridorProxyOverride = new Caldalix.UI.ZenvitiaButton();
			this.configureButton = new Caldalix.UI.ZenvitiaButton();
			this.TestURLButton = new Caldalix.UI.ZenvitiaButton();
			this.websiteURLText = new Caldalix.UI.ZenvitiaTextBox();
			this.websiteURLLabel = new Caldalix.UI.ZenvitiaLabel();
			this.corridortoolTip = new Caldalix.UI.ZenvitiaToolTip(this.components);
			this.corridortiHelpGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.corridorHelpLabel = new Caldalix.UI.ZenvitiaLabel();
			this.collaboratiPanel = new Caldalix.UI.ZenvitiaPanel();
			this.collaboratiActivateCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.collaboratiGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.zenvitiaDataGridView1 = new Caldalix.UI.ZenvitiaDataGridView();
			this.zenvitiaDataGridViewTextBoxColumn1 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.zenvitiaDataGridViewTextBoxColumn2 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.zenvitiaDataGridViewTextBoxColumn3 = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.zenvitiaGroupBox1 = new Caldalix.UI.ZenvitiaGroupBox();
			this.zenvitiaTableLayoutPanel1 = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.enableTaskDebugCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.zenvitiaFieldLabel1 = new Caldalix.UI.ZenvitiaFieldLabel();
			this.collaboratiTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.collaboratiattachmentsGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.collaboratiattachmentsTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.collaboratiattachmentsAllowCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.collaboratiattachmentsLocationText = new Caldalix.UI.ZenvitiaTextBox();
			this.collaboratiattachmentsAllowLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.collaboratiattachmentsLocationLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.collaboratinotificationGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.collaboratinotificationTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.collaboratinotificationSmtpServerLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.collaboratinotificationSmtpServerText = new Caldalix.UI.ZenvitiaTextBox();
			this.collaboratinotificationAdminAddressLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.collaboratinotificationAdminAddressText = new Caldalix.UI.ZenvitiaTextBox();
			this.collaboratinotificationSenderAddressLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.collaboratinotificationSenderAddressText = new Caldalix.UI.ZenvitiaTextBox();
			this.collaboratiURLBox = new Caldalix.UI.ZenvitiaGroupBox();
			this.collaboratiURLTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.collClientPassLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.collwebsiteURLText = new Caldalix.UI.ZenvitiaTextBox();
			this.collClientUserText = new Caldalix.UI.ZenvitiaTextBox();
			this.collClientPassText = new Caldalix.UI.ZenvitiaTextBox();
			this.collClientUserLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.collwebsiteURLLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.CollTestURLButton = new Caldalix.UI.ZenvitiaButton();
			this.collaboratiHelpGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.collaboratiHelpLabel = new Caldalix.UI.ZenvitiaLabel();
			this.CollaboratiConfigPeriodGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.CollaboratiConfigPeriodTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.CollaboratiConfigPeriodLabel2 = new Caldalix.UI.ZenvitiaLabel();
			this.CollaboratiConfigPeriodLabel1 = new Caldalix.UI.ZenvitiaLabel();
			this.collaboratiMatterPlayerGracePeriodText = new Caldalix.UI.ZenvitiaTextBox();
			corridorSettingsTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			corridorIDsTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			corridorIDsGuidLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			corridorIDsKeyLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			corridorattachmentsGroup = new Caldalix.UI.ZenvitiaGroupBox();
			corridorattachmentsTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			corridorattachmentsAllowLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			corridorattachmentsLocationLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			corridornotificationGroup = new Caldalix.UI.ZenvitiaGroupBox();
			notificationTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			corridornotificationSmtpServerLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			corridornotificationAdminAddressLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			corridornotificationSenderAddressLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			corridorTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			corridorPanel = new Caldalix.UI.ZenvitiaPanel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			corridorSettingsTable.SuspendLayout();
			this.integrationGroup.SuspendLayout();
			this.corridorIDsGroup.SuspendLayout();
			corridorIDsTable.SuspendLayout();
			corridorPanel.SuspendLayout();
			this.corridorGroup.SuspendLayout();
			corridorattachmentsGroup.SuspendLayout();
			corridorattachmentsTable.SuspendLayout();
			corridornotificationGroup.SuspendLayout();
			notificationTable.SuspendLayout();
			corridorTable.SuspendLayout();
			this.corridorVendorsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.corridorVendorsGrid)).BeginInit();
			this.corridorURLBox.SuspendLayout();
			this.corridortiHelpGroup.SuspendLayout();
			this.collaboratiPanel.SuspendLayout();
			this.collaboratiGroup.SuspendLayout();
			this.zenvitiaGroupBox1.SuspendLayout();
			this.zenvitiaTableLayoutPanel1.SuspendLayout();
			this.collaboratiTable.SuspendLayout();
			this.collaboratiattachmentsGroup.SuspendLayout();
			this.collaboratiattachmentsTable.SuspendLayout();
			this.collaboratinotificationGroup.SuspendLayout();
			this.collaboratinotificationTable.SuspendLayout();
			this.collaboratiURLBox.SuspendLayout();
			this.collaboratiURLTable.SuspendLayout();
			this.collaboratiHelpGroup.SuspendLayout();
			this.CollaboratiConfigPeriodGroup.SuspendLayout();
			this.CollaboratiConfigPeriodTable.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.zenvitiaDataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.corridorDockletBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.corridorDockletBindingSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.corridorDockletBindingSource2)).BeginInit();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(389, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(89, 521);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(corridorSettingsTable);
			this.ClientPanel.Size = new System.Drawing.Size(389, 489);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(389, 32);
			// 
			// messageLabel
			// 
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
			// corridorSettingsTable
			// 
			corridorSettingsTable.AutoSize = true;
			corridorSettingsTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			corridorSettingsTable.ColumnCount = 1;
			corridorSettingsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			corridorSettingsTable.Controls.Add(this.integrationGroup, 0, 0);
			corridorSettingsTable.Controls.Add(this.corridorIDsGroup, 0, 1);
			corridorSettingsTable.Controls.Add(corridorPanel, 0, 2);
			corridorSettingsTable.Controls.Add(this.collaboratiPanel, 0, 3);
			corridorSettingsTable.Dock = System.Windows.Forms.DockStyle.Top;
			corridorSettingsTable.Location = new System.Drawing.Point(0, 0);
			corridorSettingsTable.Name = "corridorSettingsTable";
			corridorSettingsTable.RowCount = 4;
			corridorSettingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorSettingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorSettingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorSettingsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorSettingsTable.Size = new System.Drawing.Size(372, 1286);
			corridorSettingsTable.TabIndex = 0;
			// 
			// integrationGroup
			// 
			this.integrationGroup.AutoSize = true;
			this.integrationGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.integrationGroup.Controls.Add(this.integrationCombo);
			this.integrationGroup.Controls.Add(this.invoiceIntegrationLabel);
			this.integrationGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.integrationGroup.Location = new System.Drawing.Point(0, 0);
			this.integrationGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.integrationGroup.Name = "integrationGroup";
			this.integrationGroup.Size = new System.Drawing.Size(372, 68);
			this.integrationGroup.TabIndex = 0;
			this.integrationGroup.TabStop = false;
			this.integrationGroup.Text = "Invoice Integration Setting";
			// 
			// integrationCombo
			// 
			this.integrationCombo.FormattingEnabled = true;
			this.integrationCombo.Location = new System.Drawing.Point(121, 22);
			this.integrationCombo.Name = "integrationCombo";
			this.integrationCombo.Size = new System.Drawing.Size(239, 21);
			this.integrationCombo.TabIndex = 1;
			this.integrationCombo.SelectedIndexChanged += new System.EventHandler(this.integrationCombo_SelectedIndexChanged);
			// 
			// invoiceIntegrationLabel
			// 
			this.invoiceIntegrationLabel.AutoSize = true;
			this.invoiceIntegrationLabel.Location = new System.Drawing.Point(15, 23);
			this.invoiceIntegrationLabel.Name = "invoiceIntegrationLabel";
			this.invoiceIntegrationLabel.Size = new System.Drawing.Size(98, 13);
			this.invoiceIntegrationLabel.TabIndex = 0;
			this.invoiceIntegrationLabel.Text = "Invoice Integration:";
			// 
			// corridorIDsGroup
			// 
			this.corridorIDsGroup.AutoSize = true;
			this.corridorIDsGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.corridorIDsGroup.Controls.Add(corridorIDsTable);
			this.corridorIDsGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.corridorIDsGroup.Location = new System.Drawing.Point(0, 72);
			this.corridorIDsGroup.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.corridorIDsGroup.Name = "corridorIDsGroup";
			this.corridorIDsGroup.Size = new System.Drawing.Size(372, 97);
			this.corridorIDsGroup.TabIndex = 0;
			this.corridorIDsGroup.TabStop = false;
			this.corridorIDsGroup.Text = "Corridor Service IDs";
			// 
			// corridorIDsTable
			// 
			corridorIDsTable.AutoSize = true;
			corridorIDsTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			corridorIDsTable.ColumnCount = 3;
			corridorIDsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			corridorIDsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			corridorIDsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			corridorIDsTable.Controls.Add(this.serviceIDsKeyButton, 2, 1);
			corridorIDsTable.Controls.Add(corridorIDsGuidLabel, 0, 0);
			corridorIDsTable.Controls.Add(this.corridorIDsKeyText, 1, 1);
			corridorIDsTable.Controls.Add(corridorIDsKeyLabel, 0, 1);
			corridorIDsTable.Controls.Add(this.corridorIDsGuidText, 1, 0);
			corridorIDsTable.Controls.Add(this.serviceIDsGuidButton, 2, 0);
			corridorIDsTable.Dock = System.Windows.Forms.DockStyle.Top;
			corridorIDsTable.Location = new System.Drawing.Point(12, 21);
			corridorIDsTable.Name = "corridorIDsTable";
			corridorIDsTable.RowCount = 2;
			corridorIDsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorIDsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorIDsTable.Size = new System.Drawing.Size(348, 64);
			corridorIDsTable.TabIndex = 0;
			// 
			// serviceIDsKeyButton
			// 
			this.serviceIDsKeyButton.Location = new System.Drawing.Point(324, 38);
			this.serviceIDsKeyButton.Margin = new System.Windows.Forms.Padding(2, 6, 0, 0);
			this.serviceIDsKeyButton.Name = "serviceIDsKeyButton";
			this.serviceIDsKeyButton.Size = new System.Drawing.Size(24, 20);
			this.serviceIDsKeyButton.TabIndex = 5;
			this.serviceIDsKeyButton.Text = "...";
			this.corridortoolTip.SetToolTip(this.serviceIDsKeyButton, "Change ...");
			this.serviceIDsKeyButton.Click += new System.EventHandler(this.serviceIDsKeyButton_Click);
			// 
			// corridorIDsGuidLabel
			// 
			corridorIDsGuidLabel.AssociatedControl = this.corridorIDsGuidText;
			corridorIDsGuidLabel.Dock = System.Windows.Forms.DockStyle.Left;
			corridorIDsGuidLabel.Location = new System.Drawing.Point(0, 0);
			corridorIDsGuidLabel.Name = "corridorIDsGuidLabel";
			corridorIDsGuidLabel.Size = new System.Drawing.Size(81, 32);
			corridorIDsGuidLabel.TabIndex = 0;
			corridorIDsGuidLabel.Text = "Service GUID:";
			// 
			// corridorIDsKeyText
			// 
			this.corridorIDsKeyText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.corridorIDsKeyText.Location = new System.Drawing.Point(89, 38);
			this.corridorIDsKeyText.Margin = new System.Windows.Forms.Padding(4, 6, 2, 0);
			this.corridorIDsKeyText.Name = "corridorIDsKeyText";
			this.corridorIDsKeyText.ReadOnly = true;
			this.corridorIDsKeyText.Size = new System.Drawing.Size(231, 20);
			this.corridorIDsKeyText.TabIndex = 4;
			// 
			// corridorIDsKeyLabel
			// 
			corridorIDsKeyLabel.AssociatedControl = this.corridorIDsKeyText;
			corridorIDsKeyLabel.Dock = System.Windows.Forms.DockStyle.Left;
			corridorIDsKeyLabel.Location = new System.Drawing.Point(0, 32);
			corridorIDsKeyLabel.Name = "corridorIDsKeyLabel";
			corridorIDsKeyLabel.Size = new System.Drawing.Size(81, 32);
			corridorIDsKeyLabel.TabIndex = 4;
			corridorIDsKeyLabel.Text = "Service Key ID:";
			// 
			// corridorIDsGuidText
			// 
			this.corridorIDsGuidText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.corridorIDsGuidText.Location = new System.Drawing.Point(89, 6);
			this.corridorIDsGuidText.Margin = new System.Windows.Forms.Padding(4, 6, 2, 0);
			this.corridorIDsGuidText.Name = "corridorIDsGuidText";
			this.corridorIDsGuidText.ReadOnly = true;
			this.corridorIDsGuidText.Size = new System.Drawing.Size(231, 20);
			this.corridorIDsGuidText.TabIndex = 1;
			// 
			// serviceIDsGuidButton
			// 
			this.serviceIDsGuidButton.Location = new System.Drawing.Point(324, 6);
			this.serviceIDsGuidButton.Margin = new System.Windows.Forms.Padding(2, 6, 0, 0);
			this.serviceIDsGuidButton.Name = "serviceIDsGuidButton";
			this.serviceIDsGuidButton.Size = new System.Drawing.Size(24, 20);
			this.serviceIDsGuidButton.TabIndex = 2;
			this.serviceIDsGuidButton.Text = "...";
			this.corridortoolTip.SetToolTip(this.serviceIDsGuidButton, "Change ...");
			this.serviceIDsGuidButton.Click += new System.EventHandler(this.serviceIDsGuidButton_Click);
			// 
			// corridorattachmentsGroup
			// 
			corridorattachmentsGroup.AutoSize = true;
			corridorattachmentsGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			corridorattachmentsGroup.Controls.Add(corridorattachmentsTable);
			corridorattachmentsGroup.Dock = System.Windows.Forms.DockStyle.Top;
			corridorattachmentsGroup.Location = new System.Drawing.Point(0, 344);
			corridorattachmentsGroup.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
			corridorattachmentsGroup.Name = "corridorattachmentsGroup";
			corridorattachmentsGroup.Size = new System.Drawing.Size(348, 93);
			corridorattachmentsGroup.TabIndex = 3;
			corridorattachmentsGroup.TabStop = false;
			corridorattachmentsGroup.Text = "Attachments";
			// 
			// corridorattachmentsTable
			// 
			corridorattachmentsTable.ColumnCount = 2;
			corridorattachmentsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			corridorattachmentsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			corridorattachmentsTable.Controls.Add(corridorattachmentsAllowLabel, 0, 0);
			corridorattachmentsTable.Controls.Add(this.corridorattachmentsLocationText, 1, 1);
			corridorattachmentsTable.Controls.Add(corridorattachmentsLocationLabel, 0, 1);
			corridorattachmentsTable.Controls.Add(this.corridorattachmentsAllowCheck, 1, 0);
			corridorattachmentsTable.Dock = System.Windows.Forms.DockStyle.Top;
			corridorattachmentsTable.Location = new System.Drawing.Point(12, 21);
			corridorattachmentsTable.Name = "corridorattachmentsTable";
			corridorattachmentsTable.RowCount = 2;
			corridorattachmentsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorattachmentsTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorattachmentsTable.Size = new System.Drawing.Size(324, 60);
			corridorattachmentsTable.TabIndex = 0;
			// 
			// corridorattachmentsAllowLabel
			// 
			corridorattachmentsAllowLabel.AssociatedControl = this.corridorattachmentsAllowCheck;
			corridorattachmentsAllowLabel.Dock = System.Windows.Forms.DockStyle.Left;
			corridorattachmentsAllowLabel.Location = new System.Drawing.Point(0, 0);
			corridorattachmentsAllowLabel.Name = "corridorattachmentsAllowLabel";
			corridorattachmentsAllowLabel.Size = new System.Drawing.Size(152, 32);
			corridorattachmentsAllowLabel.TabIndex = 0;
			corridorattachmentsAllowLabel.Text = "Allow Attachments:";
			// 
			// corridorattachmentsLocationText
			// 
			this.corridorattachmentsLocationText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.corridorattachmentsLocationText.Location = new System.Drawing.Point(160, 38);
			this.corridorattachmentsLocationText.Name = "corridorattachmentsLocationText";
			this.corridorattachmentsLocationText.Size = new System.Drawing.Size(164, 20);
			this.corridorattachmentsLocationText.TabIndex = 3;
			// 
			// corridorattachmentsLocationLabel
			// 
			corridorattachmentsLocationLabel.AssociatedControl = this.corridorattachmentsLocationText;
			corridorattachmentsLocationLabel.Dock = System.Windows.Forms.DockStyle.Left;
			corridorattachmentsLocationLabel.Location = new System.Drawing.Point(0, 32);
			corridorattachmentsLocationLabel.Name = "corridorattachmentsLocationLabel";
			corridorattachmentsLocationLabel.Size = new System.Drawing.Size(152, 32);
			corridorattachmentsLocationLabel.TabIndex = 2;
			corridorattachmentsLocationLabel.Text = "Attachments Location:";
			// 
			// corridorattachmentsAllowCheck
			// 
			this.corridorattachmentsAllowCheck.Dock = System.Windows.Forms.DockStyle.Fill;
			this.corridorattachmentsAllowCheck.Location = new System.Drawing.Point(160, 0);
			this.corridorattachmentsAllowCheck.Name = "corridorattachmentsAllowCheck";
			this.corridorattachmentsAllowCheck.Size = new System.Drawing.Size(164, 32);
			this.corridorattachmentsAllowCheck.TabIndex = 1;
			this.corridorattachmentsAllowCheck.UseVisualStyleBackColor = true;
			// 
			// corridornotificationGroup
			// 
			corridornotificationGroup.AutoSize = true;
			corridornotificationGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			corridornotificationGroup.Controls.Add(notificationTable);
			corridornotificationGroup.Dock = System.Windows.Forms.DockStyle.Top;
			corridornotificationGroup.Location = new System.Drawing.Point(0, 207);
			corridornotificationGroup.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
			corridornotificationGroup.Name = "corridornotificationGroup";
			corridornotificationGroup.Size = new System.Drawing.Size(348, 129);
			corridornotificationGroup.TabIndex = 2;
			corridornotificationGroup.TabStop = false;
			corridornotificationGroup.Text = "Notification";
			// 
			// notificationTable
			// 
			notificationTable.AutoSize = true;
			notificationTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			notificationTable.ColumnCount = 2;
			notificationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			notificationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			notificationTable.Controls.Add(corridornotificationSmtpServerLabel, 0, 0);
			notificationTable.Controls.Add(this.corridornotificationAdminAddressText, 1, 2);
			notificationTable.Controls.Add(corridornotificationAdminAddressLabel, 0, 2);
			notificationTable.Controls.Add(this.corridornotificationSmtpServerText, 1, 0);
			notificationTable.Controls.Add(corridornotificationSenderAddressLabel, 0, 1);
			notificationTable.Controls.Add(this.corridornotificationSenderAddressText, 1, 1);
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
			// corridornotificationSmtpServerLabel
			// 
			corridornotificationSmtpServerLabel.AssociatedControl = this.corridornotificationSmtpServerText;
			corridornotificationSmtpServerLabel.Dock = System.Windows.Forms.DockStyle.Left;
			corridornotificationSmtpServerLabel.Location = new System.Drawing.Point(0, 0);
			corridornotificationSmtpServerLabel.Name = "corridornotificationSmtpServerLabel";
			corridornotificationSmtpServerLabel.Size = new System.Drawing.Size(152, 32);
			corridornotificationSmtpServerLabel.TabIndex = 0;
			corridornotificationSmtpServerLabel.Text = "SMTP Server:";
			// 
			// corridornotificationAdminAddressText
			// 
			this.corridornotificationAdminAddressText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.corridornotificationAdminAddressText.Location = new System.Drawing.Point(160, 70);
			this.corridornotificationAdminAddressText.Name = "corridornotificationAdminAddressText";
			this.corridornotificationAdminAddressText.Size = new System.Drawing.Size(164, 20);
			this.corridornotificationAdminAddressText.TabIndex = 5;
			// 
			// corridornotificationAdminAddressLabel
			// 
			corridornotificationAdminAddressLabel.AssociatedControl = this.corridornotificationAdminAddressText;
			corridornotificationAdminAddressLabel.Location = new System.Drawing.Point(0, 64);
			corridornotificationAdminAddressLabel.Margin = new System.Windows.Forms.Padding(0);
			corridornotificationAdminAddressLabel.Name = "corridornotificationAdminAddressLabel";
			corridornotificationAdminAddressLabel.Size = new System.Drawing.Size(152, 32);
			corridornotificationAdminAddressLabel.TabIndex = 4;
			corridornotificationAdminAddressLabel.Text = "Admin Address:";
			// 
			// corridornotificationSmtpServerText
			// 
			this.corridornotificationSmtpServerText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.corridornotificationSmtpServerText.Location = new System.Drawing.Point(160, 6);
			this.corridornotificationSmtpServerText.Name = "corridornotificationSmtpServerText";
			this.corridornotificationSmtpServerText.Size = new System.Drawing.Size(164, 20);
			this.corridornotificationSmtpServerText.TabIndex = 1;
			// 
			// corridornotificationSenderAddressLabel
			// 
			corridornotificationSenderAddressLabel.AssociatedControl = this.corridornotificationSenderAddressText;
			corridornotificationSenderAddressLabel.Dock = System.Windows.Forms.DockStyle.Left;
			corridornotificationSenderAddressLabel.Location = new System.Drawing.Point(0, 32);
			corridornotificationSenderAddressLabel.Name = "corridornotificationSenderAddressLabel";
			corridornotificationSenderAddressLabel.Size = new System.Drawing.Size(152, 32);
			corridornotificationSenderAddressLabel.TabIndex = 2;
			corridornotificationSenderAddressLabel.Text = "Notification Sender Address:";
			// 
			// corridornotificationSenderAddressText
			// 
			this.corridornotificationSenderAddressText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.corridornotificationSenderAddressText.Location = new System.Drawing.Point(160, 38);
			this.corridornotificationSenderAddressText.Name = "corridornotificationSenderAddressText";
			this.corridornotificationSenderAddressText.Size = new System.Drawing.Size(164, 20);
			this.corridornotificationSenderAddressText.TabIndex = 3;
			// 
			// corridorActivateCheck
			// 
			this.corridorActivateCheck.AutoSize = true;
			this.corridorActivateCheck.Location = new System.Drawing.Point(8, 0);
			this.corridorActivateCheck.Margin = new System.Windows.Forms.Padding(0);
			this.corridorActivateCheck.Name = "corridorActivateCheck";
			this.corridorActivateCheck.Size = new System.Drawing.Size(157, 17);
			this.corridorActivateCheck.TabIndex = 0;
			this.corridorActivateCheck.Text = "Activate Corridor Integration";
			this.corridorActivateCheck.UseVisualStyleBackColor = true;
			this.corridorActivateCheck.CheckedChanged += new System.EventHandler(this.corridorActivateCheck_CheckedChanged);
			this.corridorActivateCheck.Validated += new System.EventHandler(this.corridorActivateCheck_Validated);
			// 
			// corridorPanel
			// 
			corridorPanel.AutoSize = true;
			corridorPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			corridorPanel.Controls.Add(this.corridorActivateCheck);
			corridorPanel.Controls.Add(this.corridorGroup);
			corridorPanel.Dock = System.Windows.Forms.DockStyle.Top;
			corridorPanel.Location = new System.Drawing.Point(0, 177);
			corridorPanel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			corridorPanel.Name = "corridorPanel";
			corridorPanel.Size = new System.Drawing.Size(372, 592);
			corridorPanel.TabIndex = 1;
			// 
			// corridorGroup
			// 
			this.corridorGroup.AutoSize = true;
			this.corridorGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.corridorGroup.Controls.Add(corridorTable);
			this.corridorGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.corridorGroup.Enabled = false;
			this.corridorGroup.Location = new System.Drawing.Point(0, 0);
			this.corridorGroup.Name = "corridorGroup";
			this.corridorGroup.Size = new System.Drawing.Size(372, 592);
			this.corridorGroup.TabIndex = 1;
			this.corridorGroup.TabStop = false;
			// 
			// corridorTable
			// 
			corridorTable.AutoSize = true;
			corridorTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			corridorTable.ColumnCount = 1;
			corridorTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			corridorTable.Controls.Add(corridorattachmentsGroup, 0, 5);
			corridorTable.Controls.Add(corridornotificationGroup, 0, 4);
			corridorTable.Controls.Add(this.corridorVendorsPanel, 0, 6);
			corridorTable.Controls.Add(this.corridorURLBox, 0, 1);
			corridorTable.Controls.Add(this.corridortiHelpGroup, 0, 0);
			corridorTable.Dock = System.Windows.Forms.DockStyle.Top;
			corridorTable.Location = new System.Drawing.Point(12, 21);
			corridorTable.Name = "corridorTable";
			corridorTable.RowCount = 7;
			corridorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			corridorTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			corridorTable.Size = new System.Drawing.Size(348, 559);
			corridorTable.TabIndex = 14;
			// 
			// corridorVendorsPanel
			// 
			this.corridorVendorsPanel.AutoSize = true;
			this.corridorVendorsPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.corridorVendorsPanel.Controls.Add(this.corridorVendorsGrid);
			this.corridorVendorsPanel.Controls.Add(this.corridorvendorsLabel);
			this.corridorVendorsPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.corridorVendorsPanel.Location = new System.Drawing.Point(0, 445);
			this.corridorVendorsPanel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.corridorVendorsPanel.Name = "corridorVendorsPanel";
			this.corridorVendorsPanel.Size = new System.Drawing.Size(348, 114);
			this.corridorVendorsPanel.TabIndex = 4;
			// 
			// corridorVendorsGrid
			// 
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(236, 241, 250);
			this.corridorVendorsGrid.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.corridorVendorsGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.corridorVendorsGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.TaxID,
            this.Column2,
            this.Column3});
			this.corridorVendorsGrid.Dock = System.Windows.Forms.DockStyle.Top;
			this.corridorVendorsGrid.Location = new System.Drawing.Point(0, 42);
			this.corridorVendorsGrid.Name = "corridorVendorsGrid";
			this.corridorVendorsGrid.RowTemplate.Height = 18;
			this.corridorVendorsGrid.Size = new System.Drawing.Size(348, 72);
			this.corridorVendorsGrid.TabIndex = 1;
			// 
			// Column1
			// 
			this.Column1.DataPropertyName = "VendorName";
			this.Column1.HeaderText = "Vendor Name";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.Width = 97;
			// 
			// TaxID
			// 
			this.TaxID.DataPropertyName = "VendorFederalNumber";
			this.TaxID.HeaderText = "Tax ID";
			this.TaxID.Name = "TaxID";
			this.TaxID.ReadOnly = true;
			this.TaxID.Width = 64;
			// 
			// Column2
			// 
			this.Column2.DataPropertyName = "Active";
			this.Column2.HeaderText = "Active";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.Visible = false;
			this.Column2.Width = 62;
			// 
			// Column3
			// 
			this.Column3.DataPropertyName = "Password";
			this.Column3.HeaderText = "Zip Password";
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			this.Column3.Visible = false;
			this.Column3.Width = 96;
			// 
			// corridorvendorsLabel
			// 
			this.corridorvendorsLabel.Dock = System.Windows.Forms.DockStyle.Top;
			this.corridorvendorsLabel.Location = new System.Drawing.Point(0, 0);
			this.corridorvendorsLabel.Name = "corridorvendorsLabel";
			this.corridorvendorsLabel.Size = new System.Drawing.Size(348, 42);
			this.corridorvendorsLabel.TabIndex = 0;
			this.corridorvendorsLabel.Text = "Vendors currently configured (see Entity | Billing Info):\r\nThis list may include" +
	" vendors that are not yet activated within the Corridor website.";
			// 
			// corridorURLBox
			// 
			this.corridorURLBox.Controls.Add(this.keyPairButton);
			this.corridorURLBox.Controls.Add(this.licenseProxyOverride);
			this.corridorURLBox.Controls.Add(this.corridorProxyOverride);
			this.corridorURLBox.Controls.Add(this.configureButton);
			this.corridorURLBox.Controls.Add(this.TestURLButton);
			this.corridorURLBox.Controls.Add(this.websiteURLText);
			this.corridorURLBox.Controls.Add(this.websiteURLLabel);
			this.corridorURLBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.corridorURLBox.Location = new System.Drawing.Point(0, 45);
			this.corridorURLBox.Name = "corridorURLBox";
			this.corridorURLBox.Size = new System.Drawing.Size(348, 158);
			this.corridorURLBox.TabIndex = 5;
			this.corridorURLBox.TabStop = false;
			this.corridorURLBox.Text = "Corridor Settings";
			// 
			// keyPairButton
			// 
			this.keyPairButton.Location = new System.Drawing.Point(15, 127);
			this.keyPairButton.Name = "keyPairButton";
			this.keyPairButton.Size = new System.Drawing.Size(164, 23);
			this.keyPairButton.TabIndex = 6;
			this.keyPairButton.Text = "Regenerate Key";
			this.keyPairButton.UseVisualStyleBackColor = true;
			this.keyPairButton.Click += new System.EventHandler(this.keyPairButton_Click);
			// 
			// licenseProxyOverride
			// 
			this.licenseProxyOverride.Location = new System.Drawing.Point(15, 59);
			this.licenseProxyOverride.Name = "licenseProxyOverride";
			this.licenseProxyOverride.Size = new System.Drawing.Size(135, 23);
			this.licenseProxyOverride.TabIndex = 5;
			this.licenseProxyOverride.Text = "License HTTP Proxy...";
			this.licenseProxyOverride.UseVisualStyleBackColor = true;
			this.licenseProxyOverride.Click += new System.EventHandler(this.licenseProxyOverride_Click);
			// 
			// corridorProxyOverride
			// 
			this.corridorProxyOverride.Location = new System.Drawing.Point(201, 59);
			this.corridorProxyOverride.Name = "corridorProxyOverride";
			this.corridorProxyOverride.Size = new System.Drawing.Size(135, 23);
			this.corridorProxyOverride.TabIndex = 4;
			this.corridorProxyOverride.Text = "Corridor HTTP Proxy...";
			this.corridorProxyOverride.UseVisualStyleBackColor = true;
			this.corridorProxyOverride.Click += new System.EventHandler(this.corridorProxyOverride_Click);
			// 
			// configureButton
			// 
			this.configureButton.Location = new System.Drawing.Point(15, 90);
			this.configureButton.Name = "configureButton";
			this.configureButton.Size = new System.Drawing.Size(164, 23);
			this.configureButton.TabIndex = 3;
			this.configureButton.Text = "Configure Corridor Service...";
			this.configureButton.UseVisualStyleBackColor = true;
			this.configureButton.Click += new System.EventHandler(this.configureButton_Click);
			// 
			// TestURLButton
			// 
			this.TestURLButton.Location = new System.Drawing.Point(240, 90);
			this.TestURLButton.Name = "TestURLButton";
			this.TestURLButton.Size = new System.Drawing.Size(96, 23);
			this.TestURLButton.TabIndex = 2;
			this.TestURLButton.Text = "Test Connection";
			this.TestURLButton.UseVisualStyleBackColor = true;
			this.TestURLButton.Click += new System.EventHandler(this.TestURLButton_Click);
			// 
			// websiteURLText
			// 
			this.websiteURLText.Location = new System.Drawing.Point(15, 32);
			this.websiteURLText.Name = "websiteURLText";
			this.websiteURLText.Size = new System.Drawing.Size(321, 20);
			this.websiteURLText.TabIndex = 1;
			// 
			// websiteURLLabel
			// 
			this.websiteURLLabel.AutoSize = true;
			this.websiteURLLabel.Location = new System.Drawing.Point(15, 18);
			this.websiteURLLabel.Name = "websiteURLLabel";
			this.websiteURLLabel.Size = new System.Drawing.Size(74, 13);
			this.websiteURLLabel.TabIndex = 0;
			this.websiteURLLabel.Text = "Website URL:";
			// 
			// corridortiHelpGroup
			// 
			this.corridortiHelpGroup.Controls.Add(this.corridorHelpLabel);
			this.corridortiHelpGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.corridortiHelpGroup.Location = new System.Drawing.Point(0, 0);
			this.corridortiHelpGroup.Name = "corridortiHelpGroup";
			this.corridortiHelpGroup.Size = new System.Drawing.Size(348, 45);
			this.corridortiHelpGroup.TabIndex = 6;
			this.corridortiHelpGroup.TabStop = false;
			// 
			// corridorHelpLabel
			// 
			this.corridorHelpLabel.ForeColor = System.Drawing.Color.Black;
			this.corridorHelpLabel.Location = new System.Drawing.Point(4, 10);
			this.corridorHelpLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.corridorHelpLabel.Name = "corridorHelpLabel";
			this.corridorHelpLabel.Size = new System.Drawing.Size(340, 27);
			this.corridorHelpLabel.TabIndex = 7;
			this.corridorHelpLabel.Text = "(The Smart Invoice Web Task must be enabled in Scheduler to complete the activati" +
	"on of this feature.)";
			this.corridorHelpLabel.UseCompatibleTextRendering = true;
			// 
			// collaboratiPanel
			// 
			this.collaboratiPanel.AutoSize = true;
			this.collaboratiPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.collaboratiPanel.Controls.Add(this.collaboratiActivateCheck);
			this.collaboratiPanel.Controls.Add(this.collaboratiGroup);
			this.collaboratiPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.collaboratiPanel.Location = new System.Drawing.Point(0, 769);
			this.collaboratiPanel.Name = "collaboratiPanel";
			this.collaboratiPanel.Size = new System.Drawing.Size(372, 517);
			this.collaboratiPanel.TabIndex = 2;
			// 
			// collaboratiActivateCheck
			// 
			this.collaboratiActivateCheck.AutoSize = true;
			this.collaboratiActivateCheck.Location = new System.Drawing.Point(24, 0);
			this.collaboratiActivateCheck.Name = "collaboratiActivateCheck";
			this.collaboratiActivateCheck.Size = new System.Drawing.Size(170, 17);
			this.collaboratiActivateCheck.TabIndex = 0;
			this.collaboratiActivateCheck.Text = "Activate Collaborati Integration";
			this.collaboratiActivateCheck.UseVisualStyleBackColor = true;
			this.collaboratiActivateCheck.CheckedChanged += new System.EventHandler(this.collaboratiActivateCheck_CheckedChanged);
			// 
			// collaboratiGroup
			// 
			this.collaboratiGroup.AutoSize = true;
			this.collaboratiGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.collaboratiGroup.Controls.Add(this.zenvitiaGroupBox1);
			this.collaboratiGroup.Controls.Add(this.collaboratiTable);
			this.collaboratiGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.collaboratiGroup.Location = new System.Drawing.Point(0, 0);
			this.collaboratiGroup.Name = "collaboratiGroup";
			this.collaboratiGroup.Size = new System.Drawing.Size(372, 517);
			this.collaboratiGroup.TabIndex = 1;
			this.collaboratiGroup.TabStop = false;
			// 
			// zenvitiaDataGridView1
			// 
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.FromArgb(236, 241, 250);
			this.zenvitiaDataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle3;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.zenvitiaDataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
			this.zenvitiaDataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.zenvitiaDataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn1,
            this.zenvitiaDataGridViewTextBoxColumn2,
            this.zenvitiaDataGridViewTextBoxColumn3});
			this.zenvitiaDataGridView1.Dock = System.Windows.Forms.DockStyle.Top;
			this.zenvitiaDataGridView1.Location = new System.Drawing.Point(0, 42);
			this.zenvitiaDataGridView1.Name = "zenvitiaDataGridView1";
			this.zenvitiaDataGridView1.RowTemplate.Height = 18;
			this.zenvitiaDataGridView1.Size = new System.Drawing.Size(348, 72);
			this.zenvitiaDataGridView1.TabIndex = 1;
			// 
			// zenvitiaDataGridViewTextBoxColumn1
			// 
			this.zenvitiaDataGridViewTextBoxColumn1.DataPropertyName = "VendorName";
			this.zenvitiaDataGridViewTextBoxColumn1.HeaderText = "Vendor Name";
			this.zenvitiaDataGridViewTextBoxColumn1.Name = "zenvitiaDataGridViewTextBoxColumn1";
			this.zenvitiaDataGridViewTextBoxColumn1.ReadOnly = true;
			this.zenvitiaDataGridViewTextBoxColumn1.Width = 97;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.DataPropertyName = "VendorFederalNumber";
			this.dataGridViewTextBoxColumn1.HeaderText = "Tax ID";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Width = 64;
			// 
			// zenvitiaDataGridViewTextBoxColumn2
			// 
			this.zenvitiaDataGridViewTextBoxColumn2.DataPropertyName = "Active";
			this.zenvitiaDataGridViewTextBoxColumn2.HeaderText = "Active";
			this.zenvitiaDataGridViewTextBoxColumn2.Name = "zenvitiaDataGridViewTextBoxColumn2";
			this.zenvitiaDataGridViewTextBoxColumn2.ReadOnly = true;
			this.zenvitiaDataGridViewTextBoxColumn2.Visible = false;
			this.zenvitiaDataGridViewTextBoxColumn2.Width = 62;
			// 
			// zenvitiaDataGridViewTextBoxColumn3
			// 
			this.zenvitiaDataGridViewTextBoxColumn3.DataPropertyName = "Password";
			this.zenvitiaDataGridViewTextBoxColumn3.HeaderText = "Zip Password";
			this.zenvitiaDataGridViewTextBoxColumn3.Name = "zenvitiaDataGridViewTextBoxColumn3";
			this.zenvitiaDataGridViewTextBoxColumn3.ReadOnly = true;
			this.zenvitiaDataGridViewTextBoxColumn3.Visible = false;
			this.zenvitiaDataGridViewTextBoxColumn3.Width = 96;
			// 
			// zenvitiaGroupBox1
			// 
			this.zenvitiaGroupBox1.AutoSize = true;
			this.zenvitiaGroupBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.zenvitiaGroupBox1.Controls.Add(this.zenvitiaTableLayoutPanel1);
			this.zenvitiaGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.zenvitiaGroupBox1.Location = new System.Drawing.Point(12, 458);
			this.zenvitiaGroupBox1.Name = "zenvitiaGroupBox1";
			this.zenvitiaGroupBox1.Size = new System.Drawing.Size(348, 47);
			this.zenvitiaGroupBox1.TabIndex = 1;
			this.zenvitiaGroupBox1.TabStop = false;
			this.zenvitiaGroupBox1.Text = "Task";
			// 
			// zenvitiaTableLayoutPanel1
			// 
			this.zenvitiaTableLayoutPanel1.AutoSize = true;
			this.zenvitiaTableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.zenvitiaTableLayoutPanel1.ColumnCount = 2;
			this.zenvitiaTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.zenvitiaTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.zenvitiaTableLayoutPanel1.Controls.Add(this.enableTaskDebugCheck, 1, 0);
			this.zenvitiaTableLayoutPanel1.Controls.Add(this.zenvitiaFieldLabel1, 0, 0);
			this.zenvitiaTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.zenvitiaTableLayoutPanel1.Location = new System.Drawing.Point(12, 21);
			this.zenvitiaTableLayoutPanel1.Name = "zenvitiaTableLayoutPanel1";
			this.zenvitiaTableLayoutPanel1.RowCount = 1;
			this.zenvitiaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.zenvitiaTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.zenvitiaTableLayoutPanel1.Size = new System.Drawing.Size(324, 14);
			this.zenvitiaTableLayoutPanel1.TabIndex = 4;
			// 
			// enableTaskDebugCheck
			// 
			this.enableTaskDebugCheck.AutoSize = true;
			this.enableTaskDebugCheck.Dock = System.Windows.Forms.DockStyle.Left;
			this.enableTaskDebugCheck.Location = new System.Drawing.Point(127, 0);
			this.enableTaskDebugCheck.Name = "enableTaskDebugCheck";
			this.enableTaskDebugCheck.Size = new System.Drawing.Size(15, 14);
			this.enableTaskDebugCheck.TabIndex = 1;
			this.enableTaskDebugCheck.UseVisualStyleBackColor = true;
			// 
			// zenvitiaFieldLabel1
			// 
			this.zenvitiaFieldLabel1.AssociatedControl = this.enableTaskDebugCheck;
			this.zenvitiaFieldLabel1.AutoSize = true;
			this.zenvitiaFieldLabel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.zenvitiaFieldLabel1.Location = new System.Drawing.Point(0, 0);
			this.zenvitiaFieldLabel1.Name = "zenvitiaFieldLabel1";
			this.zenvitiaFieldLabel1.Size = new System.Drawing.Size(119, 14);
			this.zenvitiaFieldLabel1.TabIndex = 1;
			this.zenvitiaFieldLabel1.Text = "Enable Debug Logging:";
			// 
			// collaboratiTable
			// 
			this.collaboratiTable.AutoSize = true;
			this.collaboratiTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.collaboratiTable.ColumnCount = 1;
			this.collaboratiTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.collaboratiTable.Controls.Add(this.collaboratiattachmentsGroup, 0, 4);
			this.collaboratiTable.Controls.Add(this.collaboratinotificationGroup, 0, 3);
			this.collaboratiTable.Controls.Add(this.collaboratiURLBox, 0, 1);
			this.collaboratiTable.Controls.Add(this.collaboratiHelpGroup, 0, 0);
			this.collaboratiTable.Controls.Add(this.CollaboratiConfigPeriodGroup, 0, 2);
			this.collaboratiTable.Dock = System.Windows.Forms.DockStyle.Top;
			this.collaboratiTable.Location = new System.Drawing.Point(12, 21);
			this.collaboratiTable.Name = "collaboratiTable";
			this.collaboratiTable.RowCount = 5;
			this.collaboratiTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratiTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratiTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratiTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratiTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratiTable.Size = new System.Drawing.Size(348, 437);
			this.collaboratiTable.TabIndex = 0;
			// 
			// collaboratiattachmentsGroup
			// 
			this.collaboratiattachmentsGroup.AutoSize = true;
			this.collaboratiattachmentsGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.collaboratiattachmentsGroup.Controls.Add(this.collaboratiattachmentsTable);
			this.collaboratiattachmentsGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.collaboratiattachmentsGroup.Location = new System.Drawing.Point(0, 352);
			this.collaboratiattachmentsGroup.Name = "collaboratiattachmentsGroup";
			this.collaboratiattachmentsGroup.Size = new System.Drawing.Size(348, 85);
			this.collaboratiattachmentsGroup.TabIndex = 0;
			this.collaboratiattachmentsGroup.TabStop = false;
			this.collaboratiattachmentsGroup.Text = "Attachments";
			// 
			// collaboratiattachmentsTable
			// 
			this.collaboratiattachmentsTable.AutoSize = true;
			this.collaboratiattachmentsTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.collaboratiattachmentsTable.ColumnCount = 2;
			this.collaboratiattachmentsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.collaboratiattachmentsTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.collaboratiattachmentsTable.Controls.Add(this.collaboratiattachmentsAllowCheck, 1, 0);
			this.collaboratiattachmentsTable.Controls.Add(this.collaboratiattachmentsLocationText, 1, 1);
			this.collaboratiattachmentsTable.Controls.Add(this.collaboratiattachmentsAllowLabel, 0, 0);
			this.collaboratiattachmentsTable.Controls.Add(this.collaboratiattachmentsLocationLabel, 0, 1);
			this.collaboratiattachmentsTable.Dock = System.Windows.Forms.DockStyle.Top;
			this.collaboratiattachmentsTable.Location = new System.Drawing.Point(12, 21);
			this.collaboratiattachmentsTable.Name = "collaboratiattachmentsTable";
			this.collaboratiattachmentsTable.RowCount = 2;
			this.collaboratiattachmentsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.collaboratiattachmentsTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.collaboratiattachmentsTable.Size = new System.Drawing.Size(324, 52);
			this.collaboratiattachmentsTable.TabIndex = 4;
			// 
			// collaboratiattachmentsAllowCheck
			// 
			this.collaboratiattachmentsAllowCheck.AutoSize = true;
			this.collaboratiattachmentsAllowCheck.Dock = System.Windows.Forms.DockStyle.Left;
			this.collaboratiattachmentsAllowCheck.Location = new System.Drawing.Point(121, 0);
			this.collaboratiattachmentsAllowCheck.Name = "collaboratiattachmentsAllowCheck";
			this.collaboratiattachmentsAllowCheck.Size = new System.Drawing.Size(15, 26);
			this.collaboratiattachmentsAllowCheck.TabIndex = 1;
			this.collaboratiattachmentsAllowCheck.UseVisualStyleBackColor = true;
			// 
			// collaboratiattachmentsLocationText
			// 
			this.collaboratiattachmentsLocationText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collaboratiattachmentsLocationText.Location = new System.Drawing.Point(121, 32);
			this.collaboratiattachmentsLocationText.Name = "collaboratiattachmentsLocationText";
			this.collaboratiattachmentsLocationText.Size = new System.Drawing.Size(203, 20);
			this.collaboratiattachmentsLocationText.TabIndex = 3;
			// 
			// collaboratiattachmentsAllowLabel
			// 
			this.collaboratiattachmentsAllowLabel.AssociatedControl = this.collaboratiattachmentsAllowCheck;
			this.collaboratiattachmentsAllowLabel.AutoSize = true;
			this.collaboratiattachmentsAllowLabel.Dock = System.Windows.Forms.DockStyle.Right;
			this.collaboratiattachmentsAllowLabel.Location = new System.Drawing.Point(16, 0);
			this.collaboratiattachmentsAllowLabel.Name = "collaboratiattachmentsAllowLabel";
			this.collaboratiattachmentsAllowLabel.Size = new System.Drawing.Size(97, 26);
			this.collaboratiattachmentsAllowLabel.TabIndex = 1;
			this.collaboratiattachmentsAllowLabel.Text = "Allow Attachments:";
			// 
			// collaboratiattachmentsLocationLabel
			// 
			this.collaboratiattachmentsLocationLabel.AssociatedControl = this.collaboratiattachmentsLocationText;
			this.collaboratiattachmentsLocationLabel.AutoSize = true;
			this.collaboratiattachmentsLocationLabel.Dock = System.Windows.Forms.DockStyle.Right;
			this.collaboratiattachmentsLocationLabel.Location = new System.Drawing.Point(0, 26);
			this.collaboratiattachmentsLocationLabel.Name = "collaboratiattachmentsLocationLabel";
			this.collaboratiattachmentsLocationLabel.Size = new System.Drawing.Size(113, 26);
			this.collaboratiattachmentsLocationLabel.TabIndex = 3;
			this.collaboratiattachmentsLocationLabel.Text = "Attachments Location:";
			// 
			// collaboratinotificationGroup
			// 
			this.collaboratinotificationGroup.AutoSize = true;
			this.collaboratinotificationGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.collaboratinotificationGroup.Controls.Add(this.collaboratinotificationTable);
			this.collaboratinotificationGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.collaboratinotificationGroup.Location = new System.Drawing.Point(0, 241);
			this.collaboratinotificationGroup.Name = "collaboratinotificationGroup";
			this.collaboratinotificationGroup.Size = new System.Drawing.Size(348, 111);
			this.collaboratinotificationGroup.TabIndex = 1;
			this.collaboratinotificationGroup.TabStop = false;
			this.collaboratinotificationGroup.Text = "Notification";
			// 
			// collaboratinotificationTable
			// 
			this.collaboratinotificationTable.AutoSize = true;
			this.collaboratinotificationTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.collaboratinotificationTable.ColumnCount = 2;
			this.collaboratinotificationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.collaboratinotificationTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.collaboratinotificationTable.Controls.Add(this.collaboratinotificationSmtpServerLabel, 0, 0);
			this.collaboratinotificationTable.Controls.Add(this.collaboratinotificationAdminAddressLabel, 0, 2);
			this.collaboratinotificationTable.Controls.Add(this.collaboratinotificationSmtpServerText, 1, 0);
			this.collaboratinotificationTable.Controls.Add(this.collaboratinotificationAdminAddressText, 1, 2);
			this.collaboratinotificationTable.Controls.Add(this.collaboratinotificationSenderAddressLabel, 0, 1);
			this.collaboratinotificationTable.Controls.Add(this.collaboratinotificationSenderAddressText, 1, 1);
			this.collaboratinotificationTable.Dock = System.Windows.Forms.DockStyle.Top;
			this.collaboratinotificationTable.Location = new System.Drawing.Point(12, 21);
			this.collaboratinotificationTable.Name = "collaboratinotificationTable";
			this.collaboratinotificationTable.RowCount = 3;
			this.collaboratinotificationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratinotificationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratinotificationTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratinotificationTable.Size = new System.Drawing.Size(324, 78);
			this.collaboratinotificationTable.TabIndex = 4;
			// 
			// collaboratinotificationSmtpServerLabel
			// 
			this.collaboratinotificationSmtpServerLabel.AssociatedControl = this.collaboratinotificationSmtpServerText;
			this.collaboratinotificationSmtpServerLabel.AutoSize = true;
			this.collaboratinotificationSmtpServerLabel.Dock = System.Windows.Forms.DockStyle.Right;
			this.collaboratinotificationSmtpServerLabel.Location = new System.Drawing.Point(67, 0);
			this.collaboratinotificationSmtpServerLabel.Name = "collaboratinotificationSmtpServerLabel";
			this.collaboratinotificationSmtpServerLabel.Size = new System.Drawing.Size(74, 26);
			this.collaboratinotificationSmtpServerLabel.TabIndex = 1;
			this.collaboratinotificationSmtpServerLabel.Text = "SMTP Server:";
			// 
			// collaboratinotificationSmtpServerText
			// 
			this.collaboratinotificationSmtpServerText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collaboratinotificationSmtpServerText.Location = new System.Drawing.Point(149, 6);
			this.collaboratinotificationSmtpServerText.Name = "collaboratinotificationSmtpServerText";
			this.collaboratinotificationSmtpServerText.Size = new System.Drawing.Size(175, 20);
			this.collaboratinotificationSmtpServerText.TabIndex = 1;
			// 
			// collaboratinotificationAdminAddressLabel
			// 
			this.collaboratinotificationAdminAddressLabel.AssociatedControl = this.collaboratinotificationAdminAddressText;
			this.collaboratinotificationAdminAddressLabel.AutoSize = true;
			this.collaboratinotificationAdminAddressLabel.Dock = System.Windows.Forms.DockStyle.Right;
			this.collaboratinotificationAdminAddressLabel.Location = new System.Drawing.Point(61, 52);
			this.collaboratinotificationAdminAddressLabel.Name = "collaboratinotificationAdminAddressLabel";
			this.collaboratinotificationAdminAddressLabel.Size = new System.Drawing.Size(80, 26);
			this.collaboratinotificationAdminAddressLabel.TabIndex = 3;
			this.collaboratinotificationAdminAddressLabel.Text = "Admin Address:";
			// 
			// collaboratinotificationAdminAddressText
			// 
			this.collaboratinotificationAdminAddressText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collaboratinotificationAdminAddressText.Location = new System.Drawing.Point(149, 58);
			this.collaboratinotificationAdminAddressText.Name = "collaboratinotificationAdminAddressText";
			this.collaboratinotificationAdminAddressText.Size = new System.Drawing.Size(175, 20);
			this.collaboratinotificationAdminAddressText.TabIndex = 3;
			// 
			// collaboratinotificationSenderAddressLabel
			// 
			this.collaboratinotificationSenderAddressLabel.AssociatedControl = this.collaboratinotificationSenderAddressText;
			this.collaboratinotificationSenderAddressLabel.AutoSize = true;
			this.collaboratinotificationSenderAddressLabel.Dock = System.Windows.Forms.DockStyle.Right;
			this.collaboratinotificationSenderAddressLabel.Location = new System.Drawing.Point(0, 26);
			this.collaboratinotificationSenderAddressLabel.Name = "collaboratinotificationSenderAddressLabel";
			this.collaboratinotificationSenderAddressLabel.Size = new System.Drawing.Size(141, 26);
			this.collaboratinotificationSenderAddressLabel.TabIndex = 2;
			this.collaboratinotificationSenderAddressLabel.Text = "Notification Sender Address:";
			// 
			// collaboratinotificationSenderAddressText
			// 
			this.collaboratinotificationSenderAddressText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collaboratinotificationSenderAddressText.Location = new System.Drawing.Point(149, 32);
			this.collaboratinotificationSenderAddressText.Name = "collaboratinotificationSenderAddressText";
			this.collaboratinotificationSenderAddressText.Size = new System.Drawing.Size(175, 20);
			this.collaboratinotificationSenderAddressText.TabIndex = 2;
			// 
			// collaboratiURLBox
			// 
			this.collaboratiURLBox.AutoSize = true;
			this.collaboratiURLBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.collaboratiURLBox.Controls.Add(this.collaboratiURLTable);
			this.collaboratiURLBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.collaboratiURLBox.Location = new System.Drawing.Point(0, 47);
			this.collaboratiURLBox.Name = "collaboratiURLBox";
			this.collaboratiURLBox.Size = new System.Drawing.Size(348, 135);
			this.collaboratiURLBox.TabIndex = 2;
			this.collaboratiURLBox.TabStop = false;
			this.collaboratiURLBox.Text = "Collaborati Settings";
			// 
			// collaboratiURLTable
			// 
			this.collaboratiURLTable.AutoSize = true;
			this.collaboratiURLTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.collaboratiURLTable.ColumnCount = 2;
			this.collaboratiURLTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.collaboratiURLTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.collaboratiURLTable.Controls.Add(this.collClientPassLabel, 0, 2);
			this.collaboratiURLTable.Controls.Add(this.collwebsiteURLText, 1, 0);
			this.collaboratiURLTable.Controls.Add(this.collClientUserText, 1, 1);
			this.collaboratiURLTable.Controls.Add(this.collClientPassText, 1, 2);
			this.collaboratiURLTable.Controls.Add(this.collClientUserLabel, 0, 1);
			this.collaboratiURLTable.Controls.Add(this.collwebsiteURLLabel, 0, 0);
			this.collaboratiURLTable.Controls.Add(this.CollTestURLButton, 1, 3);
			this.collaboratiURLTable.Dock = System.Windows.Forms.DockStyle.Top;
			this.collaboratiURLTable.Location = new System.Drawing.Point(12, 21);
			this.collaboratiURLTable.Name = "collaboratiURLTable";
			this.collaboratiURLTable.RowCount = 4;
			this.collaboratiURLTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratiURLTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratiURLTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratiURLTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.collaboratiURLTable.Size = new System.Drawing.Size(324, 102);
			this.collaboratiURLTable.TabIndex = 3;
			// 
			// collClientPassLabel
			// 
			this.collClientPassLabel.AssociatedControl = this.collClientPassLabel;
			this.collClientPassLabel.AutoSize = true;
			this.collClientPassLabel.Dock = System.Windows.Forms.DockStyle.Right;
			this.collClientPassLabel.Location = new System.Drawing.Point(18, 52);
			this.collClientPassLabel.Name = "collClientPassLabel";
			this.collClientPassLabel.Size = new System.Drawing.Size(56, 26);
			this.collClientPassLabel.TabIndex = 3;
			this.collClientPassLabel.Text = "Password:";
			// 
			// collwebsiteURLText
			// 
			this.collwebsiteURLText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.collwebsiteURLText.Location = new System.Drawing.Point(82, 6);
			this.collwebsiteURLText.Name = "collwebsiteURLText";
			this.collwebsiteURLText.Size = new System.Drawing.Size(242, 20);
			this.collwebsiteURLText.TabIndex = 1;
			// 
			// collClientUserText
			// 
			this.collClientUserText.Dock = System.Windows.Forms.DockStyle.Left;
			this.collClientUserText.Location = new System.Drawing.Point(82, 32);
			this.collClientUserText.Name = "collClientUserText";
			this.collClientUserText.Size = new System.Drawing.Size(158, 20);
			this.collClientUserText.TabIndex = 2;
			// 
			// collClientPassText
			// 
			this.collClientPassText.Dock = System.Windows.Forms.DockStyle.Left;
			this.collClientPassText.Location = new System.Drawing.Point(82, 58);
			this.collClientPassText.Name = "collClientPassText";
			this.collClientPassText.Size = new System.Drawing.Size(158, 20);
			this.collClientPassText.TabIndex = 3;
			this.collClientPassText.UseSystemPasswordChar = true;
			// 
			// collClientUserLabel
			// 
			this.collClientUserLabel.AssociatedControl = this.collClientUserText;
			this.collClientUserLabel.AutoSize = true;
			this.collClientUserLabel.Dock = System.Windows.Forms.DockStyle.Right;
			this.collClientUserLabel.Location = new System.Drawing.Point(13, 26);
			this.collClientUserLabel.Name = "collClientUserLabel";
			this.collClientUserLabel.Size = new System.Drawing.Size(61, 26);
			this.collClientUserLabel.TabIndex = 2;
			this.collClientUserLabel.Text = "Client User:";
			// 
			// collwebsiteURLLabel
			// 
			this.collwebsiteURLLabel.AssociatedControl = this.collwebsiteURLText;
			this.collwebsiteURLLabel.AutoSize = true;
			this.collwebsiteURLLabel.Dock = System.Windows.Forms.DockStyle.Right;
			this.collwebsiteURLLabel.Location = new System.Drawing.Point(0, 0);
			this.collwebsiteURLLabel.Name = "collwebsiteURLLabel";
			this.collwebsiteURLLabel.Size = new System.Drawing.Size(74, 26);
			this.collwebsiteURLLabel.TabIndex = 1;
			this.collwebsiteURLLabel.Text = "Website URL:";
			// 
			// CollTestURLButton
			// 
			this.CollTestURLButton.AutoSize = true;
			this.CollTestURLButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.CollTestURLButton.Location = new System.Drawing.Point(225, 78);
			this.CollTestURLButton.Name = "CollTestURLButton";
			this.CollTestURLButton.Size = new System.Drawing.Size(99, 24);
			this.CollTestURLButton.TabIndex = 4;
			this.CollTestURLButton.Text = "Test Connection";
			this.CollTestURLButton.UseVisualStyleBackColor = true;
			this.CollTestURLButton.Click += new System.EventHandler(this.CollTestURLButton_Click);
			// 
			// collaboratiHelpGroup
			// 
			this.collaboratiHelpGroup.Controls.Add(this.collaboratiHelpLabel);
			this.collaboratiHelpGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.collaboratiHelpGroup.Location = new System.Drawing.Point(0, 0);
			this.collaboratiHelpGroup.Name = "collaboratiHelpGroup";
			this.collaboratiHelpGroup.Size = new System.Drawing.Size(348, 47);
			this.collaboratiHelpGroup.TabIndex = 1;
			this.collaboratiHelpGroup.TabStop = false;
			// 
			// collaboratiHelpLabel
			// 
			this.collaboratiHelpLabel.ForeColor = System.Drawing.Color.Black;
			this.collaboratiHelpLabel.Location = new System.Drawing.Point(4, 13);
			this.collaboratiHelpLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
			this.collaboratiHelpLabel.Name = "collaboratiHelpLabel";
			this.collaboratiHelpLabel.Size = new System.Drawing.Size(340, 27);
			this.collaboratiHelpLabel.TabIndex = 8;
			this.collaboratiHelpLabel.Text = "(The collaborati invoice integration tasks should be enabled for this activation" +
	" to work.)";
			this.collaboratiHelpLabel.UseCompatibleTextRendering = true;
			// 
			// CollaboratiConfigPeriodGroup
			// 
			this.CollaboratiConfigPeriodGroup.AutoSize = true;
			this.CollaboratiConfigPeriodGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CollaboratiConfigPeriodGroup.Controls.Add(this.CollaboratiConfigPeriodTable);
			this.CollaboratiConfigPeriodGroup.Dock = System.Windows.Forms.DockStyle.Top;
			this.CollaboratiConfigPeriodGroup.Location = new System.Drawing.Point(0, 182);
			this.CollaboratiConfigPeriodGroup.Name = "CollaboratiConfigPeriodGroup";
			this.CollaboratiConfigPeriodGroup.Size = new System.Drawing.Size(348, 59);
			this.CollaboratiConfigPeriodGroup.TabIndex = 3;
			this.CollaboratiConfigPeriodGroup.TabStop = false;
			this.CollaboratiConfigPeriodGroup.Text = "Configure invoice submission period";
			// 
			// CollaboratiConfigPeriodTable
			// 
			this.CollaboratiConfigPeriodTable.AutoSize = true;
			this.CollaboratiConfigPeriodTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.CollaboratiConfigPeriodTable.ColumnCount = 3;
			this.CollaboratiConfigPeriodTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.CollaboratiConfigPeriodTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.CollaboratiConfigPeriodTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.CollaboratiConfigPeriodTable.Controls.Add(this.CollaboratiConfigPeriodLabel2, 2, 0);
			this.CollaboratiConfigPeriodTable.Controls.Add(this.CollaboratiConfigPeriodLabel1, 0, 0);
			this.CollaboratiConfigPeriodTable.Controls.Add(this.collaboratiMatterPlayerGracePeriodText, 1, 0);
			this.CollaboratiConfigPeriodTable.Dock = System.Windows.Forms.DockStyle.Top;
			this.CollaboratiConfigPeriodTable.Location = new System.Drawing.Point(12, 21);
			this.CollaboratiConfigPeriodTable.Name = "CollaboratiConfigPeriodTable";
			this.CollaboratiConfigPeriodTable.RowCount = 1;
			this.CollaboratiConfigPeriodTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.CollaboratiConfigPeriodTable.Size = new System.Drawing.Size(324, 26);
			this.CollaboratiConfigPeriodTable.TabIndex = 0;
			// 
			// CollaboratiConfigPeriodLabel2
			// 
			this.CollaboratiConfigPeriodLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.CollaboratiConfigPeriodLabel2.AutoSize = true;
			this.CollaboratiConfigPeriodLabel2.Location = new System.Drawing.Point(69, 13);
			this.CollaboratiConfigPeriodLabel2.Name = "CollaboratiConfigPeriodLabel2";
			this.CollaboratiConfigPeriodLabel2.Size = new System.Drawing.Size(267, 13);
			this.CollaboratiConfigPeriodLabel2.TabIndex = 1;
			this.CollaboratiConfigPeriodLabel2.Text = " days to vendor/player end date for invoice submission.";
			// 
			// CollaboratiConfigPeriodLabel1
			// 
			this.CollaboratiConfigPeriodLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.CollaboratiConfigPeriodLabel1.AutoSize = true;
			this.CollaboratiConfigPeriodLabel1.Location = new System.Drawing.Point(0, 13);
			this.CollaboratiConfigPeriodLabel1.Name = "CollaboratiConfigPeriodLabel1";
			this.CollaboratiConfigPeriodLabel1.Size = new System.Drawing.Size(29, 13);
			this.CollaboratiConfigPeriodLabel1.TabIndex = 0;
			this.CollaboratiConfigPeriodLabel1.Text = "Add ";
			// 
			// collaboratiMatterPlayerGracePeriodText
			// 
			this.collaboratiMatterPlayerGracePeriodText.AcceptsTab = true;
			this.collaboratiMatterPlayerGracePeriodText.Location = new System.Drawing.Point(33, 6);
			this.collaboratiMatterPlayerGracePeriodText.MaxLength = 3;
			this.collaboratiMatterPlayerGracePeriodText.Name = "collaboratiMatterPlayerGracePeriodText";
			this.collaboratiMatterPlayerGracePeriodText.Size = new System.Drawing.Size(36, 20);
			this.collaboratiMatterPlayerGracePeriodText.TabIndex = 2;
			this.collaboratiMatterPlayerGracePeriodText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CollaboratiConfigPeriodText_KeyPress);
			// 
			// CorridorSettingsDocklet
			// 
			this.Name = "CorridorSettingsDocklet";
			this.Size = new System.Drawing.Size(478, 597);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.ClientPanel.PerformLayout();
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			corridorSettingsTable.ResumeLayout(false);
			corridorSettingsTable.PerformLayout();
			this.integrationGroup.ResumeLayout(false);
			this.integrationGroup.PerformLayout();
			this.corridorIDsGroup.ResumeLayout(false);
			this.corridorIDsGroup.PerformLayout();
			corridorIDsTable.ResumeLayout(false);
			corridorIDsTable.PerformLayout();
			corridorPanel.ResumeLayout(false);
			corridorPanel.PerformLayout();
			this.corridorGroup.ResumeLayout(false);
			this.corridorGroup.PerformLayout();
			corridorattachmentsGroup.ResumeLayout(false);
			corridorattachmentsTable.ResumeLayout(false);
			corridorattachmentsTable.PerformLayout();
			corridornotificationGroup.ResumeLayout(false);
			corridornotificationGroup.PerformLayout();
			notificationTable.ResumeLayout(false);
			notificationTable.PerformLayout();
			corridorTable.ResumeLayout(false);
			corridorTable.PerformLayout();
			this.corridorVendorsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.corridorVendorsGrid)).EndInit();
			this.corridorURLBox.ResumeLayout(false);
			this.corridorURLBox.PerformLayout();
			this.corridortiHelpGroup.ResumeLayout(false);
			this.collaboratiPanel.ResumeLayout(false);
			this.collaboratiPanel.PerformLayout();
			this.collaboratiGroup.ResumeLayout(false);
			this.collaboratiGroup.PerformLayout();
			this.zenvitiaGroupBox1.ResumeLayout(false);
			this.zenvitiaGroupBox1.PerformLayout();
			this.zenvitiaTableLayoutPanel1.ResumeLayout(false);
			this.zenvitiaTableLayoutPanel1.PerformLayout();
			this.collaboratiTable.ResumeLayout(false);
			this.collaboratiTable.PerformLayout();
			this.collaboratiattachmentsGroup.ResumeLayout(false);
			this.collaboratiattachmentsGroup.PerformLayout();
			this.collaboratiattachmentsTable.ResumeLayout(false);
			this.collaboratiattachmentsTable.PerformLayout();
			this.collaboratinotificationGroup.ResumeLayout(false);
			this.collaboratinotificationGroup.PerformLayout();
			this.collaboratinotificationTable.ResumeLayout(false);
			this.collaboratinotificationTable.PerformLayout();
			this.collaboratiURLBox.ResumeLayout(false);
			this.collaboratiURLBox.PerformLayout();
			this.collaboratiURLTable.ResumeLayout(false);
			this.collaboratiURLTable.PerformLayout();
			this.collaboratiHelpGroup.ResumeLayout(false);
			this.CollaboratiConfigPeriodGroup.ResumeLayout(false);
			this.CollaboratiConfigPeriodGroup.PerformLayout();
			this.CollaboratiConfigPeriodTable.ResumeLayout(false);
			this.CollaboratiConfigPeriodTable.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.zenvitiaDataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.corridorDockletBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.corridorDockletBindingSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.corridorDockletBindingSource2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Fields with no access modifier are private in C#, the same as those marked private
        /// below.
        /// </summary>
        ZenvitiaTextBox corridorIDsKeyText;
        ZenvitiaTextBox corridorIDsGuidText;
        ZenvitiaCheckBox corridorActivateCheck;
        ZenvitiaTextBox corridornotificationSenderAddressText;
        ZenvitiaTextBox corridornotificationAdminAddressText;
        ZenvitiaTextBox corridorattachmentsLocationText;
        ZenvitiaLabel corridorvendorsLabel;
        ZenvitiaDataGridView corridorVendorsGrid;
        private BindingSource corridorDockletBindingSource;
        private BindingSource corridorDockletBindingSource1;
        private BindingSource corridorDockletBindingSource2;
        ZenvitiaCheckBox corridorattachmentsAllowCheck;
        ZenvitiaTextBox corridornotificationSmtpServerText;
        ZenvitiaGroupBox corridorGroup;
        ZenvitiaPanel corridorVendorsPanel;
        ZenvitiaButton serviceIDsGuidButton;
        ZenvitiaButton serviceIDsKeyButton;
        ZenvitiaToolTip corridortoolTip;
        ZenvitiaGroupBox corridorURLBox;
        ZenvitiaTextBox websiteURLText;
        ZenvitiaLabel websiteURLLabel;
        ZenvitiaButton configureButton;
        ZenvitiaButton TestURLButton;
        private ZenvitiaGroupBox corridortiHelpGroup;
		private ZenvitiaLabel corridorHelpLabel;
		private ZenvitiaDataGridViewTextBoxColumn Column1;
		private System.Windows.Forms.DataGridViewTextBoxColumn TaxID;
		private ZenvitiaDataGridViewTextBoxColumn Column2;
		private ZenvitiaDataGridViewTextBoxColumn Column3;
		private ZenvitiaButton licenseProxyOverride;
		private ZenvitiaButton corridorProxyOverride;
		private ZenvitiaGroupBox integrationGroup;
		private ZenvitiaComboBox integrationCombo;
		private ZenvitiaFieldLabel invoiceIntegrationLabel;
		private ZenvitiaGroupBox corridorIDsGroup;
		private ZenvitiaDataGridView zenvitiaDataGridView1;
		private ZenvitiaDataGridViewTextBoxColumn zenvitiaDataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private ZenvitiaDataGridViewTextBoxColumn zenvitiaDataGridViewTextBoxColumn2;
		private ZenvitiaDataGridViewTextBoxColumn zenvitiaDataGridViewTextBoxColumn3;
		private ZenvitiaPanel collaboratiPanel;
		private ZenvitiaCheckBox collaboratiActivateCheck;
		private ZenvitiaGroupBox collaboratiGroup;
		private ZenvitiaTableLayoutPanel collaboratiTable;
		private ZenvitiaGroupBox collaboratiattachmentsGroup;
		private ZenvitiaGroupBox collaboratinotificationGroup;
		private ZenvitiaCheckBox collaboratiattachmentsAllowCheck;
		private ZenvitiaTextBox collaboratiattachmentsLocationText;
		private ZenvitiaFieldLabel collaboratiattachmentsLocationLabel;
		private ZenvitiaFieldLabel collaboratiattachmentsAllowLabel;
		private ZenvitiaFieldLabel collaboratinotificationSmtpServerLabel;
		private ZenvitiaTextBox collaboratinotificationAdminAddressText;
		private ZenvitiaTextBox collaboratinotificationSenderAddressText;
		private ZenvitiaTextBox collaboratinotificationSmtpServerText;
		private ZenvitiaFieldLabel collaboratinotificationAdminAddressLabel;
		private ZenvitiaFieldLabel collaboratinotificationSenderAddressLabel;
		private ZenvitiaGroupBox collaboratiURLBox;
		private ZenvitiaTextBox collwebsiteURLText;
		private ZenvitiaButton CollTestURLButton;
		private ZenvitiaTableLayoutPanel collaboratinotificationTable;
		private ZenvitiaTableLayoutPanel collaboratiattachmentsTable;
		private ZenvitiaLabel collaboratiHelpLabel;
		private ZenvitiaTableLayoutPanel collaboratiURLTable;
		private ZenvitiaTextBox collClientUserText;
		private ZenvitiaTextBox collClientPassText;
		private ZenvitiaFieldLabel collClientUserLabel;
		private ZenvitiaFieldLabel collClientPassLabel;
		private ZenvitiaFieldLabel collwebsiteURLLabel;
		private ZenvitiaGroupBox collaboratiHelpGroup;
		private ZenvitiaGroupBox CollaboratiConfigPeriodGroup;
		private ZenvitiaTableLayoutPanel CollaboratiConfigPeriodTable;
		private ZenvitiaLabel CollaboratiConfigPeriodLabel2;
		private ZenvitiaLabel CollaboratiConfigPeriodLabel1;
		private ZenvitiaTextBox collaboratiMatterPlayerGracePeriodText;
		private ZenvitiaButton keyPairButton;
		private ZenvitiaGroupBox zenvitiaGroupBox1;
		private ZenvitiaTableLayoutPanel zenvitiaTableLayoutPanel1;
		private ZenvitiaCheckBox enableTaskDebugCheck;
		private ZenvitiaFieldLabel zenvitiaFieldLabel1;


		/// <summary>
		/// Validator for the GUID prompt. An empty entry is accepted and clears the ID. Any other
		/// text must parse as a Guid, or the change is cancelled and the parse error is shown. The
		/// constructed Guid is discarded; only whether it throws matters.
		/// </summary>
		private void ParseGuid(object sender, Caldalix.UI.PropertyChangingEventArgs e)
		{
			try
			{
				// e.Value is converted to text first, so both the empty test and the parse work on
				// its string form.
				string valueText = e.Value.ToString();
				if (valueText == "")
				{
					e.Cancel = false;
				}
				else
				{
					// The Guid constructor throws FormatException for text it cannot read, and the
					// catch below turns that into a cancelled change. For example, "abc" cancels
					// the change and shows the parser's message.
					Guid guid = new Guid(e.Value.ToString());
				}
			}
			catch (Exception error)
			{
				e.Cancel = true;
				e.Message = error.Message;
			}
		}

		/// <summary>
		/// Writes back only when the prompt returns OK. A non-empty entry is stored in braced
		/// upper-case form, so "0f8fad5b-d9cb-469f-a165-70867728950e" becomes
		/// "{0F8FAD5B-D9CB-469F-A165-70867728950E}".
		/// </summary>
		private void PromptForNewGuid(string name, Control control)
		{
			// The current box text is the prompt's starting value; passing it by ref lets the
			// prompt write the entered text back into this variable.
			string text = control.Text;

			// ParseGuid runs as the prompt's validator, so OK can only come back with empty text
			// or text that parses as a Guid.
			if( InputBox.Prompt("Change Corridor® " + name
				,"Enter a new GUID:"
				, ref text
				, this.ParseGuid
				) == DialogResult.OK)
			{
				if (text.Length > 0)
				{
					// Parsing again here relies on ParseGuid having checked this same text;
					// unparsable text would throw.
					Guid guid = new Guid(text);
					control.Text = guid.ToString("B").ToUpper();
				}
				else
					control.Text = "";
			}
		}

        /// <summary>
        /// The GUID box is read-only, so this button is the only way to edit it and the value is
        /// copied into the settings by hand. A cancelled prompt copies back the unchanged text.
        /// </summary>
        private void serviceIDsGuidButton_Click(object sender, EventArgs e)
        {
            PromptForNewGuid("Service GUID", corridorIDsGuidText);
            // Runs whether or not the prompt was accepted, so the setting is always reset to
            // whatever the box holds afterwards.
            CorridorSettings data = (CorridorSettings)this.Data;
            data.ClientID = (NullableString)corridorIDsGuidText.Text;
        }

        private void serviceIDsKeyButton_Click(object sender, EventArgs e)
        {
            // Same flow as the GUID button, but for the key ID box and ClientKey.
            PromptForNewGuid("Service Key ID", corridorIDsKeyText);
            CorridorSettings data = (CorridorSettings)this.Data;
            data.ClientKey = (NullableString)corridorIDsKeyText.Text;
        }

        /// <summary>
        /// Display and value members are set before DataSource. Assigning DataSource selects the
        /// first item, Corridor, and raises SelectedIndexChanged before the settings are bound.
        /// </summary>
        protected override void Bind()
        {
            // nameof keeps the binding member names in step with the properties if they are
            // renamed.
            integrationCombo.DisplayMember = nameof(Option.DisplayText);
            // With ValueText as the value member, SelectedValue is matched against strings such as
            // "collaboratiEnabled", which the assignment just below depends on.
            integrationCombo.ValueMember = nameof(Option.ValueText);
            integrationCombo.DataSource = InvoiceIntegrationType.GetAll();
            CorridorSettings data = (CorridorSettings)this.Data;
            // Reads IsCollaboratiInstalled before any binding is added, so the combo shows the
            // right integration before the activate check bindings run their handlers.
            if (data.IsCollaboratiInstalled)
            {
                // Without this, the combo stays on Corridor even when Collaborati is installed.
                integrationCombo.SelectedValue = InvoiceIntegrationType.Collaborati.ValueText;
            }

            // Binding targets are named by string, so a misspelled property name is caught only at
            // run time, not by the compiler.
            corridorIDsGuidText.DataBindings.Add("SafeStringBind", data, "ClientID");
            corridorIDsKeyText.DataBindings.Add("SafeStringBind", data, "ClientKey");
            websiteURLText.DataBindings.Add("SafeStringBind", data, "WebsiteURL");
            corridornotificationSmtpServerText.DataBindings.Add("SafeStringBind", data, "OutgoingMessageHost");
            corridornotificationSenderAddressText.DataBindings.Add("SafeStringBind", data, "NotificationSenderEmailAddress");
            corridorattachmentsLocationText.DataBindings.Add("SafeStringBind", data, "AttachmentsLocation");
            corridorattachmentsAllowCheck.DataBindings.Add("Checked", data, "IsAllowAttachments");
            corridornotificationAdminAddressText.DataBindings.Add("SafeStringBind", data, "AdminEmailAddress");
            // Binding the activate checks sets their Checked state, which runs the CheckedChanged
            // handlers that enable the groups and lock the combo.
            corridorActivateCheck.DataBindings.Add("Checked", data, "IsCorridorInstalled");

            collClientUserText.DataBindings.Add("SafeStringBind", data, "clientUser");
            collClientPassText.DataBindings.Add("SafeStringBind", data, "clientPass");
            collwebsiteURLText.DataBindings.Add("SafeStringBind", data, "collwebsiteURL");
            collaboratiMatterPlayerGracePeriodText.DataBindings.Add("SafeStringBind", data, "collaboratiMatterPlayerGracePeriod");
            
            collaboratinotificationSmtpServerText.DataBindings.Add("SafeStringBind", data, "outgoingMessageHostColl");
            collaboratinotificationSenderAddressText.DataBindings.Add("SafeStringBind", data, "notificationSenderEmailAddressColl");
            collaboratiattachmentsAllowCheck.DataBindings.Add("Checked", data, "IsAllowAttachmentsColl");
            collaboratiattachmentsLocationText.DataBindings.Add("SafeStringBind", data, "attachmentsLocationColl");
            collaboratinotificationAdminAddressText.DataBindings.Add("SafeStringBind", data, "adminEmailAddressColl");
            // Binding this check runs after the Corridor one, and each CheckedChanged handler
            // writes integrationGroup.Enabled. For example, if IsCorridorInstalled is true and
            // IsCollaboratiInstalled is false, the Corridor handler locks the combo. This check
            // then stays false, raises no CheckedChanged, and the combo stays locked.
            collaboratiActivateCheck.DataBindings.Add("Checked", data, "IsCollaboratiInstalled");
            enableTaskDebugCheck.DataBindings.Add("Checked", data, "IsTaskDebugEnabledColl");

            // Only the designer columns are shown; Active and Password stay hidden.
            corridorVendorsGrid.AutoGenerateColumns = false;
            // The vendor list itself is the source: Mono's grid binds only lists.
            corridorVendorsGrid.DataSource = data.Vendors;


            // Configure and Regenerate Key are never enabled together. Configure is for a service
            // not yet activated; key regeneration needs an activated one.
            configureButton.Enabled = !data.IsCorridorActivated;
            // The button states are set once here from the loaded settings; only
            // configureButton_Click changes them again after a successful activation.
            keyPairButton.Enabled = data.IsCorridorActivated;
        }

        /// <summary>
        /// True while either proxy has edits not yet saved.
        /// </summary>
        bool proxiesChanged()
        {
            CorridorSettings data = (CorridorSettings)this.Data;
            // Either proxy being dirty is enough; both must be clean for the method to return
            // false.
            if (data.EBillingProxySettings.IsDirty() ||
                data.CorridorProxySettings.IsDirty())
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Checks run in order: company with a federal ID, admin address, non-blank URL, then saved
        /// state. The box is compared with the URL last saved on the server. Any difference or
        /// pending proxy edit is treated as unsaved changes, and the wizard is not opened.
        /// </summary>
        private void configureButton_Click(object sender, EventArgs e)
        {
            SystemSettingServer server = new SystemSettingServer();
            // The company entity ID comes from a system setting. When that setting cannot be
            // converted, the value falls back to NullableInt32.Null.
            NullableInt32 ourCompanyEntity = ZenvitiaUtil.ToInt32(
                server.Get("OUR COMAPANY NAME"), NullableInt32.Null);

            DataFactory factory = new DataFactory();
            IDictionary<string, string> getParameters = new Dictionary<string, string>();
            getParameters.Add("entity_eid", ourCompanyEntity.ToString());
            DataItem data = factory.GetItem(
                                         AdminTemplates.GetCompanyTemplate(),
                                          "genericcompanylist",
                                          getParameters,
                                          null,
                                          false
                                          );
			// A null result means no company is set in System Settings.
			Entity companyEntity = (Entity)data;
			if (companyEntity != null)
            {
                // A company that exists but has a null or empty federal number stops the wizard,
                // because the wizard needs the number as its TaxID.
                if (companyEntity.FederalNumber.IsNull
                    || companyEntity.FederalNumber.IsEmpty)
                {
                    MessageBox.Show(this, "Please enter a federal ID number for your company.");
                    return;
                }
            }
            else
            {
                MessageBox.Show(this, "Please select your company via the System Settings->eCounsel->General tab.");
                return;
            }

            // Checks the text box, not Data, so an address typed but not yet saved still passes
            // this check.
            if (this.corridornotificationAdminAddressText.Text.Length == 0)
            {
                MessageBox.Show(this, "Please enter an Admin eMail Address under the Notification group.");
                return;
            }

            // The saved URL is fetched before the blank check, so even an empty box costs a server
            // round trip.
            NullableString activeURL = this.GetCorridorURL();
            if (this.websiteURLText.Text.Trim().Length == 0)
            {
                MessageBox.Show(this, "Please enter the Corridor website URL address");
                return;
            }

            if (activeURL.IsNull || activeURL.IsEmpty || 
                activeURL.Value != this.websiteURLText.Text || proxiesChanged())
            {
                MessageBox.Show(this, "Please save your changes prior to configuring the Corridor service");
                return;
            }

            CorridorConfiguration wizard = new CorridorConfiguration();
            // companyEntity cannot be null here, because the null case returned above.
            wizard.MyCompanyName = companyEntity.Name.ToString();
            wizard.TaxID = companyEntity.FederalNumber.ToString();
            wizard.EmailAddress = this.corridornotificationAdminAddressText.Text;

            // Modal: the lines below run only after the wizard closes.
            wizard.ShowDialog();

            // On activation the flag is set, the buttons swap, and the settings are saved at once
            // through the base save handler.
            if ( wizard.CompanyActivated )
            {
                CorridorSettings data2 = (CorridorSettings)this.Data;
                if (wizard.CompanyActivated)
                    data2.CorridorActivated = "TRUE";
                else
                    data2.CorridorActivated = "FALSE";

                configureButton.Enabled = !data2.IsCorridorActivated;
                keyPairButton.Enabled = data2.IsCorridorActivated;

                // Saving goes through the base class's save-button path with the current Data,
                // just as if the user had pressed Save.
                SaveEventArgs e1 = new SaveEventArgs();
                e1.Data = this.Data;
                base.SaveButton_Click(sender, e1);
            }
        }

		/// <summary>
		/// Raised on Validated, so listeners hear about the check only after focus leaves it, not
		/// on every toggle. The event args are null.
		/// </summary>
		private void corridorActivateCheck_Validated(object sender, System.EventArgs e)
		{
			// Events returns null when no handler is registered under the key, so the check stops
			// the cast-and-invoke from failing.
			if (Events[onActivateCorridorCheckBox] != null)
			{
				((EventHandler)(Events[onActivateCorridorCheckBox]))(this,null);
			}
		}

		/// <summary>
		/// Enables the group directly as well. Setting Checked also runs CheckedChanged, which
		/// locks or frees the integration combo.
		/// </summary>
		public void SetCorridorCheck(bool value)
		{
			this.corridorActivateCheck.Checked = value;
			// Setting Checked to its current value raises no CheckedChanged, so this direct
			// assignment keeps the group in step in that case too.
			this.corridorGroup.Enabled = value;
		}

        /// <summary>
        /// Reads a fresh copy from the server rather than the edited Data, so the result reflects
        /// only what has been saved.
        /// </summary>
        private NullableString GetCorridorURL()
        {
            // Asks the server for the stored settings, then loads them into a new CorridorSettings
            // through the CORRIDORCOLLABORATISETTINGS XPath. The editor's own Data is left
            // untouched.
            XmlTraverser responseDOM = ServerLogicExecutor.ExecCommand(
					"com.norlania.servlets.SchedulerServlet",
					"corridorsettingsview"
					);
			CorridorSettings settings = new CorridorSettings();
			settings.XPath = "CORRIDORCOLLABORATISETTINGS";
			settings.InitInvoiceIntegrations(responseDOM);

            return settings.WebsiteURL;
        }

        /// <summary>
        /// Sends the same request as GetCorridorURL but returns the whole settings object, so the
        /// caller can compare several saved fields.
        /// </summary>
        private CorridorSettings GetCollaboratiSettings()
        {
            XmlTraverser responseDOM = ServerLogicExecutor.ExecCommand(
                    "com.norlania.servlets.SchedulerServlet",
                    "corridorsettingsview"
                    );
            CorridorSettings settings = new CorridorSettings();
            settings.XPath = "CORRIDORCOLLABORATISETTINGS";
            settings.InitInvoiceIntegrations(responseDOM);

            return settings;
        }

		/// <summary>
		/// The saved URL is fetched before the blank check, so every click costs a server round
		/// trip.
		/// </summary>
		private void TestURLButton_Click(object sender, System.EventArgs e)
		{
            NullableString activeURL = this.GetCorridorURL();
            if (this.websiteURLText.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter the Corridor website URL address");
				return;
			}

			if (activeURL.IsNull || activeURL.IsEmpty || 
                activeURL.Value != this.websiteURLText.Text || proxiesChanged())
			{
				MessageBox.Show(this, "Please save your changes prior to testing the Corridor connection.");
				return;
			}

			// Send request to test connection
			IDictionary<string, string> parameters =
				new Dictionary<string, string>();
			// The "corridor_test" value asks the activation command for a connection test only.
			parameters.Add("activate", "corridor_test");

			XmlTraverser result = ServerLogicExecutor.ExecCommand(
				"com.norlania.servlets.InvoiceServlet",
				"activateeinvoicing",
				parameters                      
				);

			// Compared without regard to case. A value other than FAILURE or SUCCESS shows no
			// message.
			string activationResult = result.GetSimpleStringValue("ACTIVATED");
			// ToUpper makes the match case-insensitive, so "failure" and "Failure" both take this
			// branch.
			if ( activationResult.ToUpper().Equals("FAILURE") )
			{
				string errMessage = result.GetSimpleStringValue("ACTIVATIONERROR");
				MessageBox.Show(
					"There was a problem connecting to the Corridor service.\n"
					+ errMessage,
					"Corridor Test Connection",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
					);
				return;
			}
			else if ( activationResult.ToUpper().Equals("SUCCESS") )
			{
				string msg = result.GetSimpleStringValue("ACTIVATIONSUCCESS");
				MessageBox.Show(msg);
			}
		}

		private void licenseProxyOverride_Click(object sender, System.EventArgs e)
		{
			CorridorSettings settings = (CorridorSettings) Data;
			// The dialog works on the proxy object taken from the current settings. This handler
			// saves nothing itself.
			ProxyConfiguration configurator = new ProxyConfiguration(settings.EBillingProxy);
			configurator.ShowDialog();
		}

		private void corridorProxyOverride_Click(object sender, System.EventArgs e)
		{
			CorridorSettings settings = (CorridorSettings) Data;
			ProxyConfiguration configurator = new ProxyConfiguration(settings.CorridorProxy);
			configurator.ShowDialog();
		}

		/// <summary>
		/// Defaults to Corridor's value and switches only when Collaborati is selected.
		/// </summary>
		private void integrationCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Reset on every change, so a previous Collaborati value does not carry over when
			// Corridor is picked.
			selectedIntegration = InvoiceIntegrationType.Corridor.ValueText;

			// Each visibility flag is a reference comparison with the shared instances. Exactly
			// one integration's controls are visible for either selection, and both sets are
			// hidden if nothing is selected.
			this.corridorIDsGroup.Visible = (integrationCombo.SelectedItem == InvoiceIntegrationType.Corridor);
			this.corridorGroup.Visible = (integrationCombo.SelectedItem == InvoiceIntegrationType.Corridor);
			this.corridorActivateCheck.Visible = (integrationCombo.SelectedItem == InvoiceIntegrationType.Corridor);
			this.collaboratiActivateCheck.Visible = (integrationCombo.SelectedItem == InvoiceIntegrationType.Collaborati);
			this.collaboratiGroup.Visible = (integrationCombo.SelectedItem == InvoiceIntegrationType.Collaborati);
			if(integrationCombo.SelectedItem == InvoiceIntegrationType.Collaborati)
			{
				// The Collaborati group's enabled state is synced here because showing it does not
				// raise CheckedChanged.
				collaboratiGroup.Enabled = collaboratiActivateCheck.Checked;
				selectedIntegration = InvoiceIntegrationType.Collaborati.ValueText;
			}
		}

		/// <summary>
		/// While an integration is activated, the combo is locked so the admin cannot switch
		/// service.
		/// </summary>
		private void corridorActivateCheck_CheckedChanged(object sender, EventArgs e)
		{
			// The two lines always take opposite values. For example, checking the box enables
			// corridorGroup and disables integrationGroup, and unchecking reverses both.
			this.corridorGroup.Enabled =  corridorActivateCheck.Checked;
			this.integrationGroup.Enabled =  !corridorActivateCheck.Checked;
		}

		private void collaboratiActivateCheck_CheckedChanged(object sender, EventArgs e)
		{
			// Mirrors the Corridor handler. Whichever activate check changed last decides whether
			// the combo is locked.
			this.collaboratiGroup.Enabled = collaboratiActivateCheck.Checked;
			this.integrationGroup.Enabled = !collaboratiActivateCheck.Checked;
		}

		/// <summary>
		/// URL, client user and password must all be non-blank and equal to the saved values,
		/// password included. The server test uses what is stored, not what is typed.
		/// </summary>
		private void CollTestURLButton_Click(object sender, EventArgs e)
		{
			// The saved settings are fetched before the blank check, so every click reaches the
			// server.
			CorridorSettings setting=this.GetCollaboratiSettings();
			NullableString activeURL = setting.CollWebsiteURL;
			NullableString actClientUser = setting.ClientUser;
			NullableString actApiKey = setting.ClientPass;
			// Trim is used only for the blank test. The later comparison uses the untrimmed text.
			if (this.collwebsiteURLText.Text.Trim().Length == 0
                || this.collClientUserText.Text.Trim().Length == 0
                || this.collClientPassText.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter the Collaborati settings");
				return;
			}

			// Any one of the three saved values being null, empty or different from its box blocks
			// the test. For example, a password typed but not saved stops it even when the URL and
			// user match.
			if (activeURL.IsNull || activeURL.IsEmpty ||
				activeURL.Value != this.collwebsiteURLText.Text ||
                actClientUser.IsNull || actClientUser.IsEmpty ||
				actClientUser.Value != this.collClientUserText.Text ||
                actApiKey.IsNull || actApiKey.IsEmpty ||
                actApiKey.Value != this.collClientPassText.Text)
			{
				MessageBox.Show(this, "Please save your changes prior to testing the Collaborati connection.");
				return;
			}

			// Send request to test connection
			IDictionary<string, string> parameters =
				new Dictionary<string, string>();
			// The "collaborati_test" value goes to the separate "colltestconnection" command, not
			// to the activation command the Corridor test uses.
			parameters.Add("activate", "collaborati_test");

			XmlTraverser result = ServerLogicExecutor.ExecCommand(
				"com.norlania.servlets.InvoiceServlet",
				"colltestconnection",
				parameters
				);

			string activationResult = result.GetSimpleStringValue("ACTIVATED");
			if ( activationResult.ToUpper().Equals("FAILURE") )
			{
				string errMessage = result.GetSimpleStringValue("ACTIVATIONERROR");
				MessageBox.Show(
					"There was a problem connecting to the Collaborati service.\n"
					+ errMessage,
					"Collaborati Test Connection",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error
					);
				return;
			}
			else if ( activationResult.ToUpper().Equals("SUCCESS") )
			{
				string msg = result.GetSimpleStringValue("ACTIVATIONSUCCESS");
				// Unlike the Corridor success message, this one is shown with a title.
				MessageBox.Show(msg,"Collaborati Test Connection");
			}

		}

		/// <summary>
		/// Holds a ValueText of InvoiceIntegrationType, either "corridorEnabled" or
		/// "collaboratiEnabled", or whatever a caller assigns.
		/// </summary>
		public NullableString SelectedIntegration
		{
			get
			{
				return selectedIntegration;
			}
			set
			{
				selectedIntegration= value;
			}
		}

		/// <summary>
		/// Digits plus control keys such as Backspace. With MaxLength 3 the typed period runs from
		/// 0 to 999 days.
		/// </summary>
		private void CollaboratiConfigPeriodText_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Only allow numbers    
			e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
		}

		/// <summary>
		/// Asks for confirmation first. The company entity ID and federal number go to the server
		/// as p0 and p1. The reply is read from REACTIVATED, not ACTIVATED.
		/// </summary>
		private void keyPairButton_Click(object sender, EventArgs e)
		{
			// Anything but Yes leaves the method with no server call.
			DialogResult res=MessageBox.Show("Only click Yes if you were instructed to do so by Galsator Support.\n\n" +
				"Are you sure you wish to regenerate the encryption key for the client?"
				,"Confirm", 
				MessageBoxButtons.YesNo,
                MessageBoxIcon.Question);

			if(res == DialogResult.Yes) 
			{
				SystemSettingServer server = new SystemSettingServer();
				// Looks up the company the same way configureButton_Click does, but runs no
				// company or federal-number checks before using the result.
				NullableInt32 ourCompanyEntity = ZenvitiaUtil.ToInt32(
					server.Get("OUR COMAPANY NAME"), NullableInt32.Null);

				DataFactory factory = new DataFactory();
				IDictionary<string, string> getParameters = new Dictionary<string, string>();
				getParameters.Add("entity_eid", ourCompanyEntity.ToString());
				DataItem data = factory.GetItem(
					AdminTemplates.GetCompanyTemplate(),
					"genericcompanylist",
					getParameters,
					null,
					false
					);
				Entity companyEntity = (Entity)data;

				// Send request to regenerate key pair
				IDictionary<string, string> parameters = new Dictionary<string, string>();
				parameters.Add("activate", "corridor_keypair");
				parameters.Add("p0", ourCompanyEntity.ToString());
				// The federal number is sent as text through ToString, whatever its value.
				parameters.Add("p1", companyEntity.FederalNumber.ToString());

				XmlTraverser result = ServerLogicExecutor.ExecCommand(
					"com.norlania.servlets.InvoiceServlet",
					"activateeinvoicing",
					parameters                      
				);

				// The reply keys differ from the test commands' keys: the result comes from
				// REACTIVATED and the error from REACTIVATIONERROR.
				string activationResult = result.GetSimpleStringValue("REACTIVATED");
				if ( activationResult.ToUpper().Equals("FAILURE") )
				{
					string errMessage = result.GetSimpleStringValue("REACTIVATIONERROR");
					MessageBox.Show(
						"There was a problem regenerating key pair:\n"
						+ errMessage,
						"Regenerate Key",
						MessageBoxButtons.OK,
						MessageBoxIcon.Error
						);
					return;
				}
				else if ( activationResult.ToUpper().Equals("SUCCESS") )
				{
					// The settings and button states are left unchanged on success; only a message
					// is shown.
					MessageBox.Show(
						"Key pair regenerated successfully!\n\n" +
						"Make sure to reopen Suite Manager and refresh Settings before running the Smart Invoice Web Task again.",
						"Regenerate Key",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information
						);
				}
			}
		}
	}
}
