// Stand-in for AxSHDocVw.AxWebBrowser, the Windows Forms wrapper of the Internet Explorer ActiveX
// control, which can't be had here. A plain Windows Forms control that shows pages in the framework's
// WebBrowser, with only the members the suite calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxSHDocVw
{
	/// <summary>
	/// Shows the page at the address given to Navigate2. The inner browser is made on the first
	/// navigation; where the platform has none, the address is shown as text instead.
	/// </summary>
	public class AxWebBrowser : Control, ISupportInitialize
	{
		private WebBrowser browser;
		private Label addressLabel;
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
			}
		}

		private void CreateBrowser()
		{
			if (browser != null || addressLabel != null)
				return;
			try
			{
				WebBrowser wb = new WebBrowser();
				wb.Dock = DockStyle.Fill;
				wb.NewWindow += new CancelEventHandler(browser_NewWindow);
				Controls.Add(wb);
				browser = wb;
			}
			catch (Exception)
			{
				addressLabel = new Label();
				addressLabel.Dock = DockStyle.Fill;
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
