/*
 * Holds a lookup code category: its id, name, optional sub-category id and Required flag stored as
 * "T" or "F". BoolRequired is computed from that string rather than stored separately. Equals
 * treats two categories as equal when their ids match and writes both names and ids to Trace
 * output.
 */
using System;
using System.Collections;
using NullableTypes;
using System.Xml.Serialization;
using Caldalix.Suite;
using Caldalix;
using System.Diagnostics;

namespace Caldalix.Suite.Data
{
	public class LookupCodeCategory : DataItem
	{
		#region private attributes
		private NullableInt32 lookupCodeCategory_ID;
		private NullableString categoryName;
		private NullableInt32 subCategory_ID;
		private NullableString required;
		#endregion

		#region constructors

		public LookupCodeCategory()
		{
		}

		#endregion

		#region public properties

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

		public NullableString CategoryName
		{
			get
			{
				return categoryName;
			}
			set
			{
				categoryName = value;
			}
		}

		public NullableInt32 SubCategory_ID
		{
			get
			{
				return subCategory_ID;
			}
			set
			{
				subCategory_ID = value;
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
				// Only the string "T" yields true; "F" and any other text yield false.
				return required == "T" ? (NullableBoolean)true : (NullableBoolean)false;
			}
			set
			{
				// A Null value is not IsTrue, so it is stored as "F".
				required = value.IsTrue ? (NullableString)"T" : (NullableString)"F";
			}
		}

		#endregion
		
		#region public methods
		
		public override void Init(IDictionary values)
		{
            base.Init(values);

            if (values == null || values.Count == 0)
                return;

			// The value is converted directly, without a string cast, so any value Convert.ToInt32
			// accepts will work here.
			LookupCodeCategory_ID = values.Contains("LOOKUPCODECATEGORY_ID") ? new NullableInt32(Convert.ToInt32(values["LOOKUPCODECATEGORY_ID"])) : new NullableInt32(-1);
			CategoryName = new NullableString((string)values["CATEGORYNAME"]);
			// An absent sub-category is Null, while an absent category id is -1.
			SubCategory_ID = values.Contains("SUBCATEGORY_ID") ? new NullableInt32(Convert.ToInt32(values["SUBCATEGORY_ID"])) : NullableInt32.Null;
			Required = (NullableString)(string)values["REQUIRED"];
			// Replaces the raw REQUIRED string with "T" or "F", so "Y" ends up as "F".
			BoolRequired = values.Contains("REQUIRED") ? new NullableBoolean((string)values["REQUIRED"] == "T" ? true : false) : new NullableBoolean(false);
		}
        #endregion

        #region Overridden methods
        /// <summary>
        /// Equality depends on the id alone: id 5 "Color" and id 5 "Colour" are equal, and a
        /// non-category object is never equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            if (!(obj is LookupCodeCategory))
                return false;

            LookupCodeCategory lcc = (LookupCodeCategory)obj;
            bool returnValue = true;

            Trace.WriteLine("LookupCodeCategory.Equals " + this.CategoryName + " vs " + lcc.CategoryName + ", " + this.LookupCodeCategory_ID + " vs " + lcc.LookupCodeCategory_ID);
            // Equals, not the != operator: a null id (the blank entry of a list) compares without throwing.
            if (!this.lookupCodeCategory_ID.Equals(lcc.LookupCodeCategory_ID))
            {
                returnValue = false;
                Trace.WriteLine("\tLookupCodeCategory IDs dont match.");
            }

            if (!this.CategoryName.Equals(lcc.CategoryName))
            {
                // A name mismatch is only logged and does not change the result.
                Trace.WriteLine("\tLookupCodeCategory names dont match but who cares.");
            }

            return returnValue;
        }
        #endregion
    }
}
