using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace Caldalix.Suite.Authentication
{
	/// <summary>
	/// Shows the identity provider's sign-in page. When the browser reaches a page that is a SAML
	/// Response document, that document is kept in xDoc and the dialog closes with OK.
	/// </summary>
	public class SAMLLogin : Form
	{
		public XmlDocument xDoc;

		private string samlUrl;
		private WebBrowser browser;

		public SAMLLogin(string samlUrl)
		{
			this.samlUrl = samlUrl;
			this.xDoc = null;
			this.browser = new WebBrowser();
			this.SuspendLayout();
			this.browser.Dock = DockStyle.Fill;
			this.browser.Name = "browser";
			this.browser.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(this.browser_DocumentCompleted);
			this.ClientSize = new Size(800, 600);
			this.Controls.Add(this.browser);
			this.Name = "SAMLLogin";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "SAML Login";
			this.Load += new EventHandler(this.SAMLLogin_Load);
			this.ResumeLayout(false);
		}

		private void SAMLLogin_Load(object sender, EventArgs e)
		{
			this.browser.Navigate(this.samlUrl);
		}

		private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			try
			{
				doc.LoadXml(this.browser.DocumentText);
			}
			catch (XmlException)
			{
				// an ordinary page of the sign-in: keep browsing
				return;
			}
			if (doc.DocumentElement != null && doc.DocumentElement.LocalName == "Response")
			{
				this.xDoc = doc;
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}
	}
}
