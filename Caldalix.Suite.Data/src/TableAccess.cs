/*
 * Holds one table's select, update, delete and insert permissions as "T"/"F" strings within an
 * access profile. Select acts as a master switch: setting CanSelect to "F" forces the other three
 * to "F", and while select is "F" their setters ignore new values. InternalInit loads the three
 * dependent flags straight into fields and applies select last through the property so the switch
 * takes effect.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for TableAccess.
	/// </summary>
	public class TableAccess : DataItem
	{
		NullableInt32 tableAccess_id;
		NullableInt32 databaseAccessProfile_id;
		NullableString tableName;
		NullableString canSelect;
		NullableString canUpdate;
		NullableString canDelete;
		NullableString canInsert;

		public TableAccess()
		{
		}
		#region Properties
		public NullableInt32 TableAccess_id
		{
			get{return tableAccess_id;}
			set{tableAccess_id = value;}
		}
		public NullableInt32 DatabaseAccessProfile_id
		{
			get{return databaseAccessProfile_id;}
			set{databaseAccessProfile_id = value;}
		}
		public NullableString TableName
		{
			get{return tableName;}
			set{tableName = value;}
		}
		public NullableString CanUpdate
		{
			get{return canUpdate;}
			set
			{
				// While select is denied the write is dropped, e.g. CanUpdate = "T" after
				// CanSelect = "F" leaves update at "F".
				if (!canSelect.IsNull && canSelect.Value == "F")
                    return;
                canUpdate = value;
			}
		}
		public NullableString CanDelete
		{
			get{return canDelete;}
			set			
			{
				if (!canSelect.IsNull && canSelect.Value == "F")
					return;
				canDelete = value;
			}
		}
		public NullableString CanInsert
		{
			get{return canInsert;}
			set			
			{
				if (!canSelect.IsNull && canSelect.Value == "F")
					return;
				canInsert = value;
			}
		}
		public NullableString CanSelect
		{
			get{return canSelect;}
			set
			{
				canSelect = value;
				if (!canSelect.IsNull && canSelect.Value == "F")
				{
					canInsert = "F";
					canUpdate = "F";
					canDelete = "F";
				}
			}
		}
		#endregion
		#region Overrides
		protected override void InternalInit()
		{
			base.InternalInit();
			if(values.Contains("TABLEACCESS_ID"))
				tableAccess_id = Convert.ToInt32((string)values["TABLEACCESS_ID"]);
			if(values.Contains("DATABASEACCESSPROFILE_ID"))
				databaseAccessProfile_id = Convert.ToInt32((string)values["DATABASEACCESSPROFILE_ID"]);
			tableName = (string)values["TABLENAME"];
			canUpdate = (string)values["CANUPDATE"];
			canInsert = (string)values["CANINSERT"];
			canDelete = (string)values["CANDELETE"];
			// Set through the property and after the other three: if CANSELECT is "F" the cascade
			// overwrites the loaded update, insert and delete values, whereas setting it before
			// them would let the direct field writes restore those values.
			CanSelect = (string)values["CANSELECT"];
		}
		#endregion
	}
}
