/*
 * Edits proxy settings held either in a ProxySettings object or in one "%:%"-delimited string, and
 * the constructor used decides which. The string constructor leaves proxySettings null, while the
 * settings constructors leave currentText null, and Save writes back to whichever mode is active.
 * The enabled state is held as "enabled", "authenticated", "disabled" or empty. SetEnabledText
 * turns that value into the combo index and checkbox, and Save and CreateProxyText turn them back
 * into it. Passwords are decrypted into the text box and encrypted again when saved.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using Caldalix.Suite.Data;
using Caldalix.UI;
using NullableTypes;

#endregion

namespace Caldalix.Suite.Admin
{
    public partial class ProxyConfiguration : ZenvitiaForm
    {
        /// <summary>
        /// The same key is passed to both EncryptString and DecryptString, so it must not change
        /// between writing and reading a stored password.
        /// </summary>
        private const string PROXY_ENCRYPTION_KEY = "PROXY_ENCRYPTION_KEY_PLACEHOLDER";
        
        /// <summary>
        /// Set only by CreateProxyText, so it stays null until OK is clicked in string mode.
        /// </summary>
        private string currentText;
        /// <summary>
        /// When not null, Save writes into this object; when null, Save builds currentText instead.
        /// </summary>
        private ProxySettings proxySettings;
        
        
        /// <summary>
        /// The getter returns the last saved string, not the live control text; the setter only
        /// fills the controls and leaves currentText unchanged until Save.
        /// </summary>
        public string CurrentText
        {
            get { return currentText; }
            set { SetProxyText(value); }
        }

        /// <summary>
        /// The setter rebinds the form and refills every control; a null value clears them and puts
        /// Save into string mode.
        /// </summary>
        public ProxySettings CurrentSettings
        {
            get { return proxySettings; }
            set { SetProxySettings(value); }
        }
        
        public ProxyConfiguration(string text)
        {
            InitializeComponent();

            proxySettings = null;
            SetProxyText(text);
        }

        public ProxyConfiguration(ProxySettings settings)
        {
            InitializeComponent();

            currentText = null;
            SetProxySettings(settings);
        }

        public ProxyConfiguration(DataList settingsList)
        {
            InitializeComponent();

            currentText = null;
            SetProxySettings(settingsList);
        }

        /// <summary>
        /// Uses only the first item in the list. If the list is empty, a new item is built from the
        /// template, has AcceptChanges called on it and is added to the list, so Save edits an
        /// object the list holds. For example, an empty list ends up with one item.
        /// </summary>
        private void SetProxySettings(DataList settingsList)
        {
            ProxySettings settings = null;
            foreach (ProxySettings item in settingsList)
            {
                settings = item;
                break;
            }

            if (settings == null)
            {
                settings = new ProxySettings();
                settings.Manager = new DataItemManager();
                settings.Manager.DataTemplate = ProxySettings.GetProxySettingsTemplate();
                settings.AcceptChanges();

                settingsList.Add(settings);
            }
                
            SetProxySettings(settings);
        }

        private void SetProxySettings(ProxySettings settings)
        {
            proxySettings = settings;

            // With no settings object, every field is cleared and SetEnabledText("") selects index
            // 0.
            if (proxySettings == null)
            {
                TextProxyServer.Text = "";
                TextProxyPort.Text = "";
                TextProxyUser.Text = "";
                TextProxyPassword.Text = "";
                TextProxyExclude.Text = "";
    
                SetEnabledText("");

                return;    
            }
    
            // A null reference, IsNull or IsEmpty all map to an empty box.
            TextProxyServer.Text = (proxySettings.Host == null || proxySettings.Host.IsNull || proxySettings.Host.IsEmpty) ?
                "" : proxySettings.Host.Value;
            TextProxyPort.Text = (proxySettings.Port == null || proxySettings.Port.IsNull || proxySettings.Port.IsEmpty) ?
                "" : proxySettings.Port.Value;
            TextProxyUser.Text = (proxySettings.User == null || proxySettings.User.IsNull || proxySettings.User.IsEmpty) ?
                "" : proxySettings.User.Value;
            // The stored password is encrypted and is decrypted only for display.
            TextProxyPassword.Text = (proxySettings.Password == null || proxySettings.Password.IsNull || proxySettings.Password.IsEmpty) ?
                "" : NORLANIACryptRC4SHA1.DecryptString(proxySettings.Password.Value, PROXY_ENCRYPTION_KEY);
            TextProxyExclude.Text = (proxySettings.Exclude == null || proxySettings.Exclude.IsNull || proxySettings.Exclude.IsEmpty) ?
                "" : proxySettings.Exclude.Value;

            string enabledValue = (proxySettings.Enabled == null || proxySettings.Enabled.IsNull || proxySettings.Enabled.IsEmpty) ?
                "" : proxySettings.Enabled.Value;

            ComboProxyAuthType.Text = (proxySettings.Type == null || proxySettings.Type.IsNull || proxySettings.Type.IsEmpty) ?
                "" : proxySettings.Type.Value;
    
            // A missing or empty Enabled value falls through to index 0, Use Default.
            SetEnabledText(enabledValue);       
        }
        
        
        /// <summary>
        /// Copies the controls back into the bound object, or into currentText when there is none;
        /// text is stored untrimmed.
        /// </summary>
        private bool Save()
        {
            // Dont trim text boxes
            if (proxySettings != null)
            {
                // Index 0 stores NullableString.Null. Index 1 stores "authenticated" if the
                // checkbox is ticked and "enabled" if not, and index 2 stores "disabled".
                switch (ComboProxyEnabled.SelectedIndex)
                {
                    case 0:
                        proxySettings.Enabled = NullableString.Null;
                        break;

                    case 1:
                        if (CheckProxyAuth.Checked)
                            proxySettings.Enabled = new NullableString("authenticated");
                        else
                            proxySettings.Enabled = new NullableString("enabled");
                        break;

                    case 2:
                        proxySettings.Enabled = new NullableString("disabled");
                        break;
                }
                
                // Every field is written whatever the combo choice, so values in disabled controls
                // are kept. An empty box becomes a NullableString of empty text, not
                // NullableString.Null.
                proxySettings.Host = new NullableString(TextProxyServer.Text);
                proxySettings.Port = new NullableString(TextProxyPort.Text);
                proxySettings.Exclude = new NullableString(TextProxyExclude.Text);
                proxySettings.User = new NullableString(TextProxyUser.Text);
                proxySettings.Password = new NullableString(NORLANIACryptRC4SHA1.EncryptString(TextProxyPassword.Text, PROXY_ENCRYPTION_KEY));
                proxySettings.Type = new NullableString(ComboProxyAuthType.Text);
                    
            }
            else
                CreateProxyText();
            
            return true;
        }




        /// <summary>
        /// Reads up to seven positional fields: enabled, host, port, type, user, encrypted
        /// password, exclude. Fields missing from the end leave their controls untouched. For
        /// example, "enabled%:%proxy%:%8080" selects index 1, unticks the checkbox and fills only
        /// server and port.
        /// </summary>
        private void SetProxyText(string value)
        {
            if (value == null)
                value = "";

            // StringSplitOptions.None keeps empty fields so that positions stay aligned; splitting
            // "" yields one empty field, which gives index 0.
            string[] proxySetting = value.Split(new string[] { "%:%" }, StringSplitOptions.None);

            if (proxySetting.Length > 0)
                SetEnabledText(proxySetting[0]);
            
            if (proxySetting.Length > 1)
                TextProxyServer.Text = proxySetting[1];

            if (proxySetting.Length > 2)
                TextProxyPort.Text = proxySetting[2];

            if (proxySetting.Length > 3)
                ComboProxyAuthType.Text = proxySetting[3];

            if (proxySetting.Length > 4)
                TextProxyUser.Text = proxySetting[4];
            
            if (proxySetting.Length > 5)
                TextProxyPassword.Text = NORLANIACryptRC4SHA1.DecryptString(proxySetting[5], PROXY_ENCRYPTION_KEY);

            if (proxySetting.Length > 6)
                TextProxyExclude.Text = proxySetting[6];
        }
    
        /// <summary>
        /// Setting SelectedIndex raises ComboProxyEnabled_SelectedIndexChanged when the index
        /// changes, which enables or disables the settings group.
        /// </summary>
        private void SetEnabledText(string value)
        {
            if ("enabled".Equals(value))
            {
                ComboProxyEnabled.SelectedIndex = 1;
                CheckProxyAuth.Checked = false;
            }
            else if ("authenticated".Equals(value))
            {
                ComboProxyEnabled.SelectedIndex = 1;
                CheckProxyAuth.Checked = true;
            }
            else if ("disabled".Equals(value))
            {
                ComboProxyEnabled.SelectedIndex = 2;
            }
            else
            {
                ComboProxyEnabled.SelectedIndex = 0;
                CheckProxyAuth.Checked = false;
            }
        }

        /// <summary>
        /// Writes the same positional layout that SetProxyText reads. An index of 0 or -1 leaves
        /// the first field empty, so the string then begins with "%:%".
        /// </summary>
        private void CreateProxyText()
        {
            StringBuilder b = new StringBuilder();

            switch (ComboProxyEnabled.SelectedIndex)
            {
                case 1:
                    if (CheckProxyAuth.Checked)
                        b.Append("authenticated");
                    else
                        b.Append("enabled");
                    break;
                case 2:
                    b.Append("disabled");
                    break;
                case 0:
                default:
                    break;
            }

            // Each field is appended even when empty, so later fields keep their positions.
            b.AppendFormat("%:%{0}", TextProxyServer.Text);
            b.AppendFormat("%:%{0}", TextProxyPort.Text);
            b.AppendFormat("%:%{0}", ComboProxyAuthType.Text);
            b.AppendFormat("%:%{0}", TextProxyUser.Text);
            b.AppendFormat("%:%{0}", NORLANIACryptRC4SHA1.EncryptString(TextProxyPassword.Text, PROXY_ENCRYPTION_KEY));
            b.AppendFormat("%:%{0}", TextProxyExclude.Text);

            currentText = b.ToString();
        }

        /// <summary>
        /// The form closes with OK only when Validate() succeeds; ButtonCancel closes it through
        /// its DialogResult setting.
        /// </summary>
        void SaveButton_Click(object sender, EventArgs e)
        {
            if (Validate() && Save())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void CheckProxyAuth_CheckedChanged(object sender, EventArgs e)
        {
            // The auth group follows the checkbox, so user, password and type can be edited only
            // while it is ticked.
            GroupProxyAuth.Enabled = CheckProxyAuth.Checked;
        }

        private void ComboProxyEnabled_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only Override Default (index 1) enables the settings group and the checkbox; an
            // index of -1 matches no case and changes nothing.
            switch (ComboProxyEnabled.SelectedIndex)
            {
                case 0:
                    GroupProxySettings.Enabled = false;
                    CheckProxyAuth.Enabled = false;
                    break;

                case 1:
                    GroupProxySettings.Enabled = true;
                    CheckProxyAuth.Enabled = true;
                    break;

                case 2:
                    GroupProxySettings.Enabled = false;
                    CheckProxyAuth.Enabled = false;
                    break;
            }
        }
    }
}
