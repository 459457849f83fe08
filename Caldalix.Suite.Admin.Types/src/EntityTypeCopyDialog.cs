/*
 * Collects a new code name and three copy options for duplicating an entity type. Callers read
 * these through read-only properties, which return the current control values. The overridden
 * validating handler rejects an empty code name by showing a message and cancelling the event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Types
{
	/// <summary>
	/// Dialog for copying entity types
	/// </summary>
	public class EntityTypeCopyDialog : Caldalix.UI.ZenvitiaCopyDialog
	{
		private Caldalix.UI.ZenvitiaLabel HeaderLabel;
		private Caldalix.UI.ZenvitiaFieldLabel CodeNameLabel;
		private Caldalix.UI.ZenvitiaTextBox CodeNameText;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Caldalix.UI.ZenvitiaGroupBox ChildRecCopyGroupBox;
		private Caldalix.UI.ZenvitiaCheckBox CopyUserFieldProfileCheck;
		private Caldalix.UI.ZenvitiaCheckBox CopyRuleProfileLkupCodeCheck;
		private Caldalix.UI.ZenvitiaCheckBox CopyAssociatedPositionTypesCheck;

		/// <summary>
		/// Returned exactly as typed, without trimming.
		/// </summary>
		public string CodeName
		{
			get
			{
				return this.CodeNameText.Text;
			}
		}

		/// <summary>
		/// Backed by the check box labelled Type Profile Associations.
		/// </summary>
		public bool CopyRuleProfileLookupCodeChildren
		{
			get
			{
				return this.CopyRuleProfileLkupCodeCheck.Checked;
			}
		}

		public bool CopyUserFieldProfileChildren
		{
			get
			{
				return this.CopyUserFieldProfileCheck.Checked;
			}
		}

		public bool CopyAssociatedPositionTypes
		{
			get
			{
				return this.CopyAssociatedPositionTypesCheck.Checked;
			}
		}

		public EntityTypeCopyDialog()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			this.CodeNameText.Focus();
		}

		protected override void DatabaseAccessProfileCopy_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only the empty string is rejected, so a name made only of spaces passes this check.
			if (this.CodeNameText.Text == "")
			{
				Caldalix.UI.ZenvitiaMessageBox.Show("Please select a new code name for the entity being copied.");
				// Setting Cancel reports the failed check back to whoever raised the event.
				e.Cancel = true;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.HeaderLabel = new Caldalix.UI.ZenvitiaLabel();
            this.CodeNameText = new Caldalix.UI.ZenvitiaTextBox();
            this.CodeNameLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.ChildRecCopyGroupBox = new Caldalix.UI.ZenvitiaGroupBox();
            this.CopyAssociatedPositionTypesCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.CopyUserFieldProfileCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.CopyRuleProfileLkupCodeCheck = new Caldalix.UI.ZenvitiaCheckBox();
            this.BackPanel.SuspendLayout();
            this.ChildRecCopyGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.ChildRecCopyGroupBox);
            this.BackPanel.Controls.Add(this.HeaderLabel);
            this.BackPanel.Controls.Add(this.CodeNameLabel);
            this.BackPanel.Controls.Add(this.CodeNameText);
            this.BackPanel.Size = new System.Drawing.Size(368, 216);
            this.BackPanel.Controls.SetChildIndex(this.CodeNameText, 0);
            this.BackPanel.Controls.SetChildIndex(this.CodeNameLabel, 0);
            this.BackPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
            this.BackPanel.Controls.SetChildIndex(this.ChildRecCopyGroupBox, 0);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Location = new System.Drawing.Point(15, 9);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(335, 16);
            this.HeaderLabel.TabIndex = 2;
            this.HeaderLabel.Text = "Please choose a new code name";
            // 
            // CodeNameText
            // 
            this.CodeNameText.Location = new System.Drawing.Point(80, 40);
            this.CodeNameText.Name = "CodeNameText";
            this.CodeNameText.Size = new System.Drawing.Size(240, 21);
            this.CodeNameText.TabIndex = 1;
            // 
            // CodeNameLabel
            // 
            this.CodeNameLabel.AssociatedControl = this.CodeNameText;
            this.CodeNameLabel.AutoSize = true;
            this.CodeNameLabel.Location = new System.Drawing.Point(11, 44);
            this.CodeNameLabel.Name = "CodeNameLabel";
            this.CodeNameLabel.Size = new System.Drawing.Size(66, 13);
            this.CodeNameLabel.TabIndex = 1;
            this.CodeNameLabel.Text = "Code Name:";
            // 
            // ChildRecCopyGroupBox
            // 
            this.ChildRecCopyGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ChildRecCopyGroupBox.Controls.Add(this.CopyAssociatedPositionTypesCheck);
            this.ChildRecCopyGroupBox.Controls.Add(this.CopyUserFieldProfileCheck);
            this.ChildRecCopyGroupBox.Controls.Add(this.CopyRuleProfileLkupCodeCheck);
            this.ChildRecCopyGroupBox.Location = new System.Drawing.Point(55, 75);
            this.ChildRecCopyGroupBox.Name = "ChildRecCopyGroupBox";
            this.ChildRecCopyGroupBox.Size = new System.Drawing.Size(252, 78);
            this.ChildRecCopyGroupBox.TabIndex = 7;
            this.ChildRecCopyGroupBox.TabStop = false;
            this.ChildRecCopyGroupBox.Text = "Copy";
            // 
            // CopyAssociatedPositionTypesCheck
            // 
            this.CopyAssociatedPositionTypesCheck.AutoSize = true;
            this.CopyAssociatedPositionTypesCheck.Location = new System.Drawing.Point(52, 56);
            this.CopyAssociatedPositionTypesCheck.Name = "CopyAssociatedPositionTypesCheck";
            this.CopyAssociatedPositionTypesCheck.Size = new System.Drawing.Size(150, 17);
            this.CopyAssociatedPositionTypesCheck.TabIndex = 4;
            this.CopyAssociatedPositionTypesCheck.Text = "Associated Position Types";
            this.CopyAssociatedPositionTypesCheck.UseVisualStyleBackColor = true;
            // 
            // CopyUserFieldProfileCheck
            // 
            this.CopyUserFieldProfileCheck.AutoSize = true;
            this.CopyUserFieldProfileCheck.Location = new System.Drawing.Point(52, 37);
            this.CopyUserFieldProfileCheck.Name = "CopyUserFieldProfileCheck";
            this.CopyUserFieldProfileCheck.Size = new System.Drawing.Size(148, 17);
            this.CopyUserFieldProfileCheck.TabIndex = 3;
            this.CopyUserFieldProfileCheck.Text = "User Field Profile Records";
            this.CopyUserFieldProfileCheck.UseVisualStyleBackColor = true;
            // 
            // CopyRuleProfileLkupCodeCheck
            // 
            this.CopyRuleProfileLkupCodeCheck.AutoSize = true;
            this.CopyRuleProfileLkupCodeCheck.Location = new System.Drawing.Point(52, 18);
            this.CopyRuleProfileLkupCodeCheck.Name = "CopyRuleProfileLkupCodeCheck";
            this.CopyRuleProfileLkupCodeCheck.Size = new System.Drawing.Size(145, 17);
            this.CopyRuleProfileLkupCodeCheck.TabIndex = 2;
            this.CopyRuleProfileLkupCodeCheck.Text = "Type Profile Associations";
            this.CopyRuleProfileLkupCodeCheck.UseVisualStyleBackColor = true;
            // 
            // EntityTypeCopyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(376, 250);
            this.Name = "EntityTypeCopyDialog";
            this.Text = "Entity Type Copy";
            this.BackPanel.ResumeLayout(false);
            this.BackPanel.PerformLayout();
            this.ChildRecCopyGroupBox.ResumeLayout(false);
            this.ChildRecCopyGroupBox.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
