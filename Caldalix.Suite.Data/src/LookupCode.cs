/*
 * Holds one lookup code row: its id, category id, code name, change audit fields, and the Required
 * and Historical flags. Each flag is kept both as a "T"/"F" string and as a NullableBoolean.
 * Setting BoolRequired or BoolHistorical rewrites the matching string, so in Init the raw string
 * is assigned first and is then replaced by the setter's "T" or "F".
 */
using System;
using System.Collections;
using NullableTypes;
using System.Xml.Serialization;

namespace Caldalix.Suite.Data
{
	public class LookupCode : DataItem
	{
		#region private attributes
		private NullableInt32 lookupCode_ID;
		private NullableInt32 lookupCodeCategory_ID;
		private NullableString codeName;
		private NullableString required;
		private NullableBoolean boolRequired;
		private NullableString historical;
		private NullableBoolean boolHistorical;
		private NullableString changeBy;
		private NullableDateTime lastChange;
		#endregion

		#region constructors

		public LookupCode()
		{
		}
			
		#endregion

		#region public properties

		public NullableInt32 LookupCode_ID
		{
			get
			{
				return lookupCode_ID;
			}
			set
			{
				lookupCode_ID = value;
			}
		}

		public NullableInt32 LookupCodeCategory_ID
		{
			get
			{
				return lookupCodeCategory_ID;
			}
			set
			{
				lookupCodeCategory_ID = value;
			}
		}

		public NullableString CodeName
		{
			get
			{
				return codeName;
			}
			set
			{
				codeName = value;
			}
		}

		public NullableString Required
		{
			get
			{
				return required;
			}
			set
			{
				required = value;
			}
		}

		public NullableBoolean BoolRequired
		{
			get
			{
				return boolRequired;
			}
			set
			{
				boolRequired = value;
				// IsTrue is false for both false and Null, so a Null value writes "F".
				required = boolRequired.IsTrue ? (NullableString)"T" : (NullableString)"F";
			}
		}

		public NullableString Historical
		{
			get
			{
				return historical;
			}
			set
			{
				historical = value;
			}
		}

		public NullableString HistoricalDisplay
		{
			get
			{
				// "T" displays as "Yes"; "F", any other text and Null all display as empty.
				return (NullableString)(historical.IsNull ? "" : (historical.Value == "T" ? "Yes" : ""));
			}
		}

		public NullableBoolean BoolHistorical
		{
			get
			{
				return boolHistorical;
			}
			set
			{
				boolHistorical = value;
				historical = boolHistorical.IsTrue ? (NullableString)"T" : (NullableString)"F";
			}
		}

		public NullableString ChangeBy
		{
			get
			{
				return changeBy;
			}
			set
			{
				changeBy = value;
			}
		}

		public NullableDateTime LastChange
		{
			get
			{
				return lastChange;
			}
			set
			{
				lastChange = value;
			}
		}
		#endregion
		
		#region public methods
		
		public override void Init(IDictionary values)
		{
            base.Init(values);

            if (values == null || values.Count == 0)
                return;

			// A missing id becomes -1 instead of Null.
			LookupCode_ID = values.Contains("LOOKUPCODE_ID") ? new NullableInt32(Convert.ToInt32((string)values["LOOKUPCODE_ID"])) : new NullableInt32(-1);
			LookupCodeCategory_ID = values.Contains("LOOKUPCODECATEGORY_ID") ? new NullableInt32(Convert.ToInt32((string)values["LOOKUPCODECATEGORY_ID"])) : new NullableInt32(-1);
			CodeName = new NullableString((string)values["CODENAME"]);
			Required = new NullableString((string)values["REQUIRED"]);
			// This overwrites the raw REQUIRED value: "T" gives true and "T"; "Y", "F" or a
			// missing key gives false and "F".
			BoolRequired = values.Contains("REQUIRED") ? new NullableBoolean((string)values["REQUIRED"] == "T" ? true : false) : new NullableBoolean(false);
			Historical = new NullableString((string)values["HISTORICAL"]);
			// This applies the same rule as REQUIRED, so Historical ends up as only "T" or "F".
			BoolHistorical = values.Contains("HISTORICAL") ? new NullableBoolean((string)values["HISTORICAL"] == "T" ? true : false) : new NullableBoolean(false);
			if (values.Contains("CHANGEBY"))
				ChangeBy = new NullableString((string)values["CHANGEBY"]);
			if (values.Contains("LASTCHANGE"))
				LastChange = new NullableDateTime((Convert.ToDateTime((string)values["LASTCHANGE"])));

		}
		#endregion
	}
}
