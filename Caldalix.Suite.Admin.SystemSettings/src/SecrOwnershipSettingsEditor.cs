/*
 * Edits two ownership settings through check boxes. SetData stores the settings object, and Bind
 * then ties each box's SafeBind property to one of that object's properties, so SetData must run
 * before Bind. InitializeComponent places the label and check-box pairs in a two-column table
 * inside ClientPanel, with record-per-company on row 0 and the 100% limit on row 1.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.UI;
using Caldalix.Suite;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public class SecrOwnershipSettingsEditor : AdminEditor
    {
        private SecrOwnershipSettings data = null;
        private System.ComponentModel.IContainer components = null;
        private Caldalix.UI.ZenvitiaFieldLabel oneHundredPercentLabel;
        private Caldalix.UI.ZenvitiaCheckBox oneHundredPercentCheck;
        private Caldalix.UI.ZenvitiaCheckBox recordPerCompanyCheck;
        private Caldalix.UI.ZenvitiaFieldLabel recordPerCompanyLabel;

        public SecrOwnershipSettingsEditor() : base()
        {
            InitializeComponent();

            this.mainCaption = "Ownership";
        }

        protected override void SetData(Object data)
        {
            // The cast throws InvalidCastException for any other type; a null passes through and
            // leaves data null.
            this.data = (SecrOwnershipSettings)data;
        }

        protected override void Bind()
        {
            this.oneHundredPercentCheck.DataBindings.Add("SafeBind", data, "EntityOwnershipLimitTo100Percent");
            this.recordPerCompanyCheck.DataBindings.Add("SafeBind", data, "EntityOwnershipLimitToOneRecord");
            // The two check-box bindings are added first, and then the base class runs its own
            // binding step.
            base.Bind();
        }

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
            this.oneHundredPercentLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.oneHundredPercentCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.recordPerCompanyCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.recordPerCompanyLabel = new Caldalix.UI.ZenvitiaFieldLabel();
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
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(table);
            // 
            // oneHundredPercentLabel
            // 
            this.oneHundredPercentLabel.AssociatedControl = this.oneHundredPercentCheck;
            this.oneHundredPercentLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.oneHundredPercentLabel.Location = new System.Drawing.Point(0, 32);
            this.oneHundredPercentLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.oneHundredPercentLabel.Name = "oneHundredPercentLabel";
            this.oneHundredPercentLabel.Size = new System.Drawing.Size(152, 32);
            this.oneHundredPercentLabel.TabIndex = 2;
            this.oneHundredPercentLabel.Text = "Limit entity ownership to &100%:";
            // 
            // oneHundredPercentCheck
            // 
            this.oneHundredPercentCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.oneHundredPercentCheck.Location = new System.Drawing.Point(160, 32);
            this.oneHundredPercentCheck.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.oneHundredPercentCheck.Name = "oneHundredPercentCheck";
            this.oneHundredPercentCheck.Size = new System.Drawing.Size(14, 32);
            this.oneHundredPercentCheck.TabIndex = 3;
            // 
            // recordPerCompanyCheck
            // 
            this.recordPerCompanyCheck.Dock = System.Windows.Forms.DockStyle.Left;
            this.recordPerCompanyCheck.Location = new System.Drawing.Point(160, 0);
            this.recordPerCompanyCheck.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
            this.recordPerCompanyCheck.Name = "recordPerCompanyCheck";
            this.recordPerCompanyCheck.Size = new System.Drawing.Size(16, 32);
            this.recordPerCompanyCheck.TabIndex = 1;
            // 
            // recordPerCompanyLabel
            // 
            this.recordPerCompanyLabel.AssociatedControl = this.recordPerCompanyCheck;
            this.recordPerCompanyLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.recordPerCompanyLabel.Location = new System.Drawing.Point(0, 0);
            this.recordPerCompanyLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.recordPerCompanyLabel.Name = "recordPerCompanyLabel";
            this.recordPerCompanyLabel.Size = new System.Drawing.Size(152, 32);
            this.recordPerCompanyLabel.TabIndex = 0;
            this.recordPerCompanyLabel.Text = "Limit entity ownership to one &record per owner company:";
            // 
            // table
            // 
            table.AutoSize = true;
            table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            table.ColumnCount = 2;
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            table.Controls.Add(this.oneHundredPercentLabel, 0, 1);
            table.Controls.Add(this.recordPerCompanyLabel, 0, 0);
            table.Controls.Add(this.oneHundredPercentCheck, 1, 1);
            table.Controls.Add(this.recordPerCompanyCheck, 1, 0);
            table.Dock = System.Windows.Forms.DockStyle.Top;
            table.Location = new System.Drawing.Point(0, 0);
            table.Margin = new System.Windows.Forms.Padding(0);
            table.Name = "table";
            table.RowCount = 2;
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.Size = new System.Drawing.Size(367, 64);
            table.TabIndex = 0;
            // 
            // SecrOwnershipSettingsEditor
            // 
            this.Name = "SecrOwnershipSettingsEditor";
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.ClientPanel.PerformLayout();
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            table.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
