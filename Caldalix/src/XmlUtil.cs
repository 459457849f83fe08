/*
 * Static helpers for XML: walking a slash-separated path below the document element, reading
 * string, boolean and nullable-integer attributes with fallbacks instead of exceptions, escaping
 * text, and building a dotted name path from a node up to the root.
 */
using System;
using System.Xml;
using NullableTypes;

namespace Caldalix
{
    public class XmlUtil
	{
		public const string XmlHeader = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>";

		public XmlUtil()
		{
		}

		public static XmlNode GetTableNode(XmlDocument xDocument, String path)
		{
			String dataPath = "//TBL/";

			XmlNode xNode = xDocument.DocumentElement;

			// Drops the length of "//TBL/" without checking the prefix; for example "//TBL/A/B"
			// gives "A/B", matched one name per level starting at the document element's children.
			String TableSchemaXPath = path.Substring(dataPath.Length);

			foreach (String nodeName in TableSchemaXPath.Split('/'))
			{
				XmlNode newNode = null;
				// Takes the first child whose name matches exactly, so later siblings with the
				// same name are never reached; any segment with no match makes the whole lookup
				// return null.
				for (int i=0; i < xNode.ChildNodes.Count; i++)
				{
					if (xNode.ChildNodes[i].Name.Equals(nodeName))
					{
						newNode = xNode.ChildNodes[i];
						break;
					}
				}
				if (newNode == null)
					return null;
				xNode = newNode;
			}

			return xNode;
		}

		public static String GetAttribute(XmlNode node, String attributeName)
		{
			if (node == null)
				return null;
			if (node.Attributes.GetNamedItem(attributeName) != null)
			{
				return node.Attributes.GetNamedItem(attributeName).Value;
			}
			return null;
		}

		public static bool GetBoolAttribute(XmlNode node, String attribute)
		{
			if (node == null)
			{
				return false;
			}

			if (node.Attributes == null)
			{
				return false;
			}

			if (node.Attributes.GetNamedItem(attribute) == null)
			{
				return false;
			}
			String attributeValue = node.Attributes.GetNamedItem(attribute).Value;

			// Only the exact string "T" counts as true; "t", "true" or "1" all give false, as does
			// a missing node, attribute list or attribute.
			if (attributeValue != null && attributeValue.Equals("T"))
				return true;
			return false;
		}

		public static NullableInt32 GetNullableInt32Attribute(XmlNode node, String attribute)
		{
			String attributeValue = GetAttribute(node, attribute);
			// A missing and an empty value both map to Null; any value Convert.ToInt32 rejects,
			// such as "abc" or one beyond Int32 range, also ends as Null through the catch.
			if (attributeValue == null || attributeValue=="")
			{
				return NullableInt32.Null;
			}
			try
			{
				return new NullableInt32(Convert.ToInt32(attributeValue));
			}
			catch (Exception)
			{
				return NullableInt32.Null;
			}
		}

		public static string XmlEncode(string str)
		{
			// The ampersand is replaced first so that the & in the new &lt; and &gt; is not
			// escaped again; quotes are left unchanged.
			string ret = str.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
			return ret;
		}

		public static string CalcuateZenvitiaXPath(XmlNode xNode)
		{
			if (xNode == null)
				return null;

			XmlNode parentNode = xNode;

			string path = xNode.Name;

			// Climbs until the parent is the document element, so the root's name is left out;
			// starting at B in Root/A/B, the result is "A.B".
			while (parentNode.ParentNode != parentNode.OwnerDocument.DocumentElement)
			{
				parentNode = parentNode.ParentNode;
				path = parentNode.Name + "." + path;
			}

			return path;
		}
	}
}
