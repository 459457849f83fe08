/*
 * Holds a table name and an access type from a dictionary, upper-casing both on the way in;
 * callers can later read or replace them through the properties.
 */
using System;
using System.Collections;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for DatabaseTableAccessException.
	/// </summary>
	public class DatabaseTableAccessException
	{
		private string table;
		private string accessType;

		/// <summary>
		/// A null dictionary or a missing key leaves that field null; a value that isn't a string
		/// makes the cast throw.
		/// </summary>
		public DatabaseTableAccessException(IDictionary ht)
		{
			if (ht != null)
			{
				if (ht.Contains("TABLENAME"))
					table = ((string) ht["TABLENAME"]).ToUpper();
				if (ht.Contains("ACCESSTYPE"))
					accessType = ((string) ht["ACCESSTYPE"]).ToUpper();
			}
		}
		
		public string Table
		{
			get{ return table;}
			set{ table = value;}
		}
		
		public string AccessType
		{
			get{ return accessType;}
			set{ accessType = value;}
		}
	}
}
