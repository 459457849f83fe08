/*
 * A read-only rich text box that fills a panel inside the form's BackPanel, with InfoText reading
 * and writing the text it shows.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix;

namespace Caldalix.UI
{
	/// <summary>
	/// Summary description for ZenvitiaInfoDialog.
	/// </summary>
	public class ZenvitiaInfoDialog : ZenvitiaForm
	{
		private System.ComponentModel.IContainer components;
		private ZenvitiaPanel zenvitiaPanel1;
		private System.Windows.Forms.RichTextBox infoBox;

		public ZenvitiaInfoDialog()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}		
		
		public string InfoText
		{
			get
			{
				return infoBox.Text;
			}
			set
			{
				infoBox.Text = value;
			}
		}
		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		/// <summary>
		/// BackPanel's 284 by 232 size is the 292 by 266 client area minus the 4, 30, 4, 4 padding
		/// (292 − 8 = 284, 266 − 34 = 232), so the docked panel and text box fill it exactly.
		/// </summary>
		private void InitializeComponent()
		{
			this.zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
			this.infoBox = new System.Windows.Forms.RichTextBox();
			this.BackPanel.SuspendLayout();
			this.zenvitiaPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// BackPanel
			// 
			this.BackPanel.Controls.Add(this.zenvitiaPanel1);
			this.BackPanel.Location = new System.Drawing.Point(4, 30);
			this.BackPanel.Size = new System.Drawing.Size(284, 232);
			// 
			// zenvitiaPanel1
			// 
			this.zenvitiaPanel1.Controls.Add(this.infoBox);
			this.zenvitiaPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zenvitiaPanel1.Location = new System.Drawing.Point(0, 0);
			this.zenvitiaPanel1.Name = "zenvitiaPanel1";
			this.zenvitiaPanel1.Size = new System.Drawing.Size(284, 232);
			this.zenvitiaPanel1.TabIndex = 0;
			// 
			// infoBox
			// 
			this.infoBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.infoBox.Location = new System.Drawing.Point(0, 0);
			this.infoBox.Name = "infoBox";
			this.infoBox.ReadOnly = true;
			this.infoBox.Size = new System.Drawing.Size(284, 232);
			this.infoBox.TabIndex = 0;
			this.infoBox.Text = "";
			// 
			// ZenvitiaInfoDialog
			// 
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.Name = "ZenvitiaInfoDialog";
			this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
			this.BackPanel.ResumeLayout(false);
			this.zenvitiaPanel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
