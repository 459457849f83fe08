/*
 * Program_Users links a user to a program and carries three access levels (inherited, override and
 * cumulative) plus an explanation of the inherited one. It implements IUserAccessLevel by mapping
 * AccessLevel onto the override level and Attribute_id onto the program id. InternalInit reads the
 * ids, builds nested Program and User objects from XML nodes when present, then reads the access
 * level strings. The inherited level and its explanation have no setters, so only initialization
 * changes them.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Drawing;
using NullableTypes;
using Caldalix.Suite;


namespace Caldalix.Suite.Data
{
    public class Program_Users : DataItem, IUserAccessLevel
	{
			
		private NullableInt32 program_users_id      = null;
		private NullableInt32 user_id               = null;
		private NullableInt32 program_id            = null;
        private Program program                     = null;
        private User user                           = null;
        private NullableString inheritedAccessLevel = null;
        private NullableString overrideAccessLevel = null;
        private NullableString cumulativeAccessLevel = null;
        private NullableString inheritedAccessLevelExplanation = null;

		public Program_Users()
		{}

		#region Public Accessors

		public NullableInt32 Program_Users_id
		{
		set { program_users_id = value; }
		get { return program_users_id; }
		}

		public NullableInt32 User_id
		{
		set { user_id = value; }
		get { return user_id; }
		}

		public NullableInt32 Program_id
		{
		set { program_id = value; }
		get { return program_id; }
		}

        public Program Program
        {
            set { program = value; }
            get { return program; }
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

        public User User
        {
            set { user = value; }
            get { return user; }
        }

        /// <summary>
        /// UserName and LoginName read through the nested User and fall back to a default value
        /// when no user has been loaded or assigned.
        /// </summary>
        public NullableString UserName
        {
            get
            {
                if (user != null)
                {
                    return user.UserName;
                }
                return default(NullableString);
            }
        }

        public NullableString LoginName
        {
            get
            {
                if (user != null)
                {
                    return user.LoginName;
                }
                return default(NullableString);
            }
        }

        public NullableString InheritedAccessLevel
        {
            get { return inheritedAccessLevel; }
        }

        public NullableString OverrideAccessLevel
        {
            set { overrideAccessLevel = value; }
            get { return overrideAccessLevel; }
        }

        public NullableString CumulativeAccessLevel
        {
            set { cumulativeAccessLevel = value; }
            get { return cumulativeAccessLevel; }
        }
        /// <summary>
        /// Explantion of the current access level
        /// </summary>
        public NullableString InheritedAccessLevelExplanation
        {
            get { 
                return inheritedAccessLevelExplanation; 
            }
        }

        #region IUserAccessLevel Members

        /// <summary>
        /// Reads and writes the same field as OverrideAccessLevel, so a change made through either
        /// property shows in the other. The inherited and cumulative levels are left untouched.
        /// </summary>
        public NullableString AccessLevel
        {
            set { overrideAccessLevel = value; }
            get { return overrideAccessLevel; }
        }

        /// <summary>
        /// Returns the program id, so for this link the access level applies to the program.
        /// </summary>
        public NullableInt32 Attribute_id
        {
            get { return program_id; }
        }

        public Image ToggleImage
        {
            // Builds a new Bitmap from the embedded toggle.jpg resource on every read.
            get { return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Data.toggle.jpg")); }
        }

        #endregion

        #endregion

		#region Abstract Method Implementations
		
		protected override void InternalInit()
		{ 
			base.InternalInit();

			// All three ids are converted without a Contains check. A non-integer string makes
			// Convert.ToInt32 throw FormatException.
			program_users_id = (NullableInt32) Convert.ToInt32((string)values["PROGRAM_USERS_ID"]); 
			program_id =  (NullableInt32) Convert.ToInt32((string)values["PROGRAM_ID"]);
			user_id =  (NullableInt32) Convert.ToInt32((string)values["USER_ID"]);
								
			// The nested program and user entries are XmlNodes. Each gets its own traverser bound
			// to the node's owning document and initializes a fresh object that replaces any
			// earlier one.
			if(values.Contains("PROGRAM"))
			{
                System.Xml.XmlNode programNode;
				programNode =(System.Xml.XmlNode) values["PROGRAM"];
                Caldalix.XmlTraverser programXmlParser = new Caldalix.XmlTraverser();
                programXmlParser.XDocument = programNode.OwnerDocument;
				IDictionary programDict = programXmlParser.Get(programNode);
                program = new Program();
                program.Init(programDict);
			}

            if (values.Contains("USER"))
            {
                System.Xml.XmlNode userNode;
                userNode = (System.Xml.XmlNode)values["USER"];
                Caldalix.XmlTraverser userXmlParser = new Caldalix.XmlTraverser();
                userXmlParser.XDocument = userNode.OwnerDocument;
                IDictionary userDict = userXmlParser.Get(userNode);
                user = new User();
                user.Init(userDict);
            }

            // The four access level strings are read after the nested objects and stored as given.
            // No default replaces a missing or empty level, unlike the group link, which
            // substitutes "Unspecified".
            inheritedAccessLevel = (NullableString)(string)values["INHERITEDACCESSLEVEL"];
            overrideAccessLevel = (NullableString)(string)values["OVERRIDEACCESSLEVEL"];
            cumulativeAccessLevel = (NullableString)(string)values["CUMULATIVEACCESSLEVEL"];
            inheritedAccessLevelExplanation = (NullableString)(string)values["INHERITEDACCESSLEVELEXPLANATION"];
         
		}
		#endregion

    }
}
