/*
 * An editor panel for a group's access-level attribute. It shows a fixed explanation and a
 * Yes/No/Unspecified combo box. SetData binds an IGroupAccessLevel object and loads its current
 * value into the combo. After the control's Load event has fired, each later selection change is
 * written back into that object's AccessLevel. Text set before Load, such as the value SetData
 * puts in the combo if it runs first, is not written back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Security
{
	public class GroupLimitedAccessAttributeEditor : Caldalix.Suite.Admin.AdminEditor
	{
		private Caldalix.UI.ZenvitiaComboBox AccessLevelCombo;
		private Caldalix.UI.ZenvitiaLabel AccessLevelLabel;
		private Caldalix.UI.ZenvitiaLabel ExplLabel;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Stays false until Load fires. It keeps combo changes made during setup from overwriting
		/// the bound attribute.
		/// </summary>
		private bool formInited = false;
		private IGroupAccessLevel attribute;

		public GroupLimitedAccessAttributeEditor()
		{
			InitializeComponent();

			this.mainCaption = "Group Access";
			this.ExplLabel.Text = "- By setting this option users in this group will only be able to see matters for which they are listed as an active player.\n- Their User Profile will control what information (tabs, fields and reports) they can access for each matter.  We recommend you give this group either the “Outside Counsel” or “Business Manager” View Profile (or a similar one). \n- In addition they will only be able to see matters in Logical Groups that they have the right to access. ";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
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
            this.AccessLevelCombo = new ZenvitiaComboBox();
            this.AccessLevelLabel = new ZenvitiaLabel();
            this.ExplLabel = new ZenvitiaLabel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // ButtonPanel
            //
            this.ButtonPanel.Location = new System.Drawing.Point(336, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(96, 199);
            //
            // messagePanel
            //
            this.messagePanel.Size = new System.Drawing.Size(336, 32);
            //
            // messageLabel
            //
            this.messageLabel.Size = new System.Drawing.Size(336, 24);
            //
            // GroupLimitedAccessAttributeEditor
            //
            this.Name = "GroupLimitedAccessAttributeEditor";
            this.Size = new System.Drawing.Size(432, 283);
            this.Load += new System.EventHandler(this.GroupLimitedAccessIntrinsicAttributeEditor_Load);
            //
            // ContentPanel
            //
            this.ContentPanel.Location = new System.Drawing.Point(0, 72);
            this.ContentPanel.Size = new System.Drawing.Size(432, 203);
            //
            // NoDataLabel
            //
            this.NoDataLabel.Location = new System.Drawing.Point(0, 32);
            this.NoDataLabel.Size = new System.Drawing.Size(432, 40);
            //
            // HeaderPanel
            //
            this.HeaderPanel.Size = new System.Drawing.Size(432, 8);
            //
            // MainPanel
            //
            this.MainPanel.Size = new System.Drawing.Size(432, 275);
             //
            // TopPanel
            //
            this.TopPanel.Padding = new System.Windows.Forms.Padding( 6 );
            this.TopPanel.Size = new System.Drawing.Size(432, 32);
            //
            // HeaderLabel
            //
            this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
            this.HeaderLabel.Size = new System.Drawing.Size(420, 20);
            this.HeaderLabel.Text = "Edit Attribute";
			// 
			// AccessLevelCombo
			// 
            this.AccessLevelCombo.Items.AddRange(new object[] {
                "Yes",
                "No",
                "Unspecified"});
			this.AccessLevelCombo.Location = new System.Drawing.Point(112, 166);
			this.AccessLevelCombo.Name = "AccessLevelCombo";
			this.AccessLevelCombo.Size = new System.Drawing.Size(208, 21);
			this.AccessLevelCombo.TabIndex = 11;
            this.AccessLevelCombo.SelectedIndexChanged += new System.EventHandler(this.AccessLevelCombo_SelectedIndexChanged);

            this.AccessLevelLabel.Location = new System.Drawing.Point(16, 170);
            this.AccessLevelLabel.Name = "AccessLevelLabel";
            this.AccessLevelLabel.Size = new System.Drawing.Size(80, 12);
            this.AccessLevelLabel.TabIndex = 10;
            this.AccessLevelLabel.Text = "Access Level:";
            this.AccessLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.ExplLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ExplLabel.Location = new System.Drawing.Point(8, 8);
            this.ExplLabel.Name = "ExplLabel";
            this.ExplLabel.Size = new System.Drawing.Size(304, 144);
            this.ExplLabel.TabIndex = 12;
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.ExplLabel);
            this.ClientPanel.Controls.Add(this.AccessLevelCombo);
            this.ClientPanel.Controls.Add(this.AccessLevelLabel);
            this.ClientPanel.Size = new System.Drawing.Size(336, 167);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		protected override void SetData(object data)
		{
			// A null argument also fails this test, because `is` is false for null, so null data
			// throws as well.
			if (!(data is IGroupAccessLevel))
				throw new Exception("Group Limited Access Attribute Editor could not be initialized.  The data object is not of type IGroupAccessLevel.");

			this.attribute = (IGroupAccessLevel) data;

			// The combo falls back to "Unspecified" and is replaced only when the stored level is
			// neither null nor empty.
			this.AccessLevelCombo.Text = "Unspecified";

			if (this.attribute != null &&
				this.attribute.AccessLevel.IsNull == false &&
				this.attribute.AccessLevel.IsEmpty == false)
				this.AccessLevelCombo.Text = this.attribute.AccessLevel.Value;
		}

		private void AccessLevelCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The combo's display text is copied as the new level, so "Unspecified" is stored as
			// that literal string.
			if (this.formInited)
				this.attribute.AccessLevel = this.AccessLevelCombo.Text;
		}

		private void GroupLimitedAccessIntrinsicAttributeEditor_Load(object sender, System.EventArgs e)
		{
			this.formInited = true;
		}

	}
}
