/*
 * A copy dialog that asks for a new code name and offers three check boxes choosing which child
 * records go with the copy: type profile associations, user field profile records and law area
 * associations. Callers read the choices through the read-only properties. Each property reads its
 * control's current state, so the values are only meaningful while the controls exist. The
 * override of the base validating handler rejects an empty code name by showing a message and
 * cancelling the validation.
 */
using System;
using System.ComponentModel;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Types
{
    /// <summary>
    /// Asks for the code name of a matter type copy and which child records to copy with it.
    /// </summary>
    public class MatterTypeCopyDialog : ZenvitiaCopyDialog
    {
        private System.ComponentModel.IContainer components = null;
        private Caldalix.UI.ZenvitiaFieldLabel CodeNameLabel;
        private Caldalix.UI.ZenvitiaTextBox CodeNameText;
        private Caldalix.UI.ZenvitiaLabel HeaderLabel;
        private ZenvitiaGroupBox ChildRecCopyGroupBox;
        /// <summary>
        /// Labelled "Type Profile Associations" on screen; read through
        /// CopyRuleProfileLookupCodeChildren.
        /// </summary>
        private ZenvitiaCheckBox CopyRuleProfileLkupCodeCheck;
        private ZenvitiaCheckBox LookupCodeSubCatCheck;
        private ZenvitiaCheckBox CopyUserFieldProfileCheck;

        /// <summary>
        /// Gets the code name entered by the user in the edit field.
        /// </summary>
        public string CodeName
        {
            // Returns the text untrimmed, so a name of only spaces is not the empty string and
            // passes the check in the validating handler.
            get { return this.CodeNameText.Text; }
        }

        /// <summary>
        /// Whether to copy the child rule profile lookup code records that belong
        /// to the lookup code being copied.
        /// </summary>
        public bool CopyRuleProfileLookupCodeChildren
        {
            // None of the check boxes is set to checked here, so no child records are chosen
            // unless the user ticks them.
            get { return CopyRuleProfileLkupCodeCheck.Checked; }
        }

        /// <summary>
        /// Whether to copy the child user field profile records that belong
        /// to the lookup code being copied.
        /// </summary>
        public bool CopyUserFieldProfileChildren
        {
            get { return CopyUserFieldProfileCheck.Checked; }
        }

        /// <summary>
        /// Whether to copy the child lookup code subcategory associations
        /// </summary>
        public bool CopyLookupCodeSubCat
        {
            // Reads the box labelled "Law Area Associations".
            get { return LookupCodeSubCatCheck.Checked; }
        }

        public MatterTypeCopyDialog()
        {
            InitializeComponent();

            CodeNameText.Focus();
        }

        protected override void DatabaseAccessProfileCopy_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Only the exact empty string is rejected; setting e.Cancel marks the validation as
            // failed.
            if (this.CodeNameText.Text == "")
            {
                ZenvitiaMessageBox.Show("Please select a new code name for the entity being copied.");
                e.Cancel = true;
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CodeNameLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.CodeNameText = new Caldalix.UI.ZenvitiaTextBox();
            this.HeaderLabel = new Caldalix.UI.ZenvitiaLabel();
            this.ChildRecCopyGroupBox = new Caldalix.UI.ZenvitiaGroupBox();
            this.CopyRuleProfileLkupCodeCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.LookupCodeSubCatCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.CopyUserFieldProfileCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.BackPanel.SuspendLayout();
            this.ChildRecCopyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.ChildRecCopyGroupBox);
            this.BackPanel.Controls.SetChildIndex(this.ChildRecCopyGroupBox, 0);
            // 
            // CodeNameLabel
            // 
            this.CodeNameLabel.AssociatedControl = this.CodeNameText;
            this.CodeNameLabel.AutoSize = true;
            this.CodeNameLabel.BackColor = System.Drawing.Color.Transparent;
            this.CodeNameLabel.Location = new System.Drawing.Point(17, 74);
            this.CodeNameLabel.Name = "CodeNameLabel";
            this.CodeNameLabel.Size = new System.Drawing.Size(66, 13);
            this.CodeNameLabel.TabIndex = 1;
            this.CodeNameLabel.Text = "Code Name:";
            // 
            // CodeNameText
            // 
            this.CodeNameText.Location = new System.Drawing.Point(88, 70);
            this.CodeNameText.Name = "CodeNameText";
            this.CodeNameText.Size = new System.Drawing.Size(240, 21);
            this.CodeNameText.TabIndex = 1;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.HeaderLabel.Location = new System.Drawing.Point(20, 41);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(335, 16);
            this.HeaderLabel.TabIndex = 8;
            this.HeaderLabel.Text = "Please choose a new code name";
            // 
            // ChildRecCopyGroupBox
            // 
            this.ChildRecCopyGroupBox.Controls.Add(this.CopyRuleProfileLkupCodeCheck);
            this.ChildRecCopyGroupBox.Controls.Add(this.LookupCodeSubCatCheck);
            this.ChildRecCopyGroupBox.Controls.Add(this.CopyUserFieldProfileCheck);
            this.ChildRecCopyGroupBox.Location = new System.Drawing.Point(58, 73);
            this.ChildRecCopyGroupBox.Name = "ChildRecCopyGroupBox";
            this.ChildRecCopyGroupBox.Size = new System.Drawing.Size(238, 83);
            this.ChildRecCopyGroupBox.TabIndex = 11;
            this.ChildRecCopyGroupBox.TabStop = false;
            this.ChildRecCopyGroupBox.Text = "Copy";
            // 
            // CopyRuleProfileLkupCodeCheck
            // 
            this.CopyRuleProfileLkupCodeCheck.AutoSize = true;
            this.CopyRuleProfileLkupCodeCheck.Location = new System.Drawing.Point(45, 17);
            this.CopyRuleProfileLkupCodeCheck.Name = "CopyRuleProfileLkupCodeCheck";
            this.CopyRuleProfileLkupCodeCheck.Size = new System.Drawing.Size(145, 17);
            this.CopyRuleProfileLkupCodeCheck.TabIndex = 2;
            this.CopyRuleProfileLkupCodeCheck.Text = "Type Profile Associations";
            this.CopyRuleProfileLkupCodeCheck.UseVisualStyleBackColor = true;
            // 
            // LookupCodeSubCatCheck
            // 
            this.LookupCodeSubCatCheck.AutoSize = true;
            this.LookupCodeSubCatCheck.Location = new System.Drawing.Point(45, 56);
            this.LookupCodeSubCatCheck.Name = "LookupCodeSubCatCheck";
            this.LookupCodeSubCatCheck.Size = new System.Drawing.Size(133, 17);
            this.LookupCodeSubCatCheck.TabIndex = 4;
            this.LookupCodeSubCatCheck.Text = "Law Area Associations";
            this.LookupCodeSubCatCheck.UseVisualStyleBackColor = true;
            // 
            // CopyUserFieldProfileCheck
            // 
            this.CopyUserFieldProfileCheck.AutoSize = true;
            this.CopyUserFieldProfileCheck.Location = new System.Drawing.Point(45, 36);
            this.CopyUserFieldProfileCheck.Name = "CopyUserFieldProfileCheck";
            this.CopyUserFieldProfileCheck.Size = new System.Drawing.Size(148, 17);
            this.CopyUserFieldProfileCheck.TabIndex = 3;
            this.CopyUserFieldProfileCheck.Text = "User Field Profile Records";
            this.CopyUserFieldProfileCheck.UseVisualStyleBackColor = true;
            // 
            // MatterTypeCopyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 230);
            this.Controls.Add(this.HeaderLabel);
            this.Controls.Add(this.CodeNameLabel);
            this.Controls.Add(this.CodeNameText);
            this.Name = "MatterTypeCopyDialog";
            this.Text = "Matter Type Copy";
            this.Controls.SetChildIndex(this.BackPanel, 0);
            this.Controls.SetChildIndex(this.CodeNameText, 0);
            this.Controls.SetChildIndex(this.CodeNameLabel, 0);
            this.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.BackPanel.ResumeLayout(false);
            this.ChildRecCopyGroupBox.ResumeLayout(false);
            this.ChildRecCopyGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
