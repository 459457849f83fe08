/*
 * Holds general system settings in memory, keyed by the same strings the setting server uses. Get
 * loads every setting from a SystemSettingServer. It substitutes default text for blank contact
 * preferences and converts stored strings to booleans or an integer. Put writes them all back as
 * strings. All properties read and write one shared dictionary, so Get, or setting each property,
 * must come before any property is read. OurCompanyName resolves the stored entity id to a company
 * name through a data lookup.
 */
using System.Collections.Generic;
using Caldalix;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
	public class ECGeneralSettings
	{
		/// <summary>
		/// Starts empty, so reading a property whose key was never set throws KeyNotFoundException,
		/// and a value of another nullable type fails the cast in the getter.
		/// </summary>
		private readonly IDictionary<string, INullable> values;

		public ECGeneralSettings()
		{
			values = new Dictionary<string, INullable>();
		}

		public NullableBoolean UsePrimaryContactInfo
		{
            get { return (NullableBoolean)values["USE PRIMARY CONTACT INFORMATION"]; }
            set { values["USE PRIMARY CONTACT INFORMATION"] = value; }
        }

        public NullableString PrimaryLegalContactType
		{
			get { return (NullableString)values["PLC TYPE PREFERENCE"]; }
			set { values["PLC TYPE PREFERENCE"] = value; }
		}

		public NullableString PrimaryLegalContactRole
		{
			get { return (NullableString)values["PLC ROLE PREFERENCE"]; }
			set { values["PLC ROLE PREFERENCE"] = value; }
		}

		public NullableString PrimaryClientContactType
		{
			get { return (NullableString)values["PCC TYPE PREFERENCE"]; }
			set { values["PCC TYPE PREFERENCE"] = value; }
		}

		public NullableString PrimaryClientContactRole
		{
			get { return (NullableString)values["PCC ROLE PREFERENCE"]; }
			set { values["PCC ROLE PREFERENCE"] = value; }
		}

		public NullableString PrimaryVendorContactType
		{
			get { return (NullableString)values["PVC TYPE PREFERENCE"]; }
			set { values["PVC TYPE PREFERENCE"] = value; }
		}

		public NullableString PrimaryVendorContactRole
		{
			get { return (NullableString)values["PVC ROLE PREFERENCE"]; }
			set { values["PVC ROLE PREFERENCE"] = value; }
		}

		/// <summary>
		/// Holds an entity id, not a name, and its key string must match exactly the one used in
		/// Get and Put.
		/// </summary>
		public NullableInt32 OurCompanyEntity_EID
		{
			get { return (NullableInt32)values["OUR COMAPANY NAME"]; }
			set { values["OUR COMAPANY NAME"] = value; }
		}

		public NullableBoolean EnablePrivateMatters
		{
			get { return (NullableBoolean)values["ENABLE PRIVATE MATTERS"]; }
			set { values["ENABLE PRIVATE MATTERS"] = value; }
		}

		public void Get()
		{
			SystemSettingServer server = new SystemSettingServer();

            // The server returns strings, so flags are parsed here with ToBoolean and written back
            // as strings in Put.
            UsePrimaryContactInfo = ((NullableString)server.Get("USE PRIMARY CONTACT INFORMATION")).ToBoolean();

			PrimaryLegalContactType = (NullableString)server.Get("PLC TYPE PREFERENCE");
			// Null and empty strings both fall back to the default, so after a Get followed by Put
			// the default text is what gets stored.
			if (PrimaryLegalContactType.IsNull || PrimaryLegalContactType.IsEmpty)
				PrimaryLegalContactType = "Assigned Staff";

			PrimaryLegalContactRole = (NullableString)server.Get("PLC ROLE PREFERENCE");
			if (PrimaryLegalContactRole.IsNull || PrimaryLegalContactRole.IsEmpty)
				PrimaryLegalContactRole = "Primary Legal Contact";

			PrimaryClientContactType = (NullableString)server.Get("PCC TYPE PREFERENCE");
			if (PrimaryClientContactType.IsNull || PrimaryClientContactType.IsEmpty)
				PrimaryClientContactType = "Assigned Staff";

			PrimaryClientContactRole = (NullableString)server.Get("PCC ROLE PREFERENCE");
			if (PrimaryClientContactRole.IsNull || PrimaryClientContactRole.IsEmpty)
				PrimaryClientContactRole = "Primary Client Contact";

			PrimaryVendorContactType = (NullableString)server.Get("PVC TYPE PREFERENCE");
			if (PrimaryVendorContactType.IsNull || PrimaryVendorContactType.IsEmpty)
				PrimaryVendorContactType = "Billing People and Entities";

			PrimaryVendorContactRole = (NullableString)server.Get("PVC ROLE PREFERENCE");
			if (PrimaryVendorContactRole.IsNull || PrimaryVendorContactRole.IsEmpty)
				PrimaryVendorContactRole = "Managing Partner";

            // NullableInt32.Null is passed as the fallback, so an unset id leaves the property
            // null, which OurCompanyName treats as no company configured.
            OurCompanyEntity_EID = ((NullableString)server.Get("OUR COMAPANY NAME")).ToInt32(NullableInt32.Null);

            EnablePrivateMatters = ((NullableString)server.Get("ENABLE PRIVATE MATTERS")).ToBoolean();
		}

		/// <summary>
		/// Returns null when no id is stored or when the lookup finds no item. Otherwise it queries
		/// the generic company list filtered by entity_eid and reads the name from the resulting
		/// Entity.
		/// </summary>
		public string OurCompanyName()
		{

			NullableInt32 eid = OurCompanyEntity_EID;
			if (eid.IsNull)
				return null;

			DataFactory factory = new DataFactory();
			// This local shadows the settings field and holds only the single query parameter.
			IDictionary<string, string> values = new Dictionary<string, string>();
            values.Add("entity_eid", OurCompanyEntity_EID.ToString());
			DataItem entity = factory.GetItem(AdminTemplates.GetCompanyTemplate(), "genericcompanylist", values, null, false);
			if (entity == null)
				return null;
			return ((Entity)entity).Name.ToString();
		}

		/// <summary>
		/// Writes all nine settings, so every property must already have been set, normally by Get,
		/// or its getter throws partway through the writes.
		/// </summary>
		public void Put()
		{
			SystemSettingServer server = new SystemSettingServer();

			server.Put("PLC TYPE PREFERENCE", PrimaryLegalContactType);
            server.Put("PLC ROLE PREFERENCE", PrimaryLegalContactRole);
            server.Put("PCC TYPE PREFERENCE", PrimaryClientContactType);
            server.Put("PCC ROLE PREFERENCE", PrimaryClientContactRole);
            server.Put("PVC TYPE PREFERENCE", PrimaryVendorContactType);
            server.Put("PVC ROLE PREFERENCE", PrimaryVendorContactRole);
            server.Put("OUR COMAPANY NAME", OurCompanyEntity_EID.ToNullableString());
            server.Put("ENABLE PRIVATE MATTERS", EnablePrivateMatters.ToNullableString());
            server.Put("USE PRIMARY CONTACT INFORMATION", UsePrimaryContactInfo.ToNullableString());
		}
	}
}
