/*
 * Edits the description of a CorpTaskAccessProfile inside AdminEditor's panel layout. SetData
 * captures the profile when the data has that type. Bind then attaches the text box to that
 * profile's Description, so SetData has to run before Bind for the binding to reach the profile.
 * Cancel sets the hosting form's DialogResult, and CanClose always reports true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Security
{
	public class CorpTaskAccessProfileDescriptionEditor : Caldalix.Suite.Admin.AdminEditor
	{
		private Caldalix.UI.ZenvitiaButton CancelButton;
		private Caldalix.UI.ZenvitiaLabel DescriptionLabel;
		private Caldalix.UI.ZenvitiaTextBox DescriptionTextBox;
		private System.ComponentModel.IContainer components;

		private Suite.Data.CorpTaskAccessProfile attribute = null;

		public CorpTaskAccessProfileDescriptionEditor()
			: base()
		{
			InitializeComponent();

			mainCaption = "Profile Description";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.CancelButton = new Caldalix.UI.ZenvitiaButton();
			this.DescriptionLabel = new Caldalix.UI.ZenvitiaLabel();
			this.DescriptionTextBox = new Caldalix.UI.ZenvitiaTextBox();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(336, 32);
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new System.Drawing.Size(96, 96);
			// 
			// SaveButton
			// 
			this.SaveButton.Name = "SaveButton";
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.DescriptionTextBox);
			this.ClientPanel.Controls.Add(this.DescriptionLabel);
			this.ClientPanel.Location = new System.Drawing.Point(0, 32);
			this.ClientPanel.Name = "ClientPanel";
			this.ClientPanel.Size = new System.Drawing.Size(336, 96);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Name = "HeaderPanel";
			// 
			// MainPanel
			// 
			this.MainPanel.Name = "MainPanel";
			// 
			// TopPanel
			// 
			this.TopPanel.Controls.Add(this.CancelButton);
			this.TopPanel.DockPadding.All = 6;
			this.TopPanel.Name = "TopPanel";
			this.TopPanel.Size = new System.Drawing.Size(432, 32);
			this.TopPanel.Controls.SetChildIndex(this.CancelButton, 0);
			this.TopPanel.Controls.SetChildIndex(this.HeaderLabel, 0);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(266, 20);
			this.HeaderLabel.Text = "Save Wizard Access Profile As";
			// 
			// ContentPanel
			// 
			this.ContentPanel.DockPadding.Top = 4;
			this.ContentPanel.Name = "ContentPanel";
			// 
			// CancelButton
			// 
			this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelButton.Location = new System.Drawing.Point(352, 5);
			this.CancelButton.Name = "CancelButton";
			this.CancelButton.TabIndex = 2;
			this.CancelButton.Text = "Cancel";
			this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.BackColor = System.Drawing.SystemColors.Control;
			this.DescriptionLabel.Location = new System.Drawing.Point(8, 24);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(64, 16);
			this.DescriptionLabel.TabIndex = 0;
			this.DescriptionLabel.Text = "Description:";
			// 
			// DescriptionTextBox
			// 
			this.DescriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.DescriptionTextBox.Location = new System.Drawing.Point(80, 22);
			this.DescriptionTextBox.Name = "DescriptionTextBox";
			this.DescriptionTextBox.Size = new System.Drawing.Size(240, 20);
			this.DescriptionTextBox.TabIndex = 1;
			this.DescriptionTextBox.Text = "";
			// 
			// CorpTaskAccessProfileDescriptionEditor
			// 
			this.Name = "CorpTaskAccessProfileDescriptionEditor";
			this.Size = new System.Drawing.Size(432, 128);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void SetData(object data)
		{
			base.SetData(data);

			// Data of any other type leaves attribute unchanged, which may still be null.
			if (data is Suite.Data.CorpTaskAccessProfile)
				attribute = (Suite.Data.CorpTaskAccessProfile)data;
		}

		protected override void Bind()
		{
			base.Bind();

			// Binds through the text box's SafeStringBind property rather than Text.
			DescriptionTextBox.DataBindings.Add("SafeStringBind", attribute, "Description");
		}

		private void CancelButton_Click(object sender, System.EventArgs e)
		{
			// FindForm returns null when the editor is not on a form, and then the click does
			// nothing.
			Form f = FindForm();
			if (f != null)
				f.DialogResult = DialogResult.Cancel;
		}

		public override bool CanClose
		{
			get
			{
				// Closing is never refused by this editor.
				return true;
			}
		}
	}
}
