using System;
using System.Collections;
using System.Xml;
using Caldalix;
using NullableTypes;
using System.Collections.Generic;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// This object defines Field level customization of columns(fields) on a tab(form).
	/// </summary>
	public class RuleProfileColumn : DataItem
	{
		private NullableInt32 ruleProfileColumn_id;
		private NullableInt32 tab_id;
		private NullableString columnName;
		private NullableInt32 ruleProfile_id;

		private Tab tab;
		private RuleProfile ruleProfile;

		private NullableString hidden;
		private NullableString readOnly;
		private NullableString caption;
		private NullableString hint;

		private NullableString defaultCaption;
		private NullableString originalDefaultCaption;
		private NullableInt32 lookupCategory;
		private NullableString required;
		private NullableString constraintValue;
		private NullableString constraintError;

		private NullableString hasDefaultValue;
		private NullableString defaultValue;
		private NullableString columnType;

		public RuleProfileColumn()
		{
		}
		/// <summary>
		/// Unique ID.
		/// </summary>
		public NullableInt32 RuleProfileColumn_id
		{
			set { ruleProfileColumn_id = value; }
			get { return ruleProfileColumn_id; }
		}

		/// <summary>
		/// The Tab (form) ID.
		/// </summary>
		public NullableInt32 Tab_id
		{
			set { tab_id = value;}
			get { return tab_id;}
		}

		/// <summary>
		/// The name of the column (field)
		/// </summary>
		public NullableString ColumnName
		{
			set { columnName = value; }
			get { return columnName; }
		}

		/// <summary>
		/// The Category ID for Lookups.  This should be an ID from the LOOKUPCATEGORY
		/// Table.  This value that determines what lookup is displayed on the form
		/// for a column.
		/// </summary>
		public NullableInt32 LookupCategory
		{
			set { lookupCategory = value;}
			get { return lookupCategory;}
		}

		/// <summary>
		/// Contains a Y or a T if the Requried property should be
		/// set for a particular control.
		/// </summary>
		public NullableString Required
		{
			set { required = value;}
			get { return required;}
		}

		/// <summary>
		/// Used by an export tool.
		/// </summary>
		public NullableString ConstraintValue
		{
			set { constraintValue = value;}
			get { return constraintValue;}
		}

		/// <summary>
		/// USed by an export tool.
		/// </summary>
		public NullableString ConstraintError
		{
			set { constraintError = value;}
			get { return constraintError;}
		}

		/// <summary>
		/// Used by the RuleEngine when requesting a new record.
		/// </summary>
		public NullableString HasDefaultValue
		{
			set { hasDefaultValue = value;}
			get { return hasDefaultValue;}
		}

		/// <summary>
		/// Used by the Rule Engine when requesting a new record.
		/// </summary>
		public NullableString DefaultValue
		{
			set { defaultValue = value;}
			get { return defaultValue;}
		}
		/// <summary>
		/// The default Label for the column.  It is the old or 
		/// original value for the label.  
		/// </summary>
		public NullableString DefaultCaption
		{
			get { return defaultCaption; }
		}
		/// <summary>
		/// The default caption for the column as originally loaded.
		/// </summary>
		public NullableString OriginalDefaultCaption
		{
			get { return originalDefaultCaption; }
		}
		/// <summary>
		/// The unique ID for a profile.  Only one Profile is active
		/// at a time.  It is possible to enforce multiple profiles
		/// depending on other criteria.
		/// </summary>
		public NullableInt32 RuleProfile_id
		{
			set { ruleProfile_id = value;}
			get { return ruleProfile_id;}
		}

		/// <summary>
		/// A Tab (Form) object associated with this profile.
		/// </summary>
		public Tab Tab
		{
			get { return tab; }
		}

		/// <summary>
		/// The Rule profile Object
		/// </summary>
		public RuleProfile RuleProfile
		{
			get { return ruleProfile; }
		}
		/// <summary>
		/// The Rule Profle Desription.
		/// </summary>
		public NullableString Description
		{
			get 
			{
                if (ruleProfile != null)
                    return ruleProfile.Description;
                else
                    return "";
			}
		}

		/// <summary>
		/// The label for a column (field).  This value may be overriden from a tab
		/// (form) setting.
		/// </summary>
		public NullableString Caption
		{
			set { caption = value; }
			get { return caption; }
		}

		/// <summary>
		/// Indicates if the column (field) should be enabled or diplaysed as
		/// readonly.
		/// </summary>
		public NullableString ReadOnly
		{
			set { readOnly = value; }
			get { return readOnly; }
		}

		/// <summary>
		/// Whether or not the control should be visible.  This value overrides
		/// a tab (form) hidden value.
		/// </summary>
		public NullableString Hidden
		{
			set { hidden = value; }
			get { return hidden; }
		}

		/// <summary>
		/// A help in for the control.  This appears on a ToolTip.
		/// </summary>
		public NullableString Hint
		{
			set { hint = value; }
			get { return hint; }
		}
		/// <summary>
		/// The value of the database column type (char, number etc);
		/// </summary>
		public NullableString ColumnType
		{
			get { return columnType; }
		}
		/// <summary>
		/// Displayed Caption
		/// </summary>
		public NullableString DisplayCaption
		{
			get
			{
				// An empty display caption is shown when there is no default caption, even if a
				// column type is known.
				if(defaultCaption.IsNull )
					return "";
				// Example: a caption "Name" with type "CHAR" shows as "Name (CHAR)". A null type
				// shows as "Name (Unknown type)".
				return defaultCaption.Value + " (" + (columnType.IsNull?"Unknown type":columnType.Value) + ")"; 
			}
			set
			{
				// The setter writes the plain default caption, dropping a type suffix the value
				// already ends with, so reading back gives the decorated text once.
				// OriginalDefaultCaption keeps the loaded value.
				string suffix = " (" + (columnType.IsNull?"Unknown type":columnType.Value) + ")";
				if (!value.IsNull && value.Value.EndsWith(suffix, StringComparison.Ordinal))
					defaultCaption = value.Value.Substring(0, value.Value.Length - suffix.Length);
				else
					defaultCaption = value; 
			}
		}
		/// <summary>
		///  Initialize this object after data retrieval.
		/// </summary>
		protected override void InternalInit()
		{
			// Base initialization runs first. Unlike RuleProfile, this method has no null check on
			// values, so it requires values to be set.
			base.InternalInit();
			if (values.Contains("RULEPROFILECOLUMN_ID"))
			{
				// These values are cast to string before conversion, so a record holding a boxed
				// number here throws InvalidCastException.
				ruleProfileColumn_id = System.Convert.ToInt32((string)values["RULEPROFILECOLUMN_ID"]);
			}

			if (values.Contains("RULEPROFILE_ID"))
			{
				ruleProfile_id = System.Convert.ToInt32((string)values["RULEPROFILE_ID"]);
			}


			// TAB_ID is read without a Contains check. With a missing key, the indexer on a
			// Hashtable-style dictionary gives null, and Convert.ToInt32 of a null string gives 0.
			tab_id = System.Convert.ToInt32((string) values["TAB_ID"]);
			columnName = (string) values["COLUMNNAME"];
			// The same record value fills both captions, so the original survives later edits made
			// through DisplayCaption.
			defaultCaption = (string) values["DEFAULTCAPTION"];
			originalDefaultCaption = (string) values["DEFAULTCAPTION"];
			caption = (string) values["CAPTION"];
			hidden = (string) values["HIDDEN"];
			readOnly = (string)values["READONLY"];
			hint = (string) values["HINT"];
			// When LOOKUPCATEGORY is absent, the lookup category stays null rather than becoming
			// 0.
			if ( values.Contains("LOOKUPCATEGORY"))
			{
				lookupCategory = System.Convert.ToInt32((string) values["LOOKUPCATEGORY"]);
			}
			required = (string) values["REQUIRED"];
			
			constraintValue = (string) values["CONSTRAINTVALUE"];
			constraintError = (string) values["CONSTRAINTERROR"];

			hasDefaultValue = (string) values["HASDEFAULTVALUE"];
			defaultValue = (string) values["DEFAULTVALUE"];
			columnType = (string) values["COLUMNTYPE"];
			// Nested TAB and RULEPROFILE nodes are each expanded into their own full objects; a
			// missing node leaves that reference null.
			if (values.Contains("TAB"))
			{
				XmlNode node =(XmlNode)values["TAB"];
				XmlTraverser xmlTraverser = new XmlTraverser();
				xmlTraverser.XDocument = node.OwnerDocument;
				IDictionary tabValues = xmlTraverser.Get(node);
				tab = new Tab();
				tab.Init(tabValues);
			}
			if (values.Contains("RULEPROFILE"))
			{
				XmlNode node =(XmlNode)values["RULEPROFILE"];
				XmlTraverser xmlTraverser = new XmlTraverser();
				xmlTraverser.XDocument = node.OwnerDocument;
				IDictionary ruleProfileValues = xmlTraverser.Get(node);
				ruleProfile = new RuleProfile();
				ruleProfile.Init(ruleProfileValues);
			}
		}
	}
}
