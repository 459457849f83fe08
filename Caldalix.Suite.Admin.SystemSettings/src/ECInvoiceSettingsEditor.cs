/*
 * Edits an ECInvoiceSettings object held in the base editor's Data. Bind ties each control to a
 * Data property, InternalValidateData refuses to save while the master approver option is checked
 * but incomplete, and the handlers keep enabled states and stored values in step with the
 * controls. Choosing an approver is handed off through the AssociatePerson event, whose subscriber
 * supplies a name and id or sets Cancel. Data must be set before Bind runs, because every binding
 * casts it to ECInvoiceSettings.
 */
using System;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public partial class ECInvoiceSettingsEditor : AdminEditor
    {
        /// <summary>
        /// Backing delegate for AssociatePerson; the explicit add and remove let outside code
        /// subscribe while only this class can raise it.
        /// </summary>
        private event EventHandler<AssociatePersonEventArgs> AssociatePersonEvent;
        public event EventHandler<AssociatePersonEventArgs> AssociatePerson
        {
            add
            {
                AssociatePersonEvent += value;
            }
            remove
            {
                AssociatePersonEvent -= value;
            }
        }

        /// <summary>
        /// Initializes a new instance of the ECInvoiceSettingsEditor class.
        /// </summary>
        public ECInvoiceSettingsEditor()
        {
            this.InitializeComponent();
            this.mainCaption = "Invoice Settings";
        }

        protected override void Bind()
        {
            this.AddMasterApproverCheck.DataBindings.Add("SafeBind", (ECInvoiceSettings)this.Data, "AddMasterApprover");
            this.MasterApproverText.DataBindings.Add("SafeStringBind", (ECInvoiceSettings)this.Data, "MasterApproverName");
            this.MasterApprover_EIDText.DataBindings.Add("SafeInt32Bind", (ECInvoiceSettings)this.Data, "MasterApprover_eid");
            this.LimitText.DataBindings.Add("SafeDoubleBind", (ECInvoiceSettings)this.Data, "MasterApproverAmount");
            this.AutoLoadApproversCheck.DataBindings.Add("SafeBind", (ECInvoiceSettings)this.Data, "AutoLoadApprovers");
            this.AutoLoadAllocationsCheck.DataBindings.Add("SafeBind", (ECInvoiceSettings)this.Data, "AutoLoadAllocations");
            this.AutoPopulateServiceDatesCheck.DataBindings.Add("SafeBind", (ECInvoiceSettings)this.Data, "AutoPopulateServiceDates");
            // The combo boxes bind to the display text properties rather than to stored codes; for
            // the service month, the CheckedChanged handler below converts that text into the
            // stored code.
            this.AutoPopServiceDateCombo.DataBindings.Add("SafeTextBind", (ECInvoiceSettings)this.Data, "AutoPopulateServiceDates_WhichMonth_Display");
            this.InvoiceDateCombo.DataBindings.Add("SafeTextBind", (ECInvoiceSettings)this.Data, "AutoPopulateInvoiceDate_WhichDate_Display");
            this.MatterInvoiceAmountCombo.DataBindings.Add("SafeTextBind", (ECInvoiceSettings)this.Data, "AutoPopulateMatterInvoiceAmount_WhichAmount_Display");
            this.InvoiceDetailAmountCombo.DataBindings.Add("SafeTextBind", (ECInvoiceSettings)this.Data, "AutoPopulateInvoiceDetailAmount_WhichAmount_Display");
            this.InvoiceDetailDateCombo.DataBindings.Add("SafeTextBind", (ECInvoiceSettings)this.Data, "AutoPopulateInvoiceDetailDate_WhichDate_Display");
            this.CarryUnitsCheck.DataBindings.Add("SafeBind", (ECInvoiceSettings)this.Data, "IncludeCarryUnitsRate");
            this.cbEnableInvoiceLG.DataBindings.Add("SafeBind", (ECInvoiceSettings)this.Data, "EnableInvoiceLogicalGroup");

            base.Bind();

            // Called directly with a null EventArgs so that, on first display, the combo's enabled
            // state and the stored month code already match the loaded data. The handler reads
            // neither sender nor e.
            this.AutoPopulateServiceDatesCheck_CheckedChanged(this, null);
            this.LEDESManualImportKeyText.DataBindings.Add("SafeStringBind", (ECInvoiceSettings)this.Data, "LEDESManualImportLicenseKey");
        }

        protected override bool InternalValidateData()
        {
            // Both checks apply only while Add is checked. An id that is null, zero or negative
            // counts as missing. Checking stops at the first failure, so the user sees one message
            // at a time, and the OK/Cancel choice does not change the result.
            if (this.AddMasterApproverCheck.Checked && (((ECInvoiceSettings)this.Data).MasterApprover_eid.IsNull || ((ECInvoiceSettings)this.Data).MasterApprover_eid < 1))
            {
                ZenvitiaMessageBox.ShowDialog("Please input a master approver", "Warning", MessageBoxButtons.OKCancel);
                return false;
            }
            if (this.AddMasterApproverCheck.Checked && ((ECInvoiceSettings)this.Data).MasterApproverAmount.IsNull)
            {
                ZenvitiaMessageBox.ShowDialog("Please input a limit amount for this master approver", "Warning", MessageBoxButtons.OKCancel);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Enables the picker button and the limit box only while Add is checked.
        /// </summary>
        private void AddMasterApproverCheck_CheckedChanged(object sender, EventArgs e)
        {
            this.EllipseButton.Enabled = this.AddMasterApproverCheck.Checked;
            this.LimitText.Enabled = this.AddMasterApproverCheck.Checked;
        }

        private void EllipseButton_Click(object sender, EventArgs e)
        {
            AssociatePersonEventArgs args = new AssociatePersonEventArgs();
            args.Data = this.Data;

            // With no subscriber, clicking the button does nothing.
            if (this.AssociatePersonEvent != null)
            {
                this.AssociatePersonEvent(this, args);

                // The subscriber receives Data in args and can set Cancel to keep the current
                // approver. Otherwise a null name or id shows as empty text, and both values are
                // written to the controls and to Data.
                if (!args.Cancel)
                {
                    this.MasterApproverText.Text = args.EntityName.IsNull ? "" : args.EntityName.Value;
                    this.MasterApprover_EIDText.Text = args.Entity_eid.IsNull ? "" : args.Entity_eid.Value.ToString();
                    ((ECInvoiceSettings)this.Data).MasterApproverName = args.EntityName;
                    ((ECInvoiceSettings)this.Data).MasterApprover_eid = args.Entity_eid;
                }
            }
        }

        private void AutoPopulateServiceDatesCheck_CheckedChanged(object sender, EventArgs e)
        {
            this.AutoPopServiceDateCombo.Enabled = this.AutoPopulateServiceDatesCheck.Checked;

            // Matches the exact combo item text. Any other value, including empty or null, stores
            // SAME MONTH, so renaming that item in the designer would switch it to SAME MONTH.
            if (((ECInvoiceSettings)this.Data).AutoPopulateServiceDates_WhichMonth_Display == "Using prior month of invoice date")
            {
                ((ECInvoiceSettings)this.Data).AutoPopulateServiceDates_WhichMonth = "PRIOR MONTH";
            }
            else
            {
                ((ECInvoiceSettings)this.Data).AutoPopulateServiceDates_WhichMonth = "SAME MONTH";
            }
        }
    }
}
