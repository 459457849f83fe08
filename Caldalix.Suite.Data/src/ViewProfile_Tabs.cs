/*
 * Holds one view profile's settings for a tab: caption, position, and hidden and read-only flags
 * kept as strings. InternalInit reads these from the inherited values dictionary. When nested TAB
 * or VIEWPROFILE XML nodes are present, it builds Tab and ViewProfile objects from them through
 * XmlTraverser; those objects have no setters and stay null otherwise. Description,
 * OriginalTabCaption and TabDescription return an empty string when their source object is
 * missing. DefaultTabCaption also writes through to the tab's caption.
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
	/// Contains data represtation for the View ViewProfile Tab "non-system" table
	/// Update SuiteCommon.GetColumnFieldAttribute to reflect changes in the "Tab column data type TCP mapping.
	/// </summary>
	public class ViewProfile_Tabs : DataItem
	{
		#region Member Variables

		private NullableInt32 viewProfile_tabs_id;
		private NullableInt32 tab_id;
		private NullableInt32 viewProfile_id;
		private Tab tab;
		private ViewProfile viewProfile;
        private NullableString hidden;
        private NullableString readOnly;
        private NullableString caption;
        private NullableInt32 position;
        /// <summary>
        /// Override for DefaultTabCaption; InternalInit never fills it, so only that property's
        /// setter stores a value here.
        /// </summary>
        private NullableString defaultTabCaption;
	
		#endregion Member Variables

		#region Constructor

		public ViewProfile_Tabs()
		{
		}

		#endregion Constructor

		#region Properties

		public NullableInt32 ViewProfile_Tabs_id
		{
			get
			{
				return viewProfile_tabs_id;
			}
			set
			{
				viewProfile_tabs_id = value;
			}
		}

		public NullableInt32 Tab_id
		{
			get
			{
				return tab_id;
			}
			set
			{
				tab_id = value;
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

        public Tab Tab
        {
            get
            {
                return tab;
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
            get
            {
                if (this.viewProfile != null)
                    return viewProfile.Description;
                else
                    return new NullableString("");
            }
        }

        /// <summary>
        /// Both tab helpers read the nested Tab and give an empty string when none was loaded.
        /// </summary>
        public NullableString OriginalTabCaption
        {
            get
            {
                if (tab == null)
                    return new NullableString("");
                return tab.OriginalCaption;
            }
        }

        public NullableString TabDescription
        {
            get
            {
                if (tab == null)
                    return new NullableString("");
                return tab.Description;
            }
        }

        public NullableString DefaultTabCaption
        {
            // The getter gives an empty string if there is no tab, the tab's caption if the
            // override is null or empty, and the override otherwise. The setter also writes the
            // value to tab.Caption when a tab exists, so after setting Notes both the getter and
            // tab.Caption give Notes. With no tab, the value is stored but the getter still
            // returns an empty string.
            get
            {
                if (tab == null)
                    return new NullableString("");

                if ((defaultTabCaption.IsNull) || (defaultTabCaption.IsEmpty))
                    return tab.Caption;

                return defaultTabCaption;
            }
            set
            {
                if (this.tab != null)
                    tab.Caption = value;

                defaultTabCaption = value;
            }
        }

        #region DataItem Members

        protected override void InternalInit()
        {
            base.InternalInit();
            // The row and profile keys are optional; records without them leave those ids unset.
            if(values.Contains("VIEWPROFILE_TABS_ID")) {
                viewProfile_tabs_id = Convert.ToInt32((string)values["VIEWPROFILE_TABS_ID"]);
            }
            if (values.Contains("VIEWPROFILE_ID"))
            {
                viewProfile_id = Convert.ToInt32((string)values["VIEWPROFILE_ID"]);
            }
            // Tab id, caption, hidden and read-only are read without a Contains check, unlike the
            // optional keys.
            tab_id = Convert.ToInt32((string)values["TAB_ID"]);
            caption = (string)values["CAPTION"];
            if (values.Contains("POSITION"))
                position = Convert.ToInt32((string)values["POSITION"]);
            hidden = (string)values["HIDDEN"];
            readOnly = (string)values["READONLY"];

            if (values.Contains("TAB"))   // may have a nested related TAB
            {
                // A traverser set to the node's owning document flattens the nested node. The
                // resulting dictionary initialises a new Tab, which the caption and description
                // helpers then read.
                System.Xml.XmlNode node = (System.Xml.XmlNode)values["TAB"];
                Caldalix.XmlTraverser traverser = new Caldalix.XmlTraverser();
                traverser.XDocument = node.OwnerDocument;
                IDictionary childHash = traverser.Get(node);
                tab = new Tab();
                tab.Init(childHash);
            }

            if (values.Contains("VIEWPROFILE")) // may have nested related VIEWPROFILE
            {
                // Same conversion for the nested profile that Description uses.
                System.Xml.XmlNode node = (System.Xml.XmlNode)values["VIEWPROFILE"];
                Caldalix.XmlTraverser traverser = new Caldalix.XmlTraverser();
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
