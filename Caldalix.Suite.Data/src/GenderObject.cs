/*
 * Turns a gender abbreviation into display text and builds a fixed three-item option list.
 */
using System;
using System.Collections;
using NullableTypes;
using Caldalix;
using System.Windows.Forms;

namespace Caldalix.Suite.Data
{
	public class GenderObject
	{
		
		
		/// <summary>
		/// These statics are public and not readonly. Reassigning one changes the text given to
		/// objects built afterward, while existing objects keep the description they were
		/// constructed with.
		/// </summary>
		public static string Gen_NotSpecified = "Not Specified";
		public static string Gen_Male = "Male";
		public static string Gen_Female = "Female";

		private NullableString genderAbbreviation;
		private NullableString genderDescription;

		public GenderObject()
		{
				
		}

		public GenderObject(string abbr)
		{
			this.genderAbbreviation = new NullableString(abbr);
			this.genderDescription = this.GetDescription(this.GenderAbbreviation);
		}

		public NullableString GenderAbbreviation
		{
			get{ return this.genderAbbreviation;}
			set{ this.genderAbbreviation = value;}

		}

		public NullableString GenderDescription
		{
			get{ return this.genderDescription;}
			set{ this.genderDescription = value;}

		}
		
		public NullableString GetDescription(NullableString abbr)
		{
			// Matching ignores case, so "m" and "M" both give "Male". Null, an empty string or any
			// other letter gives "Not Specified".
			if(abbr.IsNull)
				return Gen_NotSpecified;
			else if(abbr.Value.ToUpper() == "M")
				return Gen_Male;
			else if(abbr.Value.ToUpper() == "F")
				return Gen_Female;
			else 
				return Gen_NotSpecified;

		}

		public static IList GetGenderOptions()
		{
			// The entries are "", "M" and "F" in that order, and each gets its description in the
			// constructor.
			IList lst = new BindingList(); 
			lst.Add(new GenderObject(""));
			lst.Add(new GenderObject("M"));
			lst.Add(new GenderObject("F"));

			return lst;
		}
	}
}
