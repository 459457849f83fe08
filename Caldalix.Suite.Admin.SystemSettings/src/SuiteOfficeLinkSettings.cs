/*
 * Holds the Outlook and Office plugin system settings in memory and moves them to and from a
 * SystemSettingServer. Each property reads and writes one entry of a shared dictionary keyed by
 * the setting's name, and Get and Put use those same names as server keys. Get fills every entry,
 * converting the stored values to NullableBoolean or NullableInt32 through ZenvitiaUtil. Put reads
 * every entry back and sends it as a nullable string. Because the dictionary starts empty, either
 * Get or an assignment to each property must come before any property read or any Put.
 */
namespace Caldalix.Suite.Admin.SystemSettings
{
	using System.Collections.Generic;
	using ZenvitiaUtil = Caldalix.ZenvitiaUtil;
    using NullableTypes;	
	
    public class SuiteOfficeLinkSettings
    {
        /// <summary>
        /// Backs all fourteen properties: a setter writes its key and the matching getter reads it,
        /// casting the INullable back to the property's type. Since each setter only accepts its
        /// property's type, the stored object matches the getter's cast as long as only the setters
        /// write a key.
        /// </summary>
        private readonly IDictionary<string, INullable> values;

        public SuiteOfficeLinkSettings()
        {
            // Starts empty, so a getter throws KeyNotFoundException from the dictionary indexer
            // until its key has been assigned.
            this.values = new Dictionary<string, INullable>();
        }

        public NullableBoolean OutlookPluginEnabled
        {
            get { return (NullableBoolean)this.values["OUTLOOK_PLUGIN_ENABLED"]; }
            set { this.values["OUTLOOK_PLUGIN_ENABLED"] = value; }
        }
        
        public NullableBoolean InvoiceApprovalEnabled
        {
            get { return (NullableBoolean)this.values["OUT_PLUGIN_INVOICEAPPROVAL_ENABLED"]; }
            set { this.values["OUT_PLUGIN_INVOICEAPPROVAL_ENABLED"] = value; }
        }
        
        public NullableBoolean MatterSummariesEnabled
        {
            get { return (NullableBoolean)this.values["OUT_PLUGIN_MATSUMMARIES_ENABLED"]; }
            set { this.values["OUT_PLUGIN_MATSUMMARIES_ENABLED"] = value; }
        }
        
        public NullableBoolean ProgressNoteEnabled
        {
            get { return (NullableBoolean)this.values["OUT_PLUGIN_PROGNOTE_ENABLED"]; }
            set { this.values["OUT_PLUGIN_PROGNOTE_ENABLED"] = value; }
        }
                        
        public NullableBoolean EmailDragAndDropEnabled
        {
            get { return (NullableBoolean)this.values["OUT_PLUGIN_EMAILDRAGANDDROP_ENABLED"]; }
            set { this.values["OUT_PLUGIN_EMAILDRAGANDDROP_ENABLED"] = value; }
        }

        /// <summary>
        /// This key contains a double underscore. It must be spelled the same way here, in Get and
        /// in Put, or the property and the server entry no longer refer to the same setting.
        /// </summary>
        public NullableBoolean EmailDragAndDropEnabledSec
        {
            get { return (NullableBoolean)this.values["OUT_PLUGIN__SEC_EMAILDRAGANDDROP_ENABLED"]; }
            set { this.values["OUT_PLUGIN__SEC_EMAILDRAGANDDROP_ENABLED"] = value; }
        }
        
        
        public NullableBoolean CalendarEnabled
        {
            get { return (NullableBoolean)this.values["OUT_PLUGIN_CALENDAR_ENABLED"]; }
            set { this.values["OUT_PLUGIN_CALENDAR_ENABLED"] = value; }
        }
        
        public NullableBoolean StartupLoadEnabled
        {
            get { return (NullableBoolean)this.values["OUT_PLUGIN_STARTUP_LOAD_ENABLED"]; }
            set { this.values["OUT_PLUGIN_STARTUP_LOAD_ENABLED"] = value; }
        }
        
        public NullableBoolean HistoricalDataEnabled
        {
            get { return (NullableBoolean)this.values["OUT_PLUGIN_HISTORICAL_DATA_ENABLED"]; }
            set { this.values["OUT_PLUGIN_HISTORICAL_DATA_ENABLED"] = value; }
        }
        
        /// <summary>
        /// This is the first of the four integer settings, along with AttachMaxSize, DocMaxSize and
        /// SyncIntervalCalendar. These are NullableInt32 rather than NullableBoolean, so their
        /// getters cast to that type and Get converts them with ToInt32.
        /// </summary>
        public NullableInt32 MaxPastDays
        {
            get { return (NullableInt32)this.values["OUT_PLUGIN_MAXPASTDAYS"]; }
            set { this.values["OUT_PLUGIN_MAXPASTDAYS"] = value; }
        }
         
       public NullableBoolean OfficePluginEnabled
        {
            get { return (NullableBoolean)this.values["OFFICE_PLUGIN_ENABLED"]; }
            set { this.values["OFFICE_PLUGIN_ENABLED"] = value; }
        }
        public NullableInt32 AttachMaxSize
        {
            get { return (NullableInt32)this.values["PLUGIN_MAXATTACHMENTSIZE"]; }
            set { this.values["PLUGIN_MAXATTACHMENTSIZE"] = value; }
        }
        public NullableInt32 DocMaxSize
        {
            get { return (NullableInt32)this.values["PLUGIN_MAXDOCUPLOADSIZE"]; }
            set { this.values["PLUGIN_MAXDOCUPLOADSIZE"] = value; }
        }
        
        public NullableInt32 SyncIntervalCalendar
        {
            get { return (NullableInt32)this.values["SYNC_INTERVAL_CALENDAR"]; }
            set { this.values["SYNC_INTERVAL_CALENDAR"] = value; }
        }
               
        /// <summary>
        /// Creates a new SystemSettingServer on each call and fetches the fourteen keys one at a
        /// time, overwriting whatever the dictionary held. After it returns, every getter can be
        /// read without a missing-key exception.
        /// </summary>
        public void Get()
        {
            Caldalix.Suite.Data.SystemSettingServer server = new Caldalix.Suite.Data.SystemSettingServer();
            this.OutlookPluginEnabled = ZenvitiaUtil.ToBoolean(server.Get("OUTLOOK_PLUGIN_ENABLED"));
            this.InvoiceApprovalEnabled = ZenvitiaUtil.ToBoolean(server.Get("OUT_PLUGIN_INVOICEAPPROVAL_ENABLED"));
            this.MatterSummariesEnabled = ZenvitiaUtil.ToBoolean(server.Get("OUT_PLUGIN_MATSUMMARIES_ENABLED"));
            this.ProgressNoteEnabled = ZenvitiaUtil.ToBoolean(server.Get("OUT_PLUGIN_PROGNOTE_ENABLED"));
            this.EmailDragAndDropEnabled = ZenvitiaUtil.ToBoolean(server.Get("OUT_PLUGIN_EMAILDRAGANDDROP_ENABLED"));
            this.EmailDragAndDropEnabledSec = ZenvitiaUtil.ToBoolean(server.Get("OUT_PLUGIN__SEC_EMAILDRAGANDDROP_ENABLED"));
            this.CalendarEnabled = ZenvitiaUtil.ToBoolean(server.Get("OUT_PLUGIN_CALENDAR_ENABLED"));
            this.StartupLoadEnabled = ZenvitiaUtil.ToBoolean(server.Get("OUT_PLUGIN_STARTUP_LOAD_ENABLED"));
            this.HistoricalDataEnabled = ZenvitiaUtil.ToBoolean(server.Get("OUT_PLUGIN_HISTORICAL_DATA_ENABLED"));
            // The integer conversions pass NullableInt32.Null as a second argument, which the
            // boolean conversions do not take.
            this.MaxPastDays = ZenvitiaUtil.ToInt32(server.Get("OUT_PLUGIN_MAXPASTDAYS"),
                NullableInt32.Null);
            this.OfficePluginEnabled = ZenvitiaUtil.ToBoolean(server.Get("OFFICE_PLUGIN_ENABLED"));
            this.AttachMaxSize = ZenvitiaUtil.ToInt32(server.Get("PLUGIN_MAXATTACHMENTSIZE"),
                NullableInt32.Null);
            this.DocMaxSize = ZenvitiaUtil.ToInt32(server.Get("PLUGIN_MAXDOCUPLOADSIZE"),
                NullableInt32.Null);
            this.SyncIntervalCalendar = ZenvitiaUtil.ToInt32(server.Get("SYNC_INTERVAL_CALENDAR"),
                NullableInt32.Null);
        }
        
        /// <summary>
        /// Sends each key with its own server.Put call in the order below, turning every value into
        /// a string with ToNullableString. It reads every property, so if a key was never set the
        /// indexer throws at that property, and the Put calls before it have already been made.
        /// </summary>
        public void Put()
        {
            Caldalix.Suite.Data.SystemSettingServer server = new Caldalix.Suite.Data.SystemSettingServer();
            server.Put("OUTLOOK_PLUGIN_ENABLED", 
                this.OutlookPluginEnabled.ToNullableString());
            server.Put("OUT_PLUGIN_INVOICEAPPROVAL_ENABLED", 
                this.InvoiceApprovalEnabled.ToNullableString());
            server.Put("OUT_PLUGIN_MATSUMMARIES_ENABLED", 
                this.MatterSummariesEnabled.ToNullableString());
            server.Put("OUT_PLUGIN_PROGNOTE_ENABLED", 
                this.ProgressNoteEnabled.ToNullableString());
            server.Put("OUT_PLUGIN_EMAILDRAGANDDROP_ENABLED", 
                this.EmailDragAndDropEnabled.ToNullableString());
            server.Put("OUT_PLUGIN__SEC_EMAILDRAGANDDROP_ENABLED", 
                this.EmailDragAndDropEnabledSec.ToNullableString());
            server.Put("OUT_PLUGIN_CALENDAR_ENABLED", 
                this.CalendarEnabled.ToNullableString());
            server.Put("OUT_PLUGIN_STARTUP_LOAD_ENABLED", 
                this.StartupLoadEnabled.ToNullableString());
            server.Put("OUT_PLUGIN_HISTORICAL_DATA_ENABLED", 
                this.HistoricalDataEnabled.ToNullableString());
            server.Put("OUT_PLUGIN_MAXPASTDAYS", 
                this.MaxPastDays.ToNullableString());
                
            server.Put("OFFICE_PLUGIN_ENABLED", 
                this.OfficePluginEnabled.ToNullableString());
                
            server.Put("PLUGIN_MAXATTACHMENTSIZE", 
                this.AttachMaxSize.ToNullableString());
            server.Put("PLUGIN_MAXDOCUPLOADSIZE", 
                this.DocMaxSize.ToNullableString());
            // Adding a setting means a new property plus matching lines here and in Get, all using
            // the same key string.
            server.Put("SYNC_INTERVAL_CALENDAR", 
                this.SyncIntervalCalendar.ToNullableString());
        }
    }
}
