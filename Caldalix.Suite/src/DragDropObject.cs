/*
 * Carries a module id, a row id and a table name together as one object, through plain get/set
 * properties with no checks.
 */
namespace Caldalix.Suite {

    public class DragDropObject {
        private int module_ID;
        private int row_ID;
        private string tableName;

        public int Module_ID {
            get { return module_ID; }
            set { module_ID = value; }

        }

        public int Row_ID {
            get { return row_ID; }
            set { row_ID = value; }
        }

        public string TableName {
            get { return tableName; }
            set { tableName = value; }
        }
    }
}
