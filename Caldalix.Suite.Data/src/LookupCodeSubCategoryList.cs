/*
 * Gives list-style access to lookup code sub-categories. The three GetItems overloads that take
 * XML or a parent category each create a new LookupCodeFactory and return its result. UpdateItem,
 * RemoveItem, CreateItem and the filter overload return a fixed false or null.
 */
using System.Xml;
using System.Collections;
using Caldalix;
using System.Xml.Serialization;

namespace Caldalix.Suite.Data
{
	public class LookupCodeSubCategoryList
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
		public ICollection GetItems(XmlTraverser xTrav, string xPath)
		{
			LookupCodeFactory lcf = new LookupCodeFactory();
			return lcf.GetLookupCodeSubCategories(xTrav, xPath);
		}
		public ICollection GetItems(XmlDocument xDoc, string xPath)
		{
			LookupCodeFactory lcf = new LookupCodeFactory();
			return lcf.GetLookupCodeSubCategories(xDoc, xPath);
		}
		public ICollection GetItems(int parentCategory, string parentCodeName)
		{
			LookupCodeFactory lcf = new LookupCodeFactory();
			return lcf.GetLookupCodeSubCategories(parentCategory, parentCodeName);
		}
	}
}
