/*
 * Links an output to a tab within a module. Init reads the link IDs from the values dictionary
 * and, when an OUTPUT XML node is present, turns that node into a dictionary through XmlTraverser
 * and hands it to the owned Output. ToString then uses that Output's name and file type to build a
 * display label.
 */
using System;
using System.Collections;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using System.Xml;
using System.Collections.Generic; 
using NullableTypes;
 

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for OutputTabs.
	/// </summary>
	public class OutputTabs: DataItem
	{
		private NullableInt32 outputModulesTabs_id;
		private NullableInt32 module_id;
		private NullableInt32 tab_id;
		private NullableInt32 output_id; 
		private Output output;

		public NullableInt32 OutputModulesTabs_id{get{return outputModulesTabs_id;} set{outputModulesTabs_id = value;}}
		public NullableInt32 Module_id{get{return module_id;} set{module_id = value;}}
		public NullableInt32 Tab_id{get{return tab_id;} set{tab_id = value;}}
		public NullableInt32 Output_id{get{return output_id;} set{output_id = value;}}
  
		#region Constructor
		public OutputTabs()
		{
			// Created up front so that Init and ToString can call into output without null checks.
			output = new Output();
		}
		#endregion
   
		#region Initialization Methods
		/// <summary>
		/// Initialize the Class Values
		/// </summary>
		override public void Init()
		{
			base.Init();

			if (values.Contains("OUTPUT_MODULES_TABS_ID"))
				outputModulesTabs_id = Convert.ToInt32((string) values["OUTPUT_MODULES_TABS_ID"]);
			if (values.Contains("MODULE_ID"))
				module_id = Convert.ToInt32((string) values["MODULE_ID"]);
			if (values.Contains("TAB_ID"))
				tab_id = Convert.ToInt32((string) values["TAB_ID"]);
			if (values.Contains("OUTPUT_ID"))
				Output_id = Convert.ToInt32((string) values["OUTPUT_ID"]);
			// The node is walked together with its owner document to build the dictionary the
			// nested Output takes.
			if (values.Contains("OUTPUT"))
			{
				XmlNode node = (XmlNode) values["OUTPUT"];
				Caldalix.XmlTraverser xmlTraverser = new Caldalix.XmlTraverser();
				xmlTraverser.XDocument = node.OwnerDocument;
				IDictionary iDictionary = xmlTraverser.Get(node);
				output.Init(iDictionary);
			}
		}
		#endregion

		public override string ToString()
		{
			string outputName = "Unknown Name";
			if (!output.OutputName.IsNull)
				outputName = output.OutputName.Value;

			// Any exception in this block is swallowed, so ToString returns whatever name was set
			// before it, at worst Unknown Name.
			try
			{
				if (!output.OutputFileType.IsNull && output.OutputFileType.Value.Trim().Length >= 0)
				{
					string fileType = output.OutputFileType.Value;
					// Example: name Sales, file type Server Side Business Objects Report and file
					// name AC Report give Sales (Analysis Center Report); any other file type is
					// shown as stored.
					if (fileType.Equals("Server Side Business Objects Report") && !output.OutputFileName.IsNull && output.OutputFileName.Equals((NullableString)"AC Report"))
						fileType = "Analysis Center Report";

					outputName = output.OutputName.Value + " (" + fileType + ")";
				}
				else
					outputName = output.OutputName.Value;
			}
			catch (Exception)
			{
			}

			return outputName;
		}
	}
}
