/*
 * Holds the suite's base date and time display choices, loads them from the system setting store,
 * turns them into .NET format strings and saves them back. Get reads the stored values, lets
 * ParseIncomingString replace the individual choices with ones read from the stored combined
 * date-time format, fills remaining nulls with defaults, and builds an example string. The
 * get*Format methods look up format tokens in converterHelper and cache their results in the
 * BaseShort* properties. Put saves only non-null values, rewrites a trailing "tt" to "a" first,
 * clears isDefaulted and then calls AppHelper.SetAppDateTimeFormat.
 */
using System;
using System.Collections;
using NullableTypes;
using Caldalix.Suite;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.SystemSettings
{
	internal class SuiteDateAndTimeSettings
	{
		public const string PERIOD = ".";
		public const string FORWARDSLASH = "/";
		public const string DASH = "-";

		/// <summary>
		/// These display strings are the stored setting values. Prefixed with a field letter, they
		/// also form converterHelper keys, so any change in their text must be made in both places.
		/// </summary>
		public const string ONEDIGIT = "One digit";
		public const string TWODIGITS = "Two digits";
		public const string FOURDIGITS = "Four digits";

		/// <summary>
		/// getDateFormat matches OrderOfDateFields against these strings, and ParseIncomingString
		/// produces them.
		/// </summary>
		public const string MONTHDAYYEAR = "month day year";
		public const string MONTHYEARDAY = "month year day";
		public const string YEARMONTHDAY = "year month day";
		public const string YEARDAYMONTH = "year day month";
		public const string DAYMONTHYEAR = "day month year";
		public const string DAYYEARMONTH = "day year month";

		public const string TWELVEHOUR = "12-hour clock (am/pm)";
		public const string TWENTYFOURHOUR = "24-hour clock";

		public const string SHOW = "Show";
		public const string HIDE = "Hide";

		/// <summary>
		/// Field prefixes that are joined to a size or show/hide value to build converterHelper
		/// keys; for example M + TWODIGITS gives "MTwo digits".
		/// </summary>
		public const string M = "M";
		public const string D = "d";
		public const string Y = "y";
		public const string H = "h";
		public const string S = "s";

		//===============//
		// Main Settings //
		//===============//
		private NullableString dateSeparator = null;
		private NullableString daySize = null;
		private NullableString monthSize = null;
		private NullableString yearSize = null;

		private NullableString orderOfDateFields = null;
		private NullableString hours = null;
		private NullableString hourSize = null;

		private NullableString seconds = null;
		private NullableString example = null;
		private NullableString baseTimeZone = null;
		private NullableString baseTimeZoneSub = null;

		/// <summary>
		/// Set by Get from the store, then overwritten by the get*Format methods with freshly
		/// composed formats.
		/// </summary>
		private NullableString baseShortDateFormat = null;
		private NullableString baseShortDateTimeFormat = null;
		private NullableString baseShortTimeFormat = null;

		/// <summary>
		/// Contains the CST (Chicago USA) string if no base time zone settings are found.
		/// </summary>
		private NullableString fullTimeZoneDisplayName = null;

		/// <summary>
		///	Added so property isDefaulted true when values weren't found in the system_setting table.
		/// </summary>
		public bool isDefaulted = false;

		/// <summary>
		/// Maps each separator to itself and each prefixed choice to its format token. Keys must
		/// match the concatenated constants exactly, because the get*Format methods use the indexer
		/// directly.
		/// </summary>
		private Hashtable converterHelper = new Hashtable();

		public SuiteDateAndTimeSettings()
		{
			converterHelper.Add(PERIOD, PERIOD);
			converterHelper.Add(FORWARDSLASH, FORWARDSLASH);
			converterHelper.Add(DASH, DASH);
			converterHelper.Add(D + ONEDIGIT, "d");
			converterHelper.Add(D + TWODIGITS, "dd");
			converterHelper.Add(M + ONEDIGIT, "M");
			converterHelper.Add(M + TWODIGITS, "MM");
			converterHelper.Add(Y + TWODIGITS, "yy");
			converterHelper.Add(Y + FOURDIGITS, "yyyy");
			converterHelper.Add(H + ONEDIGIT, "h");
			converterHelper.Add(H + TWODIGITS, "hh");
			// Hiding seconds maps to an empty token, and getTimeFormat drops the seconds segment
			// when it sees one.
			converterHelper.Add(S + SHOW, "ss");
			converterHelper.Add(S + HIDE, "");
		}

		/// <summary>
		/// Expects MonthSize, DaySize, YearSize and DateSeparator to hold values with
		/// converterHelper keys, which Get's defaulting provides. Example: sizes "Two digits", "One
		/// digit" and "Four digits" with "." and "day month year" give piece2.piece1.piece3, which
		/// is "d.MM.yyyy". An order that matches no branch falls back to "MM/dd/yyyy".
		/// </summary>
		public string getDateFormat()
		{
			string piece1 = converterHelper[M + MonthSize.ToString()].ToString();
			string piece2 = converterHelper[D + DaySize.ToString()].ToString();
			string piece3 = converterHelper[Y + YearSize.ToString()].ToString();
			string separator = converterHelper[DateSeparator.ToString()].ToString();
			string format = "";

			if(OrderOfDateFields.Equals(new NullableString(MONTHDAYYEAR)))
			{
				format = piece1 + separator + piece2 + separator + piece3;			
			}
			else if(OrderOfDateFields.Equals(new NullableString(MONTHYEARDAY)))
			{
				format = piece1 + separator + piece3 + separator + piece2;
			}
			else if(OrderOfDateFields.Equals(new NullableString(YEARMONTHDAY)))
			{
				format = piece3 + separator + piece1 + separator + piece2;	
			}
			else if(OrderOfDateFields.Equals(new NullableString(YEARDAYMONTH)))
			{
				format = piece3 + separator + piece2 + separator + piece1;	
			}
			else if(OrderOfDateFields.Equals(new NullableString(DAYMONTHYEAR)))
			{
				format = piece2 + separator + piece1 + separator + piece3;	
			}
			else if(OrderOfDateFields.Equals(new NullableString(DAYYEARMONTH)))
			{
				format = piece2 + separator + piece3 + separator + piece1;	
			}
			else
			{
				// default is mm/dd/yyyy
				format = "MM/dd/yyyy";
			}

			// Caches the composed format so that a later Put saves it.
			this.BaseShortDateFormat = new NullableString(format);
			return format;
		}

		/// <summary>
		/// The case of the hour token sets the clock: lowercase h gives 12-hour and uppercase H
		/// gives 24-hour. Example: two-digit 12-hour with hidden seconds gives "hh:mm tt".
		/// One-digit 24-hour with seconds shown gives "H:mm:ss".
		/// </summary>
		public string getTimeFormat()
		{
			string hours = converterHelper[H + HourSize.ToString()].ToString();
			string seconds = converterHelper[S + Seconds.ToString()].ToString();
			string format;

			// If Hours matches neither constant, the lowercase token from converterHelper is kept
			// and no designator is added.
			if(Hours.Equals(new NullableString(TWELVEHOUR)))			
			{
				hours = hours.ToLower();
			}
			else if(Hours.Equals(new NullableString(TWENTYFOURHOUR)))
			{
				hours = hours.ToUpper();
			}
			format = hours + ":mm";

			if(!seconds.Equals(""))
			{
				format = format + ":" + seconds;
			}
			// The " tt" AM/PM designator is added only for the 12-hour clock; Put later rewrites a
			// trailing "tt" to "a".
			if(Hours.Equals(new NullableString(TWELVEHOUR)))
			{
				format = format + " tt";
			}
			this.BaseShortTimeFormat = new NullableString(format);
			return format;
		}

		/// <summary>
		/// Calls both builders, so all three BaseShort* caches are refreshed. The defaults give
		/// "MM/dd/yyyy hh:mm tt".
		/// </summary>
		public string getDateAndTimeFormat()
		{
			string date = this.getDateFormat();
			string time = this.getTimeFormat();

			string replying = date + " " + time;
			this.BaseShortDateTimeFormat = new NullableString(replying);
			return replying;
		}

		public System.DateTime getExampleDate()
		{
			// Day 4, month 7 and hour 14 make the digit choices visible: one-digit versus
			// two-digit day and month, and "h" gives 2, "hh" gives 02, "H" gives 14.
			System.DateTime dt = new System.DateTime(DateTime.Now.Year, 7, 4, 14, 8, 5);
			return dt;
		}

		/// <summary>
		/// With the defaults this formats the sample as 07/04/&lt;current year&gt; 02:08 plus the
		/// culture's PM designator.
		/// </summary>
		public string getCurrentExample()
		{
			string format = this.getDateAndTimeFormat();
			string dateTime = this.getExampleDate().ToString(format);
			return dateTime;
		}

		/// <summary>
		/// Returns "" for a null or unknown key instead of the null that the Hashtable indexer
		/// yields.
		/// </summary>
		public string convert(string key)
		{
			string value = "";
			if(key != null && this.converterHelper.ContainsKey(key))
			{
				value = this.converterHelper[key].ToString();
			}
			return value;
		}
		public NullableString FullTimeZoneDisplayName { get { return this.fullTimeZoneDisplayName; } set { this.fullTimeZoneDisplayName = value; } }
		public NullableString Example { get { return this.example; } set { this.example = value; } }
		public NullableString Seconds { get { return this.seconds; } set { this.seconds = value; } }
		public NullableString HourSize { get { return this.hourSize; } set { this.hourSize = value; } }
		public NullableString Hours { get { return this.hours; } set { this.hours = value; } }
		public NullableString OrderOfDateFields { get { return this.orderOfDateFields; } set { this.orderOfDateFields = value; } }
		public NullableString YearSize { get { return this.yearSize; } set { this.yearSize = value; } }
		public NullableString MonthSize { get { return this.monthSize; } set { this.monthSize = value; } }
		public NullableString DateSeparator { get { return this.dateSeparator; } set { this.dateSeparator = value; } }
		public NullableString DaySize { get { return this.daySize; } set { this.daySize = value; } }
		public NullableString BaseTimeZone { get { return this.baseTimeZone; } set { this.baseTimeZone = value; } }
		public NullableString BaseTimeZoneSub { get { return this.baseTimeZoneSub; } set { this.baseTimeZoneSub = value; } }
		public NullableString BaseShortDateFormat { get { return this.baseShortDateFormat; } set { this.baseShortDateFormat = value; } }
		public NullableString BaseShortDateTimeFormat { get { return this.baseShortDateTimeFormat; } set { this.baseShortDateTimeFormat = value; } }
		public NullableString BaseShortTimeFormat { get { return this.baseShortTimeFormat; } set { this.baseShortTimeFormat = value; } }
		public bool IsDefaulted { get { return this.isDefaulted; } set { this.isDefaulted = value; } }

		/// <summary>
		/// Order matters: the raw reads come first, parsing then replaces the field choices,
		/// defaults fill any gaps, and the example is built last from the final fields.
		/// </summary>
		public void Get()
		{
			SystemSettingServer ss = new SystemSettingServer();

			this.BaseTimeZone = (NullableString)ss.Get("BASE TIMEZONE ID");
			this.FullTimeZoneDisplayName = (NullableString)ss.Get("BASE TIMEZONE ID FULL");
			this.BaseShortDateFormat = (NullableString)ss.Get("BASE SHORT DATE FORMAT");
			this.BaseShortDateTimeFormat = (NullableString)ss.Get("BASE SHORT DATE TIME FORMAT");
			this.BaseShortTimeFormat = (NullableString)ss.Get("BASE SHORT TIME FORMAT");

			this.DateSeparator = (NullableString)ss.Get("BASE SHORT DATE FORMAT DATE SEPARATOR");
			this.DaySize = (NullableString)ss.Get("BASE SHORT DATE FORMAT DAY SIZE");
			this.MonthSize = (NullableString)ss.Get("BASE SHORT DATE FORMAT MONTH SIZE");
			this.YearSize = (NullableString)ss.Get("BASE SHORT DATE FORMAT YEAR SIZE");
			
			this.OrderOfDateFields = (NullableString)ss.Get("BASE SHORT DATE FORMAT ORDER OF DATE FIELDS");
			this.Hours = (NullableString)ss.Get("BASE SHORT DATE FORMAT HOURS");
			this.HourSize = (NullableString)ss.Get("BASE SHORT DATE FORMAT HOUR SIZE");
			this.Seconds = (NullableString)ss.Get("BASE SHORT DATE FORMAT SECONDS");
			

			// Runs after the individual reads, so choices derived from a stored combined format
			// win over separately stored ones. It writes the backing fields directly.
			ParseIncomingString();

			// Handle the null/defaulting cases.
			if(FullTimeZoneDisplayName.IsNull)
			{
				// Only a missing time zone display name sets isDefaulted; the defaults for the
				// format fields below leave the flag unchanged.
				this.FullTimeZoneDisplayName = new NullableString("CST (Central Standard Time)");
				isDefaulted = true;
			}
			if(DateSeparator.IsNull)
			{
				this.DateSeparator = new NullableString(FORWARDSLASH);
			}
			if(DaySize.IsNull)
			{
				this.DaySize = new NullableString(TWODIGITS);
			}
			if(MonthSize.IsNull)
			{
				this.MonthSize = new NullableString(TWODIGITS);
			}
			if(YearSize.IsNull)
			{
				this.YearSize = new NullableString(FOURDIGITS);
			}

			if(OrderOfDateFields.IsNull)
			{
				this.OrderOfDateFields = new NullableString(MONTHDAYYEAR);
			}
			if(Hours.IsNull)
			{
				this.Hours = new NullableString(TWELVEHOUR);
			}
			if(HourSize.IsNull)
			{
				this.HourSize = new NullableString(TWODIGITS);
			}
			if(Seconds.IsNull)
			{
				this.Seconds = new NullableString(HIDE);
			}
			
			// Building the example also overwrites the BaseShort* values read above with formats
			// composed from the final fields.
			this.Example = new NullableString(this.getCurrentExample());
		}

		/// <summary>
		/// Derives the field choices from a combined format. Example: "dd.MM.yyyy HH:mm:ss" has no
		/// "h", so "H" is found at index 11 and datePart is "dd.MM.yyyy". The separator is ".",
		/// with two-digit day and month and a four-digit year. Because "d" is at index 0 and M (3)
		/// comes before y (6), the order is day month year. The time part gives 24-hour, two
		/// digits, seconds shown.
		/// </summary>
		private void ParseIncomingString()
		{
			if(this.baseShortDateTimeFormat.IsNull)
			{
				return;
			}
			string dateTimeFormat = this.baseShortDateTimeFormat.Value;

			// The important part is the "time" designators.
			// Get the index of the time and then we will have 
			// date part + whitespace + the time part.
			int index = dateTimeFormat.IndexOf("h");
			// If neither designator is present, index stays -1 and Substring receives a negative
			// length, which throws.
			if (index == -1)
			{
				// 24 hour an upper case.
				index = dateTimeFormat.IndexOf("H");
			}

			// Get just the date part of the format.
			string datePart = dateTimeFormat.Substring(0, index - 1);
			
			// If the date part contains "/".
			if(datePart.IndexOf(FORWARDSLASH) != -1)
			{
				// Separators are tested in the order "/", ".", "-", space. A space or an empty
				// separator has no converterHelper key.
				this.dateSeparator = new NullableString(FORWARDSLASH);
			}				
			else if(datePart.IndexOf(".") != -1)
			{
				this.dateSeparator = new NullableString(".");
			}
			else if(datePart.IndexOf("-") != -1)
			{
				this.dateSeparator = new NullableString("-");
			}
			else if(datePart.IndexOf(" ") != -1)
			{
				this.dateSeparator = new NullableString(" ");
			}
			else
			{
				this.dateSeparator = new NullableString("");
			}

			if(datePart.IndexOf("dd") != -1)
			{
				this.daySize = new NullableString(TWODIGITS);
			}
			else
			{
				this.daySize = new NullableString(ONEDIGIT);
			}

			if(datePart.IndexOf("MM") != -1)
			{
				this.monthSize = new NullableString(TWODIGITS);
			}
			else
			{
				this.monthSize = new NullableString(ONEDIGIT);
			}

			// Without "yyyy" the year size is left as it was read, or null until Get's default
			// applies.
			if(datePart.IndexOf("yyyy") != -1)
			{
				this.yearSize = new NullableString(FOURDIGITS);
			}

			// The first character picks the leading field, and the positions of the other two
			// letters pick their order.
			if(datePart.IndexOf("M") == 0)				
			{
				if(datePart.IndexOf("y") < datePart.IndexOf("d"))
				{
					this.orderOfDateFields = new NullableString(MONTHYEARDAY);
				}
				else
				{
					this.orderOfDateFields = new NullableString(MONTHDAYYEAR);
				}				
			}
			else if(datePart.IndexOf("d") == 0)
			{
				if(datePart.IndexOf("M") < datePart.IndexOf("y"))
				{
					this.orderOfDateFields = new NullableString(DAYMONTHYEAR);
				}
				else
				{
					this.orderOfDateFields = new NullableString(DAYYEARMONTH);
				}
			}
			else
			{				
				if(datePart.IndexOf("M") < datePart.IndexOf("d"))
				{
					this.orderOfDateFields = new NullableString(YEARMONTHDAY);
				}
				else
				{
					this.orderOfDateFields = new NullableString(YEARDAYMONTH);
				}
			}

			// The date tokens use only d, M and y, so searching the whole string for h, H and s
			// finds only time designators.
			string timePart = dateTimeFormat;
			if(timePart.IndexOf("h") != -1)
			{
				this.hours = new NullableString(TWELVEHOUR);
				// Only one "h" designator.
				if(timePart.IndexOf("h") == timePart.LastIndexOf("h"))
				{
					this.hourSize = new NullableString(ONEDIGIT);
				}
				else
				{
					this.hourSize = new NullableString(TWODIGITS);
				}
			}
			else
			{
				this.hours = new NullableString(TWENTYFOURHOUR);
				// Only one "H" designator.
				if(timePart.IndexOf("H") == timePart.LastIndexOf("H"))
				{
					this.hourSize = new NullableString(ONEDIGIT);
				}
				else
				{
					this.hourSize = new NullableString(TWODIGITS);
				}
			}

			if(timePart.IndexOf("s") != -1)
			{
				this.seconds = new NullableString(SHOW);
			}
			else
			{
				this.seconds = new NullableString(HIDE);
			}
		}

		/// <summary>
		/// True when all eight choices are null, meaning nothing was loaded, or when all eight are
		/// set. Any mix gives false.
		/// </summary>
		public bool IsValid()
		{
			bool isValid = false;
			
			if(this.dateSeparator.IsNull &&
				this.daySize.IsNull &&
				this.monthSize.IsNull &&
				this.yearSize.IsNull &&
				this.orderOfDateFields.IsNull &&
				this.hours.IsNull &&
				this.hourSize.IsNull &&
				this.seconds.IsNull)
			{
				isValid = true;
			}
			else
			{
				if(!this.dateSeparator.IsNull &&
					!this.daySize.IsNull &&
					!this.monthSize.IsNull &&
					!this.yearSize.IsNull &&
					!this.orderOfDateFields.IsNull &&
					!this.hours.IsNull &&
					!this.hourSize.IsNull &&
					!this.seconds.IsNull)
				{
					isValid = true;
				}
			}
			return isValid;
		}

		/// <summary>
		/// Example: "hh:mm tt" becomes "hh:mm " + "a", which is "hh:mm a". Only a trailing "tt" is
		/// changed, and the preceding space stays.
		/// </summary>
		private NullableString fixTimeFormat(NullableString timeFormat)
		{
			// We had to have "tt" for the Windows base services.
			// We will need to change this back to "am" and "pm".
			if(timeFormat.ToString().EndsWith("tt"))
			{
				//note:  chop off the trailing tt chars and append the "a" char
				timeFormat = new NullableString(timeFormat.ToString().Substring(0, timeFormat.ToString().Length - 2));
				timeFormat = new NullableString(timeFormat.ToString() + "a");
			}
			return timeFormat;
		}

		public void Put()
		{
			SystemSettingServer ss = new SystemSettingServer();

			if(!this.FullTimeZoneDisplayName.IsNull)
			{
				//remove trailing child attached to display name text because we only want to save the java timezone id values.
				string display = FullTimeZoneDisplayName.Value;
				int index = FullTimeZoneDisplayName.Value.LastIndexOf("(");
				// Cuts the name at the last "(" and trims it, so "CST (Central Standard Time)" is
				// saved as "CST". A name with no "(", or one starting with "(", is stored
				// unchanged.
				if(index > 0)
				{
					try
					{
						display = FullTimeZoneDisplayName.Value.Substring(0, index);
						display = display.Trim();
					}
					catch(Exception)
					{
						//on exception leave the timezone id value alone but still store value.
					}
				}
				ss.Put("BASE TIMEZONE ID", display);
				ss.Put("BASE TIMEZONE ID FULL", this.FullTimeZoneDisplayName);
			}
			if(!this.BaseShortDateFormat.IsNull)
			{
				ss.Put("BASE SHORT DATE FORMAT", this.BaseShortDateFormat);
			}
			if(!this.BaseShortDateTimeFormat.IsNull)
			{
				// The rewritten value is assigned back to the property as well, so after Put the
				// in-memory format ends in "a".
				this.BaseShortDateTimeFormat = this.fixTimeFormat(this.BaseShortDateTimeFormat);
				ss.Put("BASE SHORT DATE TIME FORMAT", this.BaseShortDateTimeFormat);
			}
			if(!this.BaseShortTimeFormat.IsNull)
			{
				this.BaseShortTimeFormat = this.fixTimeFormat(this.BaseShortTimeFormat);
				ss.Put("BASE SHORT TIME FORMAT", this.BaseShortTimeFormat);
			}
			if(!this.DateSeparator.IsNull)
			{
				ss.Put("BASE SHORT DATE FORMAT DATE SEPARATOR", this.DateSeparator);
			}
			if(!this.DaySize.IsNull)
			{
				ss.Put("BASE SHORT DATE FORMAT DAY SIZE", this.DaySize);
			}
			if(!this.MonthSize.IsNull)
			{
				ss.Put("BASE SHORT DATE FORMAT MONTH SIZE", this.MonthSize);
			}
			if(!this.YearSize.IsNull)
			{
				ss.Put("BASE SHORT DATE FORMAT YEAR SIZE", this.YearSize);
			}
			if(!this.OrderOfDateFields.IsNull)
			{
				ss.Put("BASE SHORT DATE FORMAT ORDER OF DATE FIELDS", this.OrderOfDateFields);
			}
			if(!this.Hours.IsNull)
			{
				ss.Put("BASE SHORT DATE FORMAT HOURS", this.Hours);
			}
			if(!this.HourSize.IsNull)
			{
				ss.Put("BASE SHORT DATE FORMAT HOUR SIZE", this.HourSize);
			}
			if(!this.Seconds.IsNull)
			{
				ss.Put("BASE SHORT DATE FORMAT SECONDS", this.Seconds);
			}
			// The flag is cleared and the application format is refreshed only after every write
			// has been issued.
			this.isDefaulted = false;
			AppHelper.SetAppDateTimeFormat();
			
		}
		
	}
}
