/*
 * Describes one column of a tab: its name, display name, type and two "T"/"F" flags read from a
 * values dictionary, with the flags exposed as booleans.
 */
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for TabColumn.
	/// </summary>
	public class TabColumn : DataItem
	{
		NullableString columnName;
		NullableString displayName;
		NullableString columnType;
		NullableString adhocColumn;
		NullableString corpWideAdhocColumn;

		public TabColumn()
		{
		}

		#region Properties
		public NullableString ColumnName
		{
			get{return columnName;}
			set{columnName = value;}
		}
		public NullableString DisplayName
		{
			get{return displayName;}
			set{displayName = value;}
		}
		public NullableString ColumnType
		{
			get{return columnType;}
			set{columnType = value;}
		}
		/// <summary>
		/// True only when the stored flag is exactly "T"; null, "F" or any other text yield false,
		/// never a null result.
		/// </summary>
		public NullableBoolean IsAdhocColumn
		{
			get
			{
				return (NullableBoolean)(!adhocColumn.IsNull && adhocColumn.Value == "T");
			}
		}
		public NullableBoolean IsCorpWideAdhocColumn
		{
			get
			{
				return (NullableBoolean)(!corpWideAdhocColumn.IsNull && corpWideAdhocColumn.Value == "T");
			}
		}
		#endregion

		#region Overrides
		protected override void InternalInit()
		{
			base.InternalInit();
			// Each key is read and cast to string with no presence check.
			columnName = (string)values["COLUMNNAME"];
			displayName = (string)values["DISPLAYNAME"];
			columnType = (string)values["COLUMNTYPE"];
			adhocColumn = (string)values["ADHOCCOLUMN"];
			corpWideAdhocColumn = (string)values["CORPWIDEADHOCCOLUMN"];
		}
		#endregion
	}
}
