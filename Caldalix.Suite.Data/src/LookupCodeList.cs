using System.Collections;
using Caldalix;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// The collection of all of the items in a LookupCode list
	/// </summary>
	public class LookupCodeList
	{
		public bool UpdateItem(DataItem item)
		{
			return false;
		}
		public ICollection GetItems(Hashtable filters)
		{
			return null;
		}
		public bool RemoveItem(DataItem item)
		{
			return false;
		}
		public DataItem CreateItem()
		{
			return null;
		}

		public IList GetItems(XmlTraverser xTrav, string xPath)
		{
			LookupCodeFactory lcf = new LookupCodeFactory();
			return lcf.GetLookupCodes(xTrav, xPath);
		}
	}
}
