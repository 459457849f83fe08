/*
 * Modal dialog that asks for the description of a copied profile. OK and Cancel close it by
 * setting the dialog result. The caller then reads Description. A Validating handler refuses an
 * empty entry.
 */
#region Using directives

using Caldalix.UI;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace Caldalix.Suite.Admin.Security
{
	public class LogicalGroupProfileCopy : ZenvitiaForm
	{
        private ZenvitiaLabel DescriptionLabel;
        private ZenvitiaTextBox DescriptionText;
		private ZenvitiaButton OkButton;
        private ZenvitiaLabel HeaderLabel;
        private ZenvitiaButton CancelButton2;
        private System.ComponentModel.IContainer components;

		public LogicalGroupProfileCopy()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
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
            this.DescriptionText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.DescriptionText.Location = new System.Drawing.Point(96, 33);
            this.DescriptionText.Name = "DescriptionText";
            this.DescriptionText.Size = new System.Drawing.Size(256, 21);
            this.DescriptionText.TabIndex = 1;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(192, 67);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 2;
            this.OkButton.Text = "OK";
            // 
            // CancelButton2
            // 
            this.CancelButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            // LogicalGroupProfileCopy
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(376, 144);
            this.Name = "LogicalGroupProfileCopy";
            this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Copy Profile";
            this.Validating += new System.ComponentModel.CancelEventHandler(this.LogicalGroupProfileCopy_Validating);
            this.BackPanel.ResumeLayout(false);
            this.BackPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Returns the text as typed, without trimming, so input made only of spaces passes the
        /// check below.
        /// </summary>
        public string Description
        {
            get { return DescriptionText.Text; }
        }

        private void LogicalGroupProfileCopy_Validating(object sender, CancelEventArgs e)
        {
            // Only the exact empty string is rejected; setting Cancel stops the validation from
            // succeeding after the message is shown.
            if (DescriptionText.Text == "" )
            {
                MessageBox.Show("Please enter a description for the new profile.");
                e.Cancel = true;
            }
        }

    }
}
