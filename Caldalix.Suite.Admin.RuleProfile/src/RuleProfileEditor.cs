/*
 * Admin editor control for one rule profile. It shows a description box bound to the profile, Save
 * and Summary buttons, and a horizontal split whose two panels are filled by subscribers to
 * OnRefreshTabRuleList. SetData stores the profile and Bind wires the description to it. On Load
 * and after every SaveData, RefreshTabRuleList empties both panels, raises the event so handlers
 * can add new browsers, then restores the row each tab or column browser had selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using NullableTypes;

using Caldalix.UI;

namespace Caldalix.Suite.Admin.RuleProfile
{
    public class RuleProfileEditor : Caldalix.Suite.Admin.AdminEditor
    {
        private Caldalix.UI.ZenvitiaPanel DetailPanel;
        private Caldalix.UI.ZenvitiaButton summaryButton2;
        private Caldalix.UI.ZenvitiaButton saveButton2;
        private Caldalix.UI.ZenvitiaTextBox DescriptionText;
        private Caldalix.UI.ZenvitiaFieldLabel DescriptionLabel;
        /// <summary>
        /// Panel1 hosts a tab rule browser and Panel2 a column rule browser; RefreshTabRuleList
        /// looks only at the first control in each.
        /// </summary>
        private Caldalix.UI.ZenvitiaSplitContainer split;

        public RuleProfileEditor()
            : base()
        {
            this.InitializeComponent();
            mainCaption = "Type Profile";
            // The second-row buttons reuse the inherited Click handlers, so they behave like the
            // base editor's own Summary and Save buttons.
            summaryButton2.Click += new System.EventHandler(this.SummaryButton_Click);
            saveButton2.Click += new System.EventHandler(this.SaveButton_Click);
        }

        #region " Windows Forms Designer generated code "
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.ComponentModel.IContainer components; //Required by the Windows Form Designer

        private void InitializeComponent()
        {
            this.summaryButton2 = new Caldalix.UI.ZenvitiaButton();
            this.DescriptionLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.saveButton2 = new Caldalix.UI.ZenvitiaButton();
            this.DescriptionText = new Caldalix.UI.ZenvitiaTextBox();
            this.DetailPanel = new Caldalix.UI.ZenvitiaPanel();
            this.split = new Caldalix.UI.ZenvitiaSplitContainer();
            ZenvitiaTableLayoutPanel table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            table.SuspendLayout();
            this.split.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(686, 36);
            this.ButtonPanel.Size = new System.Drawing.Size(89, 385);
            this.ButtonPanel.Visible = false;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.split);
            this.ClientPanel.Location = new System.Drawing.Point(0, 68);
            this.ClientPanel.Size = new System.Drawing.Size(686, 353);
            // 
            // messagePanel
            // 
            this.messagePanel.Location = new System.Drawing.Point(0, 36);
            this.messagePanel.Size = new System.Drawing.Size(686, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(686, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(table);
            this.ContentPanel.Controls.Add(this.DetailPanel);
            this.ContentPanel.Size = new System.Drawing.Size(775, 421);
            this.ContentPanel.Controls.SetChildIndex(this.DetailPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(table, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ButtonPanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.messagePanel, 0);
            this.ContentPanel.Controls.SetChildIndex(this.ClientPanel, 0);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 0);
            this.NoDataLabel.Size = new System.Drawing.Size(775, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(775, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(775, 485);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(775, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(767, 16);
            // 
            // table
            // 
            table.AutoSize = true;
            table.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            table.ColumnCount = 4;
            table.ColumnStyles.Add(new ColumnStyle());
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent,100F));
            table.ColumnStyles.Add(new ColumnStyle());
            table.ColumnStyles.Add(new ColumnStyle());
            table.Controls.Add(this.DescriptionLabel, 0, 0);
            table.Controls.Add(this.saveButton2, 2, 0);
            table.Controls.Add(this.DescriptionText, 1, 0);
            table.Controls.Add(this.summaryButton2, 3, 0);
            table.Dock = DockStyle.Top;
            table.Location = new System.Drawing.Point(0, 4);
            table.Name = "table";
            table.RowCount = 1;
            table.RowStyles.Add(new RowStyle());
            table.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));

            table.Size = new System.Drawing.Size(775, 32);
            table.TabIndex = 0;
            // 
            // summaryButton2
            // 
            this.summaryButton2.Dock = DockStyle.Top;
            this.summaryButton2.Location = new System.Drawing.Point(695, 4);
            this.summaryButton2.Margin = new System.Windows.Forms.Padding(4, 4, 8, 4);
            this.summaryButton2.Name = "summaryButton2";
            this.summaryButton2.Size = new System.Drawing.Size(72, 23);
            this.summaryButton2.TabIndex = 3;
            this.summaryButton2.Text = "Summary";
            this.summaryButton2.UseVisualStyleBackColor = true;
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.Dock = DockStyle.Left;
            this.DescriptionLabel.Location = new System.Drawing.Point(0, 0);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(72, 32);
            this.DescriptionLabel.TabIndex = 0;
            this.DescriptionLabel.Text = "Description:";
            // 
            // saveButton2
            // 
            this.saveButton2.Dock = DockStyle.Top;
            this.saveButton2.Location = new System.Drawing.Point(615, 4);
            this.saveButton2.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.saveButton2.Name = "saveButton2";
            this.saveButton2.Size = new System.Drawing.Size(72, 23);
            this.saveButton2.TabIndex = 2;
            this.saveButton2.Text = "Save";
            this.saveButton2.UseVisualStyleBackColor = true;
            // 
            // DescriptionText
            // 
            this.DescriptionText.Dock = DockStyle.Top;
            this.DescriptionText.Location = new System.Drawing.Point(80, 6);
            this.DescriptionText.Margin = new System.Windows.Forms.Padding(4, 6, 4, 0);
            this.DescriptionText.Name = "DescriptionText";
            this.DescriptionText.Size = new System.Drawing.Size(527, 20);
            this.DescriptionText.TabIndex = 1;
            // 
            // DetailPanel
            // 
            this.DetailPanel.Dock = DockStyle.Fill;
            this.DetailPanel.Location = new System.Drawing.Point(0, 4);
            this.DetailPanel.Name = "DetailPanel";
            this.DetailPanel.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.DetailPanel.Size = new System.Drawing.Size(775, 417);
            this.DetailPanel.TabIndex = 4;
            // 
            // split
            // 
            this.split.Dock = DockStyle.Fill;
            this.split.Location = new System.Drawing.Point(0, 0);
            this.split.Name = "split";
            this.split.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.split.Size = new System.Drawing.Size(686, 353);
            this.split.SplitterDistance = 156;
            this.split.TabIndex = 0;
            // 
            // RuleProfileEditor
            // 
            this.Name = "RuleProfileEditor";
            this.Size = new System.Drawing.Size(775, 493);
            this.Load += new System.EventHandler(this.RuleProfileEditor_Load);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.ContentPanel.PerformLayout();
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            table.ResumeLayout(false);
            table.PerformLayout();
            this.split.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Must be set through SetData or the RuleProfile setter before Load. When a handler is
        /// attached, RefreshTabRuleList reads Module and Program from it.
        /// </summary>
        Caldalix.Suite.Data.RuleProfile currentProfile;
        public Caldalix.Suite.Data.RuleProfile RuleProfile
        {
            get { return currentProfile; }
            set { currentProfile = value; }
        }

        protected override void SetData(object data)
        {
            base.SetData(data);
            // The cast throws InvalidCastException for any object that is not a RuleProfile;
            // base.SetData has already run by then.
            currentProfile = (Caldalix.Suite.Data.RuleProfile)data;
        }

        protected override void Bind()
        {
            base.Bind();
            // Binds the text box's SafeStringBind property to the profile's Description, so edits
            // flow into the profile object.
            DescriptionText.DataBindings.Add("SafeStringBind", this.currentProfile, "Description");
        }

         /// <summary>
         /// A blank description stops the save with a message. Otherwise the base editor's
         /// validation decides.
         /// </summary>
         protected override bool InternalValidateData()
        {
            if (DescriptionText.Text == "")
            {
                System.Windows.Forms.MessageBox.Show("Please enter a description for the Type Profile record.");
                return false;
            }
            return base.InternalValidateData();
        }

        private void RuleProfileEditor_Load(object sender, EventArgs e)
        {
            RefreshTabRuleList();
        }
        /// <summary>
        /// Key for this event's entry in the inherited Events list, which stores handlers per key
        /// instead of in a delegate field.
        /// </summary>
        object onRefreshTabRuleList = new object();
        public event EventHandler<RefreshTabRuleListEventArgs> OnRefreshTabRuleList
        {
            add
            {
                this.Events.AddHandler(onRefreshTabRuleList, value);
            }
            remove
            {
                this.Events.RemoveHandler(onRefreshTabRuleList, value);
            }
        }

        void RefreshTabRuleList()
        {
            // A value of -1 means there is no previous selection to restore.
            int tabIndex = -1;
            int colIndex = -1;
            if (split.Panel1.Controls.Count > 0)
            {
                if (split.Panel1.Controls[0] is MultiTabRuleConfigBrowser)
                {
                    MultiTabRuleConfigBrowser mtBrowser = (MultiTabRuleConfigBrowser)split.Panel1.Controls[0];
                    // The CurrencyManager for the browser's Data in its BindingContext tracks the
                    // current row; Position is that row's index.
                    CurrencyManager cm = (CurrencyManager)mtBrowser.BindingContext[mtBrowser.Data, ""];
                    tabIndex = cm.Position;

                }

            }
            if (split.Panel2.Controls.Count > 0)
            {
                if (split.Panel2.Controls[0] is MultiColumnRuleConfigBrowser)
                {
                    MultiColumnRuleConfigBrowser mcBrowser =
                        (MultiColumnRuleConfigBrowser)split.Panel2.Controls[0];
                    CurrencyManager cm = (CurrencyManager)mcBrowser.BindingContext[mcBrowser.Data, ""];
                    colIndex = cm.Position;

                }

            }
            // Both panels are emptied before the event is raised, so handlers add fresh controls
            // instead of stacking onto old ones.
            split.Panel1.Controls.Clear();
            split.Panel2.Controls.Clear();
            EventHandler<RefreshTabRuleListEventArgs> refresh = (EventHandler<RefreshTabRuleListEventArgs>)
                Events[onRefreshTabRuleList];
            // With no subscribers the panels stay empty and no positions are restored.
            if (refresh != null)
            {
                RefreshTabRuleListEventArgs args = new RefreshTabRuleListEventArgs();
                args.RuleProfile = currentProfile;
                args.DockSite = split.Panel1;
                args.ColumnViewDockSite = split.Panel2;
                args.CurrentModule = currentProfile.Module;
                args.CurrentProgram = currentProfile.Program;
                refresh(this, args);
                // The selection is restored only if a row had been captured and the new first
                // control is again a tab browser. For example, if row 3 was current before a save,
                // the rebuilt browser's Position is set back to 3.
                if (split.Panel1.Controls.Count > 0 && tabIndex > -1)
                {
                    if (split.Panel1.Controls[0] is MultiTabRuleConfigBrowser)
                    {
                        MultiTabRuleConfigBrowser mtBrowser = (MultiTabRuleConfigBrowser)split.Panel1.Controls[0];
                        CurrencyManager cm = (CurrencyManager)mtBrowser.BindingContext[mtBrowser.Data, ""];
                        cm.Position = tabIndex;
                    }
                }
                if (split.Panel2.Controls.Count > 0 && colIndex > -1)
                {
                    if (split.Panel2.Controls[0] is MultiColumnRuleConfigBrowser)
                    {
                        MultiColumnRuleConfigBrowser mcBrowser = (MultiColumnRuleConfigBrowser)split.Panel2.Controls[0];
                        CurrencyManager cm = (CurrencyManager)
                        mcBrowser.BindingContext[mcBrowser.Data, ""];
                        cm.Position = colIndex;
                    }
                }
            }
        }


        /// <summary>
        /// After the base save, the panels are rebuilt so that both browsers show the saved state
        /// while keeping their selected rows.
        /// </summary>
        protected override void SaveData()
        {
            base.SaveData();
            RefreshTabRuleList();
        }
    }
}
