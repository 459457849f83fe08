/*
 * Holds one user-defined field row as nullable values and fills part of them from a column-name
 * dictionary. Init first hands the dictionary to the base DataItem, then, when it has entries,
 * converts the upper-case keys it knows into the typed properties. The remaining properties are
 * only set through their setters. Integer columns are read as strings and parsed with
 * Convert.ToInt32, so each stored value must be a string holding a whole number.
 */
namespace Caldalix.Suite.Data
{
	using System;
	using System.Data.SqlTypes;

	using System.Collections;
	using Caldalix;

	/// <summary>
	/// Each property passes straight through to its private field, with no validation or
	/// conversion, so any value set from outside is stored as given.
	/// </summary>
	public class UserField : DataItem
	{

		private NullableTypes.NullableInt32 module_id;
		public NullableTypes.NullableInt32 Module_ID{ get { return module_id; } set { module_id = value; } }

		private NullableTypes.NullableInt32 row_id;
		public NullableTypes.NullableInt32 Row_ID{ get { return row_id; } set { row_id = value; } }

		private NullableTypes.NullableString tableName;
		public NullableTypes.NullableString TableName{ get { return tableName; } set { tableName = value; } }

		private NullableTypes.NullableInt32 userFieldProfile_id;
		/// <summary>
		/// UserFieldProfile_ID is private, so outside code can neither read nor set it; only Init
		/// assigns it.
		/// </summary>
		private NullableTypes.NullableInt32 UserFieldProfile_ID{ get { return userFieldProfile_id; } set { userFieldProfile_id = value; } }

		private NullableTypes.NullableInt32 byteField;
		public NullableTypes.NullableInt32 ByteField{ get { return byteField; } set { byteField = value; } }

		private NullableTypes.NullableString changeBy;
		public NullableTypes.NullableString ChangeBy{ get { return changeBy; } set { changeBy = value; } }

		private NullableTypes.NullableInt32 comments_id;
		public NullableTypes.NullableInt32 Comments_ID{ get { return comments_id; } set { comments_id = value; } }

		private NullableTypes.NullableString constraintValue;
		public NullableTypes.NullableString ConstraintValue{ get { return constraintValue; } set { constraintValue = value; } }

		private NullableTypes.NullableString dataType;
		public NullableTypes.NullableString DataType{ get { return dataType; } set { dataType = value; } }

		private NullableTypes.NullableDateTime dateField;
		public NullableTypes.NullableDateTime DateField{ get { return dateField; } set { dateField = value; } }

		private NullableTypes.NullableString description;
		public NullableTypes.NullableString Description{ get { return description; } set { description = value; } }

		private NullableTypes.NullableInt32 fieldPosition;
		public NullableTypes.NullableInt32 FieldPosition{ get { return fieldPosition; } set { fieldPosition = value; } }

		private NullableTypes.NullableDateTime lastChange;
		public NullableTypes.NullableDateTime LastChange{ get { return lastChange; } set { lastChange = value; } }

		private NullableTypes.NullableString logicalField;
		public NullableTypes.NullableString LogicalField{ get { return logicalField; } set { logicalField = value; } }

		private NullableTypes.NullableInt32 lookupCategory;
		public NullableTypes.NullableInt32 LookupCategory{ get { return lookupCategory; } set { lookupCategory = value; } }

		private NullableTypes.NullableDouble numberField;
		public NullableTypes.NullableDouble NumberField{ get { return numberField; } set { numberField = value; } }

		private NullableTypes.NullableString parent;
		public NullableTypes.NullableString Parent{ get { return parent; } set { parent = value; } }

		private NullableTypes.NullableString required;
		public NullableTypes.NullableString Required{ get { return required; } set { required = value; } }

		private NullableTypes.NullableString stringField;
		public NullableTypes.NullableString StringField{ get { return stringField; } set { stringField = value; } }

		private NullableTypes.NullableInt32 tab_id;
		public NullableTypes.NullableInt32 Tab_ID{ get { return tab_id; } set { tab_id = value; } }

		private NullableTypes.NullableInt32 type_cat;
		public NullableTypes.NullableInt32 Type_Cat{ get { return type_cat; } set { type_cat = value; } }

		private NullableTypes.NullableString type_cd;
		public NullableTypes.NullableString Type_Cd{ get { return type_cd; } set { type_cd = value; } }

		private NullableTypes.NullableString userEditMask;
		public NullableTypes.NullableString UserEditMask{ get { return userEditMask; } set { userEditMask = value; } }

		private NullableTypes.NullableString userFieldValue;
		public NullableTypes.NullableString UserFieldValue{ get { return userFieldValue; } set { userFieldValue = value; } }

		private NullableTypes.NullableString comments;
		public NullableTypes.NullableString Comments{ get { return comments; } set { comments = value; } }

		private NullableTypes.NullableInt32 sequence;
		public NullableTypes.NullableInt32 Sequence{ get { return sequence; } set { sequence = value; } }

		private NullableTypes.NullableInt32 parentSequence;
		public NullableTypes.NullableInt32 ParentSequence{ get { return parentSequence; } set { parentSequence = value; } }

		private NullableTypes.NullableInt32 userField_id;
		public NullableTypes.NullableInt32 UserField_ID{ get { return userField_id; } set { userField_id = value; } }

		private NullableTypes.NullableString subTab;
		public NullableTypes.NullableString SubTab{ get { return subTab; } set { subTab = value; } }

		private NullableTypes.NullableString urlField;
		public NullableTypes.NullableString UrlField{ get { return urlField; } set { urlField = value; } }

		public UserField()
		{
        }


		#region IObjectBuilder Members

		public override void Init( IDictionary values )
		{
			// The base call runs before the emptiness check, so the base DataItem sees the
			// dictionary even when it is null or empty, and this method then returns without
			// touching any property.
			base.Init( values );

			// On null or empty input every property keeps whatever value it already had.
			if( values == null || values.Count == 0 ) 
				return ;


			//columns can contain nulls so be careful to test if contains

			Module_ID = values.Contains("MODULE_ID") ? new NullableTypes.NullableInt32(Convert.ToInt32((string) values["MODULE_ID"])) : new NullableTypes.NullableInt32(-1);

			// Guarded integers use -1 to mark an absent key. A key that is present with a null
			// value instead parses as 0, because Convert.ToInt32 of a null string gives 0, and
			// text such as "abc" throws FormatException. For example, "42" gives 42 and a missing
			// ROW_ID key gives -1.
			Row_ID = values.Contains("ROW_ID") ? new NullableTypes.NullableInt32(Convert.ToInt32((string) values["ROW_ID"])) : new NullableTypes.NullableInt32(-1);

			// String columns are not checked with Contains: for a Hashtable a missing key reads as
			// null, and that null is what goes into the NullableString. A non-string value throws
			// InvalidCastException at the cast.
			TableName = new NullableTypes.NullableString((string) values["TABLENAME"]);

			UserFieldProfile_ID = values.Contains("USERFIELDPROFILE_ID") ? new NullableTypes.NullableInt32( Convert.ToInt32( (string) values["USERFIELDPROFILE_ID"] ) ) : new NullableTypes.NullableInt32( -1 );

			ByteField = values.Contains("BYTEFIELD") ? new NullableTypes.NullableInt32( Convert.ToInt32( (string) values["BYTEFIELD"] ) ) : new NullableTypes.NullableInt32( -1 );
		
			ChangeBy = new NullableTypes.NullableString((string) values["CHANGEBY"]);

			Comments_ID = values.Contains("COMMENTS_ID") ? new NullableTypes.NullableInt32( Convert.ToInt32( (string) values["COMMENTS_ID"] ) ) : new NullableTypes.NullableInt32( -1 );

			ConstraintValue = new NullableTypes.NullableString((string) values["CONSTRAINTVALUE"]);

			// This is the last column Init reads, nine in all, so properties such as DateField,
			// StringField, Sequence or UserField_ID are never filled from the dictionary.
			DataType = new NullableTypes.NullableString((string) values["DATATYPE"]);

		}//Init()
		#endregion




	}//EndClass
}//End Namespace
