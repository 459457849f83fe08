/*
 * Links a module and a tab to an output document by id, and holds that Output object. The
 * constructor creates the Output once. Init reads the ids and fills that same Output in place from
 * an XML node. ToString formats the output's name and file type for display.
 */
using System;
using System.Collections;
using System.Xml;

using Caldalix;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Description for OutputDocumentTabs
	/// </summary>
	public class OutputDocumentTabs: DataItem
	{
		private NullableTypes.NullableInt32		outputDocumentModulesTabs_id;
		private NullableTypes.NullableInt32		module_id;		
		private NullableTypes.NullableInt32		tab_id;		
		private NullableTypes.NullableInt32		output_id;		
		/// <summary>
		/// Never null after construction, which ToString relies on; Init fills it rather than
		/// replacing it.
		/// </summary>
		private Output							output;
		
		/// <summary>
		///  Records ID
		/// </summary>
		public NullableTypes.NullableInt32 OutputDocumentModulesTabs_id
		{
			get { return this.outputDocumentModulesTabs_id; }
			set { this.outputDocumentModulesTabs_id = value; }
		}
		/// <summary>
		///  Modules ID
		/// </summary>
		public NullableTypes.NullableInt32 Module_id
		{
			get { return this.module_id; }
			set { this.module_id = value; }
		}
		/// <summary>
		///  Tabs ID
		/// </summary>
		public NullableTypes.NullableInt32 Tab_id
		{
			get { return this.tab_id; }
			set { this.tab_id = value; }
		}
		/// <summary>
		///  Output ID
		/// </summary>
		public NullableTypes.NullableInt32 Output_id
		{
			get { return this.output_id; }
			set { this.output_id = value; }
		}
		public OutputDocumentTabs(): base()
		{
			this.output= new Output();
		}
        /// <summary>
        /// Reads from the inherited values field after base.Init. Each field changes only when its
        /// key is present.
        /// </summary>
        public override void Init()
        {
            base.Init();
			// The record id arrives under OUTPUT_MODULES_TABS_ID, not under a key named after the
			// property.
			if (values.Contains("OUTPUT_MODULES_TABS_ID"))
			{
				this.outputDocumentModulesTabs_id = (NullableTypes.NullableInt32)Convert.ToInt32((string)values["OUTPUT_MODULES_TABS_ID"]);
			}
			if (values.Contains("MODULE_ID"))
			{
				this.module_id = (NullableTypes.NullableInt32)Convert.ToInt32((string)values["MODULE_ID"]);
			}
			if (values.Contains("TAB_ID"))
			{
				this.tab_id = (NullableTypes.NullableInt32)Convert.ToInt32((string)values["TAB_ID"]);
			}
			if (values.Contains("OUTPUT_ID"))
			{
				this.Output_id = (NullableTypes.NullableInt32)Convert.ToInt32((string)values["OUTPUT_ID"]);
			}
			if (values.Contains("OUTPUT"))
			{
				// The OUTPUT value must be an XmlNode. It is converted into a dictionary through
				// the node's owner document, then passed to Output.Init.
				XmlNode outputXmlNode= (XmlNode)values["OUTPUT"];
				XmlTraverser xmlTraverser = new XmlTraverser();					
                xmlTraverser.XDocument = outputXmlNode.OwnerDocument;
                IDictionary		outputDictionary= xmlTraverser.Get(outputXmlNode);
				output.Init(outputDictionary);
			}
        }
        /// <summary>
        /// A Null name gives an empty string. A file type that is present and non-blank is added in
        /// brackets, untrimmed. For example, name "Letter" with type "docx" gives "Letter (docx)",
        /// while a type of " " or Null gives just "Letter".
        /// </summary>
        public override string ToString()
		{
			if (output.OutputName.IsNull)
				return String.Empty;
			if (!output.OutputFileType.IsNull)
			{
				if (output.OutputFileType.Value.Trim().Length >0)
					return output.OutputName.Value + " (" + output.OutputFileType.Value + ")";
			}
			// OutputName is known not to be null here.
			return output.OutputName.Value;
		}
	}
}
