using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Caldalix;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// The parameters of a script (see Extension and Alert), in the order they were read or added.
	/// </summary>
	public class ScriptParameters : List<ScriptParameter>
	{
		public ScriptParameters()
		{
		}

		/// <summary>
		/// Returns the parameter of that name, or null when there is none.
		/// </summary>
		public ScriptParameter Get(string name)
		{
			foreach (ScriptParameter parameter in this)
			{
				if (!parameter.Name.IsNull && parameter.Name.Value == name)
					return parameter;
			}
			return null;
		}

		/// <summary>
		/// Adds the parameters held by a node: either a list of PARAMETER elements or, when the list
		/// had a single entry, that PARAMETER element itself. Each one carries NAME, DESCNAME, TYPE,
		/// VALUE and LOOKUPS.
		/// </summary>
		public void Init(XmlTraverser traverser, XmlNode node)
		{
			if (node == null)
				return;

			if (traverser == null)
				traverser = new XmlTraverser();

			IDictionary row = traverser.Get(node);
			if (row.Contains("NAME"))
			{
				Add(CreateParameter(row));
				return;
			}

			foreach (XmlNode child in node.ChildNodes)
			{
				row = traverser.Get(child);
				if (row.Contains("NAME"))
					Add(CreateParameter(row));
			}
		}

		/// <summary>
		/// Adds the parameters stored as text: "name=value" pairs joined by the separator.
		/// </summary>
		public void Init(string text, string separator)
		{
			if (text == null || text == "")
				return;

			string[] pairs = text.Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
			foreach (string pair in pairs)
			{
				ScriptParameter parameter = new ScriptParameter();
				int pos = pair.IndexOf('=');
				if (pos < 0)
				{
					parameter.Name = pair;
				}
				else
				{
					parameter.Name = pair.Substring(0, pos);
					parameter.StringValue = pair.Substring(pos + 1);
				}
				Add(parameter);
			}
		}

		private ScriptParameter CreateParameter(IDictionary row)
		{
			ScriptParameter parameter = new ScriptParameter();
			parameter.Name = row["NAME"] as string;
			if (row.Contains("DESCNAME"))
				parameter.DescName = row["DESCNAME"] as string;
			if (row.Contains("TYPE"))
				parameter.Type = row["TYPE"] as string;
			if (row.Contains("LOOKUPS"))
				parameter.Lookups = row["LOOKUPS"] as string;
			if (row.Contains("VALUE"))
				parameter.StringValue = row["VALUE"] as string;
			return parameter;
		}
	}
}
