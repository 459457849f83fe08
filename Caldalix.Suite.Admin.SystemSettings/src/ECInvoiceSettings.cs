namespace Caldalix.Suite.Admin.SystemSettings
{
    using NullableTypes;
    using System.Collections.Generic;
    using Caldalix.Suite.Data;
    using Caldalix.UI;

    /// <summary>
    /// allows ease of get/set access for <see cref="SystemSettingServer"/>.
    /// </summary>
    public class ECInvoiceSettings
    {
        /// <summary>
        /// Every setting except the master approver's name and eid lives here under its
        /// settings-store key. A getter throws KeyNotFoundException until Get() or that property's
        /// setter has stored the key.
        /// </summary>
        private readonly IDictionary<string, INullable> values;
	    /// <summary>
	    /// Init.
	    /// </summary>
	    public ECInvoiceSettings()
        {
            this.values = new Dictionary<string, INullable>();
        }

        /// <summary>
        /// Gets or sets a value indicating whether invoice logical groups are enabled.
        /// </summary>
        /// <value>
        /// The enable invoice logical group.
        /// </value>
        public NullableBoolean EnableInvoiceLogicalGroup
        {
            // The dictionary key is the same string used with the settings store in Get() and
            // Put(), so renaming one means renaming all three.
            get { return (NullableBoolean)this.values["ENABLE INVOICE LOGICAL GROUPS"]; }
            set { this.values["ENABLE INVOICE LOGICAL GROUPS"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic load approvers].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [automatic load approvers]; otherwise, <c>false</c>.
        /// </value>
        public NullableBoolean AutoLoadApprovers
        {
            get { return (NullableBoolean)this.values["AUTO LOAD APPROVERS"]; }
            set { this.values["AUTO LOAD APPROVERS"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [automatic load allocations].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [automatic load allocations]; otherwise, <c>false</c>.
        /// </value>
        public NullableBoolean AutoLoadAllocations
        {
            get { return (NullableBoolean)this.values["AUTO LOAD ALLOCATIONS"]; }
            set { this.values["AUTO LOAD ALLOCATIONS"] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [add master approver].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [add master approver]; otherwise, <c>false</c>.
        /// </value>
        public NullableBoolean AddMasterApprover
        {
            get { return (NullableBoolean)this.values["ADD MASTER APPROVER"]; }
            set { this.values["ADD MASTER APPROVER"] = value; }
        }
        /// <summary>
        ///   <c>true</c> if [auto populate service dates]; otherwise, <c>false</c>.
        /// </summary>
        public NullableBoolean AutoPopulateServiceDates
        {
            get { return (NullableBoolean)this.values["AUTO POP SERVICE DATES"]; }
            set { this.values["AUTO POP SERVICE DATES"] = value; }
        }

        /// <summary>
        /// Gets or sets which month is used to auto populate service dates.
        /// </summary>
        /// <value>
        /// The service dates month.
        /// </value>
        public NullableString AutoPopulateServiceDates_WhichMonth
        {
            get { return (NullableString)this.values["AUTO POP SERVICE DATES - WHICH MONTH"]; }
            set { this.values["AUTO POP SERVICE DATES - WHICH MONTH"] = value; }
        }

        /// <summary>
        /// Gets or sets the display text of the service dates month.
        /// </summary>
        /// <value>
        /// The service dates month display text.
        /// </value>
            public NullableString AutoPopulateServiceDates_WhichMonth_Display
            {
                get 
                {
                    // A null or unrecognised stored value shows as the prior-month option, so
                    // prior month is the effective default.
                    if (!this.AutoPopulateServiceDates_WhichMonth.IsNull)
                    {
                        if (this.AutoPopulateServiceDates_WhichMonth.Value == "SAME MONTH")
                        {
                            return "Using same month as invoice date";
                        }
                    }

                    return "Using prior month of invoice date";
                }

                // Any text other than the same-month text, including null, is stored as "PRIOR
                // MONTH". This setter therefore never leaves the value null.
                set
                {
                    if (!value.IsNull &&
                        (value.Value == "Using same month as invoice date"))
                    {
                        this.AutoPopulateServiceDates_WhichMonth = "SAME MONTH";
                    }
                    else
                    {
                        this.AutoPopulateServiceDates_WhichMonth = "PRIOR MONTH";
                    }
                }
            }

        /// <summary>
        /// Gets or sets a value indicating whether [include private matters in route].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [include private matters in route]; otherwise, <c>false</c>.
        /// </value>
        public NullableBoolean IncludePrivateMattersInRoute
        {
            get { return (NullableBoolean)this.values["INCLUDE PRIVATE MATTER IN ROUTE"]; }
            set { this.values["INCLUDE PRIVATE MATTER IN ROUTE"] = value; }
        }

        /// <summary>
        /// Separator for the combined "name|eid" value stored under "NAME OF MASTER APPROVER". A
        /// name containing '|' would not split back into two parts on load.
        /// </summary>
        private char[] approverSep = new char[] { '|' };
        /// <summary>
        /// The master approver's name and eid are kept outside the dictionary because they share
        /// one store entry.
        /// </summary>
        private NullableString masterApproverName;
        private NullableInt32 masterApprover_eid;

        /// <summary>
        /// Gets or sets the name of the master approver.
        /// </summary>
        /// <value>
        /// The name of the master approver.
        /// </value>
        public NullableString MasterApproverName
        {
            get
            {
                return this.masterApproverName;
            }

            set
            {
                this.masterApproverName = value;
            }
        }

        /// <summary>
        /// Gets or sets the master approver_eid.
        /// </summary>
        /// <value>
        /// The master approver_eid.
        /// </value>
        public NullableInt32 MasterApprover_eid
        {
            get
            {
                return this.masterApprover_eid;
            }

            set
            {
                this.masterApprover_eid = value;
            }
        }

        /// <summary>
        /// Gets or sets the master approver amount.
        /// </summary>
        /// <value>
        /// The master approver amount.
        /// </value>
        public NullableDouble MasterApproverAmount
        {
            get { return (NullableDouble)this.values["ADD MASTER APPROVER AMOUNT"]; }
            set { this.values["ADD MASTER APPROVER AMOUNT"] = value; }
        }

        /// <summary>
        /// Gets or sets the auto populate invoice date_ which date.
        /// </summary>
        /// <value>
        /// The auto populate invoice date_ which date.
        /// </value>
        public NullableString AutoPopulateInvoiceDate_WhichDate
        {
            get { return (NullableString)this.values["INVOICE DATE"]; }
            set { this.values["INVOICE DATE"] = value; }
        }

        /// <summary>
        /// Gets or sets the auto populate invoice date_ which date.
        /// </summary>
        /// <value>
        /// The auto populate invoice date_ which date.
        /// </value>
        public NullableString AutoPopulateInvoiceDate_WhichDate_Display
        {
            // Returns an empty string when the code is null or not one of the three, so the list
            // shows no selection.
            get 
            {
                if (!this.AutoPopulateInvoiceDate_WhichDate.IsNull)
                {
                    if (this.AutoPopulateInvoiceDate_WhichDate.Value == "0")
                    {
                        return "Leave date blank";
                    }
                    if (this.AutoPopulateInvoiceDate_WhichDate.Value == "1")
                    {
                        return "Use today's date";
                    }
                    if (this.AutoPopulateInvoiceDate_WhichDate.Value == "2")
                    {
                        return "Use date from previous record";
                    }
                }
                return "";
            }

            // Text matching none of the three options, or null, leaves the stored code unchanged
            // rather than clearing it.
            set
            {
                if (!value.IsNull &&
                (value.Value == "Leave date blank"))
                {
                    this.AutoPopulateInvoiceDate_WhichDate = "0";
                }
                else if (!value.IsNull &&
                (value.Value == "Use today's date"))
                {
                    this.AutoPopulateInvoiceDate_WhichDate = "1";
                }
                else if (!value.IsNull &&
                (value.Value == "Use date from previous record"))
                {
                    this.AutoPopulateInvoiceDate_WhichDate = "2";
                }
            }
        }

        /// <summary>
        /// Gets or sets the auto populate matter invoice amount_ which amount.
        /// </summary>
        /// <value>
        /// The auto populate matter invoice amount_ which amount.
        /// </value>
        public NullableString AutoPopulateMatterInvoiceAmount_WhichAmount
        {
            get { return (NullableString)this.values["MI AMOUNT"]; }
            set { this.values["MI AMOUNT"] = value; }
        }

        /// <summary>
        /// Gets or sets the auto populate matter invoice amount_ which amount.
        /// </summary>
        /// <value>
        /// The auto populate matter invoice amount_ which amount.
        /// </value>
        public NullableString AutoPopulateMatterInvoiceAmount_WhichAmount_Display
        {
            get 
            {
                if (!this.AutoPopulateMatterInvoiceAmount_WhichAmount.IsNull)
                {
                    if (this.AutoPopulateMatterInvoiceAmount_WhichAmount.Value == "0")
                    {
                        return "Make amount zero";
                    }
                    if (this.AutoPopulateMatterInvoiceAmount_WhichAmount.Value == "1")
                    {
                        return "Carry amount from previous entry";
                    }
                }
                return "";
            }

            // Unrecognised or null text leaves the stored code as it was.
            set
            {
                if (!value.IsNull &&
                (value.Value == "Make amount zero"))
                {
                    this.AutoPopulateMatterInvoiceAmount_WhichAmount = "0";
                }
                else if (!value.IsNull &&
                (value.Value == "Carry amount from previous entry"))
                {
                    this.AutoPopulateMatterInvoiceAmount_WhichAmount = "1";
                }
            }
        }
        /// <summary>
        /// Gets or sets the auto populate invoice detail amount_ which amount.
        /// </summary>
        /// <value>
        /// The auto populate invoice detail amount_ which amount.
        /// </value>
        public NullableString AutoPopulateInvoiceDetailAmount_WhichAmount
        {
            get { return (NullableString)this.values["ID AMOUNT"]; }
            set { this.values["ID AMOUNT"] = value; }
        }

        /// <summary>
        /// Gets or sets the auto populate invoice detail amount_ which amount.
        /// </summary>
        /// <value>
        /// The auto populate invoice detail amount_ which amount.
        /// </value>
        public NullableString AutoPopulateInvoiceDetailAmount_WhichAmount_Display
        {
            get 
            {
                if (!this.AutoPopulateInvoiceDetailAmount_WhichAmount.IsNull)
                {
                    if (this.AutoPopulateInvoiceDetailAmount_WhichAmount.Value == "0")
                    {
                        return "Make amount zero";
                    }
                    if (this.AutoPopulateInvoiceDetailAmount_WhichAmount.Value == "1")
                    {
                        return "Carry amount from previous entry";
                    }
                }
                return "";
            }
            // Unrecognised or null text leaves the stored code as it was.
            set
            {
                if (!value.IsNull &&
                (value.Value == "Make amount zero"))
                {
                    this.AutoPopulateInvoiceDetailAmount_WhichAmount = "0";
                }
                else if (!value.IsNull &&
                (value.Value == "Carry amount from previous entry"))
                {
                    this.AutoPopulateInvoiceDetailAmount_WhichAmount = "1";
                }
            }
        }

        /// <summary>
        /// Gets or sets the auto populate invoice detail date_ which date.
        /// </summary>
        /// <value>
        /// The auto populate invoice detail date_ which date.
        /// </value>
        public NullableString AutoPopulateInvoiceDetailDate_WhichDate
        {
            get { return (NullableString)this.values["ID DATE"]; }
            set { this.values["ID DATE"] = value; }
        }

        /// <summary>
        /// Gets or sets the auto populate invoice detail date_ which date.
        /// </summary>
        /// <value>
        /// The auto populate invoice detail date_ which date.
        /// </value>
        public NullableString AutoPopulateInvoiceDetailDate_WhichDate_Display
        {
            get 
            {
                if (!this.AutoPopulateInvoiceDetailDate_WhichDate.IsNull)
                {
                    if (this.AutoPopulateInvoiceDetailDate_WhichDate.Value == "0")
                    {
                        return "Leave date blank";
                    }
                    if (this.AutoPopulateInvoiceDetailDate_WhichDate.Value == "1")
                    {
                        return "Use today's date";
                    }
                    if (this.AutoPopulateInvoiceDetailDate_WhichDate.Value == "2")
                    {
                        return "Use date from previous record";
                    }
                }
                return "";
            }
            // Unrecognised or null text leaves the stored code as it was.
            set
            {
                if (!value.IsNull && 
                    (value.Value == "Leave date blank"))
                {
                    this.AutoPopulateInvoiceDetailDate_WhichDate = "0";
                }
                else if (!value.IsNull &&
                    (value.Value == "Use today's date"))
                {
                    this.AutoPopulateInvoiceDetailDate_WhichDate = "1";
                }
                else if (!value.IsNull && 
                    (value.Value == "Use date from previous record"))
                {
                    this.AutoPopulateInvoiceDetailDate_WhichDate = "2";
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [include carry units_ rate].
        /// </summary>
        /// <value>
        /// <c>true</c> if [include carry units_ rate]; otherwise, <c>false</c>.
        /// </value>
        public NullableBoolean IncludeCarryUnitsRate 
        {
            get { return (NullableBoolean)this.values["ID CARRY TIME/BILLING"]; }
            set { this.values["ID CARRY TIME/BILLING"] = value; }
        }

        /// <summary>
        /// Gets or sets the LEDES manual import license key.
        /// </summary>
        /// <value>
        /// The LEDES manual import license key.
        /// </value>
        public NullableString LEDESManualImportLicenseKey
        {
            get { return (NullableString)this.values["LEDES MANUAL IMPORT LICENSE KEY"]; }
            set { this.values["LEDES MANUAL IMPORT LICENSE KEY"] = value; }
        }

        /// <summary>
        /// Gets this instance.
        /// </summary>
        public void Get()
        {
            SystemSettingServer server = new Caldalix.Suite.Data.SystemSettingServer();
            this.EnableInvoiceLogicalGroup = ZenvitiaUtil.ToBoolean(server.Get("ENABLE INVOICE LOGICAL GROUPS"));
            this.AutoLoadApprovers = ZenvitiaUtil.ToBoolean(server.Get("AUTO LOAD APPROVERS"));
            this.AutoLoadAllocations = ZenvitiaUtil.ToBoolean(server.Get("AUTO LOAD ALLOCATIONS"));
            this.AddMasterApprover = ZenvitiaUtil.ToBoolean(server.Get("ADD MASTER APPROVER"));

            this.IncludePrivateMattersInRoute = ZenvitiaUtil.ToBoolean(server.Get("INCLUDE PRIVATE MATTER IN ROUTE"));
            this.AutoPopulateServiceDates = ZenvitiaUtil.ToBoolean(server.Get("AUTO POP SERVICE DATES"));
            this.AutoPopulateServiceDates_WhichMonth = server.Get("AUTO POP SERVICE DATES - WHICH MONTH");
            // The stored form is "name|eid". For example, "Smith|42" loads the name "Smith" and
            // the eid 42.
            NullableString masterApproverNameAndeid = server.Get("NAME OF MASTER APPROVER");
            // A null or empty stored value leaves the name and eid as they were, not null.
            if (!masterApproverNameAndeid.IsNull && !masterApproverNameAndeid.IsEmpty)
            {
                var a = masterApproverNameAndeid.Value.Split(this.approverSep);
                // A value that does not split into exactly two parts only shows a message. Loading
                // continues with whatever parts exist.
                if (a.Length != 2)
                {
                    ZenvitiaMessageBox.ShowDialog("ECInvoiceSettings failed - The server has returned invalid “Master Approver”  information - “" + masterApproverNameAndeid.Value + "”.  Please reset this value.");
                }
                // With no separator, the whole string becomes the name and the eid is left
                // untouched. Parts after the second are ignored.
                this.MasterApproverName = a[0];
                if (a.Length > 1)
                {
                    // An eid that does not parse as an integer becomes null instead of throwing.
                    this.masterApprover_eid = ZenvitiaUtil.ToInt32(a[1], NullableInt32.Null);
                }
            }
            // An amount that does not parse becomes null.
            this.MasterApproverAmount = ZenvitiaUtil.ToDouble(server.Get("ADD MASTER APPROVER AMOUNT"), NullableDouble.Null);

            this.AutoPopulateInvoiceDate_WhichDate = server.Get("INVOICE DATE");

            this.AutoPopulateMatterInvoiceAmount_WhichAmount = server.Get("MI AMOUNT");

            this.AutoPopulateInvoiceDetailAmount_WhichAmount = server.Get("ID AMOUNT");

            this.AutoPopulateInvoiceDetailDate_WhichDate = server.Get("ID DATE");

            this.IncludeCarryUnitsRate = ZenvitiaUtil.ToBoolean(server.Get("ID CARRY TIME/BILLING"));

            this.LEDESManualImportLicenseKey = server.Get("LEDES MANUAL IMPORT LICENSE KEY");
        }

        /// <summary>
        /// Puts this instance.
        /// </summary>
        public void Put()
        {
            SystemSettingServer server = new Caldalix.Suite.Data.SystemSettingServer();
            server.Put("ENABLE INVOICE LOGICAL GROUPS", this.EnableInvoiceLogicalGroup.ToNullableString());
            server.Put("AUTO LOAD APPROVERS", this.AutoLoadApprovers.ToNullableString());
            server.Put("AUTO LOAD ALLOCATIONS", this.AutoLoadAllocations.ToNullableString());
            server.Put("AUTO POP SERVICE DATES", this.AutoPopulateServiceDates.ToNullableString());

            server.Put("INCLUDE PRIVATE MATTER IN ROUTE", this.IncludePrivateMattersInRoute.ToNullableString());

            server.Put("AUTO POP SERVICE DATES - WHICH MONTH", this.AutoPopulateServiceDates_WhichMonth);
            server.Put("ADD MASTER APPROVER", this.AddMasterApprover.ToNullableString());
            // Only an explicit false clears the fields. A null AddMasterApprover keeps the name,
            // eid and amount.
            if (this.AddMasterApprover.IsFalse)
            {
                // This clearing must happen before the amount and the combined name are written
                // below, so the store receives nulls or an empty string. The in-memory values are
                // cleared as well.
                this.MasterApproverAmount = NullableDouble.Null;
                this.masterApprover_eid = NullableInt32.Null;
                this.masterApproverName = NullableString.Null;
            }
            server.Put("ADD MASTER APPROVER AMOUNT", this.MasterApproverAmount.ToNullableString());
            // Rebuilds the "name|eid" form read back by Get(). For example, "Smith" and 42 give
            // "Smith|42". With both null, an empty string is stored.
            string fullValue = "";
            if(!this.masterApproverName.IsNull)
                fullValue += this.masterApproverName.Value + "|";
            if(!this.masterApprover_eid.IsNull)
                fullValue += masterApprover_eid.Value.ToString();
            server.Put("NAME OF MASTER APPROVER", fullValue);

            server.Put("INVOICE DATE", this.AutoPopulateInvoiceDate_WhichDate);

            server.Put("MI AMOUNT", this.AutoPopulateMatterInvoiceAmount_WhichAmount);

            server.Put("ID AMOUNT", this.AutoPopulateInvoiceDetailAmount_WhichAmount);

            server.Put("ID DATE", this.AutoPopulateInvoiceDetailDate_WhichDate);

            server.Put("ID CARRY TIME/BILLING", this.IncludeCarryUnitsRate.ToNullableString());

            server.Put("LEDES MANUAL IMPORT LICENSE KEY", this.LEDESManualImportLicenseKey);
        }
    }
}
