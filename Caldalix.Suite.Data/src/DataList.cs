using System;
using Caldalix;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Manages a list of DataItem objects.
	/// </summary>
	public class DataList : BindingList
	{
		protected DataListManager manager;

		// Convenient for finding if a data list is empty. In this context an empty list has no items
		// or one item without values.
	    public static bool IsEmpty(object dataList) {

	            DataList theDataList = dataList as DataList;
	            if (theDataList == null) return true;

	            switch (theDataList.Count) {
	                    case 0: return true;
	                    // A single row with null Values counts as empty, such as the dummy row
	                    // added by DataFactory.
	                    case 1: return ((DataItem) theDataList[0]).Values == null;
	                    default: return false;
	            }
	    }

		public DataList() {}

		public int Add(object item)
		{
			return List.Add(item);
		}


		public DataListManager Manager
		{
			get { return manager; }
			set
			{
				manager = value;
				// Setting the manager links it back to this list; assigning null throws.
				manager.DataList = this;
			}
		}

		
	}
}
