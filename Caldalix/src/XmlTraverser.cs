/*
 * Reads server XML responses by walking dot-separated paths of element names from the document
 * root, matching each name case-insensitively against direct children. A matched row is flattened
 * into a Hashtable keyed by its child tag names, with repeated tags gathered into lists, and the
 * GetAll variants do this for every child of a parent. When a path is not found, the traversal
 * looks for a server error message, stores it in Error and throws if RaiseException is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;


namespace Caldalix
{
    // just used internally to pass data in a compound object
    internal class TraversalObject
    {
        internal XmlNode traversalNode;
        internal object customObject;

        TraversalObject(object customObject)
        {
            this.customObject = customObject;
        }

    }


    public class XmlTraverser
    {
        private XmlDocument xDocument;
        private bool includeNodeObject;

        private event EventHandler OnTraverse;

        private string error = "";
        /// <summary>
        /// With the default of true, a path miss that finds a server error message throws instead
        /// of returning null.
        /// </summary>
        private bool raiseException = true;

        public XmlTraverser()
        {
        }

        public XmlTraverser(XmlDocument xDocument)
        {
            this.xDocument = xDocument;
        }

        public XmlDocument XDocument
        {
            set { xDocument = value; }
        }

        public bool IncludeNodeObject
        {
            get { return includeNodeObject; }
            set { includeNodeObject = value; }
        }

        public string Error
        {
            get { return error; }
            set { error = value; }
        }

        public bool RaiseException
        {
            get { return raiseException; }
            set { raiseException = value; }
        }

        public IDictionary Get(string xpath)
        {
            XmlNode startNode = TraverseXPath(xpath, null);
            // Null means the path is missing. If the path does not end in row, the first row child
            // below it is used, and when there is none Get receives null and yields an empty
            // dictionary.
            if (startNode == null)
                return null;

            // Default traverse was to ".row". If not found, go down a level
            if (xpath.EndsWith("row", StringComparison.InvariantCultureIgnoreCase) == false)
                startNode = FindNode(startNode, "row");

            return Get(startNode);
        }

        public IDictionary Get(XmlNode xNode)
        {
            return 
                GetData(xNode);
        }


        public IList<IDictionary> GetAll(string xpath)
        {
            return GetAllFiltered(xpath, null);
        }

        public IList<IDictionary> GetAllFiltered(string xpath, string tagFilter)
        {
            // When the path ends in row, the walk stops on the first row, so its parent is used
            // instead and every sibling row is collected; for example, RESULT.ROW returns all the
            // children of RESULT.
            XmlNode xNode = TraverseXPath(xpath, null);
            if (xNode == null)
                return null;

            // Get all rows directly above the given traversal
            if (xpath.EndsWith("row", StringComparison.InvariantCultureIgnoreCase))
                xNode = xNode.ParentNode;

            return GetAllFiltered(xNode, tagFilter);
        }


        public IList<IDictionary> GetAll(XmlNode xNode)
        {
            return GetAllFiltered(xNode, null);
        }

        public IList<IDictionary> GetAllFiltered(XmlNode xNode, string tagFilter)
        {
            IList<IDictionary> all = new List<IDictionary>();

            for (int i = 0; i < xNode.ChildNodes.Count; i++)
            {
                // A null or empty filter accepts every child, and otherwise names compare
                // case-insensitively. Children that flatten to an empty dictionary, such as text
                // nodes or empty elements, are dropped.
                if (tagFilter == null || tagFilter == "" || xNode.ChildNodes[i].Name.Equals(tagFilter, StringComparison.InvariantCultureIgnoreCase))
                {
                    IDictionary curRow = GetData(xNode.ChildNodes[i]);
                    if (curRow != null && curRow.Count > 0)
                        all.Add(curRow);
                }
            }

            return all;
        }

        /// <summary>
        /// Recursive GetAll within an XML document
        /// </summary>
        public ICollection<IDictionary> GetAll(XmlNode xNode, string xPath)
        {
            // The path starts below the given node rather than at the document root, and every
            // child of the node reached is returned; a null node or a missing path gives null.
            if (xNode == null)
                return null;

            // get qeury results at the specified level
            XmlNode startNode = TraverseXPath(xPath, xNode, null);
            if (startNode == null)
                return null;

            // get all results under the specified level
            return GetAll(startNode);
        }

        public string GetSimpleStringValue(string xPath)
        {
            IDictionary d = Get(xPath);
            // Keys are exact tag names, so only a child spelled STRINGVALUE in capitals is found,
            // even though path matching ignores case.
            if (d != null && d.Contains("STRINGVALUE"))
                return (string)d["STRINGVALUE"];
            return null;
        }

        private IDictionary GetData(XmlNode xNode)
        {
            IDictionary ht = new Hashtable();

            if (xNode == null)
                return ht;

            for (int i = 0; i < xNode.ChildNodes.Count; i++)
            {
                XmlNode cNode = xNode.ChildNodes[i];
                string name = cNode.Name;
                if (cNode.ChildNodes.Count != 0)
                {
                    // Elements with no child nodes add no key. Example: for a row whose ID holds
                    // the text 5, whose ADDR holds CITY and ZIP, and whose A holds only the
                    // element B, the result is ID = "5", ADDR = the ADDR node itself and A = the B
                    // node.
                    if (cNode.ChildNodes.Count > 1)
                    {
                        AddToHash(ht, name, cNode);
                    }
                    else
                    {
                        XmlNode next = cNode.ChildNodes[0];
                        if (next is XmlText)
                            AddToHash(ht, name, next.Value);
                        else
                            AddToHash(ht, name, next);
                    }
                }
            }

            // Hashtable.Add throws ArgumentException if a child tag already used the key
            // XmlNodeObject.
            if (includeNodeObject)
                ht.Add("XmlNodeObject", xNode);

            return ht;
        }

        public void AddToHash(IDictionary ht, string addTag, object addVal)
        {
            // Example: three PHONE children with the texts 1, 2 and 3 first store 1, then an
            // ArrayList [1, 2], and then append 3 to that list; a value is a list only when its
            // tag repeats.
            if (ht.Contains(addTag)) // already in there, make it an array
            {
                object newVal = ht[addTag];
                if (newVal is IList)
                {
                    // already an array, just add it
                    ((IList)newVal).Add(addVal);
                }
                else
                {
                    IList al = new ArrayList();
                    al.Add(ht[addTag]); // add old value
                    al.Add(addVal);		// add new value
                    ht[addTag] = al;
                }
            }
            else
            {
                ht.Add(addTag, addVal);
            }
        }

        public XmlNode TraverseXPath(string xpath)
        {
            return TraverseXPath(xpath, null);
        }

        private XmlNode TraverseXPath(string xpath, TraversalObject callbackObject)
        {
            if (xDocument == null)
                return null;
            // Because the walk starts at the root element, the first segment names a child of the
            // root: with a root of RESPONSE, the path A.B reaches RESPONSE/A/B.
            return TraverseXPath(xpath, (XmlNode)xDocument.DocumentElement, callbackObject);
        }

        private XmlNode TraverseXPath(string xpath, XmlNode startAt, TraversalObject callbackObject)
        {
            return TraverseXPath(xpath, startAt, callbackObject, true);
        }

        private XmlNode TraverseXPath(string xpath, XmlNode startAt, TraversalObject callbackObject, bool findErrorNode)
        {
            char[] seps = { '.' };
            string[] separatedPath = xpath.Split(seps);
            XmlNode curNode = startAt;

            for (int i = 0; i < separatedPath.Length; i++)
            {
                curNode = FindNode(curNode, separatedPath[i]);
                if (curNode == null)
                    break;

                if (OnTraverse != null)
                {
                    callbackObject.traversalNode = curNode;
                    OnTraverse(callbackObject, null);
                }
            }

            if (curNode == null)
            {
                // The nested lookup passes findErrorNode as false, so a missing error path cannot
                // start another lookup. Error is only overwritten when an error node is found, and
                // null is returned when RaiseException is false.
                if (findErrorNode && xDocument != null)
                {
                    // get an error msg if there
                    XmlNode errorNode = TraverseXPath("ERRORMESSAGE.ROW.STRINGVALUE",
                                                      (XmlNode)xDocument.DocumentElement,
                                                      null, false);
                    if (errorNode != null)
                    {
                        if (errorNode.ChildNodes.Count > 0)
                            error = errorNode.ChildNodes[0].Value;
                        if (raiseException)
                            throw new Exception("Operation failed. The server returned an error: " + error);
                    }
                }
            }
            return curNode;
        }

        private XmlNode FindNode(XmlNode xNode, string tag)
        {
            for (int i = 0; i < xNode.ChildNodes.Count; i++)
            {
                // Only direct children are checked, in document order, so deeper descendants are
                // not found and the first of several same-named siblings wins.
                if (xNode.ChildNodes[i].Name.Equals(tag, StringComparison.InvariantCultureIgnoreCase))
                {
                    return xNode.ChildNodes[i];
                }
            }
            return null;
        }


    }
}
