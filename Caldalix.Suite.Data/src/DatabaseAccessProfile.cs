/*
 * Holds one database access profile row. InternalInit runs the base initialization, then copies
 * the id, security attribute id, name and description from the values dictionary. The three access
 * lists and the summary are filled only through their setters.
 */
using System;
using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Holds a database access profile.
	/// </summary>
	public class DatabaseAccessProfile : DataItem
	{
		private NullableInt32 databaseAccessProfile_id;
		private NullableString name;
		private NullableString description;
		/// <summary>
		/// The table, column and row access lists stay null until a caller assigns them.
		/// </summary>
		private IExtBindingList tableAccess;
		private IExtBindingList columnAccess;
		private IExtBindingList rowAccess;
		private NullableInt32 securityAttribute_id;
		/// <summary>
		/// A plain string, so unlike the other fields it has no NullableTypes wrapper.
		/// </summary>
		private string summary;

		public DatabaseAccessProfile() {}


		public NullableInt32 DatabaseAccessProfile_id
		{
			get{ return databaseAccessProfile_id; }
			set{ databaseAccessProfile_id = value; }
		}

		public NullableString Description
		{
			get{ return description; }
			set{ description = value; }
		}

		public NullableString Name
		{
			get{ return name; }
			set{ name = value; }
		}

		public NullableInt32 SecurityAttribute_id
		{
			get{ return securityAttribute_id; }
			set{ securityAttribute_id = value; }
		}

		public IExtBindingList TableAccess
		{
			get{ return tableAccess; }
			set{ tableAccess = value; }
		}

		public IExtBindingList ColumnAccess
		{
			get{ return columnAccess; }
			set{ columnAccess = value; }
		}

		public IExtBindingList RowAccess
		{
			get{ return rowAccess; }
			set{ rowAccess = value; }
		}

		/// <summary>
		/// Returns a summary of the access profile.
		/// </summary>
		public string Summary
		{
			get{ return summary; }
			set{ summary = value; }
		}

		/// <summary>
		/// Initializes this profile's data with a dictionary.
		/// </summary>
		protected override void InternalInit()
		{
			base.InternalInit ();
			if(values == null)
				return;
			// Values are cast to string before conversion, so a non-string entry throws
			// InvalidCastException and non-numeric text throws FormatException; absent keys leave
			// fields unchanged.
			if(values.Contains("DATABASEACCESSPROFILE_ID"))
				databaseAccessProfile_id = Convert.ToInt32((string)values["DATABASEACCESSPROFILE_ID"]);
			if(values.Contains("SECURITYATTRIBUTE_ID"))
				securityAttribute_id = Convert.ToInt32((string)values["SECURITYATTRIBUTE_ID"]);
			if(values.Contains("NAME"))
				name = (string)values["NAME"];
			if(values.Contains("DESCRIPTION"))
				description = (string)values["DESCRIPTION"];
		}
	}
}
