using System;
using System.Collections;
using System.Xml;
using Caldalix;
using System.Windows.Forms;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// The RuleProfile object provides a mechanism for managing Field Level Customizations. A module may have more than one RuleProfile.
	/// </summary>
	public class RuleProfile : DataItem
	{
		private NullableInt32 ruleProfile_id;
		private NullableString description;
		private NullableInt32 module_id;
        private NullableInt32 program_id;
		private IExtBindingList tabView;
		private IExtBindingList columnView;
		private NullableString systemRequired;
		private Module module;
        private Program program;

		public RuleProfile()
		{

		}
		/// <summary>
		/// Unique ID.
		/// </summary>
		public NullableInt32 RuleProfile_id
		{
			set { ruleProfile_id = value;}
			get { return ruleProfile_id;}
		}
		/// <summary>
		/// Description of Rule Profile.
		/// </summary>
		public NullableString Description
		{
			set { description = value;}
			get { return description;}
		}
		/// <summary>
		/// The Module ID.
		/// </summary>
		public NullableInt32 Module_id
		{
			set { module_id = value;}
			get { return module_id;}
		}

        /// <summary>
        /// The Program ID.
        /// </summary>
        public NullableInt32 Program_id
        {
            set { program_id = value; }
            get { return program_id; }
        }


		/// <summary>
		/// A list of tabs.  
		/// </summary>
		/// <remarks>This list is IExtBindingList&lt;RuleProfile_Tabs&gt;.</remarks>
		public IExtBindingList TabView
		{
			set { tabView = value; }
			get { return tabView;}
		}
		/// <summary>
		/// A list of columns.
		/// </summary>
		/// <remarks>This list is IExtBindingList&lt;RuleProfileColumns&gt;.</remarks>
		public IExtBindingList ColumnView
		{
			set { columnView = value; }
			get { return columnView;}
		}
		/// <summary>
		/// The module for RuleProfile.
		/// </summary>
		public Module Module
		{
			get {return module;}
			set {module = value;}
		}

        /// <summary>
        /// The program for RuleProfile.
        /// </summary>
        public Program Program
        {
            get { return program; }
            set { program = value; }
        }


		/// <summary>
		/// System Required: T if the RuleProfile is required by the System
		/// </summary>
		public NullableString SystemRequired
		{
			set { systemRequired = value;}
			get { return systemRequired;}
		}
		public NullableString ProgramName
		{
			get 
			{
                // With no nested program loaded this returns an empty string rather than null, so
                // bound grids show a blank cell.
                if (program != null)
                    return program.ProgramName;
                else
                    return "";
			}
		}
		public NullableString ModuleName
		{
			get 
			{
                if (module != null)
                    return module.Caption;
                else
                    return "";
			}
		}
		public NullableString SystemRequiredText
		{
			get 
			{
				// Only an exact uppercase "T" counts as Yes; a null value, "t" or "Y" all give
				// "No".
				if (!systemRequired.IsNull && systemRequired.Value == "T")
					return "Yes";
				else 
					return "No";
			}
		}
		/// <summary>
		/// After fill (load of data) initialize the object
		/// </summary>
		protected override void InternalInit()
		{
			// A profile built without loaded values keeps every field null instead of failing
			// here.
			if (values == null)
                return;
			if (values.Contains("RULEPROFILE_ID"))
			{
				// Convert.ToInt32 on an object accepts either a string or a numeric value, so this
				// works whichever form the loader supplies.
				ruleProfile_id = Convert.ToInt32(values["RULEPROFILE_ID"]);
			}
			if (values.Contains("DESCRIPTION"))
			{
				description = (string)values["DESCRIPTION"];
			}
			if (values.Contains("MODULE_ID"))
			{
				module_id = Convert.ToInt32(values["MODULE_ID"]);
			}
			if (values.Contains("SYSTEMREQUIRED"))
			{
				systemRequired = (string)values["SYSTEMREQUIRED"];
			}
			// The nested module arrives as an XmlNode; it is turned into a value dictionary
			// through its owner document and used to fill a new Module.
			if (values.Contains("MODULE"))
			{
				XmlNode node =(XmlNode)values["MODULE"];
				XmlTraverser xmlTraverser = new XmlTraverser();
				xmlTraverser.XDocument = node.OwnerDocument;
				IDictionary moduleValues = xmlTraverser.Get(node);
				module = new Module();
				module.Init(moduleValues);
			}
            // This step runs after the module block so that, when both are present, the freshly
            // built program can be attached to the module. If the order is swapped, the module
            // never gets its program.
            if (values.Contains("PROGRAM"))
            {
                XmlNode node = (XmlNode)values["PROGRAM"];
                XmlTraverser xmlTraverser = new XmlTraverser();
                xmlTraverser.XDocument = node.OwnerDocument;
                IDictionary programValues = xmlTraverser.Get(node);
                program = new Program();
                program.Init(programValues);
                // The program is attached only when a module record was also present; otherwise it
                // is held by this profile alone.
                if (module != null)
                    module.Program = program;
            }

		}
	}
}
