/*
 * RowAccess holds a row access rule: its own id, a database access profile id, a table name and a
 * row filter string. InternalInit fills these from the inherited values dictionary after
 * base.InternalInit has run.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class RowAccess : DataItem
    {
        private NullableInt32 rowAccess_id           = null;
        private NullableInt32 databaseAccessProfile_id= null;
        private NullableString tableName              = null;
        private NullableString rowFilter              = null;

        public RowAccess()
        {
        }

        #region Public Accessors

        public NullableInt32 RowAccess_id
        {
            get { return rowAccess_id; }
            set { rowAccess_id = value; }
        }

        public NullableInt32 DatabaseAccessProfile_id
        {
            get { return databaseAccessProfile_id; }
            set { databaseAccessProfile_id = value; }
        }

        public NullableString TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        public NullableString RowFilter
        {
            get { return rowFilter; }
            set { rowFilter = value; }
        }
        #endregion

        #region Abstract Method Impelmentations
        protected override void InternalInit()
        {
            base.InternalInit();
            // The two ids are optional: when a key is absent, the id keeps its earlier value, null
            // on a new object. A present value must be an integer string or Convert.ToInt32 throws
            // FormatException.
            if (values.Contains("ROWACCESS_ID"))
            {
                rowAccess_id = Convert.ToInt32((string)values["ROWACCESS_ID"]);
            }

            if (values.Contains("DATABASEACCESSPROFILE_ID"))
            {
                databaseAccessProfile_id = Convert.ToInt32((string)values["DATABASEACCESSPROFILE_ID"]);
            }

            // The table name and filter are read without a Contains check and stored exactly as
            // given.
            tableName = (NullableString)(string)values["TABLENAME"];
            rowFilter = (NullableString)(string)values["ROWFILTER"];

        }
        #endregion
    }
    
}
