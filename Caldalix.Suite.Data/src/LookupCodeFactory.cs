/*
 * Turns XML data into lists of lookup codes, categories and subcategories. Each method takes the
 * dictionaries a traverser yields for an XPath, initialises one item per non-empty dictionary and
 * collects the items in an ArrayList. The constructor points the inherited executor at one
 * server-side object. The int and string overload of GetLookupCodeSubCategories sends a request
 * through that executor, then routes the response document through the XmlDocument and traverser
 * overloads.
 */
using System.Xml;
using System.Collections;
using System.Security.Cryptography;
using System.Xml.Xsl;
using System.Collections.Generic;

using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class LookupCodeFactory : DataFactory
    {

        public LookupCodeFactory()
            : base()
        {
            // Set once per factory, so every request this instance sends goes to the same
            // server-side object.
            executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
        }

        /// <summary>
        /// A null traverser, path or node set yields null rather than an empty list; an empty list
        /// means nodes matched but every dictionary was null or empty.
        /// </summary>
        public IList GetLookupCodes(XmlTraverser xTrav, string xPath)
        {
            if (xTrav == null)
                return null;
            if (xPath == null)
                return null;

            ICollection<IDictionary> nodes = xTrav.GetAll(xPath);

            if (nodes == null) return null;

            ArrayList items = new ArrayList();
            // The foreach casts each IDictionary to Hashtable, so a dictionary of another type
            // throws InvalidCastException.
            foreach (Hashtable values in nodes)
            {

                if (values != null && values.Count != 0)
                {
                    LookupCode item = new LookupCode();
                    item.Init(values);
                    items.Add(item);
                }
            }
            return items;
        }


        public IList GetLookupCodeCategories(XmlTraverser xmlTraverser, string xPathExpression)
        {
            if (xmlTraverser == null || xPathExpression == null)
            {
                return null;
            }
            ICollection<IDictionary> nodes = xmlTraverser.GetAll(xPathExpression);
            if (nodes == null)
            {
                return null;
            }

            ArrayList items = new ArrayList();
            foreach (Hashtable values in nodes)
            {
                if (values != null && values.Count != 0)
                {
                    LookupCodeCategory item = new LookupCodeCategory();
                    item.Init(values);
                    items.Add(item);

                }
            }
            return items;
        }

        public ArrayList GetLookupCodeSubCategories(XmlDocument xDoc, string xPath)
        {
            XmlTraverser traverser = new XmlTraverser();
            traverser.XDocument = xDoc;
            return GetLookupCodeSubCategories(traverser, xPath);
        }


        public ArrayList GetLookupCodeSubCategories(XmlTraverser traverser, string xPath)
        {

            ICollection<IDictionary> nodes = traverser.GetAll(xPath);

            if (nodes == null) return null;

            ArrayList arrList = new ArrayList();
            foreach (Hashtable values in nodes)
            {

                // Empty dictionaries are skipped; each other one becomes an initialised
                // LookupCodeSubCategory.
                if (values.Count != 0)
                {
                    LookupCodeSubCategory category = new LookupCodeSubCategory();
                    category.Init(values);
                    arrList.Add(category);
                }
            }
            return arrList;
        }

        public ArrayList GetLookupCodeSubCategories(int parentCategory, string parentCodeName)
        {
            // Parameters are added after InitExecutor and before Execute, and the response is read
            // only after Execute; for example, parentCategory 7 is sent as the string "7".
            InitExecutor("refreshlookup", null);
            executor.AddServerParam("parentCat", parentCategory.ToString());
            executor.AddServerParam("parentCode", parentCodeName);
            executor.Execute();
            XmlDocument xDoc = executor.ResponseAsXmlDocument();
            return GetLookupCodeSubCategories(xDoc, "LOOKUPCODE");

        }
    }
}
