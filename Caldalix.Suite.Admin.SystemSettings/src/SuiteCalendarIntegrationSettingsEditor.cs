/*
 * Provides an admin editor for the calendar integration settings, built on AdminEditor. The base
 * class hands in a SuiteCalendarIntegrationSettings object through SetData, and Bind then wires
 * the text boxes, combos and check box to its properties. Picking a type in typeCombo shows either
 * the exchangeServerTable field group, the dominoServerTable field group, or neither, along with
 * the shared URL, Test button and check box. Each password box is paired with a confirmation box,
 * and the pair is kept in step through TextChanged and Validated handlers and the errorProvider.
 * validateData runs the required-field checks for both the base class's InternalValidateData and
 * the Test button.
 */
namespace Caldalix.Suite.Admin.SystemSettings
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
    using Caldalix.UI;
    using Caldalix.Suite.Admin;
    using System.Collections.Generic;


	public class SuiteCalendarIntegrationSettingsEditor : AdminEditor
	{
        /// <summary>
        /// The settings object being edited; it is assigned by SetData and read by Bind and
        /// validateData, so it must be set before either of them runs.
        /// </summary>
        private SuiteCalendarIntegrationSettings data;

        /// <summary>
        /// Owns the tooltips created in InitializeComponent and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ZenvitiaComboBox typeCombo;
        private ZenvitiaFieldLabel calendarLinkUrlLabel;
        private ZenvitiaTextBox calendarLinkUrlText;
        private ZenvitiaToolTip calendarLinkUrlToolTip;
        /// <summary>
        /// Exchange field group; it shares the same Fill-docked panel with dominoServerTable, and
        /// typeCombo_SelectedIndexChanged keeps at most one of the two visible.
        /// </summary>
        private ZenvitiaTableLayoutPanel exchangeServerTable;
        private ZenvitiaFieldLabel exchangeServerUrlLabel;
        private ZenvitiaTextBox exchangeServerUrlText;
        private ZenvitiaToolTip exchangeServerUrlToolTip;
        private ZenvitiaFieldLabel exchangeServerAutodiscoverUrlDomainLabel;
        private ZenvitiaTextBox exchangeServerAutodiscoverUrlDomainText;
        private ZenvitiaToolTip exchangeServerAutodiscoverUrlDomainToolTip;
        private ZenvitiaFieldLabel exchangeServerUserLabel;
        private ZenvitiaTextBox exchangeServerUserText;
        private ZenvitiaFieldLabel exchangeServerPasswordLabel;
        private ZenvitiaTextBox exchangeServerPasswordText;
        private ZenvitiaFieldLabel exchangeServerPasswordConfirmationLabel;
        private ZenvitiaTextBox exchangeServerPasswordConfirmationText;
        private ZenvitiaFieldLabel exchangeServerMatterCategoryLabel;
        private ZenvitiaComboBox exchangeServerMatterCategoryCombo;
        private ZenvitiaFieldLabel exchangeServerEntityCategoryLabel;
        private ZenvitiaComboBox exchangeServerEntityCategoryCombo;
        private ZenvitiaTableLayoutPanel dominoServerTable;
        private ZenvitiaFieldLabel dominoServerUrlLabel;
        private ZenvitiaTextBox dominoServerUrlText;
        private ZenvitiaToolTip dominoServerUrlToolTip;
        private ZenvitiaFieldLabel dominoServerUserLabel;
        private ZenvitiaTextBox dominoServerUserText;
        private ZenvitiaFieldLabel dominoServerPasswordLabel;
        private ZenvitiaTextBox dominoServerPasswordText;
        private ZenvitiaFieldLabel dominoServerPasswordConfirmationLabel;
        private ZenvitiaTextBox dominoServerPasswordConfirmationText;
        private ZenvitiaFieldLabel dominoServerMailFileLabel;
        private ZenvitiaTextBox dominoServerMailFileText;
        private ZenvitiaToolTip dominoServerMailFileToolTip;
        private ZenvitiaFieldLabel dominoServerMatterCategoryLabel;
        private ZenvitiaComboBox dominoServerMatterCategoryCombo;
        private ZenvitiaFieldLabel dominoServerEntityCategoryLabel;
        private ZenvitiaComboBox dominoServerEntityCategoryCombo;
        /// <summary>
        /// Hidden at design time and shown only when one of the two calendar-link types is
        /// selected.
        /// </summary>
        private System.Windows.Forms.Button testCalendarLinkConnectionButton;
        /// <summary>
        /// Shows the password-mismatch icon beside a confirmation box; the
        /// ...ConfirmationErrorVisible properties set and clear it.
        /// </summary>
        private ZenvitiaErrorProvider errorProvider;
        private ZenvitiaCheckBox legalsphereCalendarUIEnabledCheckBox;
        private ZenvitiaGroupBox legalsphereCalendarUIGroup;
        private ZenvitiaFieldLabel legalsphereServerURLLabel;
        private ZenvitiaTextBox legalsphereServerURLText;
        private ZenvitiaTableLayoutPanel clientTable;
        private ZenvitiaFieldLabel typeLabel;
        private ZenvitiaPanel panel;
        private ZenvitiaPanel legalsphereCalendarUIPanel;
        private ZenvitiaTableLayoutPanel legalsphereCalendarUITable;

        #region methods

        /// <summary>
        /// The caption is set after InitializeComponent, so any value the designer code might have
        /// left is replaced.
        /// </summary>
        public SuiteCalendarIntegrationSettingsEditor()
		{
			InitializeComponent();

            this.mainCaption = "Calendar Integration";
        }

        /// <summary>
        /// Each combo gets DisplayMember, ValueMember and DataSource before its SelectedValue
        /// binding is added, so the bound value can be matched against the ValueText of a list
        /// item.
        /// </summary>
        protected override void Bind()
        {
            this.typeCombo.DisplayMember = "DisplayText";
            this.typeCombo.ValueMember = "ValueText";
            this.typeCombo.DataSource = CalendarIntegrationType.GetAll();
            this.typeCombo.DataBindings.Add("SelectedValue", data, "CalendarIntegrationType");

            this.calendarLinkUrlText.DataBindings.Add("SafeStringBind", data, "CalendarLinkUrl");

            this.exchangeServerUrlText.DataBindings.Add("SafeStringBind", data, "CalendarLinkExchangeServerUrl");
            this.exchangeServerAutodiscoverUrlDomainText.DataBindings.Add("SafeStringBind", data, "CalendarLinkExchangeServerAutodiscoverUrlDomain");
            this.exchangeServerUserText.DataBindings.Add("SafeStringBind", data, "CalendarLinkExchangeServerUser");
            this.exchangeServerPasswordText.DataBindings.Add("SafeStringBind", data, "CalendarLinkExchangeServerPassword");
            // This copy runs after the password binding, so the confirmation box starts out equal
            // to the loaded password and ExchangeServerPasswordConfirmed is true until the user
            // edits the password.
            this.exchangeServerPasswordConfirmationText.Text = this.exchangeServerPasswordText.Text;

            this.exchangeServerMatterCategoryCombo.DisplayMember = "DisplayText";
            this.exchangeServerMatterCategoryCombo.ValueMember = "ValueText";
            // MatterCategory.GetAll and EntityCategory.GetAll build a new array on each call, so
            // the Exchange and Domino combos get separate lists that hold the same item instances.
            this.exchangeServerMatterCategoryCombo.DataSource = MatterCategory.GetAll();
            this.exchangeServerEntityCategoryCombo.DisplayMember = "DisplayText";
            this.exchangeServerEntityCategoryCombo.ValueMember = "ValueText";
            this.exchangeServerEntityCategoryCombo.DataSource = EntityCategory.GetAll();

            this.exchangeServerMatterCategoryCombo.DataBindings.Add("SelectedValue", data, "CalendarLinkExchangeServerMatterCategory");
            this.exchangeServerEntityCategoryCombo.DataBindings.Add("SelectedValue", data, "CalendarLinkExchangeServerEntityCategory");

            this.dominoServerUrlText.DataBindings.Add("SafeStringBind", data, "CalendarLinkDominoServerUrl");
            this.dominoServerUserText.DataBindings.Add("SafeStringBind", data, "CalendarLinkDominoServerUser");
            this.dominoServerPasswordText.DataBindings.Add("SafeStringBind", data, "CalendarLinkDominoServerPassword");
            // Same reason as for the Exchange pair: the confirmation box is seeded from the loaded
            // password so the two boxes match from the start.
            this.dominoServerPasswordConfirmationText.Text = this.dominoServerPasswordText.Text;
            this.dominoServerMailFileText.DataBindings.Add("SafeStringBind", data, "CalendarLinkDominoServerMailFile");

            this.dominoServerMatterCategoryCombo.DisplayMember = "DisplayText";
            this.dominoServerMatterCategoryCombo.ValueMember = "ValueText";
            this.dominoServerMatterCategoryCombo.DataSource = MatterCategory.GetAll();
            this.dominoServerEntityCategoryCombo.DisplayMember = "DisplayText";
            this.dominoServerEntityCategoryCombo.ValueMember = "ValueText";
            this.dominoServerEntityCategoryCombo.DataSource = EntityCategory.GetAll();

            this.dominoServerMatterCategoryCombo.DataBindings.Add("SelectedValue", data, "CalendarLinkDominoServerMatterCategory");
            this.dominoServerEntityCategoryCombo.DataBindings.Add("SelectedValue", data, "CalendarLinkDominoServerEntityCategory");

            // The check box uses the SafeBind property, while every text box uses SafeStringBind.
            this.legalsphereCalendarUIEnabledCheckBox.DataBindings.Add("SafeBind", data, "LegalsphereCalendarUIEnabled");
            this.legalsphereServerURLText.DataBindings.Add("SafeStringBind", data, "LegalsphereServerURL");

            // The base Bind runs only after all of this editor's bindings are in place.
            base.Bind();
        }

        /// <summary>
        /// Disposes the components container, and with it the tooltips, only on an explicit
        /// dispose, and then defers to the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds and lays out the controls and hooks up the handlers for type selection, password
        /// edits, confirmation validation, the check box and the Test button. The calendar link URL
        /// box, the Test button, the check box and its group all start hidden, and the server URL
        /// label and box start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.typeLabel = new ZenvitiaFieldLabel();
            this.typeCombo = new ZenvitiaComboBox();
            this.clientTable = new ZenvitiaTableLayoutPanel();
            this.calendarLinkUrlLabel = new ZenvitiaFieldLabel();
            this.calendarLinkUrlText = new ZenvitiaTextBox();
            this.panel = new ZenvitiaPanel();
            this.exchangeServerTable = new ZenvitiaTableLayoutPanel();
            this.exchangeServerUrlLabel = new ZenvitiaFieldLabel();
            this.exchangeServerUrlText = new ZenvitiaTextBox();
            this.exchangeServerAutodiscoverUrlDomainLabel = new ZenvitiaFieldLabel();
            this.exchangeServerAutodiscoverUrlDomainText = new ZenvitiaTextBox();
            this.exchangeServerUserLabel = new ZenvitiaFieldLabel();
            this.exchangeServerUserText = new ZenvitiaTextBox();
            this.exchangeServerPasswordLabel = new ZenvitiaFieldLabel();
            this.exchangeServerPasswordText = new ZenvitiaTextBox();
            this.exchangeServerPasswordConfirmationLabel = new ZenvitiaFieldLabel();
            this.exchangeServerPasswordConfirmationText = new ZenvitiaTextBox();
            this.exchangeServerMatterCategoryLabel = new ZenvitiaFieldLabel();
            this.exchangeServerMatterCategoryCombo = new ZenvitiaComboBox();
            this.exchangeServerEntityCategoryLabel = new ZenvitiaFieldLabel();
            this.exchangeServerEntityCategoryCombo = new ZenvitiaComboBox();
            this.dominoServerTable = new ZenvitiaTableLayoutPanel();
            this.dominoServerUrlLabel = new ZenvitiaFieldLabel();
            this.dominoServerUrlText = new ZenvitiaTextBox();
            this.dominoServerUserLabel = new ZenvitiaFieldLabel();
            this.dominoServerUserText = new ZenvitiaTextBox();
            this.dominoServerPasswordLabel = new ZenvitiaFieldLabel();
            this.dominoServerPasswordText = new ZenvitiaTextBox();
            this.dominoServerPasswordConfirmationLabel = new ZenvitiaFieldLabel();
            this.dominoServerPasswordConfirmationText = new ZenvitiaTextBox();
            this.dominoServerMailFileLabel = new ZenvitiaFieldLabel();
            this.dominoServerMailFileText = new ZenvitiaTextBox();
            this.dominoServerMatterCategoryLabel = new ZenvitiaFieldLabel();
            this.dominoServerMatterCategoryCombo = new ZenvitiaComboBox();
            this.dominoServerEntityCategoryLabel = new ZenvitiaFieldLabel();
            this.dominoServerEntityCategoryCombo = new ZenvitiaComboBox();
            this.legalsphereCalendarUIPanel = new ZenvitiaPanel();
            this.legalsphereCalendarUIEnabledCheckBox = new ZenvitiaCheckBox();
            this.legalsphereCalendarUIGroup = new ZenvitiaGroupBox();
            this.legalsphereCalendarUITable = new ZenvitiaTableLayoutPanel();
            this.legalsphereServerURLLabel = new ZenvitiaFieldLabel();
            this.legalsphereServerURLText = new ZenvitiaTextBox();
            this.calendarLinkUrlToolTip = new ZenvitiaToolTip(this.components);
            this.exchangeServerUrlToolTip = new ZenvitiaToolTip(this.components);
            this.exchangeServerAutodiscoverUrlDomainToolTip = new ZenvitiaToolTip(this.components);
            this.dominoServerUrlToolTip = new ZenvitiaToolTip(this.components);
            this.dominoServerMailFileToolTip = new ZenvitiaToolTip(this.components);
            this.testCalendarLinkConnectionButton = new System.Windows.Forms.Button();
            this.errorProvider = new ZenvitiaErrorProvider();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.clientTable.SuspendLayout();
            this.panel.SuspendLayout();
            this.exchangeServerTable.SuspendLayout();
            this.dominoServerTable.SuspendLayout();
            this.legalsphereCalendarUIPanel.SuspendLayout();
            this.legalsphereCalendarUIGroup.SuspendLayout();
            this.legalsphereCalendarUITable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.testCalendarLinkConnectionButton);
            this.ButtonPanel.Location = new System.Drawing.Point(368, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 260);
            this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.testCalendarLinkConnectionButton, 0);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.clientTable);
            this.ClientPanel.Size = new System.Drawing.Size(368, 228);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(368, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(368, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(456, 264);
            // 
            // typeLabel
            // 
            this.typeLabel.AssociatedControl = this.typeCombo;
            this.typeLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.typeLabel.Location = new System.Drawing.Point(0, 0);
            this.typeLabel.Name = "typeLabel";
            this.typeLabel.Size = new System.Drawing.Size(139, 36);
            this.typeLabel.TabIndex = 0;
            this.typeLabel.Text = "Calendar integration &type:";
            // 
            // typeCombo
            // 
            this.typeCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.typeCombo.Location = new System.Drawing.Point(157, 6);
            this.typeCombo.Name = "typeCombo";
            this.typeCombo.Size = new System.Drawing.Size(565, 21);
            this.typeCombo.TabIndex = 1;
            this.typeCombo.SelectedIndexChanged += new System.EventHandler(this.typeCombo_SelectedIndexChanged);
            // 
            // clientTable
            // 
            this.clientTable.ColumnCount = 2;
            this.clientTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.clientTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.clientTable.Controls.Add(this.typeLabel, 0, 0);
            this.clientTable.Controls.Add(this.typeCombo, 1, 0);
            this.clientTable.Controls.Add(this.calendarLinkUrlLabel, 0, 1);
            this.clientTable.Controls.Add(this.calendarLinkUrlText, 1, 1);
            this.clientTable.Controls.Add(this.panel, 0, 3);
            this.clientTable.Controls.Add(this.legalsphereCalendarUIPanel, 0, 2);
            this.clientTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clientTable.Location = new System.Drawing.Point(0, 0);
            this.clientTable.Name = "clientTable";
            this.clientTable.RowCount = 5;
            this.clientTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.clientTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.clientTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.clientTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.clientTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.clientTable.Size = new System.Drawing.Size(368, 228);
            this.clientTable.TabIndex = 0;
            // 
            // calendarLinkUrlLabel
            // 
            this.calendarLinkUrlLabel.AssociatedControl = this.calendarLinkUrlText;
            this.calendarLinkUrlLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.calendarLinkUrlLabel.Location = new System.Drawing.Point(4, 41);
            this.calendarLinkUrlLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.calendarLinkUrlLabel.Name = "calendarLinkUrlLabel";
            this.calendarLinkUrlLabel.Size = new System.Drawing.Size(145, 25);
            this.calendarLinkUrlLabel.TabIndex = 15;
            this.calendarLinkUrlLabel.Text = "Calendar Link URL:";
            this.calendarLinkUrlLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // calendarLinkUrlText
            // 
            this.calendarLinkUrlText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.calendarLinkUrlText.Location = new System.Drawing.Point(157, 41);
            this.calendarLinkUrlText.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
            this.calendarLinkUrlText.Name = "calendarLinkUrlText";
            this.calendarLinkUrlText.Size = new System.Drawing.Size(565, 20);
            this.calendarLinkUrlText.TabIndex = 15;
            this.calendarLinkUrlToolTip.SetToolTip(this.calendarLinkUrlText, "Example: http://Host:port/BCL");
            this.calendarLinkUrlText.Visible = false;
            // 
            // panel
            // 
            this.panel.AutoSize = true;
            this.panel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.clientTable.SetColumnSpan(this.panel, 2);
            this.panel.Controls.Add(this.exchangeServerTable);
            this.panel.Controls.Add(this.dominoServerTable);
            this.panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel.Location = new System.Drawing.Point(0, 171);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(722, 496);
            this.panel.TabIndex = 9;
            // 
            // exchangeServerTable
            // 
            this.exchangeServerTable.AutoSize = true;
            this.exchangeServerTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.exchangeServerTable.ColumnCount = 2;
            this.exchangeServerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.exchangeServerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.exchangeServerTable.Controls.Add(this.exchangeServerUrlLabel, 0, 0);
            this.exchangeServerTable.Controls.Add(this.exchangeServerUrlText, 1, 0);
            this.exchangeServerTable.Controls.Add(this.exchangeServerAutodiscoverUrlDomainLabel, 0, 1);
            this.exchangeServerTable.Controls.Add(this.exchangeServerAutodiscoverUrlDomainText, 1, 1);
            this.exchangeServerTable.Controls.Add(this.exchangeServerUserLabel, 0, 2);
            this.exchangeServerTable.Controls.Add(this.exchangeServerUserText, 1, 2);
            this.exchangeServerTable.Controls.Add(this.exchangeServerPasswordLabel, 0, 3);
            this.exchangeServerTable.Controls.Add(this.exchangeServerPasswordText, 1, 3);
            this.exchangeServerTable.Controls.Add(this.exchangeServerPasswordConfirmationLabel, 0, 4);
            this.exchangeServerTable.Controls.Add(this.exchangeServerPasswordConfirmationText, 1, 4);
            this.exchangeServerTable.Controls.Add(this.exchangeServerMatterCategoryLabel, 0, 5);
            this.exchangeServerTable.Controls.Add(this.exchangeServerMatterCategoryCombo, 1, 5);
            this.exchangeServerTable.Controls.Add(this.exchangeServerEntityCategoryLabel, 0, 6);
            this.exchangeServerTable.Controls.Add(this.exchangeServerEntityCategoryCombo, 1, 6);
            this.exchangeServerTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exchangeServerTable.Location = new System.Drawing.Point(0, 0);
            this.exchangeServerTable.Name = "exchangeServerTable";
            this.exchangeServerTable.RowCount = 7;
            this.exchangeServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.exchangeServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.exchangeServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.exchangeServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.exchangeServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.exchangeServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.exchangeServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.exchangeServerTable.Size = new System.Drawing.Size(722, 496);
            this.exchangeServerTable.TabIndex = 53;
            // 
            // exchangeServerUrlLabel
            // 
            this.exchangeServerUrlLabel.AssociatedControl = this.exchangeServerUrlText;
            this.exchangeServerUrlLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.exchangeServerUrlLabel.Location = new System.Drawing.Point(4, 5);
            this.exchangeServerUrlLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerUrlLabel.Name = "exchangeServerUrlLabel";
            this.exchangeServerUrlLabel.Size = new System.Drawing.Size(145, 25);
            this.exchangeServerUrlLabel.TabIndex = 57;
            this.exchangeServerUrlLabel.Text = "Exchange Server URL:";
            this.exchangeServerUrlLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // exchangeServerUrlText
            // 
            this.exchangeServerUrlText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exchangeServerUrlText.Location = new System.Drawing.Point(157, 5);
            this.exchangeServerUrlText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerUrlText.Name = "exchangeServerUrlText";
            this.exchangeServerUrlText.Size = new System.Drawing.Size(561, 20);
            this.exchangeServerUrlText.TabIndex = 57;
            this.exchangeServerUrlToolTip.SetToolTip(this.exchangeServerUrlText, "Example: http://Host/EWS/Exchange.asmx");
            // 
            // exchangeServerAutodiscoverUrlDomainLabel
            // 
            this.exchangeServerAutodiscoverUrlDomainLabel.AssociatedControl = this.exchangeServerAutodiscoverUrlDomainText;
            this.exchangeServerAutodiscoverUrlDomainLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.exchangeServerAutodiscoverUrlDomainLabel.Location = new System.Drawing.Point(4, 40);
            this.exchangeServerAutodiscoverUrlDomainLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerAutodiscoverUrlDomainLabel.Name = "exchangeServerAutodiscoverUrlDomainLabel";
            this.exchangeServerAutodiscoverUrlDomainLabel.Size = new System.Drawing.Size(145, 25);
            this.exchangeServerAutodiscoverUrlDomainLabel.TabIndex = 57;
            this.exchangeServerAutodiscoverUrlDomainLabel.Text = "Autodiscover URL Domain:";
            this.exchangeServerAutodiscoverUrlDomainLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.exchangeServerAutodiscoverUrlDomainToolTip.SetToolTip(this.exchangeServerAutodiscoverUrlDomainLabel, "Optional");
            // 
            // exchangeServerAutodiscoverUrlDomainText
            // 
            this.exchangeServerAutodiscoverUrlDomainText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exchangeServerAutodiscoverUrlDomainText.Location = new System.Drawing.Point(157, 40);
            this.exchangeServerAutodiscoverUrlDomainText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerAutodiscoverUrlDomainText.Name = "exchangeServerAutodiscoverUrlDomainText";
            this.exchangeServerAutodiscoverUrlDomainText.Size = new System.Drawing.Size(561, 20);
            this.exchangeServerAutodiscoverUrlDomainText.TabIndex = 57;
            this.exchangeServerAutodiscoverUrlDomainToolTip.SetToolTip(this.exchangeServerAutodiscoverUrlDomainText, "Example: domain.ext");
            // 
            // exchangeServerUserLabel
            // 
            this.exchangeServerUserLabel.AssociatedControl = this.exchangeServerUserText;
            this.exchangeServerUserLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.exchangeServerUserLabel.Location = new System.Drawing.Point(4, 75);
            this.exchangeServerUserLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerUserLabel.Name = "exchangeServerUserLabel";
            this.exchangeServerUserLabel.Size = new System.Drawing.Size(145, 25);
            this.exchangeServerUserLabel.TabIndex = 57;
            this.exchangeServerUserLabel.Text = "Service Account User:";
            this.exchangeServerUserLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // exchangeServerUserText
            // 
            this.exchangeServerUserText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exchangeServerUserText.Location = new System.Drawing.Point(157, 75);
            this.exchangeServerUserText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerUserText.Name = "exchangeServerUserText";
            this.exchangeServerUserText.Size = new System.Drawing.Size(561, 20);
            this.exchangeServerUserText.TabIndex = 57;
            // 
            // exchangeServerPasswordLabel
            // 
            this.exchangeServerPasswordLabel.AssociatedControl = this.exchangeServerPasswordText;
            this.exchangeServerPasswordLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.exchangeServerPasswordLabel.Location = new System.Drawing.Point(4, 110);
            this.exchangeServerPasswordLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerPasswordLabel.Name = "exchangeServerPasswordLabel";
            this.exchangeServerPasswordLabel.Size = new System.Drawing.Size(145, 25);
            this.exchangeServerPasswordLabel.TabIndex = 57;
            this.exchangeServerPasswordLabel.Text = "Service Account Password:";
            this.exchangeServerPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // exchangeServerPasswordText
            // 
            this.exchangeServerPasswordText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exchangeServerPasswordText.Location = new System.Drawing.Point(157, 110);
            this.exchangeServerPasswordText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerPasswordText.Name = "exchangeServerPasswordText";
            this.exchangeServerPasswordText.Size = new System.Drawing.Size(561, 20);
            this.exchangeServerPasswordText.TabIndex = 57;
            this.exchangeServerPasswordText.UseSystemPasswordChar = true;
            this.exchangeServerPasswordText.TextChanged += new System.EventHandler(this.exchangeServerPasswordText_TextChanged);
            // 
            // exchangeServerPasswordConfirmationLabel
            // 
            this.exchangeServerPasswordConfirmationLabel.AssociatedControl = this.exchangeServerPasswordConfirmationText;
            this.exchangeServerPasswordConfirmationLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.exchangeServerPasswordConfirmationLabel.Location = new System.Drawing.Point(4, 145);
            this.exchangeServerPasswordConfirmationLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerPasswordConfirmationLabel.Name = "exchangeServerPasswordConfirmationLabel";
            this.exchangeServerPasswordConfirmationLabel.Size = new System.Drawing.Size(145, 25);
            this.exchangeServerPasswordConfirmationLabel.TabIndex = 57;
            this.exchangeServerPasswordConfirmationLabel.Text = "Confirm Password:";
            this.exchangeServerPasswordConfirmationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // exchangeServerPasswordConfirmationText
            // 
            this.exchangeServerPasswordConfirmationText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exchangeServerPasswordConfirmationText.Location = new System.Drawing.Point(157, 145);
            this.exchangeServerPasswordConfirmationText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerPasswordConfirmationText.Name = "exchangeServerPasswordConfirmationText";
            this.exchangeServerPasswordConfirmationText.Size = new System.Drawing.Size(561, 20);
            this.exchangeServerPasswordConfirmationText.TabIndex = 57;
            this.exchangeServerPasswordConfirmationText.UseSystemPasswordChar = true;
            this.exchangeServerPasswordConfirmationText.Validated += new System.EventHandler(this.exchangeServerPasswordText_Validated);
            // 
            // exchangeServerMatterCategoryLabel
            // 
            this.exchangeServerMatterCategoryLabel.AssociatedControl = this.exchangeServerMatterCategoryCombo;
            this.exchangeServerMatterCategoryLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.exchangeServerMatterCategoryLabel.Location = new System.Drawing.Point(4, 180);
            this.exchangeServerMatterCategoryLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerMatterCategoryLabel.Name = "exchangeServerMatterCategoryLabel";
            this.exchangeServerMatterCategoryLabel.Size = new System.Drawing.Size(145, 25);
            this.exchangeServerMatterCategoryLabel.TabIndex = 15;
            this.exchangeServerMatterCategoryLabel.Text = "C&ategory for matter-related events (eCounsel):";
            this.exchangeServerMatterCategoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // exchangeServerMatterCategoryCombo
            // 
            this.exchangeServerMatterCategoryCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exchangeServerMatterCategoryCombo.FormattingEnabled = true;
            this.exchangeServerMatterCategoryCombo.Location = new System.Drawing.Point(157, 180);
            this.exchangeServerMatterCategoryCombo.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
            this.exchangeServerMatterCategoryCombo.Name = "exchangeServerMatterCategoryCombo";
            this.exchangeServerMatterCategoryCombo.Size = new System.Drawing.Size(565, 21);
            this.exchangeServerMatterCategoryCombo.TabIndex = 15;
            // 
            // exchangeServerEntityCategoryLabel
            // 
            this.exchangeServerEntityCategoryLabel.AssociatedControl = this.exchangeServerEntityCategoryCombo;
            this.exchangeServerEntityCategoryLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.exchangeServerEntityCategoryLabel.Location = new System.Drawing.Point(4, 215);
            this.exchangeServerEntityCategoryLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.exchangeServerEntityCategoryLabel.Name = "exchangeServerEntityCategoryLabel";
            this.exchangeServerEntityCategoryLabel.Size = new System.Drawing.Size(145, 276);
            this.exchangeServerEntityCategoryLabel.TabIndex = 15;
            this.exchangeServerEntityCategoryLabel.Text = "C&ategory for entity-related events (Secretariat):";
            this.exchangeServerEntityCategoryLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // exchangeServerEntityCategoryCombo
            // 
            this.exchangeServerEntityCategoryCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exchangeServerEntityCategoryCombo.FormattingEnabled = true;
            this.exchangeServerEntityCategoryCombo.Location = new System.Drawing.Point(157, 215);
            this.exchangeServerEntityCategoryCombo.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
            this.exchangeServerEntityCategoryCombo.Name = "exchangeServerEntityCategoryCombo";
            this.exchangeServerEntityCategoryCombo.Size = new System.Drawing.Size(565, 21);
            this.exchangeServerEntityCategoryCombo.TabIndex = 15;
            // 
            // dominoServerTable
            // 
            this.dominoServerTable.AutoSize = true;
            this.dominoServerTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.dominoServerTable.ColumnCount = 2;
            this.dominoServerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.dominoServerTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.dominoServerTable.Controls.Add(this.dominoServerUrlLabel, 0, 0);
            this.dominoServerTable.Controls.Add(this.dominoServerUrlText, 1, 0);
            this.dominoServerTable.Controls.Add(this.dominoServerUserLabel, 0, 1);
            this.dominoServerTable.Controls.Add(this.dominoServerUserText, 1, 1);
            this.dominoServerTable.Controls.Add(this.dominoServerPasswordLabel, 0, 2);
            this.dominoServerTable.Controls.Add(this.dominoServerPasswordText, 1, 2);
            this.dominoServerTable.Controls.Add(this.dominoServerPasswordConfirmationLabel, 0, 3);
            this.dominoServerTable.Controls.Add(this.dominoServerPasswordConfirmationText, 1, 3);
            this.dominoServerTable.Controls.Add(this.dominoServerMailFileLabel, 0, 4);
            this.dominoServerTable.Controls.Add(this.dominoServerMailFileText, 1, 4);
            this.dominoServerTable.Controls.Add(this.dominoServerMatterCategoryLabel, 0, 5);
            this.dominoServerTable.Controls.Add(this.dominoServerMatterCategoryCombo, 1, 5);
            this.dominoServerTable.Controls.Add(this.dominoServerEntityCategoryLabel, 0, 6);
            this.dominoServerTable.Controls.Add(this.dominoServerEntityCategoryCombo, 1, 6);
            this.dominoServerTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dominoServerTable.Location = new System.Drawing.Point(0, 0);
            this.dominoServerTable.Name = "dominoServerTable";
            this.dominoServerTable.RowCount = 8;
            this.dominoServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dominoServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dominoServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dominoServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dominoServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dominoServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dominoServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.dominoServerTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.dominoServerTable.Size = new System.Drawing.Size(722, 496);
            this.dominoServerTable.TabIndex = 53;
            // 
            // dominoServerUrlLabel
            // 
            this.dominoServerUrlLabel.AssociatedControl = this.dominoServerUrlText;
            this.dominoServerUrlLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.dominoServerUrlLabel.Location = new System.Drawing.Point(4, 5);
            this.dominoServerUrlLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerUrlLabel.Name = "dominoServerUrlLabel";
            this.dominoServerUrlLabel.Size = new System.Drawing.Size(145, 22);
            this.dominoServerUrlLabel.TabIndex = 57;
            this.dominoServerUrlLabel.Text = "Domino Server Name:";
            this.dominoServerUrlLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dominoServerUrlText
            // 
            this.dominoServerUrlText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dominoServerUrlText.Location = new System.Drawing.Point(157, 5);
            this.dominoServerUrlText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerUrlText.Name = "dominoServerUrlText";
            this.dominoServerUrlText.Size = new System.Drawing.Size(561, 20);
            this.dominoServerUrlText.TabIndex = 57;
            this.dominoServerMailFileToolTip.SetToolTip(this.dominoServerUrlText, "Example: http://Host");
            // 
            // dominoServerUserLabel
            // 
            this.dominoServerUserLabel.AssociatedControl = this.dominoServerUserText;
            this.dominoServerUserLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.dominoServerUserLabel.Location = new System.Drawing.Point(4, 37);
            this.dominoServerUserLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerUserLabel.Name = "dominoServerUserLabel";
            this.dominoServerUserLabel.Size = new System.Drawing.Size(145, 25);
            this.dominoServerUserLabel.TabIndex = 57;
            this.dominoServerUserLabel.Text = "Service Account User:";
            this.dominoServerUserLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dominoServerUserText
            // 
            this.dominoServerUserText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dominoServerUserText.Location = new System.Drawing.Point(157, 37);
            this.dominoServerUserText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerUserText.Name = "dominoServerUserText";
            this.dominoServerUserText.Size = new System.Drawing.Size(561, 20);
            this.dominoServerUserText.TabIndex = 57;
            // 
            // dominoServerPasswordLabel
            // 
            this.dominoServerPasswordLabel.AssociatedControl = this.dominoServerPasswordText;
            this.dominoServerPasswordLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.dominoServerPasswordLabel.Location = new System.Drawing.Point(4, 72);
            this.dominoServerPasswordLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerPasswordLabel.Name = "dominoServerPasswordLabel";
            this.dominoServerPasswordLabel.Size = new System.Drawing.Size(145, 25);
            this.dominoServerPasswordLabel.TabIndex = 57;
            this.dominoServerPasswordLabel.Text = "Service Account Password:";
            this.dominoServerPasswordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dominoServerPasswordText
            // 
            this.dominoServerPasswordText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dominoServerPasswordText.Location = new System.Drawing.Point(157, 72);
            this.dominoServerPasswordText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerPasswordText.Name = "dominoServerPasswordText";
            this.dominoServerPasswordText.Size = new System.Drawing.Size(561, 20);
            this.dominoServerPasswordText.TabIndex = 57;
            this.dominoServerPasswordText.UseSystemPasswordChar = true;
            this.dominoServerPasswordText.TextChanged += new System.EventHandler(this.dominoServerPasswordText_TextChanged);
            // 
            // dominoServerPasswordConfirmationLabel
            // 
            this.dominoServerPasswordConfirmationLabel.AssociatedControl = this.dominoServerPasswordConfirmationText;
            this.dominoServerPasswordConfirmationLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.dominoServerPasswordConfirmationLabel.Location = new System.Drawing.Point(4, 107);
            this.dominoServerPasswordConfirmationLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerPasswordConfirmationLabel.Name = "dominoServerPasswordConfirmationLabel";
            this.dominoServerPasswordConfirmationLabel.Size = new System.Drawing.Size(145, 25);
            this.dominoServerPasswordConfirmationLabel.TabIndex = 57;
            this.dominoServerPasswordConfirmationLabel.Text = "Confirm Password:";
            this.dominoServerPasswordConfirmationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dominoServerPasswordConfirmationText
            // 
            this.dominoServerPasswordConfirmationText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dominoServerPasswordConfirmationText.Location = new System.Drawing.Point(157, 107);
            this.dominoServerPasswordConfirmationText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerPasswordConfirmationText.Name = "dominoServerPasswordConfirmationText";
            this.dominoServerPasswordConfirmationText.Size = new System.Drawing.Size(561, 20);
            this.dominoServerPasswordConfirmationText.TabIndex = 57;
            this.dominoServerPasswordConfirmationText.UseSystemPasswordChar = true;
            this.dominoServerPasswordConfirmationText.Validated += new System.EventHandler(this.dominoServerPasswordText_Validated);
            // 
            // dominoServerMailFileLabel
            // 
            this.dominoServerMailFileLabel.AssociatedControl = this.dominoServerMailFileText;
            this.dominoServerMailFileLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.dominoServerMailFileLabel.Location = new System.Drawing.Point(4, 142);
            this.dominoServerMailFileLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerMailFileLabel.Name = "dominoServerMailFileLabel";
            this.dominoServerMailFileLabel.Size = new System.Drawing.Size(145, 25);
            this.dominoServerMailFileLabel.TabIndex = 57;
            this.dominoServerMailFileLabel.Text = "Domino Mail File:";
            this.dominoServerMailFileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dominoServerMailFileText
            // 
            this.dominoServerMailFileText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dominoServerMailFileText.Location = new System.Drawing.Point(157, 142);
            this.dominoServerMailFileText.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerMailFileText.Name = "dominoServerMailFileText";
            this.dominoServerMailFileText.Size = new System.Drawing.Size(561, 20);
            this.dominoServerMailFileText.TabIndex = 57;
            this.dominoServerMailFileToolTip.SetToolTip(this.dominoServerMailFileText, "The directory and the database file for the user's mail. If the Domino default settings were used, this will be mail/<useraddress>.nsf.");
            // 
            // dominoServerMatterCategoryLabel
            // 
            this.dominoServerMatterCategoryLabel.AssociatedControl = this.dominoServerMatterCategoryCombo;
            this.dominoServerMatterCategoryLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.dominoServerMatterCategoryLabel.Location = new System.Drawing.Point(4, 177);
            this.dominoServerMatterCategoryLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerMatterCategoryLabel.Name = "dominoServerMatterCategoryLabel";
            this.dominoServerMatterCategoryLabel.Size = new System.Drawing.Size(145, 25);
            this.dominoServerMatterCategoryLabel.TabIndex = 15;
            this.dominoServerMatterCategoryLabel.Text = "C&ategory for matter-related events (eCounsel):";
            this.dominoServerMatterCategoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dominoServerMatterCategoryCombo
            // 
            this.dominoServerMatterCategoryCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dominoServerMatterCategoryCombo.FormattingEnabled = true;
            this.dominoServerMatterCategoryCombo.Location = new System.Drawing.Point(157, 177);
            this.dominoServerMatterCategoryCombo.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
            this.dominoServerMatterCategoryCombo.Name = "dominoServerMatterCategoryCombo";
            this.dominoServerMatterCategoryCombo.Size = new System.Drawing.Size(565, 21);
            this.dominoServerMatterCategoryCombo.TabIndex = 15;
            // 
            // dominoServerEntityCategoryLabel
            // 
            this.dominoServerEntityCategoryLabel.AssociatedControl = this.dominoServerEntityCategoryCombo;
            this.dominoServerEntityCategoryLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.dominoServerEntityCategoryLabel.Location = new System.Drawing.Point(4, 212);
            this.dominoServerEntityCategoryLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.dominoServerEntityCategoryLabel.Name = "dominoServerEntityCategoryLabel";
            this.dominoServerEntityCategoryLabel.Size = new System.Drawing.Size(145, 25);
            this.dominoServerEntityCategoryLabel.TabIndex = 15;
            this.dominoServerEntityCategoryLabel.Text = "C&ategory for entity-related events (Secretariat):";
            this.dominoServerEntityCategoryLabel.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // dominoServerEntityCategoryCombo
            // 
            this.dominoServerEntityCategoryCombo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dominoServerEntityCategoryCombo.FormattingEnabled = true;
            this.dominoServerEntityCategoryCombo.Location = new System.Drawing.Point(157, 212);
            this.dominoServerEntityCategoryCombo.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
            this.dominoServerEntityCategoryCombo.Name = "dominoServerEntityCategoryCombo";
            this.dominoServerEntityCategoryCombo.Size = new System.Drawing.Size(565, 21);
            this.dominoServerEntityCategoryCombo.TabIndex = 15;
            // 
            // legalsphereCalendarUIPanel
            // 
            this.clientTable.SetColumnSpan(this.legalsphereCalendarUIPanel, 2);
            this.legalsphereCalendarUIPanel.Controls.Add(this.legalsphereCalendarUIEnabledCheckBox);
            this.legalsphereCalendarUIPanel.Controls.Add(this.legalsphereCalendarUIGroup);
            this.legalsphereCalendarUIPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legalsphereCalendarUIPanel.Location = new System.Drawing.Point(0, 71);
            this.legalsphereCalendarUIPanel.Name = "legalsphereCalendarUIPanel";
            this.legalsphereCalendarUIPanel.Size = new System.Drawing.Size(722, 100);
            this.legalsphereCalendarUIPanel.TabIndex = 16;
            // 
            // legalsphereCalendarUIEnabledCheckBox
            // 
            this.legalsphereCalendarUIEnabledCheckBox.AutoSize = true;
            this.legalsphereCalendarUIEnabledCheckBox.Location = new System.Drawing.Point(8, 0);
            this.legalsphereCalendarUIEnabledCheckBox.Name = "legalsphereCalendarUIEnabledCheckBox";
            this.legalsphereCalendarUIEnabledCheckBox.Size = new System.Drawing.Size(187, 17);
            this.legalsphereCalendarUIEnabledCheckBox.TabIndex = 0;
            this.legalsphereCalendarUIEnabledCheckBox.Text = "Enable LEGALsphere Calendar UI";
            this.legalsphereCalendarUIEnabledCheckBox.Visible = false;
            this.legalsphereCalendarUIEnabledCheckBox.CheckedChanged += new System.EventHandler(this.legalsphereCalendarUIEnabledCheckBox_CheckedChanged);
            // 
            // legalsphereCalendarUIGroup
            // 
            this.legalsphereCalendarUIGroup.AutoSize = true;
            this.legalsphereCalendarUIGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.legalsphereCalendarUIGroup.Controls.Add(this.legalsphereCalendarUITable);
            this.legalsphereCalendarUIGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.legalsphereCalendarUIGroup.Location = new System.Drawing.Point(0, 0);
            this.legalsphereCalendarUIGroup.Name = "legalsphereCalendarUIGroup";
            this.legalsphereCalendarUIGroup.Size = new System.Drawing.Size(722, 68);
            this.legalsphereCalendarUIGroup.TabIndex = 1;
            this.legalsphereCalendarUIGroup.TabStop = false;
            this.legalsphereCalendarUIGroup.Visible = false;
            // 
            // legalsphereCalendarUITable
            // 
            this.legalsphereCalendarUITable.AutoSize = true;
            this.legalsphereCalendarUITable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.legalsphereCalendarUITable.ColumnCount = 2;
            this.legalsphereCalendarUITable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.legalsphereCalendarUITable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.legalsphereCalendarUITable.Controls.Add(this.legalsphereServerURLLabel, 0, 0);
            this.legalsphereCalendarUITable.Controls.Add(this.legalsphereServerURLText, 1, 0);
            this.legalsphereCalendarUITable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legalsphereCalendarUITable.Location = new System.Drawing.Point(12, 21);
            this.legalsphereCalendarUITable.Name = "legalsphereCalendarUITable";
            this.legalsphereCalendarUITable.RowCount = 2;
            this.legalsphereCalendarUITable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.legalsphereCalendarUITable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.legalsphereCalendarUITable.Size = new System.Drawing.Size(698, 35);
            this.legalsphereCalendarUITable.TabIndex = 0;
            // 
            // legalsphereServerURLLabel
            // 
            this.legalsphereServerURLLabel.AssociatedControl = this.calendarLinkUrlText;
            this.legalsphereServerURLLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.legalsphereServerURLLabel.Enabled = false;
            this.legalsphereServerURLLabel.Location = new System.Drawing.Point(4, 5);
            this.legalsphereServerURLLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.legalsphereServerURLLabel.Name = "legalsphereServerURLLabel";
            this.legalsphereServerURLLabel.Size = new System.Drawing.Size(145, 25);
            this.legalsphereServerURLLabel.TabIndex = 15;
            this.legalsphereServerURLLabel.Text = "LEGALsphere Server URL:";
            this.legalsphereServerURLLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // legalsphereServerURLText
            // 
            this.legalsphereServerURLText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.legalsphereServerURLText.Enabled = false;
            this.legalsphereServerURLText.Location = new System.Drawing.Point(157, 5);
            this.legalsphereServerURLText.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
            this.legalsphereServerURLText.Name = "legalsphereServerURLText";
            this.legalsphereServerURLText.Size = new System.Drawing.Size(541, 20);
            this.legalsphereServerURLText.TabIndex = 15;
            // 
            // testCalendarLinkConnectionButton
            // 
            this.testCalendarLinkConnectionButton.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.testCalendarLinkConnectionButton.Location = new System.Drawing.Point(8, 26);
            this.testCalendarLinkConnectionButton.Name = "testCalendarLinkConnectionButton";
            this.testCalendarLinkConnectionButton.Size = new System.Drawing.Size(75, 23);
            this.testCalendarLinkConnectionButton.TabIndex = 2;
            this.testCalendarLinkConnectionButton.Text = "Test";
            this.testCalendarLinkConnectionButton.UseVisualStyleBackColor = true;
            this.testCalendarLinkConnectionButton.Visible = false;
            this.testCalendarLinkConnectionButton.Click += new System.EventHandler(this.testCalendarLinkConnectionButton_Click);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // SuiteCalendarIntegrationSettingsEditor
            // 
            this.Name = "SuiteCalendarIntegrationSettingsEditor";
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.clientTable.ResumeLayout(false);
            this.clientTable.PerformLayout();
            this.panel.ResumeLayout(false);
            this.panel.PerformLayout();
            this.exchangeServerTable.ResumeLayout(false);
            this.exchangeServerTable.PerformLayout();
            this.dominoServerTable.ResumeLayout(false);
            this.dominoServerTable.PerformLayout();
            this.legalsphereCalendarUIPanel.ResumeLayout(false);
            this.legalsphereCalendarUIPanel.PerformLayout();
            this.legalsphereCalendarUIGroup.ResumeLayout(false);
            this.legalsphereCalendarUIGroup.PerformLayout();
            this.legalsphereCalendarUITable.ResumeLayout(false);
            this.legalsphereCalendarUITable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Compares by reference against the static CalendarIntegrationType instances; this works
        /// because typeCombo's DataSource is built from those same instances. For None or
        /// MicrosoftOutlookVcalendar, both tables and all the calendar-link controls are hidden;
        /// for either calendar-link type, its own table plus the shared URL, Test button and check
        /// box group are shown.
        /// </summary>
        private void typeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.exchangeServerTable.Visible = this.typeCombo.SelectedItem == CalendarIntegrationType.CalendarLinkMicrosoftExchange;
            this.dominoServerTable.Visible = this.typeCombo.SelectedItem == CalendarIntegrationType.CalendarLinkIBMDomino;
            // The shared controls are derived from the two table flags, so the tables' visibility
            // has to be set first.
            this.calendarLinkUrlLabel.Visible = this.exchangeServerTable.Visible || this.dominoServerTable.Visible;
            this.calendarLinkUrlText.Visible = this.exchangeServerTable.Visible || this.dominoServerTable.Visible;
            this.testCalendarLinkConnectionButton.Visible = this.exchangeServerTable.Visible || this.dominoServerTable.Visible;
            this.legalsphereCalendarUIEnabledCheckBox.Visible = this.exchangeServerTable.Visible || this.dominoServerTable.Visible;
            this.legalsphereCalendarUIGroup.Visible = this.exchangeServerTable.Visible || this.dominoServerTable.Visible;
        }

        /// <summary>
        /// The server URL label and box start disabled, so they become editable only while the
        /// check box is checked.
        /// </summary>
        private void legalsphereCalendarUIEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.legalsphereServerURLLabel.Enabled = this.legalsphereCalendarUIEnabledCheckBox.Checked;
            this.legalsphereServerURLText.Enabled = this.legalsphereCalendarUIEnabledCheckBox.Checked;
        }

        /// <summary>
        /// Nothing is sent unless validateData passes, and the first failing check has already
        /// shown its own warning. The helper receives the current text box contents directly rather
        /// than the bound data values. Whatever string comes back, or the message of any exception
        /// thrown, is shown in a plain message box.
        /// </summary>
        private void testCalendarLinkConnectionButton_Click(object sender, EventArgs e)
        {
            if (this.validateData())
            {
                string result;
                try
                {
                    CalendarIntegrationType calendarIntegrationType = (CalendarIntegrationType)this.typeCombo.SelectedItem;
                    // Matches on ValueText instead of on the instance, and the null check covers
                    // an empty selection. Any type other than the two calendar-link ones falls
                    // through to the fixed "Invalid Server Type" result.
                    if (calendarIntegrationType != null && calendarIntegrationType.ValueText.Equals(CalendarIntegrationType.CalendarLinkMicrosoftExchange.ValueText))
                    {
                        result = CalendarLinkHelper.testExchangeConnection(this.calendarLinkUrlText.Text, calendarIntegrationType.ValueText.Value, this.exchangeServerUrlText.Text, this.exchangeServerAutodiscoverUrlDomainText.Text, this.exchangeServerUserText.Text, this.exchangeServerPasswordText.Text);
                    }
                    else if (calendarIntegrationType != null && calendarIntegrationType.ValueText.Equals(CalendarIntegrationType.CalendarLinkIBMDomino.ValueText))
                    {
                        result = CalendarLinkHelper.testDominoConnection(this.calendarLinkUrlText.Text, calendarIntegrationType.ValueText.Value, this.dominoServerUrlText.Text, this.dominoServerUserText.Text, this.dominoServerPasswordText.Text, this.dominoServerMailFileText.Text);
                    }
                    else
                    {
                        result = "Invalid Server Type";
                    }
                }
                catch (Exception ex)
                {
                    result = ex.Message;
                }
                System.Windows.Forms.MessageBox.Show(result);
            }
        }

        /// <summary>
        /// Wired to the confirmation box's Validated event, despite its name, so the mismatch icon
        /// appears when focus leaves the confirmation box with text that differs from the password.
        /// </summary>
        private void exchangeServerPasswordText_Validated(object sender, EventArgs e)
        {
            this.ExchangeServerPasswordConfirmationErrorVisible = !this.ExchangeServerPasswordConfirmed;
        }

        /// <summary>
        /// Any change to the password clears the confirmation box and its error, so the user has to
        /// retype the confirmation after each edit.
        /// </summary>
        private void exchangeServerPasswordText_TextChanged(object sender, EventArgs e)
        {
            this.ExchangeServerPasswordConfirmationErrorVisible = false;
            this.exchangeServerPasswordConfirmationText.Text = null;
        }

        /// <summary>
        /// Wired to the Domino confirmation box's Validated event and works the same way as the
        /// Exchange handler.
        /// </summary>
        private void dominoServerPasswordText_Validated(object sender, EventArgs e)
        {
            this.DominoServerPasswordConfirmationErrorVisible = !this.DominoServerPasswordConfirmed;
        }

        /// <summary>
        /// Clears the Domino confirmation box and its error whenever the Domino password changes.
        /// </summary>
        private void dominoServerPasswordText_TextChanged(object sender, EventArgs e)
        {
            this.DominoServerPasswordConfirmationErrorVisible = false;
            this.dominoServerPasswordConfirmationText.Text = null;
        }

        /// <summary>
        /// Checks run in a fixed order and stop at the first failure, which shows a warning, moves
        /// focus to the offending control if it can take focus, and returns false. Every field
        /// check reads the bound data object, while the confirmation checks compare the two text
        /// boxes directly. For example, a Domino type with an empty password fails on the password
        /// and never reaches the mail file check.
        /// </summary>
        private bool validateData()
        {
            // The Calendar Link URL is required for every type except None and
            // MicrosoftOutlookVcalendar.
            if (this.typeCombo.SelectedItem != CalendarIntegrationType.None && this.typeCombo.SelectedItem != CalendarIntegrationType.MicrosoftOutlookVcalendar)
            {
                if (this.data.CalendarLinkUrl.IsNull || this.data.CalendarLinkUrl.IsEmpty)
                {
                    ZenvitiaMessageBox.ShowDialog("Please specify a Calendar Link URL.", "Warning", MessageBoxButtons.OK);
                    if (this.calendarLinkUrlText.CanFocus)
                    {
                        this.calendarLinkUrlText.Focus();
                    }
                    return false;
                }
            }
            // Only the two calendar-link types have any checks beyond the URL; the other types
            // pass once they reach this point.
            if (this.typeCombo.SelectedItem == CalendarIntegrationType.CalendarLinkMicrosoftExchange)
            {
                if (this.data.CalendarLinkExchangeServerUrl.IsNull || this.data.CalendarLinkExchangeServerUrl.IsEmpty)
                {
                    ZenvitiaMessageBox.ShowDialog("Please specify a Exchange Server URL.", "Warning", MessageBoxButtons.OK);
                    if (this.exchangeServerUrlText.CanFocus)
                    {
                        this.exchangeServerUrlText.Focus();
                    }
                    return false;
                }
                if (this.data.CalendarLinkExchangeServerUser.IsNull || this.data.CalendarLinkExchangeServerUser.IsEmpty)
                {
                    ZenvitiaMessageBox.ShowDialog("Please specify a Service Account User.", "Warning", MessageBoxButtons.OK);
                    if (this.exchangeServerUserText.CanFocus)
                    {
                        this.exchangeServerUserText.Focus();
                    }
                    return false;
                }
                if (this.data.CalendarLinkExchangeServerPassword.IsNull || this.data.CalendarLinkExchangeServerPassword.IsEmpty)
                {
                    ZenvitiaMessageBox.ShowDialog("Please specify a Service Account Password.", "Warning", MessageBoxButtons.OK);
                    if (this.exchangeServerPasswordText.CanFocus)
                    {
                        this.exchangeServerPasswordText.Focus();
                    }
                    return false;
                }
                // The match check comes after the non-empty check, so an empty password reports as
                // missing rather than as a mismatch.
                if (!this.ExchangeServerPasswordConfirmed)
                {
                    ZenvitiaMessageBox.ShowDialog("Service Account Password does not match.", "Warning", MessageBoxButtons.OK);
                    if (this.exchangeServerPasswordConfirmationText.CanFocus)
                    {
                        this.exchangeServerPasswordConfirmationText.Focus();
                    }
                    return false;
                }
            }
            else if (this.typeCombo.SelectedItem == CalendarIntegrationType.CalendarLinkIBMDomino)
            {
                if (this.data.CalendarLinkDominoServerUrl.IsNull || this.data.CalendarLinkDominoServerUrl.IsEmpty)
                {
                    ZenvitiaMessageBox.ShowDialog("Please specify a Domino Server Name.", "Warning", MessageBoxButtons.OK);
                    if (this.dominoServerUrlText.CanFocus)
                    {
                        this.dominoServerUrlText.Focus();
                    }
                    return false;
                }
                if (this.data.CalendarLinkDominoServerUser.IsNull || this.data.CalendarLinkDominoServerUser.IsEmpty)
                {
                    ZenvitiaMessageBox.ShowDialog("Please specify a Service Account User.", "Warning", MessageBoxButtons.OK);
                    if (this.dominoServerUserText.CanFocus)
                    {
                        this.dominoServerUserText.Focus();
                    }
                    return false;
                }
                if (this.data.CalendarLinkDominoServerPassword.IsNull || this.data.CalendarLinkDominoServerPassword.IsEmpty)
                {
                    ZenvitiaMessageBox.ShowDialog("Please specify a Service Account Password.", "Warning", MessageBoxButtons.OK);
                    if (this.dominoServerPasswordText.CanFocus)
                    {
                        this.dominoServerPasswordText.Focus();
                    }
                    return false;
                }
                // For Domino, the password match is checked before the mail file.
                if (!this.DominoServerPasswordConfirmed)
                {
                    ZenvitiaMessageBox.ShowDialog("Service Account Password does not match.", "Warning", MessageBoxButtons.OK);
                    if (this.dominoServerPasswordConfirmationText.CanFocus)
                    {
                        this.dominoServerPasswordConfirmationText.Focus();
                    }
                    return false;
                }
                if (this.data.CalendarLinkDominoServerMailFile.IsNull || this.data.CalendarLinkDominoServerMailFile.IsEmpty)
                {
                    ZenvitiaMessageBox.ShowDialog("Please specify a Domino Mail File.", "Warning", MessageBoxButtons.OK);
                    if (this.dominoServerMailFileText.CanFocus)
                    {
                        this.dominoServerMailFileText.Focus();
                    }
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region properties

        /// <summary>
        /// Setting this to true docks the box Left and narrows it to the password box's width minus
        /// the icon width, which leaves room for the error icon in the same cell. Setting it to
        /// false restores Fill docking and clears the error text.
        /// </summary>
        private Boolean ExchangeServerPasswordConfirmationErrorVisible
        {
            get
            {
                return this.errorProvider.GetError(this.exchangeServerPasswordConfirmationText) != null;
            }
            set
            {
                if (value)
                {
                    this.exchangeServerPasswordConfirmationText.Dock = DockStyle.Left;
                    this.exchangeServerPasswordConfirmationText.Width = this.exchangeServerPasswordText.Width - this.errorProvider.Icon.Width;
                    this.errorProvider.SetError(this.exchangeServerPasswordConfirmationText, "The passwords do not match");
                }
                else
                {
                    this.exchangeServerPasswordConfirmationText.Dock = DockStyle.Fill;
                    this.errorProvider.SetError(this.exchangeServerPasswordConfirmationText, null);
                }
            }
        }

        /// <summary>
        /// This is an exact, case-sensitive string comparison of the two boxes' Text.
        /// </summary>
        private Boolean ExchangeServerPasswordConfirmed
        {
            get
            {
                return this.exchangeServerPasswordText.Text == this.exchangeServerPasswordConfirmationText.Text;
            }
        }

        /// <summary>
        /// Behaves like the Exchange version, but works on the Domino confirmation box.
        /// </summary>
        private Boolean DominoServerPasswordConfirmationErrorVisible
        {
            get
            {
                return this.errorProvider.GetError(this.dominoServerPasswordConfirmationText) != null;
            }
            set
            {
                if (value)
                {
                    this.dominoServerPasswordConfirmationText.Dock = DockStyle.Left;
                    this.dominoServerPasswordConfirmationText.Width = this.dominoServerPasswordText.Width - this.errorProvider.Icon.Width;
                    this.errorProvider.SetError(this.dominoServerPasswordConfirmationText, "The passwords do not match");
                }
                else
                {
                    this.dominoServerPasswordConfirmationText.Dock = DockStyle.Fill;
                    this.errorProvider.SetError(this.dominoServerPasswordConfirmationText, null);
                }
            }
        }

        /// <summary>
        /// Exact comparison of the Domino password box and the Domino confirmation box.
        /// </summary>
        private Boolean DominoServerPasswordConfirmed
        {
            get
            {
                return this.dominoServerPasswordText.Text == this.dominoServerPasswordConfirmationText.Text;
            }
        }

        #endregion

        #region internal

        /// <summary>
        /// Lets the base editor's validation run the same checks as the Test button.
        /// </summary>
        protected override bool InternalValidateData()
        {
            return this.validateData();
        }

        /// <summary>
        /// Sets the data that this editor will edit.
        /// </summary>
        protected override void SetData(object data)
        {
            // The cast throws if the object is not a SuiteCalendarIntegrationSettings. The field
            // is assigned before base.SetData runs, so it is already set for anything that runs
            // during that call.
            this.data = (SuiteCalendarIntegrationSettings)data;
            base.SetData(data);
        }

        #endregion

        #region children

        #region CalendarIntegrationType

        /// <summary>
        /// Base for every combo item. DisplayText and ValueText match the DisplayMember and
        /// ValueMember names used in Bind, and ToString returns the display text for any code that
        /// shows the item directly.
        /// </summary>
        private abstract class Option
        {
            private readonly string displayText;
            private readonly NullableTypes.NullableString valueText;
            protected Option(string displayText, NullableTypes.NullableString valueText)
            {
                this.displayText = displayText;
                this.valueText = valueText;
            }

            public string DisplayText { get { return displayText; } }
            public NullableTypes.NullableString ValueText { get { return valueText; } }
            public override string ToString()
            {
                return displayText;
            }
        }

        /// <summary>
        /// The constructor is private, so the four static fields are the only instances, which is
        /// why reference comparison against them is valid elsewhere in the editor.
        /// </summary>
        private class CalendarIntegrationType : Option
        {
            public static readonly CalendarIntegrationType None = new CalendarIntegrationType("None", "");
            public static readonly CalendarIntegrationType MicrosoftOutlookVcalendar = new CalendarIntegrationType("Microsoft Outlook (vCalendar)", "vcalendar");
            public static readonly CalendarIntegrationType CalendarLinkMicrosoftExchange = new CalendarIntegrationType("Caldalix Calendar Link - Microsoft Exchange", "calendarlink_exchange");
            public static readonly CalendarIntegrationType CalendarLinkIBMDomino = new CalendarIntegrationType("Caldalix Calendar Link - IBM Domino", "calendarlink_domino");
            /// <summary>
            /// The array order sets the order of the entries in typeCombo.
            /// </summary>
            public static CalendarIntegrationType[] GetAll()
            {
                return new CalendarIntegrationType[] { None, MicrosoftOutlookVcalendar, CalendarLinkMicrosoftExchange, CalendarLinkIBMDomino };
            }

            private CalendarIntegrationType(string displayText, NullableTypes.NullableString valueText)
                : base(displayText, valueText)
            {
            }
        }

        #endregion

        #region Category

        /// <summary>
        /// Holds the three options shared by both category lists. None carries a null ValueText, so
        /// choosing "&lt;Leave blank&gt;" binds a null value.
        /// </summary>
        private class Category : Option
        {
            public static readonly Category EventType = new Category("<Event type>", "eventType");
            public static readonly Category EventDescription = new Category("<Event description>", "eventDesc");
            public static readonly Category None = new Category("<Leave blank>", NullableTypes.NullableString.Null);

            protected Category(string displayText, NullableTypes.NullableString valueText) : base(displayText, valueText) { }
        }

        private class EntityCategory : Category
        {
            public static readonly Category EntityShortName = new EntityCategory("<Entity short name>", "shortName");
            public static readonly Category EntityFullName = new EntityCategory("<Entity full name>", "name");

            /// <summary>
            /// Returns the three shared options followed by the two entity-name options, five items
            /// in all, with the blank option first.
            /// </summary>
            public static Category[] GetAll()
            {
                List<Category> items = new List<Category>();
                items.Add(Category.None);
                items.Add(Category.EventType);
                items.Add(Category.EventDescription);
                items.Add(EntityCategory.EntityShortName);
                items.Add(EntityCategory.EntityFullName);
                return items.ToArray();
            }

            private EntityCategory(string displayText, NullableTypes.NullableString valueText) : base(displayText, valueText) { }
        }

        private class MatterCategory : Category
        {
            public static readonly Category MatterNumber = new MatterCategory("<Matter number>", "matterNumber");
            public static readonly Category MatterName = new MatterCategory("<Matter name>", "matterName");
            public static readonly Category MatterNumberMatterName = new MatterCategory("<Matter number> - <matter name>", "matterNumber, matterName");
            public static readonly Category MatterNumberEventDescription = new MatterCategory("<Matter number> - <event description>", "matterNumber, eventDesc");

            /// <summary>
            /// Returns the three shared options followed by the four matter options, seven items in
            /// all. The two combined options carry comma-separated ValueText values.
            /// </summary>
            public static Category[] GetAll()
            {
                List<Category> items = new List<Category>();
                items.Add(Category.None);
                items.Add(Category.EventType);
                items.Add(Category.EventDescription);
                items.Add(MatterCategory.MatterNumber);
                items.Add(MatterCategory.MatterName);
                items.Add(MatterCategory.MatterNumberMatterName);
                items.Add(MatterCategory.MatterNumberEventDescription);
                return items.ToArray();
            }

            private MatterCategory(string displayText, NullableTypes.NullableString valueText) : base(displayText, valueText) { }
        }

        #endregion

        #endregion
    }
}
