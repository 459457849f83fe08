/*
 * Gives access to lookup code categories held in XML: the XPath overload of GetItems passes its
 * traverser and expression to a new LookupCodeFactory and returns that factory's list, while
 * CreateItem, the filtered GetItems, RemoveItem and UpdateItem return null or false and touch
 * nothing.
 */
using System.Collections;
using System.Collections.Generic;

using NullableTypes;

using Caldalix;

namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Summary description for LookupCodeCategoryList.
    /// </summary>
    public class LookupCodeCategoryList
    {
        public DataItem CreateItem()
        {
            return null;
        }

        public IList GetItems(XmlTraverser xmlTraverser, string xPathExpression)
        {

            LookupCodeFactory factory = new LookupCodeFactory();
            return factory.GetLookupCodeCategories(xmlTraverser, xPathExpression);

        }

        public ICollection GetItems(Hashtable filters)
        {
            return null;
        }

        public bool RemoveItem(DataItem item)
        {
            return false;
        }

        public bool UpdateItem(DataItem item)
        {
            return false;
        }



    }
}
