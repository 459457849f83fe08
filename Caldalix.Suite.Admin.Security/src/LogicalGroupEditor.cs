/*
 * Lets an admin edit a LogicalGroup's description and abbreviation in two text boxes. SetData
 * hands the data to the base editor and keeps it when it is a LogicalGroup. Bind then ties the
 * boxes' SafeStringBind property to the group's Description and GroupAbbreviation properties.
 */
using System.Drawing;
using Caldalix.UI;
using NullableTypes;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Security
{
	public class LogicalGroupEditor : AdminEditor
	{
		private ZenvitiaLabel DescriptionLabel;
		private ZenvitiaTextBox DescriptionText;
      private ZenvitiaTextBox AbbreviationText;
      private ZenvitiaLabel AbbreviationLabel;

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Stays null until SetData receives a LogicalGroup, and is not cleared when later data is
		/// of another type.
		/// </summary>
		private LogicalGroup logicalGroup;

		public LogicalGroupEditor()
		{
			InitializeComponent();
			mainCaption = "Base Info";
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
			this.DescriptionLabel = new Caldalix.UI.ZenvitiaLabel();
			this.DescriptionText = new Caldalix.UI.ZenvitiaTextBox();
		   this.AbbreviationText = new Caldalix.UI.ZenvitiaTextBox();
		   this.AbbreviationLabel = new Caldalix.UI.ZenvitiaLabel();
		   this.ButtonPanel.SuspendLayout ();
		   this.ClientPanel.SuspendLayout ();
		   this.messagePanel.SuspendLayout ();
		   this.ContentPanel.SuspendLayout ();
		   this.MainPanel.SuspendLayout ();
		   this.TopPanel.SuspendLayout ();
		   this.SuspendLayout ();
		   //
		   // ButtonPanel
		   //
		   this.ButtonPanel.Location = new System.Drawing.Point (372, 4);
		   this.ButtonPanel.Size = new System.Drawing.Size (96, 88);
		   //
		   // ClientPanel
		   //
		   this.ClientPanel.Controls.Add (this.AbbreviationText);
		   this.ClientPanel.Controls.Add (this.AbbreviationLabel);
		   this.ClientPanel.Controls.Add (this.DescriptionText);
		   this.ClientPanel.Controls.Add (this.DescriptionLabel);
		   this.ClientPanel.Size = new System.Drawing.Size (372, 56);
		   //
		   // messagePanel
		   //
		   this.messagePanel.Size = new System.Drawing.Size (372, 32);
		   //
		   // messageLabel
		   //
		   this.messageLabel.Size = new System.Drawing.Size (372, 24);
		   //
		   // ContentPanel
		   //
		   this.ContentPanel.Location = new System.Drawing.Point (0, 72);
		   this.ContentPanel.Size = new System.Drawing.Size (468, 92);
		   //
		   // NoDataLabel
		   //
		   this.NoDataLabel.Location = new System.Drawing.Point (0, 32);
		   this.NoDataLabel.Size = new System.Drawing.Size (468, 40);
		   //
		   // HeaderPanel
		   //
		   this.HeaderPanel.Location = new System.Drawing.Point (2, 2);
		   this.HeaderPanel.Size = new System.Drawing.Size (468, 8);
		   //
		   // MainPanel
		   //
		   this.MainPanel.Location = new System.Drawing.Point (2, 10);
		   this.MainPanel.Size = new System.Drawing.Size (468, 164);
		   //
		   // TopPanel
		   //
		   this.TopPanel.Padding = new System.Windows.Forms.Padding (6);
		   this.TopPanel.Size = new System.Drawing.Size (468, 32);
		   //
		   // HeaderLabel
		   //
		   this.HeaderLabel.Location = new System.Drawing.Point (6, 6);
		   this.HeaderLabel.Size = new System.Drawing.Size (456, 20);
		   //
		   // DescriptionLabel
		   //
		   this.DescriptionLabel.Location = new System.Drawing.Point (8, 16);
		   this.DescriptionLabel.Name = "DescriptionLabel";
		   this.DescriptionLabel.Size = new System.Drawing.Size (88, 16);
		   this.DescriptionLabel.TabIndex = 0;
		   this.DescriptionLabel.Text = "Description:";
		   this.DescriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		   //
		   // DescriptionText
		   //
		   this.DescriptionText.Location = new System.Drawing.Point (101, 15);
		   this.DescriptionText.Name = "DescriptionText";
		   this.DescriptionText.Size = new System.Drawing.Size (251, 20);
		   this.DescriptionText.TabIndex = 1;
		   //
		   // AbbreviationText
		   //
		   this.AbbreviationText.Location = new System.Drawing.Point (101, 43);
		   this.AbbreviationText.MaxLength = 10;
		   this.AbbreviationText.Name = "AbbreviationText";
		   this.AbbreviationText.Size = new System.Drawing.Size (147, 20);
		   this.AbbreviationText.TabIndex = 3;
		   this.AbbreviationText.WordWrap = false;
		   //
		   // AbbreviationLabel
		   //
		   this.AbbreviationLabel.Location = new System.Drawing.Point (8, 44);
		   this.AbbreviationLabel.Name = "AbbreviationLabel";
		   this.AbbreviationLabel.Size = new System.Drawing.Size (88, 16);
		   this.AbbreviationLabel.TabIndex = 2;
		   this.AbbreviationLabel.Text = "Abbreviation:";
		   this.AbbreviationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		   //
		   // LogicalGroupEditor
		   //
		   this.Name = "LogicalGroupEditor";
		   this.Padding = new System.Windows.Forms.Padding (2);
		   this.Size = new System.Drawing.Size (472, 176);
		   this.ButtonPanel.ResumeLayout (false);
		   this.ClientPanel.ResumeLayout (false);
		   this.ClientPanel.PerformLayout ();
		   this.messagePanel.ResumeLayout (false);
		   this.ContentPanel.ResumeLayout (false);
		   this.MainPanel.ResumeLayout (false);
		   this.TopPanel.ResumeLayout (false);
		   this.ResumeLayout (false);
		}
		#endregion

		#region data mangement code
		protected override void SetData(object data)
		{
			base.SetData (data);
			// Data of any other type leaves logicalGroup as it was, though the base still receives
			// it.
			if (data is LogicalGroup)
			{
				logicalGroup = (LogicalGroup)data;
			}
		}

		/// <summary>
		/// Binds to whatever logicalGroup holds now, so SetData should have passed a LogicalGroup
		/// first; the abbreviation box accepts at most 10 characters.
		/// </summary>
		protected override void Bind()
		{
			// Both bindings point at the same logicalGroup instance, so the two boxes show the
			// fields of one group.
			DescriptionText.DataBindings.Add("SafeStringBind",logicalGroup,"Description");
         AbbreviationText.DataBindings.Add ("SafeStringBind", logicalGroup, "GroupAbbreviation");
		}
		#endregion
	}
}
