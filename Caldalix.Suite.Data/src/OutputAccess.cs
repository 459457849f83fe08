/*
 * Holds one access entry that ties an access profile to an output with an access level.
 * InternalInit reads the ids and the level from the inherited values dictionary. It also turns the
 * XmlNodes under OUTPUT and OUTPUTACCESSPROFILE into nested Output and OutputAccessProfile
 * objects. The pass-through properties read from those objects and return empty strings when they
 * are missing. ToggleImage reads an image resource embedded in the executing assembly.
 */
using System;
using System.Collections;
using System.Xml;
using System.Drawing;
using System.Reflection;

using NullableTypes;
using Caldalix;

namespace Caldalix.Suite.Data
{
	public class OutputAccess : DataItem
	{
		private NullableInt32 outputAccess_id;
		private NullableInt32 outputAccessProfile_id;
		private NullableInt32 output_id;
		private NullableString accessLevel;

		private Output output;
		private OutputAccessProfile outputAccessProfile;
		
		public OutputAccess() : base()
		{
		}
		public NullableInt32 OutputAccess_id
		{
			get { return outputAccess_id; }
			set{ outputAccess_id = value;}
		}
		public NullableInt32 OutputAccessProfile_id
		{
			get { return outputAccessProfile_id; }
			set{ outputAccessProfile_id = value;}
		}
		public NullableInt32 Output_id
		{
			get { return output_id; }
			set{ output_id = value;}
		}

		public NullableString AccessLevel
		{
			get { return accessLevel; }
			set{accessLevel = value;}
		}
        /// <summary>
        /// Gives a plain string: "" when accessLevel is null, its value otherwise.
        /// </summary>
        public string AccessLevelStr
        {
            get { if (accessLevel.IsNull) return ""; else return accessLevel.Value; }
        }

		public Output Output
		{
			get { return output; }
			set{output = value;}
		}
		public OutputAccessProfile OutputAccessProfile
		{
			get { return outputAccessProfile; }
			set{outputAccessProfile = value;}
		}

        public NullableString OutputName
        {
            get
            {
                // Empty only when no Output is loaded; a loaded Output with a null name passes
                // that null through.
                if(output == null) return (NullableString)"";
                return output.OutputName;
            }
           
        }

        public NullableString OutputFileType
        {
            get
            {
                if (output == null) return (NullableString)"";
                return output.OutputFileType;
            }
        }

        public NullableString OutputAccessProfileDescription
        {
            get
            {
                // Reads the profile's Description, not a name, and returns "" when no profile is
                // loaded.
                if(outputAccessProfile == null) return (NullableString)"";
                return outputAccessProfile.Description;
            }
        
        }

        /// <summary>
        /// Every read creates a new Bitmap from the resource stream, so each call decodes the image
        /// again and returns a separate object.
        /// </summary>
        public Image ToggleImage
        {
            get {
                return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Data.toggle.jpg"));
            }
        
        }

        //______________________________________________________________
        // Load

        protected override void InternalInit()
        {
            base.InternalInit();


            // Ids change only when their key is present; ACCESSLEVEL is read without that check.
            if (values.Contains("OUTPUTACCESS_ID")) outputAccess_id = (NullableInt32)Convert.ToInt32((string)values["OUTPUTACCESS_ID"]);
            if (values.Contains("OUTPUTACCESSPROFILE_ID")) outputAccessProfile_id = (NullableInt32)Convert.ToInt32((string)values["OUTPUTACCESSPROFILE_ID"]);
            if (values.Contains("OUTPUT_ID")) output_id = (NullableInt32)Convert.ToInt32((string)values["OUTPUT_ID"]);

            accessLevel = (NullableString)(string)values["ACCESSLEVEL"];


            // The nested node is converted through a traverser over its owner document and then
            // handed to Output.Init; the profile block below follows the same pattern.
            if (values.Contains("OUTPUT"))
            {
                XmlNode node = (XmlNode)values["OUTPUT"];
                XmlTraverser traverser = new XmlTraverser();
                traverser.XDocument = node.OwnerDocument;
                IDictionary values2 = traverser.Get(node);
                output = new Output();
                output.Init(values2);
            }

            if (values.Contains("OUTPUTACCESSPROFILE"))
            {
                XmlNode node = (XmlNode)values["OUTPUTACCESSPROFILE"];
                XmlTraverser traverser = new XmlTraverser();
                traverser.XDocument = node.OwnerDocument;
                IDictionary values2 = traverser.Get(node);
                outputAccessProfile = new OutputAccessProfile();
                outputAccessProfile.Init(values2);
            }
        }

	}
}
