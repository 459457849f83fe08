/*
 * A Windows Forms admin editor for one Tab record. The designer code lays out a two-column table
 * of labels and inputs. SetData keeps the record, and Bind wires its description, caption,
 * position, on-demand flag, multiple-records flag and GUID to those inputs, plus the name of
 * whatever the Module property holds. After binding, the on-demand checkbox drives the form: each
 * change swaps which inputs are enabled and rewrites the record's GUID. Validation accepts every
 * input.
 */
using System;
using System.Windows.Forms;
using NullableTypes;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Tab
{
    #region TabEditor

    public class TabEditor : Caldalix.Suite.Admin.AdminEditor
    {
        #region constants

        /// <summary>
        /// Fixed GUID that the checkbox handler writes into both the record and the GUID box
        /// whenever On-Demand is checked.
        /// </summary>
        public const string GUID_ADHOC = "{E91141FF-9579-4341-9BD6-CF15F0C939C3}";

        #endregion

        #region constructors

        public TabEditor()
        {
            InitializeComponent();
            this.mainCaption = "Base Info";
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region private variables

        private System.ComponentModel.IContainer components;
        private Caldalix.UI.ZenvitiaFieldLabel LabelCaption;
        private Caldalix.UI.ZenvitiaFieldLabel AdhocTabLabel;
        private Caldalix.UI.ZenvitiaTextBox PositionText;
        private Caldalix.UI.ZenvitiaFieldLabel PositionLabel;
        private Caldalix.UI.ZenvitiaFieldLabel DescriptionLabel;
        private Caldalix.UI.ZenvitiaTextBox GuidText;
        private Caldalix.UI.ZenvitiaFieldLabel GuidLabel;
        private Caldalix.UI.ZenvitiaFieldLabel AllowMultipleRecordsLabel;
        private Caldalix.UI.ZenvitiaDataLabel ModuleValueLabel;
        private Caldalix.UI.ZenvitiaFieldLabel ModuleLabel;
        private Caldalix.UI.ZenvitiaDataLabel ParentTabValueLabel;
        private Caldalix.UI.ZenvitiaFieldLabel ParentTabLabel;
        private Caldalix.UI.ZenvitiaTextBox DescriptionText;
        private Caldalix.UI.ZenvitiaTextBox CaptionText;
        private Caldalix.UI.ZenvitiaCheckBox OnDemandCheck;
        private Caldalix.UI.ZenvitiaCheckBox AllowMultipleRecordsCheck;
        private Caldalix.Suite.Data.Tab tab;
        private Caldalix.Suite.Data.Module module;

        #endregion

        #region Visual Editor

        private void InitializeComponent()
        {
            this.ModuleLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.ModuleValueLabel = new Caldalix.UI.ZenvitiaDataLabel();
            this.GuidText = new Caldalix.UI.ZenvitiaTextBox();
            this.GuidLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.AllowMultipleRecordsCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.OnDemandCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.AllowMultipleRecordsLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.DescriptionText = new Caldalix.UI.ZenvitiaTextBox();
            this.ParentTabLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.ParentTabValueLabel = new Caldalix.UI.ZenvitiaDataLabel();
            this.DescriptionLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.AdhocTabLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.LabelCaption = new Caldalix.UI.ZenvitiaFieldLabel();
            this.CaptionText = new Caldalix.UI.ZenvitiaTextBox();
            this.PositionText = new Caldalix.UI.ZenvitiaTextBox();
            this.PositionLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            Caldalix.UI.ZenvitiaTableLayoutPanel table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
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
            this.ButtonPanel.Location = new System.Drawing.Point(444, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(96, 256);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(table);
            this.ClientPanel.Size = new System.Drawing.Size(444, 224);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(444, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(444, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 70);
            this.ContentPanel.Size = new System.Drawing.Size(540, 260);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 30);
            this.NoDataLabel.Size = new System.Drawing.Size(540, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Location = new System.Drawing.Point(2, 2);
            this.HeaderPanel.Size = new System.Drawing.Size(540, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Location = new System.Drawing.Point(2, 10);
            this.MainPanel.Size = new System.Drawing.Size(540, 330);
            // 
            // TopPanel
            // 
            this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
            this.TopPanel.Size = new System.Drawing.Size(540, 30);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
            this.HeaderLabel.Size = new System.Drawing.Size(528, 18);
            // 
            // table
            // 
            table.AutoSize = true;
            table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            table.Controls.Add(this.ModuleLabel, 0, 0);
            table.Controls.Add(this.GuidText, 1, 7);
            table.Controls.Add(this.GuidLabel, 0, 7);
            table.Controls.Add(this.AllowMultipleRecordsCheck, 1, 6);
            table.Controls.Add(this.OnDemandCheck, 1, 5);
            table.Controls.Add(this.AllowMultipleRecordsLabel, 0, 6);
            table.Controls.Add(this.ModuleValueLabel, 1, 0);
            table.Controls.Add(this.DescriptionText, 1, 2);
            table.Controls.Add(this.ParentTabLabel, 0, 1);
            table.Controls.Add(this.ParentTabValueLabel, 1, 1);
            table.Controls.Add(this.DescriptionLabel, 0, 2);
            table.Controls.Add(this.AdhocTabLabel, 0, 5);
            table.Controls.Add(this.LabelCaption, 0, 3);
            table.Controls.Add(this.PositionText, 1, 4);
            table.Controls.Add(this.CaptionText, 1, 3);
            table.Controls.Add(this.PositionLabel, 0, 4);
            table.Dock = System.Windows.Forms.DockStyle.Top;
            table.Location = new System.Drawing.Point(0, 0);
            table.Name = "table";
            table.RowCount = 8;
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.Size = new System.Drawing.Size(427, 256);
            table.TabIndex = 0;
            // 
            // ModuleLabel
            // 
            this.ModuleLabel.AssociatedControl = this.ModuleValueLabel;
            this.ModuleLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ModuleLabel.Location = new System.Drawing.Point(0, 0);
            this.ModuleLabel.Name = "ModuleLabel";
            this.ModuleLabel.Size = new System.Drawing.Size(120, 32);
            this.ModuleLabel.TabIndex = 0;
            this.ModuleLabel.Text = "Module:";
            // 
            // ModuleValueLabel
            // 
            this.ModuleValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ModuleValueLabel.Location = new System.Drawing.Point(128, 0);
            this.ModuleValueLabel.Name = "ModuleValueLabel";
            this.ModuleValueLabel.Size = new System.Drawing.Size(299, 32);
            this.ModuleValueLabel.TabIndex = 1;
            // 
            // GuidText
            // 
            this.GuidText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GuidText.Location = new System.Drawing.Point(128, 230);
            this.GuidText.Name = "GuidText";
            this.GuidText.Size = new System.Drawing.Size(299, 20);
            this.GuidText.TabIndex = 15;
            this.GuidText.Visible = false;
            // 
            // GuidLabel
            // 
            this.GuidLabel.AssociatedControl = this.GuidText;
            this.GuidLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.GuidLabel.Location = new System.Drawing.Point(0, 224);
            this.GuidLabel.Name = "GuidLabel";
            this.GuidLabel.Size = new System.Drawing.Size(120, 32);
            this.GuidLabel.TabIndex = 14;
            this.GuidLabel.Text = "GUID:";
            // 
            // AllowMultipleRecordsCheck
            // 
            this.AllowMultipleRecordsCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AllowMultipleRecordsCheck.Location = new System.Drawing.Point(128, 192);
            this.AllowMultipleRecordsCheck.Name = "AllowMultipleRecordsCheck";
            this.AllowMultipleRecordsCheck.Size = new System.Drawing.Size(299, 32);
            this.AllowMultipleRecordsCheck.TabIndex = 13;
            // 
            // OnDemandCheck
            // 
            this.OnDemandCheck.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OnDemandCheck.Enabled = false;
            this.OnDemandCheck.Location = new System.Drawing.Point(128, 160);
            this.OnDemandCheck.Name = "OnDemandCheck";
            this.OnDemandCheck.Size = new System.Drawing.Size(299, 32);
            this.OnDemandCheck.TabIndex = 11;
            // 
            // AllowMultipleRecordsLabel
            // 
            this.AllowMultipleRecordsLabel.AssociatedControl = this.AllowMultipleRecordsCheck;
            this.AllowMultipleRecordsLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.AllowMultipleRecordsLabel.Location = new System.Drawing.Point(0, 192);
            this.AllowMultipleRecordsLabel.Name = "AllowMultipleRecordsLabel";
            this.AllowMultipleRecordsLabel.Size = new System.Drawing.Size(120, 32);
            this.AllowMultipleRecordsLabel.TabIndex = 12;
            this.AllowMultipleRecordsLabel.Text = "Allow Multiple Records:";
            // 
            // DescriptionText
            // 
            this.DescriptionText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DescriptionText.Location = new System.Drawing.Point(128, 70);
            this.DescriptionText.MaxLength = 100;
            this.DescriptionText.Name = "DescriptionText";
            this.DescriptionText.Size = new System.Drawing.Size(299, 20);
            this.DescriptionText.TabIndex = 5;
            // 
            // ParentTabLabel
            // 
            this.ParentTabLabel.AssociatedControl = this.ParentTabValueLabel;
            this.ParentTabLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.ParentTabLabel.Location = new System.Drawing.Point(0, 32);
            this.ParentTabLabel.Name = "ParentTabLabel";
            this.ParentTabLabel.Size = new System.Drawing.Size(120, 32);
            this.ParentTabLabel.TabIndex = 2;
            this.ParentTabLabel.Text = "Parent Tab:";
            // 
            // ParentTabValueLabel
            // 
            this.ParentTabValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ParentTabValueLabel.Location = new System.Drawing.Point(128, 32);
            this.ParentTabValueLabel.Name = "ParentTabValueLabel";
            this.ParentTabValueLabel.Size = new System.Drawing.Size(299, 32);
            this.ParentTabValueLabel.TabIndex = 3;
            this.ParentTabValueLabel.Visible = false;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AssociatedControl = this.DescriptionText;
            this.DescriptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.DescriptionLabel.Location = new System.Drawing.Point(0, 64);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(120, 32);
            this.DescriptionLabel.TabIndex = 4;
            this.DescriptionLabel.Text = "Description:";
            // 
            // AdhocTabLabel
            // 
            this.AdhocTabLabel.AssociatedControl = this.OnDemandCheck;
            this.AdhocTabLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.AdhocTabLabel.Enabled = false;
            this.AdhocTabLabel.Location = new System.Drawing.Point(0, 160);
            this.AdhocTabLabel.Name = "AdhocTabLabel";
            this.AdhocTabLabel.Size = new System.Drawing.Size(120, 32);
            this.AdhocTabLabel.TabIndex = 10;
            this.AdhocTabLabel.Text = "On-Demand Tab:";
            // 
            // LabelCaption
            // 
            this.LabelCaption.AssociatedControl = this.CaptionText;
            this.LabelCaption.Dock = System.Windows.Forms.DockStyle.Left;
            this.LabelCaption.Location = new System.Drawing.Point(0, 96);
            this.LabelCaption.Name = "LabelCaption";
            this.LabelCaption.Size = new System.Drawing.Size(120, 32);
            this.LabelCaption.TabIndex = 6;
            this.LabelCaption.Text = "Caption:";
            // 
            // CaptionText
            // 
            this.CaptionText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CaptionText.Location = new System.Drawing.Point(128, 102);
            this.CaptionText.MaxLength = 30;
            this.CaptionText.Name = "CaptionText";
            this.CaptionText.Size = new System.Drawing.Size(299, 20);
            this.CaptionText.TabIndex = 7;
            // 
            // PositionText
            // 
            this.PositionText.Location = new System.Drawing.Point(128, 134);
            this.PositionText.Name = "PositionText";
            this.PositionText.Size = new System.Drawing.Size(37, 20);
            this.PositionText.TabIndex = 9;
            // 
            // PositionLabel
            // 
            this.PositionLabel.AssociatedControl = this.PositionText;
            this.PositionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.PositionLabel.Location = new System.Drawing.Point(0, 128);
            this.PositionLabel.Name = "PositionLabel";
            this.PositionLabel.Size = new System.Drawing.Size(120, 32);
            this.PositionLabel.TabIndex = 8;
            this.PositionLabel.Text = "Position:";
            // 
            // TabEditor
            // 
            this.Name = "TabEditor";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(544, 342);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            table.ResumeLayout(false);
            table.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Because the TabEditor does not contain an instance of Module and
        /// always need to be aware of what Module the Tab belongs to, we must
        /// set the module property which is bound to a label
        /// </summary>
        public Caldalix.Suite.Data.Module Module
        {
            get { return this.module; }
            set
            {
                this.module = value;
            }
        }

        #endregion

        #region private methods

        /// <summary>
        /// The two controls always get opposite states: true disables the GUID box and enables
        /// Allow Multiple Records, and false does the reverse.
        /// </summary>
        private void EnableDisable(bool isAdhoc)
        {
            this.GuidText.Enabled = !isAdhoc;
            this.AllowMultipleRecordsCheck.Enabled = isAdhoc;

        }

        #endregion Private Methods


        #region DataBinding and Validation

        protected override void SetData(object data)
        {
            base.SetData (data);
            // The cast runs after the base call, so an object that is not a Tab throws here, with
            // the base already holding it.
            this.tab = (Caldalix.Suite.Data.Tab)data;
        }


        protected override void Bind()
        {
            this.DescriptionText.DataBindings.Add("SafeStringBind", tab, "Description");
            this.CaptionText.DataBindings.Add("SafeStringBind", tab, "Caption");
            this.PositionText.DataBindings.Add("SafeInt32Bind", tab, "Position");
            // Binds to the Module instance held right now, so setting Module after Bind does not
            // rebind the label.
            this.ModuleValueLabel.DataBindings.Add("SafeStringBind", module, "Name");

            // The parent caption is bound only when a parent exists; otherwise the label stays
            // hidden and unbound.
            if (tab.ParentTab == null)
            {
                this.ParentTabValueLabel.Visible = false;
            }
            else
            {
                this.ParentTabValueLabel.Visible = true;
                this.ParentTabValueLabel.DataBindings.Add("SafeStringBind", tab.ParentTab, "Caption");
            }

            this.OnDemandCheck.DataBindings.Add("SafeStringBind", tab, "IsAdhocTab");
            this.AllowMultipleRecordsCheck.DataBindings.Add("SafeStringBind", tab, "AllowMultipleRecords");
            this.GuidText.DataBindings.Add("SafeStringBind", tab, "GuidString");

            //Checkbox management
            bool boolIsAdhoc = false;
            // IsAdhocTab is a nullable string, so null or any value but "T" counts as not
            // on-demand. For example, "F" leaves the GUID box enabled and the multiple-records box
            // disabled.
            if (!tab.IsAdhocTab.IsNull)
            {
                if (tab.IsAdhocTab.Value == "T")
                {
                    boolIsAdhoc = true;
                }
            }
            EnableDisable(boolIsAdhoc);

            // The handler is attached after the first EnableDisable call, so it reacts only to
            // changes made from here on.
            this.OnDemandCheck.CheckedChanged +=new EventHandler(OnDemandCheck_CheckedChanged);
        }


       
        /// <summary>
        /// Always returns true, so no field is checked before the data is accepted.
        /// </summary>
        protected override bool InternalValidateData()
        {
            return true;
        }

        

        #endregion

        #region Events and Event Handlers

        private void OnDemandCheck_CheckedChanged(object sender, System.EventArgs e)
        {
            bool boolIsAdhoc = false;
            // The checkbox's current Checked state alone decides the mode.
            boolIsAdhoc = this.OnDemandCheck.Checked;
            EnableDisable(boolIsAdhoc);

            if (boolIsAdhoc)
            {
                // Writes the record and the text box directly rather than waiting for the
                // GuidString binding to refresh the box.
                tab.GuidString = (NullableString)GUID_ADHOC;
                GuidText.Text = GUID_ADHOC;
            }
            else
            {
                // Clearing On-Demand stores an empty string, not null, in GuidString.
                tab.GuidString = (NullableString)"";
                GuidText.Text = "";
            }
        }
        #endregion
    }

    #endregion
}
