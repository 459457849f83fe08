/*
 * Program_Groups links a program to a group with an access level and implements IGroupAccessLevel.
 * InternalInit reads the three ids and the access level from the inherited values dictionary. It
 * then builds the nested Program and Group from their XML nodes when they are present. ProgramName
 * and GroupDescription read through those nested objects and fall back to a default value when
 * they were not loaded.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Drawing;
using NullableTypes;
using Caldalix.Suite;


namespace Caldalix.Suite.Data
{
    public class Program_Groups : DataItem, IGroupAccessLevel
	{
			
		private NullableInt32 program_groups_id      = null;
		private NullableInt32 groups_id              = null;
		private NullableInt32 program_id             = null;
		private Program program                  = null;
		private Group groups                        = null;
        private NullableString accessLevel           = null;

		public Program_Groups()
		{}

		#region Public Accessors

		public NullableInt32 Program_Groups_id
		{
		set { program_groups_id = value; }
		get { return program_groups_id; }
		}

		public NullableInt32  Groups_id
		{
		set { groups_id = value;   }
		get { return groups_id;   }
		}

		public NullableInt32  Program_id
		{
		set { program_id = value;   }
		get { return program_id;   }
		}

		public Program Program
		{
		set { program = value;   }
		get { return program;   }
		}

        public NullableString ProgramName
        {
            get
            {
                if (program != null)
                {
                    return program.ProgramName;
                }
                return default(NullableString);
            }
        }

        public Group Group
		{
		set { groups = value;   }
		get { return groups;   }
		}

        public NullableString GroupDescription
        {
            get
            {
                if (groups != null)
                {
                    return groups.Description;
                }
                return default(NullableString);
            }
        }

        public NullableString AccessLevel
        {
            set { accessLevel = value; }
            get { return accessLevel; }
        }

        /// <summary>
        /// Each read loads the embedded toggle.jpg resource into a new Bitmap, so every caller gets
        /// a separate image.
        /// </summary>
        public Image ToggleImage
        {
            get {return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Data.toggle.jpg"));}
        }



        #endregion

		#region Abstract Method Implementations
		
		protected override void InternalInit()
		{ 
			base.InternalInit();
			// All three ids are converted without a Contains check. A value that is not an integer
			// string makes Convert.ToInt32 throw FormatException.
			program_groups_id = (NullableInt32) Convert.ToInt32((string)values["PROGRAM_GROUPS_ID"]); 
			program_id =  (NullableInt32) Convert.ToInt32((string)values["PROGRAM_ID"]);
			groups_id =  (NullableInt32) Convert.ToInt32((string)values["GROUPS_ID"]);
            accessLevel = (NullableString)(string)values["ACCESSLEVEL"];
            // A null or empty access level is replaced by "Unspecified". After InternalInit the
            // level is therefore never null or empty, though the setter can still store either.
            if (accessLevel.IsNull || accessLevel.IsEmpty)
            {
                accessLevel = new NullableString("Unspecified");
            }

            // Each nested entry is an XmlNode. A separate traverser bound to the node's owning
            // document turns it into a dictionary, which initializes a new Program that in turn
            // fills its own module list.
            if (values.Contains("PROGRAM"))
            {
                System.Xml.XmlNode programNode;
                programNode = (System.Xml.XmlNode)values["PROGRAM"];
                Caldalix.XmlTraverser programXmlParser = new Caldalix.XmlTraverser();
                programXmlParser.XDocument = programNode.OwnerDocument;
                IDictionary programDict = programXmlParser.Get(programNode);
                program = new Program();
                program.Init(programDict);
            }

            // The GROUPS node is handled the same way, producing a new Group that replaces any
            // earlier one.
            if (values.Contains("GROUPS"))
            {
                System.Xml.XmlNode groupsNode;
                groupsNode = (System.Xml.XmlNode)values["GROUPS"];
                Caldalix.XmlTraverser groupsXmlParser = new Caldalix.XmlTraverser();
                groupsXmlParser.XDocument = groupsNode.OwnerDocument;
                IDictionary groupsDict = groupsXmlParser.Get(groupsNode);
                groups = new Group();
                groups.Init(groupsDict);
            }
		}
		#endregion

	}
}
