/*
 * Represents an entity record and fills its fields from the server's key/value data during
 * initialization. InternalInit runs the base initialization first and then reads the inherited
 * values table by upper-case column name. A key that is absent leaves its field unchanged.
 */
using System;
using NullableTypes;
using Caldalix;

namespace Caldalix.Suite.Data
{
	/// <summary>An abstraction of an Entity.</summary>
	public class Entity: DataItem
	{
		#region members
		private NullableInt32 entity_eid;
		private NullableString name;
		private NullableString status_cd;
		private NullableInt32 status_cat;
		private NullableString federalNumber;
        private NullableString hideData;
        private NullableString affiliate;
        private NullableInt32 logicalGroup_ID;
        /// <summary>
        /// Although it is declared among the fields, this property is filled from LOGICALGROUP_ID
        /// in InternalInit like the others.
        /// </summary>
        public NullableInt32 LogicalGroup_ID { get { return logicalGroup_ID; } set { logicalGroup_ID = value; } }
		#endregion

		public NullableInt32 Entity_eid { get { return entity_eid; } set { entity_eid = value; } }
		public  NullableString Name { get { return name; } set { name = value; } }
		public  NullableString Status_cd { get { return status_cd; } set { status_cd = value; } }
		public  NullableInt32 Status_cat { get { return status_cat; } set { status_cat = value; } }
        public NullableString FederalNumber { get { return federalNumber; } set { federalNumber = value; } }
        public NullableString HideData { get { return hideData; } set { hideData = value; } }
        public NullableString Affiliate { get { return affiliate; } set { affiliate = value; } }
        
        protected override void InternalInit ()
		{
            base.InternalInit ();
			if (values.Contains ("ENTITY_EID"))
			    entity_eid = Convert.ToInt32 ((String)values["ENTITY_EID"]);		// server String
			if (values.Contains ("NAME"))
				name = (String)values["NAME"];					
			if (values.Contains ("STATUS_CD"))
				status_cd = (String) values["STATUS_CD"];
			if (values.Contains ("STATUS_CAT"))
				status_cat = Convert.ToInt32((String)values["STATUS_CAT"]);		// server String
			if (values.Contains ("FEDERALNUMBER"))
				federalNumber = (String)values ["FEDERALNUMBER"];
            if (values.Contains("HIDEDATA"))
                hideData = (String)values["HIDEDATA"];
            if (values.Contains("AFFILIATE"))
                affiliate = (String)values["AFFILIATE"];
            if (values.Contains("LOGICALGROUP_ID"))
                logicalGroup_ID = Convert.ToInt32((String)values["LOGICALGROUP_ID"]);
        }

        
		/// <summary>Constructor</summary>
		public Entity(): base()
		{}
	}
}
