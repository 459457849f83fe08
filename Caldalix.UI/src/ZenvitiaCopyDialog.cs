/*
 * Lays out a dialog with OK and Cancel buttons anchored bottom-right inside the inherited
 * BackPanel; when shown with ShowDialog, each button closes it and returns its own DialogResult.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldalix.UI {
	public class ZenvitiaCopyDialog : ZenvitiaForm {
		private System.Windows.Forms.Button OkButton;
		private System.Windows.Forms.Button CancelButton2;
		private System.ComponentModel.IContainer components = null;

		public ZenvitiaCopyDialog() {
			//
			// Required designer support
			//
			InitializeComponent();
		}

        /// <summary>
        /// Empty hook wired to the form's Validating event; a subclass can override it and set
        /// e.Cancel to refuse validation.
        /// </summary>
        protected virtual void DatabaseAccessProfileCopy_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer support

		private void InitializeComponent() {
            this.OkButton = new System.Windows.Forms.Button();
            this.CancelButton2 = new System.Windows.Forms.Button();
            this.BackPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.CancelButton2);
            this.BackPanel.Controls.Add(this.OkButton);
            this.BackPanel.Location = new System.Drawing.Point(4, 30);
            this.BackPanel.Size = new System.Drawing.Size(368, 196);
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(200, 160);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(72, 23);
            this.OkButton.TabIndex = 6;
            this.OkButton.Text = "OK";
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // CancelButton2
            // 
            this.CancelButton2.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton2.Location = new System.Drawing.Point(280, 160);
            this.CancelButton2.Name = "CancelButton2";
            this.CancelButton2.Size = new System.Drawing.Size(72, 23);
            this.CancelButton2.TabIndex = 7;
            this.CancelButton2.Text = "Cancel";
            this.CancelButton2.UseVisualStyleBackColor = true;
            // 
            // ZenvitiaCopyDialog
            // 
            this.ClientSize = new System.Drawing.Size(376, 230);
            this.Name = "ZenvitiaCopyDialog";
            this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Validating += new System.ComponentModel.CancelEventHandler(this.DatabaseAccessProfileCopy_Validating);
            this.BackPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion		
	}
}
