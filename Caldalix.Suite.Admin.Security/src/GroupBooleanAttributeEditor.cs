/*
 * Edits one group access level through a combo box tied to an IGroupAccessLevel object. SetData
 * checks the object's type, keeps it, and shows its current value or "Unspecified". Selection
 * changes write the combo text back to that object only after the Load event has set formInited.
 * ChangeItemsToYesNo swaps the Allow/Deny choices for Yes/No.
 */
using System;
using System.Windows.Forms;

using NullableTypes;
using Caldalix.Suite.Data;
namespace Caldalix.Suite.Admin.Security
{
	public class GroupBooleanAttributeEditor : AdminEditor
	{
		private Caldalix.UI.ZenvitiaComboBox AccessLevelCombo;
		private Caldalix.UI.ZenvitiaLabel AccessLevelLabel;
		private Caldalix.UI.ZenvitiaLabel ExplLabel;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays false until Load fires, so selection changes made before then are not written back
		/// to the attribute.
		/// </summary>
		private bool formInited=false; 

		public GroupBooleanAttributeEditor()
		{
			InitializeComponent();
			mainCaption = "Group Access";
		}
		
		public void ChangeItemsToYesNo()
		{
			AccessLevelCombo.Items.Clear ();
			// "Unspecified" stays in the list, so the default that SetData shows still matches an
			// item.
			AccessLevelCombo.Items.AddRange (new object[]{
															 "Yes",
															 "No",
															 "Unspecified"
														 });
		}
		public string ExplLabelText
		{
			get
			{
				return ExplLabel.Text;
			}
			set
			{
				ExplLabel.Text = value;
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
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.AccessLevelCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.AccessLevelLabel = new Caldalix.UI.ZenvitiaLabel();
			this.ExplLabel = new Caldalix.UI.ZenvitiaLabel();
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
			this.ButtonPanel.Location = new System.Drawing.Point (336, 4);
			this.ButtonPanel.Size = new System.Drawing.Size (96, 199);
			//
			// ClientPanel
			//
			this.ClientPanel.Controls.Add (this.AccessLevelCombo);
			this.ClientPanel.Controls.Add (this.AccessLevelLabel);
			this.ClientPanel.Size = new System.Drawing.Size (336, 167);
			//
			// messagePanel
			//
			this.messagePanel.Size = new System.Drawing.Size (336, 32);
			//
			// messageLabel
			//
			this.messageLabel.Size = new System.Drawing.Size (336, 24);
			//
			// ContentPanel
			//
			this.ContentPanel.Location = new System.Drawing.Point (0, 72);
			this.ContentPanel.Size = new System.Drawing.Size (432, 203);
			//
			// NoDataLabel
			//
			this.NoDataLabel.Location = new System.Drawing.Point (0, 32);
			this.NoDataLabel.Size = new System.Drawing.Size (432, 40);
			//
			// HeaderPanel
			//
			this.HeaderPanel.Size = new System.Drawing.Size (432, 8);
			//
			// MainPanel
			//
			this.MainPanel.Size = new System.Drawing.Size (432, 275);
			//
			// TopPanel
			//
			this.TopPanel.Padding = new System.Windows.Forms.Padding (6);
			this.TopPanel.Size = new System.Drawing.Size (432, 32);
			//
			// HeaderLabel
			//
			this.HeaderLabel.Location = new System.Drawing.Point (6, 6);
			this.HeaderLabel.Size = new System.Drawing.Size (420, 20);
			this.HeaderLabel.Text = "Edit Attribute";
			//
			// AccessLevelCombo
			//
			this.AccessLevelCombo.Items.AddRange (new object[]{
																  "Allow",
																  "Deny",
																  "Unspecified"
															  });
			this.AccessLevelCombo.Location = new System.Drawing.Point (112, 6);
			this.AccessLevelCombo.Name = "AccessLevelCombo";
			this.AccessLevelCombo.Size = new System.Drawing.Size (208, 21);
			this.AccessLevelCombo.TabIndex = 11;
			this.AccessLevelCombo.SelectedIndexChanged += new System.EventHandler (this.AccessLevelCombo_SelectedIndexChanged);
			//
			// AccessLevelLabel
			//
			this.AccessLevelLabel.Location = new System.Drawing.Point (16, 10);
			this.AccessLevelLabel.Name = "AccessLevelLabel";
			this.AccessLevelLabel.Size = new System.Drawing.Size (80, 12);
			this.AccessLevelLabel.TabIndex = 10;
			this.AccessLevelLabel.Text = "Access Level:";
			this.AccessLevelLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			//
			// ExplLabel
			//
			this.ExplLabel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			            | System.Windows.Forms.AnchorStyles.Right));
			this.ExplLabel.Location = new System.Drawing.Point (8, 8);
			this.ExplLabel.Name = "ExplLabel";
			this.ExplLabel.Size = new System.Drawing.Size (304, 144);
			this.ExplLabel.TabIndex = 12;
			//
			// GroupBooleanAttributeEditor
			//
			this.Name = "GroupBooleanAttributeEditor";
			this.Size = new System.Drawing.Size (432, 283);
			this.Load += new System.EventHandler (this.GroupBooleanIntrinsicAttributeEditor_Load);
			this.ButtonPanel.ResumeLayout (false);
			this.ClientPanel.ResumeLayout (false);
			this.messagePanel.ResumeLayout (false);
			this.ContentPanel.ResumeLayout (false);
			this.MainPanel.ResumeLayout (false);
			this.TopPanel.ResumeLayout (false);
			this.ResumeLayout (false);
		}
		#endregion
		
		#region Data Management Code
		protected override void SetData(object data)
		{	
			//special case code for this editor only!
			if (!(data is IGroupAccessLevel))
			{
				// A null argument also fails the type test above and ends up here.
				throw new Exception("Group Boolean Attribute Editor could not be initialized.  The data object is not of type IGroupAccessLevel.");
			}

			attribute = (IGroupAccessLevel)data;

			// Shown when the stored level is null or empty.
			AccessLevelCombo.Text = "Unspecified";
			if (attribute!=null)
			{
				if (!attribute.AccessLevel.IsNull)
					if (!attribute.AccessLevel.IsEmpty)
					{
						AccessLevelCombo.Text = attribute.AccessLevel.Value;
					}
			}
		}
		#endregion

		#region Events
		private IGroupAccessLevel attribute;
		private void AccessLevelCombo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (formInited)
			{
				// Stores the visible word, such as "Deny" or "Yes", not the item index.
				attribute.AccessLevel = AccessLevelCombo.Text;
			}		
		}
		private void GroupBooleanIntrinsicAttributeEditor_Load(object sender, System.EventArgs e)
		{
			formInited = true;
		}
		#endregion
	}
}
