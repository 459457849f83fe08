/*
 * Holds HTTP connection settings loaded from the registry and drives the dialog that edits, saves,
 * exports, imports and verifies them. ShowSettings connects the dialog's callbacks to this class's
 * methods. Saving can verify the URL first, then writes the settings to the registry and publishes
 * them to SessionState. Verification calls the server's admin servlet and reports the outcome in a
 * message box. It runs through the login form's ExecuteHandler when a login form is set, and the
 * result is passed back through BeginInvoke to whichever of the two forms is visible.
 */
using System;
using System.Security.Cryptography;
using System.Windows.Forms;
using Caldalix.Net;
using Caldalix.UI;
using Caldalix.Suite.Authentication;

namespace Caldalix.Suite.Net
{
	/// <summary>
	/// Summary description for HttpConnectionManager.
	/// </summary>
	public class HttpConnectionManager
	{
		private HttpConnectionSettings settings;
		private HttpConnectionSettingsForm form;
		private LoginForm loginForm;

		public HttpConnectionManager()
		{
			settings = new HttpConnectionSettings();
			settings.ReadFromRegistry(SuiteConstants.ZENVITIA_REG_CONNECTION);
			form = new HttpConnectionSettingsForm();
		}

		public bool SettingsInitialized
		{
			// A null or empty URL, for example when nothing was found in the registry, counts as
			// not initialized.
			get { return (settings.Url!=null && settings.Url!=""); }
		}

		public HttpConnectionSettings Settings
		{
			get { return settings; }
		}

		/// <returns>false if the dialog was cancelled.</returns>
		public bool ShowSettings()
		{
			form.Settings = settings;
			form.Dock = DockStyle.Fill;
			form.OnSave = new ActionDelegate(this.SaveSettings);
			form.OnSaveToXml = new ActionDelegate(this.SaveSettingsToXml);
			form.OnLoadFromXml = new ActionDelegate(this.LoadSettingsFromXml);
			form.OnVerify = new EventHandler<VerifyEventArgs> (this.VerifyUrl);
			DialogResult result = form.ShowDialog();

            
			// Cancel keeps the current dialog; otherwise a fresh dialog replaces it for the next
			// call.
			if(result == DialogResult.Cancel)
				return false;
			form = new HttpConnectionSettingsForm();
			return true;
		}

        /// <summary>
        /// Verifies the URL, then saves the settings.
        /// </summary>
        public void SaveSettings()
        {
            SaveSettings(true);    
        }

        public void SaveSettings(bool verifyUrl)
        {
            if (verifyUrl)
            {
                // The result of this verification is not checked, so the settings are saved
                // whether or not the URL responds.
                VerifyUrl(this, new Caldalix.UI.VerifyEventArgs());
            }

            if (loginForm != null)
            {
                loginForm.SetupDialog(false);
            }
            settings.SaveToRegistry(SuiteConstants.ZENVITIA_REG_CONNECTION);                              
            // Publishing the settings here lets later server calls that read SessionState, such as
            // HostManager.Initialize, use the new URL.
            SessionState.GetInstance().ConnectionSettings = settings;
            // Setting DialogResult closes the modal dialog with OK, so ShowSettings returns true.
            form.DialogResult = DialogResult.OK;            
        }
        

		private void SaveSettingsToXml()
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.DefaultExt = ".xml";
			dialog.Filter = "XML Files(*.xml)|*.xml";
			DialogResult result = dialog.ShowDialog();
			if(result == DialogResult.OK)
			{
				settings.SaveToXml(dialog.FileName);
			}
		}

		private void LoadSettingsFromXml()
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.DefaultExt = ".xml";
			dialog.Filter = "XML Files(*.xml)|*.xml";
			DialogResult result = dialog.ShowDialog();
			if(result == DialogResult.OK)
			{
				settings.LoadFromXml(dialog.FileName);
				// Reassigning the settings makes the dialog show the values just loaded.
				form.Settings = settings;
			}
		}

        void DoVerifyUrl(object sender, EventArgs ve)
        {             

            // Clearing cookies keeps the check from reusing an earlier connection's session.
            HttpConnector.ClearCookies();
            // The executor uses this instance's settings rather than SessionState's, so values not
            // yet saved are the ones checked.
            IServerLogicExecutor xe = new ServerLogicExecutor(false, null, settings);
            xe.ServerSideObject = "com.norlania.servlets.AdminServlet";
            xe.AddServerParam("cmd", "verifyurl");
            xe.AddServerParam("forceNoXsl", "true");
            string result = null;
            try
            {
                xe.Execute();
                xe.ProcessUpdateStatus();
                result = "Url is valid and responsive.";
                // The sender may pass plain EventArgs; only a VerifyEventArgs can carry the
                // success flag back.
                if (ve is VerifyEventArgs)
                {
                    ((VerifyEventArgs)ve).VerifySuccessful = true;
                }

            }
            catch (ServerLogicException le)
            {
                result = "Url verification failed. " + le.Message;
            }

            // BeginInvoke runs VerifyComplete on the thread of whichever form is visible; when
            // neither form is visible, it is called directly.
            if (form != null && form.Visible)
            {
                form.BeginInvoke(new VerifyCompleteDelegate(VerifyComplete), new object[] { result });
            }
            else if (loginForm != null && loginForm.Visible)
            {
                loginForm.BeginInvoke(new VerifyCompleteDelegate(VerifyComplete), new object[] { result });
            }
            else
            {
                VerifyComplete (result);
            }

            
        }
		private void VerifyUrl(object sender, VerifyEventArgs ve)
		{
            if (form != null && form.Visible)
            {
                // The settings dialog stays disabled until VerifyComplete enables it again.
                form.Enabled = false;
            }

            if (loginForm != null)
            {
                // The anonymous handler ignores its own arguments and forwards the original sender
                // and event arguments.
                loginForm.ExecuteHandler(new EventHandler(delegate(object s, EventArgs e) { DoVerifyUrl(sender, ve); }), "Verifying Server URL");
            }
            else
            {
                DoVerifyUrl(sender, ve);
            }
		}

        delegate void VerifyCompleteDelegate(string result);
        private void VerifyComplete(string result)
        {
            if (form != null && form.Visible)
            {
                form.Enabled = true;                
            }

            ZenvitiaMessageBox.ShowDialog(result);
        }

        public LoginForm LoginForm
        {
            get { return loginForm; }
            set { loginForm = value; }
        }
	}
}
