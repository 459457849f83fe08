// Stand-in for AxSHDocVw.AxWebBrowser, the Windows Forms wrapper of the Internet Explorer ActiveX
// control, which can't be had here. A plain Windows Forms control that shows pages in the framework's
// WebBrowser, with only the members the suite calls; where that has no engine (Mono), it fetches the page
// itself, with the cookies the suite gave wininet, and shows its text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace AxSHDocVw
{
	/// <summary>
	/// Shows the page at the address given to Navigate2. The inner browser is made on the first
	/// navigation; where the platform has none, the address and the page's text are shown instead.
	/// </summary>
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private WebBrowser browser;
		private Label addressLabel;
		private TextBox pageText;
		private AxHost.State ocxState;
		private bool registerAsBrowser;

		public event DWebBrowserEvents2_NewWindow2EventHandler NewWindow2;

		public AxWebBrowser()
		{
		}

		/// <summary>
		/// The persisted state of the ActiveX control from the designer's resources; kept only.
		/// </summary>
		public AxHost.State OcxState
		{
			get { return ocxState; }
			set { ocxState = value; }
		}

		public bool RegisterAsBrowser
		{
			get { return registerAsBrowser; }
			set { registerAsBrowser = value; }
		}

		/// <summary>
		/// The browser's automation object; handing it back as NewWindow2's ppDisp opens the new
		/// window in this control.
		/// </summary>
		public object Application
		{
			get { return this; }
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Navigates to URL (a string or Uri). Flags, target frame, post data and headers are not used.
		/// </summary>
		public void Navigate2(ref object URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
		{
			string url = Convert.ToString(URL);
			CreateBrowser();
			if (browser != null)
			{
				browser.Navigate(url);
			}
			else
			{
				addressLabel.Text = url;
				pageText.Text = PageText(url);
			}
		}

		[DllImport("wininet.dll", SetLastError = true)]
		private static extern bool InternetGetCookie(string url, string cookieName, StringBuilder cookieData, ref int size);

		/// <summary>The text of the page at url, fetched with the cookies wininet holds for it.</summary>
		private static string PageText(string url)
		{
			try
			{
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
				StringBuilder cookies = new StringBuilder(4096);
				int size = cookies.Capacity;
				if (InternetGetCookie(url, null, cookies, ref size))
					request.Headers.Add(HttpRequestHeader.Cookie, cookies.ToString());
				string html;
				using (WebResponse response = request.GetResponse())
				using (StreamReader reader = new StreamReader(response.GetResponseStream()))
					html = reader.ReadToEnd();
				html = Regex.Replace(html, "<(br|/p|/tr|/h[1-6]|/div|/li)\\b[^>]*>", "\r\n", RegexOptions.IgnoreCase);
				return WebUtility.HtmlDecode(Regex.Replace(html, "<[^>]*>", " "));
			}
			catch (Exception e)
			{
				return e.Message;
			}
		}

		private void CreateBrowser()
		{
			if (browser != null || addressLabel != null)
				return;
			try
			{
				// Mono's WebBrowser needs a browser engine Debian does not ship; it shows nothing.
				if (Type.GetType("Mono.Runtime") != null)
					throw new PlatformNotSupportedException();
				WebBrowser wb = new WebBrowser();
				wb.Dock = DockStyle.Fill;
				wb.NewWindow += new CancelEventHandler(browser_NewWindow);
				Controls.Add(wb);
				browser = wb;
			}
			catch (Exception)
			{
				addressLabel = new Label();
				addressLabel.Dock = DockStyle.Top;
				pageText = new TextBox();
				pageText.Multiline = true;
				pageText.ReadOnly = true;
				pageText.ScrollBars = ScrollBars.Both;
				pageText.Dock = DockStyle.Fill;
				Controls.Add(pageText);
				Controls.Add(addressLabel);
			}
		}

		/// <summary>
		/// A page opens a new window: the NewWindow2 handlers may hand back another AxWebBrowser
		/// (its Application) to show the link in; the framework's own window is then not opened.
		/// </summary>
		private void browser_NewWindow(object sender, CancelEventArgs e)
		{
			if (NewWindow2 == null)
				return;
			DWebBrowserEvents2_NewWindow2Event args = new DWebBrowserEvents2_NewWindow2Event(null, false);
			NewWindow2(this, args);
			AxWebBrowser target = args.ppDisp as AxWebBrowser;
			if (target != null)
			{
				e.Cancel = true;
				string link = browser.StatusText;
				if (Uri.IsWellFormedUriString(link, UriKind.Absolute))
				{
					object url = link;
					object missing = System.Reflection.Missing.Value;
					target.Navigate2(ref url, ref missing, ref missing, ref missing, ref missing);
				}
			}
			else if (args.cancel)
			{
				e.Cancel = true;
			}
		}
	}

	public delegate void DWebBrowserEvents2_NewWindow2EventHandler(object sender, DWebBrowserEvents2_NewWindow2Event e);

	/// <summary>
	/// Arguments of NewWindow2: the handler sets ppDisp to the browser to open the window in, or
	/// cancel to stop it.
	/// </summary>
	public class DWebBrowserEvents2_NewWindow2Event
	{
		public object ppDisp;
		public bool cancel;

		public DWebBrowserEvents2_NewWindow2Event(object ppDisp, bool cancel)
		{
			this.ppDisp = ppDisp;
			this.cancel = cancel;
		}
	}
}
