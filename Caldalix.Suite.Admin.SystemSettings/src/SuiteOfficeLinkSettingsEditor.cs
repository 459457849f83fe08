/*
 * Edits the Office and Outlook add-in settings held in one SuiteOfficeLinkSettings object through
 * a WinForms admin panel. SetData stores the object, and Bind ties each control to one of its
 * properties. Checkbox handlers then enable or disable the dependent panels and reset dependent
 * settings when a parent option is cleared. The load handler fills missing sizes and the sync
 * interval with defaults. The handlers and the load step use the stored object without a null
 * check, so SetData must run before any of them fire.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Caldalix.UI;
using NullableTypes;
using Caldalix;
using System.Text.RegularExpressions;

namespace Caldalix.Suite.Admin.SystemSettings
	{
	public class SuiteOfficeLinkSettingsEditor : AdminEditor
		{
		private SuiteOfficeLinkSettings data;
		private System.ComponentModel.IContainer components;
		private Caldalix.UI.ZenvitiaGroupBox MiscellaneousGroup;
		private Caldalix.UI.ZenvitiaGroupBox zenvitiaGroupBox1;
		private Caldalix.UI.ZenvitiaGroupBox PluginOptions;
		private Caldalix.UI.ZenvitiaCheckBox OutlookPluginEnabled;
		private Caldalix.UI.ZenvitiaCheckBox OfficePluginEnabled;
		private Caldalix.UI.ZenvitiaLabel zenvitiaLabel2;
		private Caldalix.UI.ZenvitiaLabel zenvitiaLabel1;
		private Caldalix.UI.ZenvitiaPanel OutlookPanel;
		private Caldalix.UI.ZenvitiaCheckBox EmailDragAndDropEnabled;
		private Caldalix.UI.ZenvitiaCheckBox ProgressNoteEnabled;
		private Caldalix.UI.ZenvitiaCheckBox MatterSummariesEnabled;
		private Caldalix.UI.ZenvitiaCheckBox InvoiceApprovalEnabled;
		private Caldalix.UI.ZenvitiaLabel WarningLabel;
		private Caldalix.UI.ZenvitiaNumericUpDown DocMaxSize;
		private Caldalix.UI.ZenvitiaNumericUpDown AttachMaxSize;
		private Caldalix.UI.ZenvitiaCheckBox EmailDragAndDropEnabledSec;
		private Caldalix.UI.ZenvitiaGroupBox zenvitiaGroupBox2;
		private Caldalix.UI.ZenvitiaCheckBox CalendarEnabled;
		private Caldalix.UI.ZenvitiaLabel zenvitiaLabel3;
		private Caldalix.UI.ZenvitiaNumericUpDown MaxPastDays;
		private Caldalix.UI.ZenvitiaCheckBox HistoricalDataEnabled;
		private Caldalix.UI.ZenvitiaCheckBox StartupLoadEnabled;
		private Caldalix.UI.ZenvitiaPanel CalendaringPanel;
		private Caldalix.UI.ZenvitiaLabel zenvitiaLabel5;
		private Caldalix.UI.ZenvitiaTextBox SyncIntervalCalendar;
		private Caldalix.UI.ZenvitiaLabel zenvitiaLabel4;
		private Caldalix.UI.ZenvitiaLabel zenvitiaLabel6;
		private Caldalix.UI.ZenvitiaToolTip toolTip;

		public SuiteOfficeLinkSettingsEditor()
			:base()
			{
			InitializeComponent();
			mainCaption = "Office Link Settings";
			}

		/// <summary>
		/// Checkboxes bind through the SafeBind property and numeric inputs through SafeInt32Bind,
		/// matching the bool and int settings they edit; base.Bind runs only after every binding is
		/// added.
		/// </summary>
		protected override void Bind()
			{
			OutlookPluginEnabled.DataBindings.Add( "SafeBind", data, "OutlookPluginEnabled");
			InvoiceApprovalEnabled.DataBindings.Add( "SafeBind", data, "InvoiceApprovalEnabled");
			MatterSummariesEnabled.DataBindings.Add( "SafeBind", data, "MatterSummariesEnabled");
			ProgressNoteEnabled.DataBindings.Add( "SafeBind", data, "ProgressNoteEnabled");
			EmailDragAndDropEnabled.DataBindings.Add( "SafeBind", data, "EmailDragAndDropEnabled");
			EmailDragAndDropEnabledSec.DataBindings.Add("SafeBind", data, "EmailDragAndDropEnabledSec");
			CalendarEnabled.DataBindings.Add("SafeBind", data, "CalendarEnabled");
			OfficePluginEnabled.DataBindings.Add("SafeBind", data, "OfficePluginEnabled");
			AttachMaxSize.DataBindings.Add("SafeInt32Bind", data, "AttachMaxSize");
			DocMaxSize.DataBindings.Add("SafeInt32Bind", data, "DocMaxSize");
			StartupLoadEnabled.DataBindings.Add("SafeBind", data, "StartupLoadEnabled");
			HistoricalDataEnabled.DataBindings.Add("SafeBind", data, "HistoricalDataEnabled");
			MaxPastDays.DataBindings.Add("SafeInt32Bind", data, "MaxPastDays");
			SyncIntervalCalendar.DataBindings.Add("SafeInt32Bind", data, "SyncIntervalCalendar");
			base.Bind();
			}

		protected override void Dispose( bool disposing )
			{
			if( disposing )
				{
				if(components != null)
					{
					components.Dispose();
					}
				}
			base.Dispose( disposing );
			}
			
		/// <summary>
		/// Builds the layout in code. OutlookPanel, CalendaringPanel and MaxPastDays all start
		/// disabled and are turned on only by the checkbox handlers. AttachMaxSize accepts 1–20,
		/// MaxPastDays 1–10 and DocMaxSize at least 1. SyncIntervalCalendar.Tag holds "5", the
		/// default the load handler falls back to.
		/// </summary>
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new Caldalix.UI.ZenvitiaToolTip(this.components);
			this.PluginOptions = new Caldalix.UI.ZenvitiaGroupBox();
			this.OutlookPanel = new Caldalix.UI.ZenvitiaPanel();
			this.EmailDragAndDropEnabledSec = new Caldalix.UI.ZenvitiaCheckBox();
			this.EmailDragAndDropEnabled = new Caldalix.UI.ZenvitiaCheckBox();
			this.ProgressNoteEnabled = new Caldalix.UI.ZenvitiaCheckBox();
			this.MatterSummariesEnabled = new Caldalix.UI.ZenvitiaCheckBox();
			this.InvoiceApprovalEnabled = new Caldalix.UI.ZenvitiaCheckBox();
			this.OutlookPluginEnabled = new Caldalix.UI.ZenvitiaCheckBox();
			this.zenvitiaGroupBox1 = new Caldalix.UI.ZenvitiaGroupBox();
			this.OfficePluginEnabled = new Caldalix.UI.ZenvitiaCheckBox();
			this.MiscellaneousGroup = new Caldalix.UI.ZenvitiaGroupBox();
			this.DocMaxSize = new Caldalix.UI.ZenvitiaNumericUpDown();
			this.AttachMaxSize = new Caldalix.UI.ZenvitiaNumericUpDown();
			this.WarningLabel = new Caldalix.UI.ZenvitiaLabel();
			this.zenvitiaLabel2 = new Caldalix.UI.ZenvitiaLabel();
			this.zenvitiaLabel1 = new Caldalix.UI.ZenvitiaLabel();
			this.CalendarEnabled = new Caldalix.UI.ZenvitiaCheckBox();
			this.zenvitiaGroupBox2 = new Caldalix.UI.ZenvitiaGroupBox();
			this.CalendaringPanel = new Caldalix.UI.ZenvitiaPanel();
			this.zenvitiaLabel6 = new Caldalix.UI.ZenvitiaLabel();
			this.zenvitiaLabel3 = new Caldalix.UI.ZenvitiaLabel();
			this.zenvitiaLabel5 = new Caldalix.UI.ZenvitiaLabel();
			this.StartupLoadEnabled = new Caldalix.UI.ZenvitiaCheckBox();
			this.SyncIntervalCalendar = new Caldalix.UI.ZenvitiaTextBox();
			this.MaxPastDays = new Caldalix.UI.ZenvitiaNumericUpDown();
			this.zenvitiaLabel4 = new Caldalix.UI.ZenvitiaLabel();
			this.HistoricalDataEnabled = new Caldalix.UI.ZenvitiaCheckBox();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.PluginOptions.SuspendLayout();
			this.OutlookPanel.SuspendLayout();
			this.zenvitiaGroupBox1.SuspendLayout();
			this.MiscellaneousGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DocMaxSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AttachMaxSize)).BeginInit();
			this.zenvitiaGroupBox2.SuspendLayout();
			this.CalendaringPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.MaxPastDays)).BeginInit();
			this.SuspendLayout();
			//
			// ButtonPanel
			//
			this.ButtonPanel.Location = new System.Drawing.Point(472, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 477);
			//
			// ClientPanel
			//
			this.ClientPanel.CausesValidation = false;
			this.ClientPanel.Controls.Add(this.zenvitiaGroupBox2);
			this.ClientPanel.Controls.Add(this.MiscellaneousGroup);
			this.ClientPanel.Controls.Add(this.zenvitiaGroupBox1);
			this.ClientPanel.Controls.Add(this.PluginOptions);
			this.ClientPanel.Size = new System.Drawing.Size(472, 445);
			this.ClientPanel.TabIndex = 0;
			//
			// messagePanel
			//
			this.messagePanel.Size = new System.Drawing.Size(472, 32);
			//
			// messageLabel
			//
			this.messageLabel.Size = new System.Drawing.Size(472, 24);
			//
			// ContentPanel
			//
			this.ContentPanel.Size = new System.Drawing.Size(560, 481);
			//
			// NoDataLabel
			//
			this.NoDataLabel.Size = new System.Drawing.Size(560, 40);
			//
			// HeaderPanel
			//
			this.HeaderPanel.Size = new System.Drawing.Size(560, 8);
			//
			// MainPanel
			//
			this.MainPanel.Size = new System.Drawing.Size(560, 569);
			//
			// TopPanel
			//
			this.TopPanel.Size = new System.Drawing.Size(560, 48);
			//
			// HeaderLabel
			//
			this.HeaderLabel.Size = new System.Drawing.Size(552, 16);
			//
			// PluginOptions
			//
			this.PluginOptions.Controls.Add(this.OutlookPanel);
			this.PluginOptions.Controls.Add(this.OutlookPluginEnabled);
			this.PluginOptions.Location = new System.Drawing.Point(0, 0);
			this.PluginOptions.Name = "PluginOptions";
			this.PluginOptions.Size = new System.Drawing.Size(472, 141);
			this.PluginOptions.TabIndex = 0;
			this.PluginOptions.TabStop = false;
			//
			// OutlookPanel
			//
			this.OutlookPanel.Controls.Add(this.EmailDragAndDropEnabledSec);
			this.OutlookPanel.Controls.Add(this.EmailDragAndDropEnabled);
			this.OutlookPanel.Controls.Add(this.ProgressNoteEnabled);
			this.OutlookPanel.Controls.Add(this.MatterSummariesEnabled);
			this.OutlookPanel.Controls.Add(this.InvoiceApprovalEnabled);
			this.OutlookPanel.Enabled = false;
			this.OutlookPanel.Location = new System.Drawing.Point(16, 21);
			this.OutlookPanel.Name = "OutlookPanel";
			this.OutlookPanel.Size = new System.Drawing.Size(352, 116);
			this.OutlookPanel.TabIndex = 1;
			//
			// EmailDragAndDropEnabledSec
			//
			this.EmailDragAndDropEnabledSec.AutoSize = true;
			this.EmailDragAndDropEnabledSec.Location = new System.Drawing.Point(47, 97);
			this.EmailDragAndDropEnabledSec.Name = "EmailDragAndDropEnabledSec";
			this.EmailDragAndDropEnabledSec.Size = new System.Drawing.Size(184, 17);
			this.EmailDragAndDropEnabledSec.TabIndex = 5;
			this.EmailDragAndDropEnabledSec.Text = "Email Drag and Drop (Secretariat)";
			this.EmailDragAndDropEnabledSec.UseVisualStyleBackColor = true;
			//
			// EmailDragAndDropEnabled
			//
			this.EmailDragAndDropEnabled.AutoSize = true;
			this.EmailDragAndDropEnabled.Location = new System.Drawing.Point(47, 73);
			this.EmailDragAndDropEnabled.Name = "EmailDragAndDropEnabled";
			this.EmailDragAndDropEnabled.Size = new System.Drawing.Size(177, 17);
			this.EmailDragAndDropEnabled.TabIndex = 3;
			this.EmailDragAndDropEnabled.Text = "Email Drag and Drop (eCounsel)";
			this.EmailDragAndDropEnabled.UseVisualStyleBackColor = true;
			//
			// ProgressNoteEnabled
			//
			this.ProgressNoteEnabled.AutoSize = true;
			this.ProgressNoteEnabled.Location = new System.Drawing.Point(47, 49);
			this.ProgressNoteEnabled.Name = "ProgressNoteEnabled";
			this.ProgressNoteEnabled.Size = new System.Drawing.Size(175, 17);
			this.ProgressNoteEnabled.TabIndex = 2;
			this.ProgressNoteEnabled.Text = "Progress Notes (eCounsel Only)";
			this.ProgressNoteEnabled.UseVisualStyleBackColor = true;
			//
			// MatterSummariesEnabled
			//
			this.MatterSummariesEnabled.AutoSize = true;
			this.MatterSummariesEnabled.Location = new System.Drawing.Point(47, 25);
			this.MatterSummariesEnabled.Name = "MatterSummariesEnabled";
			this.MatterSummariesEnabled.Size = new System.Drawing.Size(187, 17);
			this.MatterSummariesEnabled.TabIndex = 1;
			this.MatterSummariesEnabled.Text = "Matter Summaries (eCounsel Only)";
			this.MatterSummariesEnabled.UseVisualStyleBackColor = true;
			//
			// InvoiceApprovalEnabled
			//
			this.InvoiceApprovalEnabled.AutoSize = true;
			this.InvoiceApprovalEnabled.Location = new System.Drawing.Point(47, 1);
			this.InvoiceApprovalEnabled.Name = "InvoiceApprovalEnabled";
			this.InvoiceApprovalEnabled.Size = new System.Drawing.Size(183, 17);
			this.InvoiceApprovalEnabled.TabIndex = 0;
			this.InvoiceApprovalEnabled.Text = "Invoice Approval (eCounsel Only)";
			this.InvoiceApprovalEnabled.UseVisualStyleBackColor = true;
			//
			// OutlookPluginEnabled
			//
			this.OutlookPluginEnabled.AutoSize = true;
			this.OutlookPluginEnabled.Location = new System.Drawing.Point(11, 0);
			this.OutlookPluginEnabled.Name = "OutlookPluginEnabled";
			this.OutlookPluginEnabled.Size = new System.Drawing.Size(147, 17);
			this.OutlookPluginEnabled.TabIndex = 0;
			this.OutlookPluginEnabled.Text = "Enable Add-in for Outlook";
			this.OutlookPluginEnabled.UseVisualStyleBackColor = true;
			this.OutlookPluginEnabled.CheckedChanged += new System.EventHandler(this.OutlookPluginEnable_CheckedChanged);
			//
			// zenvitiaGroupBox1
			//
			this.zenvitiaGroupBox1.Controls.Add(this.OfficePluginEnabled);
			this.zenvitiaGroupBox1.Location = new System.Drawing.Point(7, 287);
			this.zenvitiaGroupBox1.Name = "zenvitiaGroupBox1";
			this.zenvitiaGroupBox1.Size = new System.Drawing.Size(472, 22);
			this.zenvitiaGroupBox1.TabIndex = 1;
			this.zenvitiaGroupBox1.TabStop = false;
			//
			// OfficePluginEnabled
			//
			this.OfficePluginEnabled.AutoSize = true;
			this.OfficePluginEnabled.Location = new System.Drawing.Point(11, -1);
			this.OfficePluginEnabled.Name = "OfficePluginEnabled";
			this.OfficePluginEnabled.Size = new System.Drawing.Size(138, 17);
			this.OfficePluginEnabled.TabIndex = 0;
			this.OfficePluginEnabled.Text = "Enable Add-in for Office";
			this.OfficePluginEnabled.UseVisualStyleBackColor = true;
			//
			// MiscellaneousGroup
			//
			this.MiscellaneousGroup.Controls.Add(this.DocMaxSize);
			this.MiscellaneousGroup.Controls.Add(this.AttachMaxSize);
			this.MiscellaneousGroup.Controls.Add(this.WarningLabel);
			this.MiscellaneousGroup.Controls.Add(this.zenvitiaLabel2);
			this.MiscellaneousGroup.Controls.Add(this.zenvitiaLabel1);
			this.MiscellaneousGroup.Location = new System.Drawing.Point(0, 309);
			this.MiscellaneousGroup.Name = "MiscellaneousGroup";
			this.MiscellaneousGroup.Size = new System.Drawing.Size(469, 103);
			this.MiscellaneousGroup.TabIndex = 2;
			this.MiscellaneousGroup.TabStop = false;
			this.MiscellaneousGroup.Text = "Miscellaneous Settings";
			//
			// DocMaxSize
			//
			this.DocMaxSize.Location = new System.Drawing.Point(233, 51);
			this.DocMaxSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.DocMaxSize.Name = "DocMaxSize";
			this.DocMaxSize.Size = new System.Drawing.Size(51, 20);
			this.DocMaxSize.TabIndex = 9;
			this.DocMaxSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			//
			// AttachMaxSize
			//
			this.AttachMaxSize.Location = new System.Drawing.Point(233, 20);
			this.AttachMaxSize.Maximum = new decimal(new int[] {
            20,
            0,
            0,
            0});
			this.AttachMaxSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.AttachMaxSize.Name = "AttachMaxSize";
			this.AttachMaxSize.Size = new System.Drawing.Size(51, 20);
			this.AttachMaxSize.TabIndex = 8;
			this.AttachMaxSize.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			//
			// WarningLabel
			//
			this.WarningLabel.AutoSize = true;
			this.WarningLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.WarningLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.WarningLabel.Location = new System.Drawing.Point(53, 79);
			this.WarningLabel.Name = "WarningLabel";
			this.WarningLabel.Size = new System.Drawing.Size(306, 13);
			this.WarningLabel.TabIndex = 7;
			this.WarningLabel.Text = "(Value should be less than or equal to Suite file size upload limit)";
			this.WarningLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			//
			// zenvitiaLabel2
			//
			this.zenvitiaLabel2.AutoSize = true;
			this.zenvitiaLabel2.Location = new System.Drawing.Point(57, 53);
			this.zenvitiaLabel2.Name = "zenvitiaLabel2";
			this.zenvitiaLabel2.Size = new System.Drawing.Size(160, 13);
			this.zenvitiaLabel2.TabIndex = 3;
			this.zenvitiaLabel2.Text = "Document upload size limit (MB):";
			//
			// zenvitiaLabel1
			//
			this.zenvitiaLabel1.AutoSize = true;
			this.zenvitiaLabel1.Location = new System.Drawing.Point(57, 22);
			this.zenvitiaLabel1.Name = "zenvitiaLabel1";
			this.zenvitiaLabel1.Size = new System.Drawing.Size(153, 13);
			this.zenvitiaLabel1.TabIndex = 2;
			this.zenvitiaLabel1.Text = "Attachment size warning (MB): ";
			//
			// CalendarEnabled
			//
			this.CalendarEnabled.AutoSize = true;
			this.CalendarEnabled.Location = new System.Drawing.Point(12, 0);
			this.CalendarEnabled.Name = "CalendarEnabled";
			this.CalendarEnabled.Size = new System.Drawing.Size(210, 17);
			this.CalendarEnabled.TabIndex = 4;
			this.CalendarEnabled.Text = "Calendaring (eCounsel and Secretariat)";
			this.CalendarEnabled.UseVisualStyleBackColor = true;
			this.CalendarEnabled.CheckedChanged += new System.EventHandler(this.CalendarEnabled_CheckedChanged);
			//
			// zenvitiaGroupBox2
			//
			this.zenvitiaGroupBox2.Controls.Add(this.CalendaringPanel);
			this.zenvitiaGroupBox2.Controls.Add(this.CalendarEnabled);
			this.zenvitiaGroupBox2.Location = new System.Drawing.Point(0, 142);
			this.zenvitiaGroupBox2.Name = "zenvitiaGroupBox2";
			this.zenvitiaGroupBox2.Size = new System.Drawing.Size(472, 144);
			this.zenvitiaGroupBox2.TabIndex = 3;
			this.zenvitiaGroupBox2.TabStop = false;
			//
			// CalendaringPanel
			//
			this.CalendaringPanel.Controls.Add(this.zenvitiaLabel6);
			this.CalendaringPanel.Controls.Add(this.zenvitiaLabel3);
			this.CalendaringPanel.Controls.Add(this.zenvitiaLabel5);
			this.CalendaringPanel.Controls.Add(this.StartupLoadEnabled);
			this.CalendaringPanel.Controls.Add(this.SyncIntervalCalendar);
			this.CalendaringPanel.Controls.Add(this.MaxPastDays);
			this.CalendaringPanel.Controls.Add(this.zenvitiaLabel4);
			this.CalendaringPanel.Controls.Add(this.HistoricalDataEnabled);
			this.CalendaringPanel.Enabled = false;
			this.CalendaringPanel.Location = new System.Drawing.Point(59, 21);
			this.CalendaringPanel.Name = "CalendaringPanel";
			this.CalendaringPanel.Size = new System.Drawing.Size(388, 111);
			this.CalendaringPanel.TabIndex = 6;
			//
			// zenvitiaLabel6
			//
			this.zenvitiaLabel6.AutoSize = true;
			this.zenvitiaLabel6.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
			this.zenvitiaLabel6.Location = new System.Drawing.Point(1, 92);
			this.zenvitiaLabel6.Name = "zenvitiaLabel6";
			this.zenvitiaLabel6.Size = new System.Drawing.Size(248, 13);
			this.zenvitiaLabel6.TabIndex = 7;
			this.zenvitiaLabel6.Text = "(Interval time values should be between 5 and 100)";
			//
			// zenvitiaLabel3
			//
			this.zenvitiaLabel3.AutoSize = true;
			this.zenvitiaLabel3.Location = new System.Drawing.Point(20, 49);
			this.zenvitiaLabel3.Name = "zenvitiaLabel3";
			this.zenvitiaLabel3.Size = new System.Drawing.Size(156, 13);
			this.zenvitiaLabel3.TabIndex = 10;
			this.zenvitiaLabel3.Text = "Days in past to retrieve events: ";
			//
			// zenvitiaLabel5
			//
			this.zenvitiaLabel5.AutoSize = true;
			this.zenvitiaLabel5.Location = new System.Drawing.Point(286, 75);
			this.zenvitiaLabel5.Name = "zenvitiaLabel5";
			this.zenvitiaLabel5.Size = new System.Drawing.Size(43, 13);
			this.zenvitiaLabel5.TabIndex = 6;
			this.zenvitiaLabel5.Text = "minutes";
			//
			// StartupLoadEnabled
			//
			this.StartupLoadEnabled.AutoSize = true;
			this.StartupLoadEnabled.Location = new System.Drawing.Point(4, 4);
			this.StartupLoadEnabled.Name = "StartupLoadEnabled";
			this.StartupLoadEnabled.Size = new System.Drawing.Size(220, 17);
			this.StartupLoadEnabled.TabIndex = 6;
			this.StartupLoadEnabled.Text = "Load Appointments and Tasks on startup";
			this.StartupLoadEnabled.UseVisualStyleBackColor = true;
			//
			// SyncIntervalCalendar
			//
			this.SyncIntervalCalendar.Location = new System.Drawing.Point(227, 72);
			this.SyncIntervalCalendar.Name = "SyncIntervalCalendar";
			this.SyncIntervalCalendar.Size = new System.Drawing.Size(49, 20);
			this.SyncIntervalCalendar.TabIndex = 5;
			this.SyncIntervalCalendar.Tag = "5";
			this.SyncIntervalCalendar.TextChanged += new System.EventHandler(this.SyncIntervalCalendar_TextChanged);
			//
			// MaxPastDays
			//
			this.MaxPastDays.Enabled = false;
			this.MaxPastDays.Location = new System.Drawing.Point(191, 45);
			this.MaxPastDays.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.MaxPastDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.MaxPastDays.Name = "MaxPastDays";
			this.MaxPastDays.Size = new System.Drawing.Size(51, 20);
			this.MaxPastDays.TabIndex = 9;
			this.MaxPastDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			//
			// zenvitiaLabel4
			//
			this.zenvitiaLabel4.AutoSize = true;
			this.zenvitiaLabel4.Location = new System.Drawing.Point(1, 75);
			this.zenvitiaLabel4.Name = "zenvitiaLabel4";
			this.zenvitiaLabel4.Size = new System.Drawing.Size(211, 13);
			this.zenvitiaLabel4.TabIndex = 4;
			this.zenvitiaLabel4.Text = "Background sync interval time for calendar:";
			this.zenvitiaLabel4.Click += new System.EventHandler(this.zenvitiaLabel4_Click);
			//
			// HistoricalDataEnabled
			//
			this.HistoricalDataEnabled.AutoSize = true;
			this.HistoricalDataEnabled.Location = new System.Drawing.Point(4, 24);
			this.HistoricalDataEnabled.Name = "HistoricalDataEnabled";
			this.HistoricalDataEnabled.Size = new System.Drawing.Size(225, 17);
			this.HistoricalDataEnabled.TabIndex = 7;
			this.HistoricalDataEnabled.Text = "Enable Historical Appointments and Tasks";
			this.HistoricalDataEnabled.UseVisualStyleBackColor = true;
			this.HistoricalDataEnabled.CheckedChanged += new System.EventHandler(this.HistoricalDataEnable_CheckedChanged);
			//
			// SuiteOfficeLinkSettingsEditor
			//
			this.Name = "SuiteOfficeLinkSettingsEditor";
			this.Size = new System.Drawing.Size(560, 577);
			this.Load += new System.EventHandler(this.SuiteOfficeLinkSettingsEditor_Load);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.PluginOptions.ResumeLayout(false);
			this.PluginOptions.PerformLayout();
			this.OutlookPanel.ResumeLayout(false);
			this.OutlookPanel.PerformLayout();
			this.zenvitiaGroupBox1.ResumeLayout(false);
			this.zenvitiaGroupBox1.PerformLayout();
			this.MiscellaneousGroup.ResumeLayout(false);
			this.MiscellaneousGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DocMaxSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AttachMaxSize)).EndInit();
			this.zenvitiaGroupBox2.ResumeLayout(false);
			this.zenvitiaGroupBox2.PerformLayout();
			this.CalendaringPanel.ResumeLayout(false);
			this.CalendaringPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.MaxPastDays)).EndInit();
			this.ResumeLayout(false);
			}		
		protected override void SetData(object data)
			{
			// The cast throws InvalidCastException if the object is of any other type.
			this.data = (SuiteOfficeLinkSettings)data;
			base.SetData(data);
			}

		private void OutlookPluginEnable_CheckedChanged(object sender, EventArgs e)
			{
			// Clearing the Outlook add-in also turns off all five Outlook sub-options in the data,
			// so the disabled panel cannot leave any of them switched on.
			if(!OutlookPluginEnabled.Checked)
				{
				data.MatterSummariesEnabled	= false;
				data.InvoiceApprovalEnabled = false;
				data.ProgressNoteEnabled = false;				
				data.EmailDragAndDropEnabled = false;
				data.EmailDragAndDropEnabledSec = false;

				}
			OutlookPanel.Enabled = OutlookPluginEnabled.Checked;
			}

		private void CalendarEnabled_CheckedChanged(object sender, EventArgs e)
			{
			CalendaringPanel.Enabled = CalendarEnabled.Checked;
			// Turning calendaring off clears both calendar options and resets the days value to 1,
			// the lowest value MaxPastDays allows.
			if (!CalendarEnabled.Checked)
				{
				data.StartupLoadEnabled = false;
				data.HistoricalDataEnabled = false;

				data.MaxPastDays = 1;
				}
			// This line runs whatever the calendar state, so the days box always ends up disabled
			// here; only HistoricalDataEnable_CheckedChanged turns it back on.
			MaxPastDays.Enabled = false;
			}

		private void HistoricalDataEnable_CheckedChanged(object sender, EventArgs e)
			{
			if (!HistoricalDataEnabled.Checked)
				{
				data.MaxPastDays	= 1;

				MaxPastDays.Value = 1;
				}
			else
				{
				// A stored value outside the control's 1–10 range makes the Value assignment throw
				// ArgumentOutOfRangeException.
				if(!data.MaxPastDays.IsNull)
					{
					this.MaxPastDays.Value = (int)data.MaxPastDays;
					}
				else
					{
					this.MaxPastDays.Value = 1;
					data.MaxPastDays = 1;
					}
				}
			MaxPastDays.Enabled = HistoricalDataEnabled.Checked;
			}

		private void SuiteOfficeLinkSettingsEditor_Load(object sender, EventArgs e)
			{
			// Missing sizes become 1, which is the minimum of both numeric boxes.
			if(data.AttachMaxSize.IsNull)
				{
				data.AttachMaxSize = 1;
				}

			if(data.DocMaxSize.IsNull)
				{
				data.DocMaxSize = 1;
				}
			// If the box is empty, the Tag value is parsed: "5" sets the data to 5.
			if (string.IsNullOrEmpty(SyncIntervalCalendar.Text))
				{
				data.SyncIntervalCalendar = int.Parse(SyncIntervalCalendar.Tag as string);
				}
			}

		private void zenvitiaLabel4_Click(object sender, EventArgs e)
			{

			}

		private void SyncIntervalCalendar_TextChanged(object sender, EventArgs e)
			{
			// Any character outside 0–9 matches. The last character is then removed, for example
			// "12a" becomes "12". Changing Text raises this handler again, so the check repeats
			// while a non-digit remains.
			if(Regex.IsMatch(SyncIntervalCalendar.Text,"[^0-9]"))
				{
				ZenvitiaMessageBox.ShowDialog("Please enter only numbers.");
				SyncIntervalCalendar.Text = SyncIntervalCalendar.Text.Remove(SyncIntervalCalendar.Text.Length - 1);
				}
			}
		}
	}
