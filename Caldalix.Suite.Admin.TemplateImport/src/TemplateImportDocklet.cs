/*
 * Collects a template source and the template types to import, either a local folder or a web
 * server address with an optional proxy, and packs them into a Directive. That Directive is passed
 * to a BackgroundWorker that callers reach through FindBackgroundWorker. The status field and
 * UseBusyAppearance together switch the Find Templates button between starting a search and
 * cancelling it, and RunWorkerCompleted reports the outcome in the status text. The two type check
 * boxes are toggled by hand so that at least one of them stays checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix;

namespace Caldalix.Suite.Admin.TemplateImport
{
    public partial class TemplateImportDocklet : AdminPage
    {
        /// <summary>
        /// UseBusyAppearance is set to false after InitializeComponent so the busy controls start
        /// hidden and the button reads "&amp;Find Templates".
        /// </summary>
        public TemplateImportDocklet() : base()
        {
            InitializeComponent();
            UseBusyAppearance = false;
        }

        /// <summary>
        /// The getter builds a new directive from the current controls each time, picking the kind
        /// from the checked radio button. The setter fills in only the fields and leaves the radio
        /// selection unchanged.
        /// </summary>
        private Directive Directive
        {
            get
            {
                if (locationWebServerRadio.Checked)
                {
                    return new WebDirective(typesECounselCheck.Checked, typesSecretariatCheck.Checked, locationWebServerAddressCombo.Text, locationWebServerProxyServerText.Text, locationWebServerProxyPortText.Text);
                }
                else
                {
                    return new FolderDirective(typesECounselCheck.Checked, typesSecretariatCheck.Checked, locationComputerFolderText.Text);
                }
            }
            set
            {
                Exceptions.ThrowIfNull(value);
                typesECounselCheck.Checked = value.IncludeECounsel;
                typesSecretariatCheck.Checked = value.IncludeSecretariat;
                // The proxy port is written with the "D" format, so a port of 8080 becomes "8080".
                // Anything that is not a WebDirective must be a FolderDirective.
                if (value is WebDirective)
                {
                    locationWebServerAddressCombo.Text = ((WebDirective)value).Address;
                    locationWebServerProxyServerText.Text = ((WebDirective)value).ProxyServerAddress;
                    locationWebServerProxyPortText.Text = ((WebDirective)value).ProxyServerPort.ToString("D");
                }
                else
                {
                    Exceptions.ThrowIfIncompatibleType(value, typeof(FolderDirective));
                    locationComputerFolderText.Text = ((FolderDirective)value).Folder;
                }
            }
        }

        public BackgroundWorker FindBackgroundWorker
        {
            get
            {
                return backgroundWorker;
            }
        }

        /// <summary>
        /// Setting this also clears status, and it re-enables the find button first if status was
        /// set, so any code that sets status must do so after calling this.
        /// </summary>
        public bool UseBusyAppearance
        {
            set
            {
                Cursor = (value ? Cursors.AppStarting : Cursors.Default);
                locationGroup.Enabled = !value;
                typesGroup.Enabled = !value;
                findTemplatesButton.Text = (value ? "Cancel" : "&Find Templates");
                progress.Visible = value;
                if (status)
                {
                    findTemplatesButton.Enabled = true;
                }
                status = false;
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            findTemplatesButton.Enabled = true;
            // When the run was cancelled, the status text is left as it is, which is "Operation
            // canceled" if the click handler set it.
            if (!e.Cancelled)
            {
                if (e.Error == null)
                {
                    SetStatusText(null, false);
                }
                else
                {
                    string message = e.Error.Message;
                    // Only the first line of the error is shown, so "Timeout\r\nDetails" becomes
                    // "Timeout".
                    int index = message.IndexOf(Environment.NewLine);
                    if (index != -1)
                    {
                        message = message.Substring(0, index);
                    }
                    SetStatusText(message, true);
                }
            }
        }

        /// <summary>
        /// Both radio buttons share this handler. Suspending the parent's layout swaps the two
        /// tables in one layout pass.
        /// </summary>
        private void ZenvitiaRadioButton_CheckedChanged(Object sender, EventArgs e)
        {
            locationComputerTable.Parent.SuspendLayout();
            try
            {
                locationComputerTable.Visible = locationComputerRadio.Checked;
                locationWebServerTable.Visible = locationWebServerRadio.Checked;
            }
            finally
            {
                locationComputerTable.Parent.ResumeLayout();
            }
        }

        private void findTemplatesButton_Click(Object sender, EventArgs e)
        {
            if (locationWebServerRadio.Checked && ZenvitiaUtil.NullToEmptyString(locationWebServerAddressCombo.Text).Trim().Length == 0)
            {
                SetStatusText("Please specify a web server address.", true);
                return;
            }
            if (locationComputerRadio.Checked && ZenvitiaUtil.NullToEmptyString(locationComputerFolderText.Text).Trim().Length == 0)
            {
                SetStatusText("Please specify a folder.", true);
                return;
            }
            // On a first click, the button starts a search. On a later click while status is true,
            // it cancels instead.
            if (!backgroundWorker.IsBusy && !status)
            {
                UseBusyAppearance = true;
                // status is set after UseBusyAppearance because that setter resets it to false.
                status = true;
                SetStatusText("Finding templates …", false);
                backgroundWorker.RunWorkerAsync(Directive);
            }
            else
            {
                // The button is disabled here, but UseBusyAppearance(false) re-enables it when
                // status is true, and CancelAsync then only requests cancellation.
                findTemplatesButton.Enabled = false;
                if (!backgroundWorker.CancellationPending)
                {
                    UseBusyAppearance = false;
                    SetStatusText("Operation canceled", false);
                    backgroundWorker.CancelAsync();
                }
            }
        }

        private void locationComputerFolderBrowseButton_Click(Object sender, EventArgs e)
        {
            SetStatusText(null, false);
            // The dialog starts at the typed folder only when the box is not empty.
            if (ZenvitiaUtil.EmptyStringToNull(locationComputerFolderText.Text) != null)
            {
                folderBrowserDialog.SelectedPath = locationComputerFolderText.Text;
            }
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                locationComputerFolderText.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void locationWebServerProxyPortText_Enter(Object sender, EventArgs e)
        {
            error.SetError(locationWebServerProxyPortText, null);
        }

        private void locationWebServerProxyPortText_Validated(Object sender, EventArgs e)
        {
            // A blank port is cleared to null. Otherwise it only has to parse as an Int32, so
            // "80a" gives a FormatException and "99999999999" gives an OverflowException, each
            // shown through the error provider.
            if (ZenvitiaUtil.NullToEmptyString(locationWebServerProxyPortText.Text).Trim().Length == 0)
            {
                locationWebServerProxyPortText.Text = null;
            }
            else
            {
                try
                {
                    Int32.Parse(locationWebServerProxyPortText.Text);
                }
                catch (FormatException exception)
                {
                    error.SetError(locationWebServerProxyPortText, exception.Message);
                }
                catch (OverflowException exception)
                {
                    error.SetError(locationWebServerProxyPortText, exception.Message);
                }
            }
        }

        /// <summary>
        /// AutoCheck is off for these boxes, so these handlers toggle them. A box can be unchecked
        /// only while the other box is checked, so clicking the only checked box does nothing.
        /// </summary>
        private void typesECounselCheck_MouseClick(Object sender, MouseEventArgs e)
        {
            if (!typesECounselCheck.Checked || typesSecretariatCheck.Checked)
            {
                typesECounselCheck.Checked = !typesECounselCheck.Checked;
            }
        }

        private void typesSecretariatCheck_MouseClick(Object sender, MouseEventArgs e)
        {
            if (typesECounselCheck.Checked || !typesSecretariatCheck.Checked)
            {
                typesSecretariatCheck.Checked = !typesSecretariatCheck.Checked;
            }
        }

        /// <summary>
        /// Each type box is checked and visible only if its program is installed. If neither
        /// program is installed, both boxes end up unchecked and hidden.
        /// </summary>
        public void ValidateTemplateTypeOptions()
        {
            typesECounselCheck.Checked = Suite.SuiteUtil.IsProgramInstalled(Program.ECounsel);
            typesECounselCheck.Visible = typesECounselCheck.Checked;
            typesSecretariatCheck.Checked = Suite.SuiteUtil.IsProgramInstalled(Program.Secretariat);
            typesSecretariatCheck.Visible = typesSecretariatCheck.Checked;
        }
    }
}
