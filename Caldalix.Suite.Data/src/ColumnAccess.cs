/*
 * Holds one table column's select and update flags within a database access profile. The two flags
 * are linked: a CanSelect of "F" forces CanUpdate to "F", and while it stays "F" any attempt to
 * set CanUpdate is ignored. InternalInit loads the update flag first and the select flag second,
 * so this rule applies to loaded data too.
 */
using System;

using Caldalix;				// EntityManager, DataItem, IExtBindingList

namespace Caldalix.Suite.Data
{
	public class ColumnAccess : DataItem
	{
		private NullableTypes.NullableInt32		columnAccess_id;
		private NullableTypes.NullableInt32		databaseAccessProfile_id;
		private NullableTypes.NullableString	tableName;
        private NullableTypes.NullableString	columnName;
        private NullableTypes.NullableString	canSelect;
		private NullableTypes.NullableString	canUpdate;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ColumnAccess():base()
		{
		}

		public NullableTypes.NullableInt32 ColumnAccess_id
		{
			get { return this.columnAccess_id; }
			set { this.columnAccess_id = value; }
		}

		public NullableTypes.NullableInt32 DatabaseAccessProfile_id
		{
			get { return this.databaseAccessProfile_id; }
			set { this.databaseAccessProfile_id = value; }
		}

		public NullableTypes.NullableString TableName
		{
			get { return this.tableName; }
			set { this.tableName = value; }
		}

		public NullableTypes.NullableString ColumnName
		{
			get { return this.columnName; }
			set { this.columnName = value; }
		}

        /// <summary>
        /// The comparison is exact, so only "F" blocks the update; "f" or any other text does not.
        /// </summary>
        public NullableTypes.NullableString CanUpdate
		{
			get { return this.canUpdate; }
			set { 
                if (!this.canSelect.IsNull && this.canSelect.Value == "F")
                    return;
                    
                this.canUpdate = value;
            }
		}

		/// <summary>
		/// Setting CanSelect back to something other than "F" does not restore the earlier
		/// CanUpdate value.
		/// </summary>
		public NullableTypes.NullableString CanSelect
		{
			get { return this.canSelect; }
			set { 
                this.canSelect = value; 
                if (!this.canSelect.IsNull && this.canSelect.Value == "F")
                    this.canUpdate = (NullableTypes.NullableString)"F";
            }
		}

		/// <summary>
		/// The ids are read only when their keys are present. The four string fields are assigned
		/// unconditionally.
		/// </summary>
		protected override void InternalInit()
		{
			base.InternalInit();

			if (values.Contains("COLUMNACCESS_ID"))
            {
				this.columnAccess_id = (NullableTypes.NullableInt32) Convert.ToInt32((String)values["COLUMNACCESS_ID"]);
            }
			if (values.Contains("DATABASEACCESSPROFILE_ID"))
            {
				this.databaseAccessProfile_id = (NullableTypes.NullableInt32) Convert.ToInt32((String)values["DATABASEACCESSPROFILE_ID"]);
			}            

			this.tableName = (NullableTypes.NullableString)(string)values["TABLENAME"];
            this.columnName = (NullableTypes.NullableString)(string)values["COLUMNNAME"];
            // Assigned to the field, bypassing the CanUpdate setter. The next line goes through
            // the CanSelect property, which can overwrite it. For example, CANUPDATE "T" with
            // CANSELECT "F" leaves CanUpdate as "F".
            this.canUpdate = (NullableTypes.NullableString)(string)values["CANUPDATE"];
			this.CanSelect = (NullableTypes.NullableString)(string)values["CANSELECT"];
		}

	}	
}    
