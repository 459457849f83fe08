/*
 * Extends LookupCode with sub-category link ids: its own id, a parent code id and a sub code id.
 * Init first runs LookupCode.Init, which fills every inherited field. It then reads the three link
 * ids and sets each to -1 when its key is absent.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using NullableTypes;
using System.Xml.Serialization;

namespace Caldalix.Suite.Data
{
	public class LookupCodeSubCategory : LookupCode
	{
        NullableInt32 lookupCodeSubCategory_ID;
        NullableInt32 parentCode_ID;
        NullableInt32 subCode_ID;

		#region public properties
		
		public NullableInt32 LookupCodeSubCategory_ID
		{
			get
			{
				return lookupCodeSubCategory_ID;
			}
			set
			{
				lookupCodeSubCategory_ID = value;
			}
		}

		public NullableInt32 ParentCode_ID
		{
			get
			{
				return parentCode_ID;
			}
			set
			{
				parentCode_ID = value;
			}
		}

		public NullableInt32 SubCode_ID
		{
			get
			{
				return subCode_ID;
			}
			set
			{
				subCode_ID = value;
			}
		}
		#endregion
		
		#region public methods
		
		public override void Init(IDictionary values)
		{
            base.Init(values);

            // base.Init has already checked for null or empty input; this repeated check stops the
            // method before the three keys below are read.
            if (values == null || values.Count == 0)
                return;

			LookupCodeSubCategory_ID = values.Contains("LOOKUPCODESUBCATEGORY_ID") ? new NullableInt32(Convert.ToInt32((string)values["LOOKUPCODESUBCATEGORY_ID"])) : new NullableInt32(-1);
			ParentCode_ID = values.Contains("PARENTCODE_ID") ? new NullableInt32(Convert.ToInt32((string)values["PARENTCODE_ID"])) : new NullableInt32(-1);
			SubCode_ID = values.Contains("SUBCODE_ID") ? new NullableInt32(Convert.ToInt32((string)values["SUBCODE_ID"])) : new NullableInt32(-1);
		}
		#endregion
	}
}
