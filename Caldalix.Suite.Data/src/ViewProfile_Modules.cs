/*
 * Holds one view profile's settings for a module: caption, position, and hidden and read-only
 * flags kept as strings. InternalInit fills the fields from the inherited values dictionary. When
 * nested MODULE and VIEWPROFILE XML nodes are present, it turns them into Module and ViewProfile
 * objects through XmlTraverser. Module and ViewProfile have no setters, so InternalInit is the
 * only place they are set, and they stay null otherwise. Description and DefaultModuleCaption read
 * through those objects and fall back to an empty string when they are missing.
 */
#region Using directives

using System;
using System.Collections;
using System.Xml;
using NullableTypes;
using Caldalix.Classes;

#endregion  Using directives


namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Contains data represtation for the View ViewProfile Module "non-system" table
	/// Update SuiteCommon.GetColumnFieldAttribute to reflect changes in the "Module column data type TCP mapping.
	/// </summary>
	public class ViewProfile_Modules : DataItem
	{
		#region Member Variables

		private NullableInt32 viewProfile_modules_id;
		private NullableInt32 module_id;
		private NullableInt32 viewProfile_id;
		private Module module;
		private ViewProfile viewProfile;
        /// <summary>
        /// Hidden and read-only stay as the raw strings from the data, not as booleans.
        /// </summary>
        private NullableString hidden;
        private NullableString readOnly;
        private NullableString caption;
        private NullableInt32 position;
	
		#endregion Member Variables

		#region Constructor

		public ViewProfile_Modules()
		{
		}

		#endregion Constructor

		#region Properties

		public NullableInt32 ViewProfile_Modules_id
		{
			get
			{
				return viewProfile_modules_id;
			}
			set
			{
				viewProfile_modules_id = value;
			}
		}

		public NullableInt32 Module_id
		{
			get
			{
				return module_id;
			}
			set
			{
				module_id = value;
			}
		}

		public NullableInt32 ViewProfile_id
		{
			get
			{
				return viewProfile_id;
			}
			set
			{
				viewProfile_id = value;
			}
		}

        public NullableString Caption
        {
            get
            {
                return caption;
            }
            set
            {
                caption = value;
            }
        }


        public NullableString ReadOnly
        {
            get
            {
                return readOnly;
            }
            set
            {
                this.readOnly = value;
            }
        }

        public NullableString Hidden
        {
            get
            {
                return hidden;
            }
            set
            {
                this.hidden = value;
            }
        }

        public NullableInt32 Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public Module Module
        {
            get
            {
                return module;
            }
        }

        public ViewProfile ViewProfile
        {
            get
            {
                return viewProfile;
            }
        }

        public NullableString Description
        {
            // Takes the description from the nested ViewProfile; without one, an empty, non-null
            // string is returned instead.
            get
            {
                if (this.viewProfile != null)
                    return viewProfile.Description;
                else
                    return new NullableString("");
            }
        }

        public NullableString DefaultModuleCaption
        {
            // Gives the module caption if it has text, else the module name; for example, an empty
            // Caption with Name Orders gives Orders. Gives an empty string when no nested module
            // was loaded.
            get
            {
                if (module == null)
                    return new NullableString("");
                
                if ((! module.Caption.IsNull) && (! module.Caption.IsEmpty))
                    return module.Caption;

                return module.Name;
            }
        }

        #region DataItem Members

        protected override void InternalInit()
        {
            base.InternalInit();
            // The row and profile keys are optional, so a record without them leaves those ids
            // unset.
            if (values.Contains("VIEWPROFILE_MODULES_ID"))
            {
                viewProfile_modules_id = Convert.ToInt32((string)values["VIEWPROFILE_MODULES_ID"]);
            }
            if (values.Contains("VIEWPROFILE_ID"))
            {
                viewProfile_id = Convert.ToInt32((string)values["VIEWPROFILE_ID"]);
            }
            // Module id, caption, hidden and read-only are read without a Contains check, unlike
            // the keys around them.
            module_id = Convert.ToInt32((string)values["MODULE_ID"]);
            caption = (string)values["CAPTION"];
            if (values.Contains("POSITION"))
                position = Convert.ToInt32((string)values["POSITION"]);
            hidden = (string)values["HIDDEN"];
            readOnly = (string)values["READONLY"];

            if (values.Contains("MODULE"))   // may have a nested related MODULE
            {
                // The nested entry holds an XmlNode. The traverser is pointed at the node's owning
                // document, then Get flattens the node into a dictionary that the new Module's
                // Init receives.
                System.Xml.XmlNode node = (System.Xml.XmlNode)values["MODULE"];
                XmlTraverser traverser = new XmlTraverser();
                traverser.XDocument = node.OwnerDocument;
                IDictionary childHash = traverser.Get(node);
                module = new Module();
                module.Init(childHash);
            }

            if (values.Contains("VIEWPROFILE")) // may have nested related VIEWPROFILE
            {
                // Same conversion for the nested profile, giving the ViewProfile that Description
                // reads.
                System.Xml.XmlNode node = (System.Xml.XmlNode)values["VIEWPROFILE"];
                XmlTraverser traverser = new XmlTraverser();
                traverser.XDocument = node.OwnerDocument;
                IDictionary childHash = traverser.Get(node);
                viewProfile = new ViewProfile();
                viewProfile.Init(childHash);
            }

        }


        #endregion

        #endregion  // Properties
    }
}
