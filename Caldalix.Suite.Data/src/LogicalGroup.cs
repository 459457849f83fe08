/*
 * Holds a logical group: its id, description, abbreviation and type, plus an Access binding list
 * that only its setter fills. Both init entry points run base.Init, stop on a null or empty
 * dictionary, and then share ExtInit. Init reads the long keys LOGICALGROUP_ID and DESCRIPTION,
 * while SpecialInit reads the short keys LGID and LGDESCRIPTION. Both read GROUPABBREVIATION and
 * GROUPTYPE under the same names.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using NullableTypes;
using Caldalix.Suite;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// This object represents a logical group that would not be modified by data 
	/// flowing over the network, but rather by the suite of tools that interact with
	/// administrators and such
	/// </summary>
	public class LogicalGroup : DataItem
	{
		#region private attributes
		private NullableInt32 logicalGroup_id;
		private NullableString description;
		private NullableString groupAbbreviation;
		private NullableString groupType;
		private IExtBindingList access;
		#endregion
		#region constructors

		public LogicalGroup()
		{
		}
			
		#endregion

		#region public properties

		public NullableString GroupType
		{
			get
			{
				return groupType;
			}
			set
			{
				groupType = value;
			}
		}

		/// <summary>
		/// a collection of access levels in the group
		/// </summary>
		public IExtBindingList Access
		{
			get
			{
				return this.access;
			}
			set
			{
				access = value;
			}
		}



		/// <summary>
		/// Takes a Hashtable rather than any IDictionary and selects the short key names in
		/// ExtInit.
		/// </summary>
		public void SpecialInit(Hashtable values)
		{
            base.Init(values);

            if (values == null || values.Count == 0)
                return;

			this.ExtInit(values, true);
		}

		public override void Init(IDictionary values)
		{
            base.Init(values);

            if (values == null || values.Count == 0)
                return;

			this.ExtInit(values, false);
		}

		public NullableString Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}

		public NullableInt32 LogicalGroup_id
		{
			get
			{
				return logicalGroup_id;
			}
			set
			{
				logicalGroup_id = value;
			}
		}

		public NullableString GroupAbbreviation
		{
			get
			{
				return groupAbbreviation;
			}
			set
			{
				groupAbbreviation = value;
			}
		}
		#endregion

		#region private ExtInit supports two ways of reading data (short vs long for datafields)
		
		private void ExtInit(IDictionary values, bool useShortFieldNames)
		{
			if (!useShortFieldNames)
			{
				// An absent id becomes -1 rather than Null, so a LogicalGroup with no id can be
				// recognised by the value -1.
				logicalGroup_id = values.Contains("LOGICALGROUP_ID") ? new NullableInt32(Convert.ToInt32((string)values["LOGICALGROUP_ID"])) : new NullableInt32(-1);
				// Unlike the id, the description is read without a Contains check.
				description = new NullableString((string)values["DESCRIPTION"]);

			}
			else
			{
				logicalGroup_id = values.Contains("LGID") ? new NullableInt32(Convert.ToInt32((string)values["LGID"])) : new NullableInt32(-1);
				description = new NullableString((string)values["LGDESCRIPTION"]);
			}
			// These two keys have the same names in both modes.
			groupAbbreviation = new NullableString((string)values["GROUPABBREVIATION"]);
			this.GroupType = new NullableString((string)values["GROUPTYPE"]);
		}

        #endregion
	}
}
