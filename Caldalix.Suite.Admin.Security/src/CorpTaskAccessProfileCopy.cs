/*
 * Modal dialog that asks for a description for a copied profile. OK and Cancel close it through
 * their DialogResult values, and the caller reads Description afterwards. The form's Validating
 * handler rejects an empty description by showing a message and cancelling the event.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Security
{
	public class CorpTaskAccessProfileCopy : Caldalix.UI.ZenvitiaForm
	{
		private Caldalix.UI.ZenvitiaLabel DescriptionLabel;
		private Caldalix.UI.ZenvitiaTextBox DescriptionText;
		private Caldalix.UI.ZenvitiaButton OkButton;
		private Caldalix.UI.ZenvitiaLabel HeaderLabel;
		private Caldalix.UI.ZenvitiaButton CancelButton2;
		private System.ComponentModel.IContainer components;

		public CorpTaskAccessProfileCopy()
		{
			InitializeComponent();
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
			this.DescriptionLabel = new Caldalix.UI.ZenvitiaLabel();
			this.DescriptionText = new Caldalix.UI.ZenvitiaTextBox();
			this.OkButton = new Caldalix.UI.ZenvitiaButton();
			this.CancelButton2 = new Caldalix.UI.ZenvitiaButton();
			this.HeaderLabel = new Caldalix.UI.ZenvitiaLabel();
			this.BackPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// BackPanel
			// 
			this.BackPanel.Controls.Add(this.HeaderLabel);
			this.BackPanel.Controls.Add(this.CancelButton2);
			this.BackPanel.Controls.Add(this.OkButton);
			this.BackPanel.Controls.Add(this.DescriptionText);
			this.BackPanel.Controls.Add(this.DescriptionLabel);
			this.BackPanel.Location = new System.Drawing.Point(4, 30);
			this.BackPanel.Size = new System.Drawing.Size(368, 110);
			// 
			// DescriptionLabel
			// 
			this.DescriptionLabel.Location = new System.Drawing.Point(16, 36);
			this.DescriptionLabel.Name = "DescriptionLabel";
			this.DescriptionLabel.Size = new System.Drawing.Size(80, 16);
			this.DescriptionLabel.TabIndex = 0;
			this.DescriptionLabel.Text = "Description:";
			// 
			// DescriptionText
			// 
			this.DescriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.DescriptionText.Location = new System.Drawing.Point(96, 33);
			this.DescriptionText.Name = "DescriptionText";
			this.DescriptionText.Size = new System.Drawing.Size(256, 21);
			this.DescriptionText.TabIndex = 1;
			// 
			// OkButton
			// 
			this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkButton.Location = new System.Drawing.Point(192, 67);
			this.OkButton.Name = "OkButton";
			this.OkButton.Size = new System.Drawing.Size(75, 23);
			this.OkButton.TabIndex = 2;
			this.OkButton.Text = "OK";
			// 
			// CancelButton2
			// 
			this.CancelButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelButton2.Location = new System.Drawing.Point(280, 67);
			this.CancelButton2.Name = "CancelButton2";
			this.CancelButton2.Size = new System.Drawing.Size(75, 23);
			this.CancelButton2.TabIndex = 3;
			this.CancelButton2.Text = "Cancel";
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new System.Drawing.Point(8, 8);
			this.HeaderLabel.Name = "HeaderLabel";
			this.HeaderLabel.Size = new System.Drawing.Size(352, 16);
			this.HeaderLabel.TabIndex = 4;
			this.HeaderLabel.Text = "Enter a description for the new profile";
			// 
			// CorpTaskAccessProfileCopy
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.ClientSize = new System.Drawing.Size(376, 144);
			this.Name = "CorpTaskAccessProfileCopy";
			this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Copy Profile";
			this.Validating += new System.ComponentModel.CancelEventHandler(this.CorpTaskAccessProfileCopy_Validating);
			this.BackPanel.ResumeLayout(false);
			this.BackPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Reads the text box directly, so the result is an empty string rather than null when
		/// nothing was typed.
		/// </summary>
		public string Description
		{
			get { return DescriptionText.Text; }
		}

		private void CorpTaskAccessProfileCopy_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only an exactly empty string is rejected; whitespace such as "  " passes.
			if (DescriptionText.Text == "")
			{
				MessageBox.Show("Please enter a description for the new profile.");
				// Setting Cancel stops the form's Validating event from completing.
				e.Cancel = true;
			}
		}
	}
}
