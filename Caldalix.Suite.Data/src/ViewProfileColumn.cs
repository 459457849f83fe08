/*
 * Represents one column of a view profile, with its tab, caption, visibility and edit settings.
 * InternalInit runs the base step, then reads IDs and string columns from the inherited values
 * dictionary. When nested TAB or VIEWPROFILE nodes are present, it builds the related Tab and
 * ViewProfile through XmlTraverser. DisplayCaption combines the loaded default caption, the
 * IsAdHoc flag and the column type into one label.
 */
namespace Caldalix.Suite.Data
{
	using System;
	using System.Data.SqlTypes;
	using System.Collections;
	using System.Xml;
	using Caldalix;

	public class ViewProfileColumn : DataItem 
	{

		private NullableTypes.NullableInt32 viewProfileColumn_id;
		private NullableTypes.NullableInt32 tab_id;
		private NullableTypes.NullableString columnName;
		private NullableTypes.NullableInt32 viewProfile_id;

		private Tab tab;
		private ViewProfile viewProfile;

		private NullableTypes.NullableString hidden;
		private NullableTypes.NullableString readOnly;
		private NullableTypes.NullableString caption;
		private NullableTypes.NullableString hint;
		
		private NullableTypes.NullableString defaultCaption;
        /// <summary>
        /// Not read from values; callers set IsAdHoc, and it only affects DisplayCaption.
        /// </summary>
        private bool isadhoc = false;

		private NullableTypes.NullableString columnType;

		private NullableTypes.NullableString editmask;

		public ViewProfileColumn()
		{	
		}
		public bool IsAdHoc
		{
			get {return isadhoc;}
			set {isadhoc = value;}
		}
		public NullableTypes.NullableInt32 ViewProfileColumn_id{get{return viewProfileColumn_id;}set{viewProfileColumn_id=value;}}
		public NullableTypes.NullableInt32 Tab_id{get{return tab_id;}set{tab_id=value;}}
		public NullableTypes.NullableString ColumnName{get{return columnName;}set{columnName = value;}}
		/// <summary>
		/// DefaultCaption has no setter, so InternalInit is the only place it is assigned.
		/// </summary>
		public NullableTypes.NullableString DefaultCaption{get{return defaultCaption;}}
        public NullableTypes.NullableInt32 ViewProfile_id{get{return viewProfile_id;}set{viewProfile_id=value;}}

		/// <summary>
		/// Tab and ViewProfile stay null unless InternalInit finds the matching nested node.
		/// </summary>
		public Tab Tab{get{return tab;}}
		public ViewProfile ViewProfile{get{return viewProfile;}}
		/// <summary>
		/// Falls back to "" when no ViewProfile was loaded.
		/// </summary>
		public NullableTypes.NullableString Description
		{
			get
			{
				if(viewProfile!=null)
					return viewProfile.Description;
				return "";
			}
		}
		//------------------------------------------------------
		public NullableTypes.NullableString Caption
		{
			get{return caption;}
			set{caption=value;}
		}
		public NullableTypes.NullableString ReadOnly
		{
			get{return readOnly;}
			set{readOnly=value;}
		}
		public NullableTypes.NullableString Hidden
		{
			get{return hidden;}
			set{hidden=value;}
		}
		public NullableTypes.NullableString Hint
		{
			get{return hint;}
			set{hint=value;}
		}
		public NullableTypes.NullableString ColumnType
		{
			get{return columnType;}
			set{columnType=value;}
		}
		public NullableTypes.NullableString DisplayCaption
		{
			get
			{
				// Example: default caption "Name", IsAdHoc true and a null column type give "Name*
				// (Unknown type)"; a null default caption gives "" whatever the other two hold.
				if(defaultCaption.IsNull)
					return "";
                return defaultCaption.Value + (isadhoc ? "*" : "") + " (" + (columnType.IsNull  ? "Unknown type" : columnType.Value)  +")";
			}
		}
		public NullableTypes.NullableString EditMask
		{
			get{return editmask;}
			set{editmask = value;}
		}

		protected override void InternalInit()
		{
			base.InternalInit();

			// Only the two ID keys are guarded, and a missing key leaves that ID as it was.
			if(values.Contains("VIEWPROFILECOLUMN_ID"))
				viewProfileColumn_id =  Convert.ToInt32((string) values["VIEWPROFILECOLUMN_ID"]);
			if(values.Contains("VIEWPROFILE_ID"))
				viewProfile_id =  Convert.ToInt32((string) values["VIEWPROFILE_ID"]);			
			// TAB_ID has no Contains check: a missing key reads as null for a Hashtable, and
			// Convert.ToInt32 of a null string gives 0.
			tab_id = Convert.ToInt32((string) values["TAB_ID"]);
            // The string columns are also unguarded, so each missing key stores a null string into
            // its field.
            columnName = (NullableTypes.NullableString) (string) values["COLUMNNAME"];
            defaultCaption = (NullableTypes.NullableString) (string) values["DEFAULTCAPTION"];
            caption = (NullableTypes.NullableString) (string) values["CAPTION"];
            hidden = (NullableTypes.NullableString) (string) values["HIDDEN"];
            readOnly = (NullableTypes.NullableString) (string) values["READONLY"];
            hint = (NullableTypes.NullableString) (string) values["HINT"];
            columnType = (NullableTypes.NullableString) (string) values["COLUMNTYPE"];
            editmask = (NullableTypes.NullableString) (string) values["EDITMASK"];

			// Each nested XmlNode is turned into its own dictionary through an XmlTraverser bound
			// to the node's document, and that dictionary initialises the related object.
			if(values.Contains("TAB"))
			{
				XmlNode node = (XmlNode) values["TAB"];
				XmlTraverser xTrav = new XmlTraverser();
				xTrav.XDocument = node.OwnerDocument;
				IDictionary tabValues = xTrav.Get(node);

				tab = new Tab();
				tab.Init(tabValues);
			}
			if(values.Contains("VIEWPROFILE"))
			{
				XmlNode node = (XmlNode) values["VIEWPROFILE"];
				XmlTraverser xTrav = new XmlTraverser();
				xTrav.XDocument = node.OwnerDocument;
				IDictionary viewProfileValues = xTrav.Get(node);

				viewProfile = new ViewProfile();
				viewProfile.Init(viewProfileValues);
			}
		}//InitInternal()
	}//EndClass
}//End Namespace
