using System;
using System.Drawing;
using System.Windows.Forms;
using AxSHDocVw;

namespace Caldalix.Utils
{
	/// <summary>
	/// A window holding only a web browser; pop-up windows of the embedded pages open in one.
	/// </summary>
	public class BrowserContainer : Form
	{
		private AxWebBrowser wBrowser;

		public BrowserContainer()
		{
			this.wBrowser = new AxWebBrowser();
			((System.ComponentModel.ISupportInitialize)(this.wBrowser)).BeginInit();
			this.SuspendLayout();
			this.wBrowser.Dock = DockStyle.Fill;
			this.wBrowser.Name = "wBrowser";
			this.ClientSize = new Size(800, 600);
			this.Controls.Add(this.wBrowser);
			this.Name = "BrowserContainer";
			this.StartPosition = FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.wBrowser)).EndInit();
			this.ResumeLayout(false);
		}

		public AxWebBrowser WBrowser
		{
			get { return this.wBrowser; }
		}
	}
}
