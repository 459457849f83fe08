/*
 * Describes a profile for user-defined fields, combining its own nullable columns with three
 * related objects (Module, LookupCodeCategory, Tab) whose IDs and names are exposed through
 * delegating properties. The constructor creates all three so those delegates have an object to
 * read and write from the start. Init fills the scalar columns from a column-name dictionary.
 * Then, for nested XmlNode entries, it builds fresh related objects through XmlTraverser that
 * replace the ones the constructor made. Several string columns start as empty strings and are
 * only overwritten when their key is present, so absent columns read as "" rather than null.
 */
namespace Caldalix.Suite.Data
{
	using System;
	using System.Data.SqlTypes;
	using System.Collections;
	using System.Xml;
	using Caldalix;
	using NullableTypes;	

   public class UserFieldProfile : DataItem
   {
		//instance variables()
		private NullableTypes.NullableInt32 userFieldProfile_id;
		private NullableTypes.NullableString changeBy;
		private NullableTypes.NullableString dataType;
		/// <summary>
		/// These empty-string initial values rely on the implicit string-to-NullableString
		/// conversion, and Init keeps them when the matching key is absent.
		/// </summary>
		private NullableTypes.NullableString defaultValue = "";
		private NullableTypes.NullableString description  = "";
		private NullableTypes.NullableInt32 fieldPosition;
		private NullableTypes.NullableString ecounselEntityCategory;
		private NullableTypes.NullableDateTime lastChange;
		private NullableTypes.NullableString required = "";
		private NullableTypes.NullableInt32 type_cat;
		private NullableTypes.NullableString type_cd = "";
		private NullableTypes.NullableString userEditMask = "";
		private NullableTypes.NullableString editMaskLabel = "";
		private NullableTypes.NullableString subTab;
		
		private Module module;
		
		private LookupCodeCategory lookupCodeCategory;

		
		
		
		private Tab tab;
	   /// <summary>
	   /// Creating the related objects here lets Module_ID, Tab_ID, LookupCategory and the name
	   /// properties be used before Init without a null reference.
	   /// </summary>
	   public UserFieldProfile()
	   {
			module = new Module();
			lookupCodeCategory = new LookupCodeCategory();
			tab = new Tab();

			// Starts the category name as an empty string, the same normalisation Init applies
			// after loading a lookup category.
			lookupCodeCategory.CategoryName = "";
					 
	   }
	
			 #region public properties
		
			public NullableTypes.NullableInt32 UserFieldProfile_id
			{
				get{ return userFieldProfile_id; }
				set{ userFieldProfile_id = value; }

			}

			public NullableTypes.NullableString ChangeBy
			{
				get{ return changeBy; }
				set{ changeBy = value; }
			}

			public NullableTypes.NullableString DataType
			{
				get{ return dataType;}
				set{ dataType = value;}
			}

			public NullableTypes.NullableString DefaultValue
			{
				get { return defaultValue; }
				set { defaultValue = value; }
			}

			public NullableTypes.NullableString Description
			{
				get{ return description; }
				set{ description = value; }
			}

			public NullableTypes.NullableInt32 FieldPosition
			{
				get{ return fieldPosition; }
				set{ fieldPosition = value; }
			}

			public NullableTypes.NullableString EcounselEntityCategory
			{
				get{ return ecounselEntityCategory;}
				set{ ecounselEntityCategory = value;}
			}

			/// <summary>
			/// Read-only text form of FieldPosition: "" when it is null, otherwise the
			/// NullableInt32's own ToString text.
			/// </summary>
			public NullableTypes.NullableString Position
			{
				get
				{ return fieldPosition.IsNull ? "" : fieldPosition.ToString(); }

			}

			public NullableTypes.NullableDateTime LastChange
			{
				get{ return lastChange; }
				set{ lastChange = value; }
			}
		
			/// <summary>
			/// Reads and writes the ID on whichever lookupCodeCategory object is current, so a
			/// value set here is lost when RelatedLookupCodeCategory is replaced or Init builds a
			/// new category. Module_ID and Tab_ID below work the same way on module and tab.
			/// </summary>
			public NullableTypes.NullableInt32 LookupCategory
			{
				get{ return lookupCodeCategory.LookupCodeCategory_ID; }
				set{ lookupCodeCategory.LookupCodeCategory_ID = value;}
			}

			public NullableTypes.NullableInt32 Module_ID
			{
				get{ return module.Module_id; }
				set{ module.Module_id = value; }
			}

			public NullableTypes.NullableString Required
			{
				get{ return required; }
				set{ required = value; }
			}

			public NullableTypes.NullableInt32 Tab_ID
			{
				get{ return tab.Tab_id; }
				set{ tab.Tab_id = value; }
			}

			public NullableTypes.NullableInt32 Type_Cat
			{
				get{ return type_cat; }
				set{ type_cat = value; }
			}

			public NullableTypes.NullableString Type_Cd
			{
				get{ return type_cd; }
				set{ type_cd = value;}
			}

			public NullableTypes.NullableString UserEditMask
			{
				get{ return userEditMask; }
				set{ userEditMask = value; }
			}

			public NullableTypes.NullableString EditMaskLabel
			{
				get{ return editMaskLabel; }
				set{ editMaskLabel = value; }
			}

			public NullableTypes.NullableString SubTab
			{
				get{ return subTab; }
				set{ subTab = value; }
			}

			// a place holders and delegates to the instance variables
			public NullableTypes.NullableString ModuleName
			{
				get{ return module.Name; }
				set{ module.Name = value; }
			}

			/// <summary>
			/// Setting RelatedModule swaps the object that Module_ID and ModuleName delegate to;
			/// assigning null would make those properties throw NullReferenceException.
			/// </summary>
			public Module RelatedModule
			{
				get{ return module;} 
				set{module = value;}
			}

			public NullableTypes.NullableString LookupCodeCategoryName
			{
				get{ return lookupCodeCategory.CategoryName; }
				set{ lookupCodeCategory.CategoryName = value;}
			}

			public NullableTypes.NullableString TabName
			{
				get {return tab.Caption;}
				set { tab.Caption = value;}
			}

			public NullableTypes.NullableString TabNameAndID
			{
				// For example, caption "Main", description "General" and ID 7 give "Main (General)
				// -7".
				get { return tab.Caption.ToString() + " (" + tab.Description + ") " + "-" + tab.Tab_id.ToString() ; }
			}

			public Tab RelatedTab
			{
				get { return tab;}
				set { tab = value; }
			}
			
			public LookupCodeCategory RelatedLookupCodeCategory
			{
				get { return lookupCodeCategory; }
				set { lookupCodeCategory = value; }
			}
	   #endregion

		public override void Init(IDictionary values)
		{
			// As in UserField, the base sees the dictionary before the null/empty check, and an
			// empty dictionary leaves every property as it was.
			base.Init (values);
			
			if( values == null || values.Count == 0 ) 
			   return ;
			//columns can contain nulls so be careful to test if contains

			UserFieldProfile_id = values.Contains("USERFIELDPROFILE_ID") ? new NullableTypes.NullableInt32( Convert.ToInt32( (string) values["USERFIELDPROFILE_ID"] ) ) : new NullableTypes.NullableInt32( -1 );
			
			// CHANGEBY, DATATYPE and SUBTAB are read without a Contains check, so a missing key
			// stores a null string rather than keeping the previous value.
			ChangeBy = new NullableTypes.NullableString((string) values["CHANGEBY"]);

			DataType = new NullableTypes.NullableString((string) values["DATATYPE"]);
		

			// Guarded strings keep their current value, "" after construction, when the key is
			// missing.
			if(values.Contains("DEFAULTVALUE")) 
			{
				DefaultValue = new NullableTypes.NullableString((string) values["DEFAULTVALUE"]);
			}

			if(values.Contains("DESCRIPTION")) 
			{
				Description = new NullableTypes.NullableString((string) values["DESCRIPTION"]);
			}

			if(values.Contains("FIELDPOSITION")) 
			{
				// Because the outer if already checked the key, a missing FIELDPOSITION leaves
				// fieldPosition unchanged rather than setting -1.
				FieldPosition = values.Contains("FIELDPOSITION" ) ? new NullableTypes.NullableInt32( Convert.ToInt32( (string) values["FIELDPOSITION"] ) ) : new NullableTypes.NullableInt32( -1 );
			}

			if(values.Contains("ECOUNSELENTITYCATEGORY"))
			{
				EcounselEntityCategory = new NullableTypes.NullableString((string) values["ECOUNSELENTITYCATEGORY"]);
			}

			if(values.Contains("LASTCHANGE")) 
			{
				// Convert.ToDateTime parses with the current culture's date format, and
				// unparseable text throws FormatException.
				LastChange = new NullableTypes.NullableDateTime(Convert.ToDateTime((string) values["LASTCHANGE"]));
			}

			if(values.Contains("REQUIRED"))
			{
				Required = new NullableTypes.NullableString((string) values["REQUIRED"]);
			}

			// TYPE_CAT becomes -1 when missing, unlike the guarded strings, which keep their prior
			// value.
			Type_Cat = values.Contains("TYPE_CAT") ? new NullableTypes.NullableInt32( Convert.ToInt32( (string) values["TYPE_CAT"] ) ) : new NullableTypes.NullableInt32( -1 );
			

			if(values.Contains("TYPE_CD"))
			{
				Type_Cd = new NullableTypes.NullableString((string) values["TYPE_CD"]);
			}

			if(values.Contains("USEREDITMASK"))
			{
				UserEditMask = new NullableTypes.NullableString((string) values["USEREDITMASK"]);
			}
			if(values.Contains("EDITMASKLABEL"))
			{
				EditMaskLabel = new NullableTypes.NullableString((string) values["EDITMASKLABEL"]);
			}

			SubTab = new NullableTypes.NullableString((string) values["SUBTAB"]);
			// Nested objects arrive as XmlNode values, not strings. XmlTraverser is bound to the
			// node's owning document, and Get turns the node into its own column dictionary for
			// Module.Init.
			if(values.Contains("MODULE"))
			{      
				System.Xml.XmlNode node = (System.Xml.XmlNode) values["MODULE"];
				XmlTraverser xTrav = new XmlTraverser();				
				xTrav.XDocument = node.OwnerDocument;
				IDictionary  moduleValues = xTrav.Get(node);

				// A new Module replaces the one from the constructor, so any Module_ID or
				// ModuleName set before Init is discarded.
				this.module = new Module();
				this.module.Init(moduleValues);

			}

	      
			if(values.Contains("LOOKUPCATEGORYOBJ"))
			{
				System.Xml.XmlNode node = (System.Xml.XmlNode) values["LOOKUPCATEGORYOBJ"];
				XmlTraverser xTrav = new XmlTraverser();				
				xTrav.XDocument = node.OwnerDocument;
				IDictionary  lookupValues = xTrav.Get(node);

				this.lookupCodeCategory = new LookupCodeCategory();

				this.lookupCodeCategory.Init(lookupValues);

               // Normalises a null or empty category name to "", so LookupCodeCategoryName behaves
               // as it does right after construction.
               if( this.lookupCodeCategory.CategoryName.IsNull || this.lookupCodeCategory.CategoryName.IsEmpty )
                   this.lookupCodeCategory.CategoryName = "";                   

			}

			if(values.Contains("TAB"))
			{
				System.Xml.XmlNode node = (System.Xml.XmlNode) values["TAB"];
				XmlTraverser xTrav = new XmlTraverser();
				xTrav.XDocument = node.OwnerDocument;
				IDictionary  tabValues = xTrav.Get(node);

				// Same pattern for the tab: a new Tab replaces the earlier one, dropping any
				// Tab_ID or TabName set before Init.
				this.tab = new Tab();
				this.tab.Init(tabValues);
			}

		}//init
	}
}
