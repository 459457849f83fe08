/*
 * Dialog for copying a rule profile: it collects a new description and whether to also copy tab
 * and field customizations. The caller reads the entered values through the three read-only
 * properties once the dialog closes. The inherited validating hook is overridden so that a blank
 * description fails validation.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.RuleProfile
{

    public class RuleProfileCopyDialog : Caldalix.UI.ZenvitiaCopyDialog
    {
        /// <summary>
        /// Read live from the text box, so the value is whatever text it holds at the moment of the
        /// call.
        /// </summary>
        public string Description
        {
            get { return DescriptionText.Text; }
        }

        /// <summary>
        /// Checked state of the "Tab Customizations" box, read at call time like Description.
        /// </summary>
        public bool CopyRuleProfileTabs
        {
            get { return CopyRuleProfileTabsCheck.Checked; }
        }

        public bool CopyRuleProfileColumns
        {
            get { return CopyRuleProfileColumnsCheck.Checked; }
        }

        /// <summary>
        /// Only an exactly empty string fails; whitespace-only text passes. On failure a message is
        /// shown and Cancel is set, which reports the failure back to the code that raised
        /// Validating.
        /// </summary>
        protected override void DatabaseAccessProfileCopy_Validating(object sender, CancelEventArgs e)
        {
            if (DescriptionText.Text == "")
            {

                Caldalix.UI.ZenvitiaMessageBox.Show("Please select a new code name for the entity being copied.");
                e.Cancel = true;
            }
        }


        public RuleProfileCopyDialog()
            : base()
        {
            this.InitializeComponent();

            DescriptionText.Focus();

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
        private System.ComponentModel.IContainer components;
        private Caldalix.UI.ZenvitiaGroupBox ChildRecCopyGroupBox;
        private Caldalix.UI.ZenvitiaCheckBox CopyRuleProfileColumnsCheck;
        private Caldalix.UI.ZenvitiaCheckBox CopyRuleProfileTabsCheck;
        private Caldalix.UI.ZenvitiaLabel HeaderLabel;
        private Caldalix.UI.ZenvitiaFieldLabel DescriptionLabel;
        private Caldalix.UI.ZenvitiaTextBox DescriptionText;

        private void InitializeComponent()
        {
            this.ChildRecCopyGroupBox = new Caldalix.UI.ZenvitiaGroupBox();
            this.CopyRuleProfileColumnsCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.CopyRuleProfileTabsCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.HeaderLabel = new Caldalix.UI.ZenvitiaLabel();
            this.DescriptionLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.DescriptionText = new Caldalix.UI.ZenvitiaTextBox();
            this.BackPanel.SuspendLayout();
            this.ChildRecCopyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.ChildRecCopyGroupBox);
            this.BackPanel.Controls.Add(this.HeaderLabel);
            this.BackPanel.Controls.Add(this.DescriptionLabel);
            this.BackPanel.Controls.Add(this.DescriptionText);

            this.BackPanel.Controls.SetChildIndex(this.DescriptionText, 0);
            this.BackPanel.Controls.SetChildIndex(this.DescriptionLabel, 0);
            this.BackPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.BackPanel.Controls.SetChildIndex(this.ChildRecCopyGroupBox, 0);
            // 
            // ChildRecCopyGroupBox
            // 
            this.ChildRecCopyGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ChildRecCopyGroupBox.Controls.Add(this.CopyRuleProfileColumnsCheck);
            this.ChildRecCopyGroupBox.Controls.Add(this.CopyRuleProfileTabsCheck);
            this.ChildRecCopyGroupBox.Location = new System.Drawing.Point(55, 75);
            this.ChildRecCopyGroupBox.Name = "ChildRecCopyGroupBox";
            this.ChildRecCopyGroupBox.Size = new System.Drawing.Size(252, 70);
            this.ChildRecCopyGroupBox.TabIndex = 11;
            this.ChildRecCopyGroupBox.TabStop = false;
            this.ChildRecCopyGroupBox.Text = "Copy";
            // 
            // CopyRuleProfileColumnsCheck
            // 
            this.CopyRuleProfileColumnsCheck.AutoSize = true;
            this.CopyRuleProfileColumnsCheck.Location = new System.Drawing.Point(52, 44);
            this.CopyRuleProfileColumnsCheck.Name = "CopyRuleProfileColumnsCheck";
            this.CopyRuleProfileColumnsCheck.Size = new System.Drawing.Size(123, 17);
            this.CopyRuleProfileColumnsCheck.TabIndex = 3;
            this.CopyRuleProfileColumnsCheck.Text = "Field Customizations";
            this.CopyRuleProfileColumnsCheck.UseVisualStyleBackColor = true;
            // 
            // CopyRuleProfileTabsCheck
            // 
            this.CopyRuleProfileTabsCheck.AutoSize = true;
            this.CopyRuleProfileTabsCheck.Location = new System.Drawing.Point(52, 22);
            this.CopyRuleProfileTabsCheck.Name = "CopyRuleProfileTabsCheck";
            this.CopyRuleProfileTabsCheck.Size = new System.Drawing.Size(119, 17);
            this.CopyRuleProfileTabsCheck.TabIndex = 2;
            this.CopyRuleProfileTabsCheck.Text = "Tab Customizations";
            this.CopyRuleProfileTabsCheck.UseVisualStyleBackColor = true;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Location = new System.Drawing.Point(15, 9);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(335, 16);
            this.HeaderLabel.TabIndex = 10;
            this.HeaderLabel.Text = "Please choose a new description";
            // 
            // DescriptionLabel
            // 
            this.DescriptionLabel.AssociatedControl = this.DescriptionText;
            this.DescriptionLabel.AutoSize = true;
            this.DescriptionLabel.Location = new System.Drawing.Point(11, 44);
            this.DescriptionLabel.Name = "DescriptionLabel";
            this.DescriptionLabel.Size = new System.Drawing.Size(64, 13);
            this.DescriptionLabel.TabIndex = 1;
            this.DescriptionLabel.Text = "Description:";
            // 
            // DescriptionText
            // 
            this.DescriptionText.Location = new System.Drawing.Point(80, 40);
            this.DescriptionText.Name = "DescriptionText";
            this.DescriptionText.Size = new System.Drawing.Size(240, 21);
            this.DescriptionText.TabIndex = 1;
            // 
            // RuleProfileCopyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 230);
            this.Name = "RuleProfileCopyDialog";
            this.Text = "Type Profile Copy";
            this.BackPanel.ResumeLayout(false);
            this.BackPanel.PerformLayout();
            this.ChildRecCopyGroupBox.ResumeLayout(false);
            this.ChildRecCopyGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

    }
}
