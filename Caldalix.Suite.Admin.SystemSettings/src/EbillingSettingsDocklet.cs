/*
 * Edits an EbillingSettings object taken from the inherited Data property. Bind ties each control
 * to one of its properties and feeds the vendor grid straight from its Vendors list, so Data must
 * hold an EbillingSettings before Bind runs. The activate checkbox enables or disables the
 * settings group and, once validated, raises OnActivateEmailInvoiceCheckBox to outside
 * subscribers. Both GUID buttons prompt through InputBox with ParseGuid as the validator, then
 * write the normalized text back to ClientID or ClientKey.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using NullableTypes;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public partial class EbillingSettingsDocklet : AdminEditor
    {
        /// <summary>
        /// Per-instance key under which subscribers are stored in the component's Events list.
        /// </summary>
        private object onActivateEmailInvoiceCheckBox = new object();

        public EbillingSettingsDocklet()
        {
            InitializeComponent();
            mainCaption = "E-mail eInvoice Settings";
        }

        #region Events

        public event EventHandler OnActivateEmailInvoiceCheckBox
        {
            add { Events.AddHandler(onActivateEmailInvoiceCheckBox, value); }
            remove { Events.RemoveHandler(onActivateEmailInvoiceCheckBox, value); }
        }
        #endregion Events

        protected override void Bind()
        {
            var data = (EbillingSettings)this.Data;
            
            serviceIDsGuidText.DataBindings.Add("SafeStringBind", data, "ClientID");
            serviceIDsKeyText.DataBindings.Add("SafeStringBind", data, "ClientKey");

            incomingEmailPopServerText.DataBindings.Add("SafeStringBind", data, "IncomingMessageHost");
            incomingEmailPopPortText.DataBindings.Add("SafeInt32Bind", data, "IncomingMessageHostPort");
            
            notificationSmtpServerText.DataBindings.Add("SafeStringBind", data, "OutgoingMessageHost");
            incomingEmailPopUserAccountText.DataBindings.Add("SafeStringBind", data, "IncomingMessageUserId");
            incomingEmailPopPasswordText.DataBindings.Add("SafeStringBind", data, "IncomingMessagePassword");
            securePOPCheck.DataBindings.Add("Checked", data, "IsUseSecurePOP");
            notificationSenderAddressText.DataBindings.Add("SafeStringBind", data, "NotificationSenderEmailAddress");

            attachmentsLocationText.DataBindings.Add("SafeStringBind", data, "AttachmentsLocation");
            attachmentsAllowCheck.DataBindings.Add("Checked", data, "IsAllowAttachments");

            notificationAdminAddressText.DataBindings.Add("SafeStringBind", data, "AdminEmailAddress");

            eMailEInvoiceActivateCheck.DataBindings.Add("Checked", data, "IsEbillingInstalled");

            // With generation off, only the three designer columns appear, each mapped by its
            // DataPropertyName.
            vendorsGrid.AutoGenerateColumns = false;
            // The vendor list itself is the source: Mono's grid binds only lists ("Type cannot be
            // bound" for the settings item with DataMember "Vendors", which names the same rows).
            vendorsGrid.DataSource = data.Vendors;
        }

        private void eMailEInvoiceActivateCheck_CheckedChanged(object sender, EventArgs e)
        {
            eMailEInvoiceGroup.Enabled = eMailEInvoiceActivateCheck.Checked;
        }

        private void eMailEInvoiceActivateCheck_Validated(object sender, EventArgs e)
        {
            // Validated fires when focus leaves the checkbox, not on each toggle; subscribers
            // receive null EventArgs.
            if (Events[onActivateEmailInvoiceCheckBox] != null)
            {
                EventHandler handler = (EventHandler)Events[onActivateEmailInvoiceCheckBox];
                handler(this, null);
            }
        }

        /// <summary>
        /// InputBox validator: empty text is accepted so an ID can be cleared, otherwise the Guid
        /// constructor decides; on a parse failure the input is cancelled and the exception message
        /// is shown.
        /// </summary>
        private void ParseGuid(object sender, Caldalix.UI.PropertyChangingEventArgs e)
        {
            try
            {
                if (e.Value.ToString() == "")
                {
                    e.Cancel = false;
                    return;
                }
                else
                {
                    // The parsed value is discarded; only whether parsing throws matters.
                    Guid value = new Guid(e.Value.ToString());
                }
            }
            catch (Exception ex)
            {
                e.Cancel = true;
                e.Message = ex.Message;
            }
        }

        private void PromptForNewGuid(string name, Control control)
        {
            string value = control.Text;
            // On cancel the control keeps its old text.
            if (InputBox.Prompt("Change E-mail eInvoice " + name, 
                "Enter a new GUID:", ref value, ParseGuid) == DialogResult.OK)
            {
                if (value.Length > 0)
                {
                    Guid guid = new Guid(value);
                    // Format "B" adds braces, so "0f8fad5b-d9cb-469f-a165-70867728950e" becomes
                    // "{0F8FAD5B-D9CB-469F-A165-70867728950E}".
                    control.Text = guid.ToString("B").ToUpper();
                }
                else
                    control.Text = "";
            }
        }

        private void serviceIDsGuidButton_Click(object sender, EventArgs e)
        {
            PromptForNewGuid("Service GUID", serviceIDsGuidText);
            var data = (EbillingSettings)this.Data;
            // Runs whether or not the prompt was accepted; after a cancel it stores the unchanged
            // text again.
            data.ClientID = (NullableString)serviceIDsGuidText.Text;
        }

        private void serviceIDsKeyButton_Click(object sender, EventArgs e)
        {
            PromptForNewGuid("Service Key ID", serviceIDsKeyText);
            var data = (EbillingSettings)this.Data;
            data.ClientKey = (NullableString)serviceIDsKeyText.Text;
        }

        public void SetEmaileInvoicingCheck(bool value)
        {
            // CheckedChanged only fires when the value actually changes, so the group is enabled
            // explicitly below as well.
            eMailEInvoiceActivateCheck.Checked = value;
            eMailEInvoiceGroup.Enabled = value;
        }

        public void SetDefaultIncomingMessageHostPort(int value)
        {
            // Only the displayed text is set; int.ToString gives a plain number for the
            // SafeInt32Bind binding.
            incomingEmailPopPortText.Text = value.ToString();
        }

        private void licenseProxyOverride_Click(object sender, EventArgs e)
        {
            var settings = (EbillingSettings)Data;
            // The dialog is built around the settings' EBillingProxy; its result is not inspected
            // here.
            var config = new ProxyConfiguration(settings.EBillingProxy);
            config.ShowDialog();
        }
    }
}
