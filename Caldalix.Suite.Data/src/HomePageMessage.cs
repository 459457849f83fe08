/*
 * Data item for a home-page message tied to a program and a from/to date pair. Init passes the
 * dictionary to the base class first, then fills the IDs, dates and text from upper-case keys.
 */
using System;
using System.Collections;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using System.Collections.Generic; 
using NullableTypes;
 

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for HomePageMessage.
	/// </summary> 
	public class HomePageMessage: DataItem
	{
		private NullableInt32 homePageMessage_id;
        /// <summary>
        /// Starts as an empty string rather than null, so Message has a value even when no MESSAGE
        /// key arrives.
        /// </summary>
        private NullableString message = new NullableString("");
        private NullableDateTime fromDate;
		private NullableDateTime toDate;
		private NullableInt32 program_id;

		#region DataSource Properties
		public NullableInt32 HomePageMessage_id{get{return homePageMessage_id;} set{homePageMessage_id = value;}}
		public NullableDateTime FromDate{get{return fromDate;} set{fromDate = value;}}
		public NullableDateTime ToDate{get{return toDate;} set{toDate = value;}}
		public NullableString Message{get{return message;} set {message = value;}}
        public NullableInt32 Program_id { get { return program_id; } set { program_id = value; } }
		#endregion

		#region Initialization Methods
		override public void Init(IDictionary values)
		{
			base.Init(values);

			// A null or empty dictionary returns here, after the base call, leaving every field at
			// its starting value.
			if (values == null || values.Count == 0)
				return;

            // A missing ID key is stored as -1, not null; for example, a dictionary holding only
            // MESSAGE gives HomePageMessage_id -1 and Program_id -1.
            homePageMessage_id = values.Contains("HOMEPAGEMESSAGE_ID") ? new NullableInt32(Convert.ToInt32((string)values["HOMEPAGEMESSAGE_ID"])) : new NullableInt32(-1);
            program_id = values.Contains("PROGRAM_ID") ? new NullableInt32(Convert.ToInt32((string)values["PROGRAM_ID"])) : new NullableInt32(-1);

			// Dates are parsed from text; an absent key leaves that date at its default.
			if (values.Contains("FROMDATE"))
				fromDate = new NullableDateTime(Convert.ToDateTime((string)values["FROMDATE"]));

			if (values.Contains("TODATE"))
				toDate = new NullableDateTime(Convert.ToDateTime((string)values["TODATE"]));

			if (values.Contains("MESSAGE"))
				message = new NullableString((string)values["MESSAGE"]);
		}
		#endregion
   
		#region Constructors
		public HomePageMessage()
		{
		}
		#endregion
	}
}
