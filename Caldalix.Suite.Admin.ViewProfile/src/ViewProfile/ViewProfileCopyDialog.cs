/*
 * Dialog for copying a view profile. The user enters a new description and ticks which module, tab
 * and field customizations to carry over. Callers read the choices through the read-only
 * properties, and the overridden validating handler refuses an empty description.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.ViewProfile
{
    public class ViewProfileCopyDialog : Caldalix.UI.ZenvitiaCopyDialog
    {
        private IContainer components;
        private ZenvitiaLabel HeaderLabel;
        private ZenvitiaFieldLabel DescriptionLabel;
        private ZenvitiaTextBox DescriptionText;
        private ZenvitiaGroupBox zenvitiaGroupBox1;
        private ZenvitiaCheckBox CopyViewProfileModulesCheck;
        private ZenvitiaCheckBox CopyViewProfileColumnsCheck;
        private ZenvitiaCheckBox CopyViewProfileTabsCheck;

        /// <summary>
        /// Returns the text box contents as typed, with no trimming.
        /// </summary>
        public String Description { get { return this.DescriptionText.Text; } }

        /// <summary>
        /// Each flag reads its checkbox's current Checked state and stores nothing separately.
        /// </summary>
        public bool CopyViewProfileTabs { get { return this.CopyViewProfileTabsCheck.Checked; } }
        public bool CopyViewProfileColumns { get { return this.CopyViewProfileColumnsCheck.Checked; } }
        public bool CopyViewProfileModules { get { return this.CopyViewProfileModulesCheck.Checked; } }

        /// <summary>
        /// Only an exactly empty description is rejected: it shows a message and sets e.Cancel.
        /// Text made only of spaces passes this check.
        /// </summary>
        protected override void DatabaseAccessProfileCopy_Validating(object sender, CancelEventArgs e)
        {
            if (this.DescriptionText.Text == "")
            {
                ZenvitiaMessageBox.Show("Please select a new code name for the entity being copyied");
                e.Cancel = true;
            }
        }
       
        public ViewProfileCopyDialog()
        {
            InitializeComponent();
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
            this.HeaderLabel = new Caldalix.UI.ZenvitiaLabel();
            this.DescriptionLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.DescriptionText = new Caldalix.UI.ZenvitiaTextBox();
            this.zenvitiaGroupBox1 = new Caldalix.UI.ZenvitiaGroupBox();
            this.CopyViewProfileModulesCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.CopyViewProfileColumnsCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.CopyViewProfileTabsCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.BackPanel.SuspendLayout();
            this.zenvitiaGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.zenvitiaGroupBox1);
            this.BackPanel.Controls.SetChildIndex(this.zenvitiaGroupBox1, 0);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.HeaderLabel.Location = new System.Drawing.Point(20, 41);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(335, 16);
            this.HeaderLabel.TabIndex = 14;
            this.HeaderLabel.Text = "Please choose a new description";
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AssociatedControl = this.DescriptionText;
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.BackColor = System.Drawing.Color.Transparent;
            this.DescriptionLabel.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.DescriptionLabel.Location = new System.Drawing.Point(14, 74);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(64, 13);
            this.DescriptionLabel.TabIndex = 13;
            this.DescriptionLabel.Text = "Description:";
            // 
            // DescriptionText
            // 
            this.DescriptionText.Location = new System.Drawing.Point(88, 70);
            this.DescriptionText.Name = "DescriptionText";
            this.DescriptionText.AllowFocusInMultiTabForm = false;
            this.DescriptionText.Size = new System.Drawing.Size(240, 21);
            this.DescriptionText.TabIndex = 13;
            // 
            // zenvitiaGroupBox1
            // 
            this.zenvitiaGroupBox1.Controls.Add(this.CopyViewProfileModulesCheck);
            this.zenvitiaGroupBox1.Controls.Add(this.CopyViewProfileColumnsCheck);
            this.zenvitiaGroupBox1.Controls.Add(this.CopyViewProfileTabsCheck);
            this.zenvitiaGroupBox1.Location = new System.Drawing.Point(52, 69);
            this.zenvitiaGroupBox1.Name = "zenvitiaGroupBox1";
            this.zenvitiaGroupBox1.Size = new System.Drawing.Size(256, 84);
            this.zenvitiaGroupBox1.TabIndex = 8;
            this.zenvitiaGroupBox1.TabStop = false;
            this.zenvitiaGroupBox1.Text = "Copy";
            // 
            // CopyViewProfileModulesCheck
            // 
            this.CopyViewProfileModulesCheck.AutoSize = true;
            this.CopyViewProfileModulesCheck.Location = new System.Drawing.Point(54, 17);
            this.CopyViewProfileModulesCheck.Name = "CopyViewProfileModulesCheck";
            this.CopyViewProfileModulesCheck.Size = new System.Drawing.Size(135, 17);
            this.CopyViewProfileModulesCheck.TabIndex = 19;
            this.CopyViewProfileModulesCheck.Text = "Module Customizations";
            this.CopyViewProfileModulesCheck.UseVisualStyleBackColor = true;
            // 
            // CopyViewProfileColumnsCheck
            // 
            this.CopyViewProfileColumnsCheck.AutoSize = true;
            this.CopyViewProfileColumnsCheck.Location = new System.Drawing.Point(54, 56);
            this.CopyViewProfileColumnsCheck.Name = "CopyViewProfileColumnsCheck";
            this.CopyViewProfileColumnsCheck.Size = new System.Drawing.Size(123, 17);
            this.CopyViewProfileColumnsCheck.TabIndex = 21;
            this.CopyViewProfileColumnsCheck.Text = "Field Customizations";
            this.CopyViewProfileColumnsCheck.UseVisualStyleBackColor = true;
            // 
            // CopyViewProfileTabsCheck
            // 
            this.CopyViewProfileTabsCheck.AutoSize = true;
            this.CopyViewProfileTabsCheck.Location = new System.Drawing.Point(54, 36);
            this.CopyViewProfileTabsCheck.Name = "CopyViewProfileTabsCheck";
            this.CopyViewProfileTabsCheck.Size = new System.Drawing.Size(119, 17);
            this.CopyViewProfileTabsCheck.TabIndex = 20;
            this.CopyViewProfileTabsCheck.Text = "Tab Customizations";
            this.CopyViewProfileTabsCheck.UseVisualStyleBackColor = true;
            // 
            // ViewProfileCopyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 230);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.DescriptionLabel);
            this.Controls.Add(this.DescriptionText);
            this.Name = "ViewProfileCopyDialog";
            this.Text = "View Profile Copy";
            this.Controls.SetChildIndex(this.BackPanel, 0);
            this.Controls.SetChildIndex(this.DescriptionText, 0);
            this.Controls.SetChildIndex(this.DescriptionLabel, 0);
            this.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.BackPanel.ResumeLayout(false);
            this.zenvitiaGroupBox1.ResumeLayout(false);
            this.zenvitiaGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
