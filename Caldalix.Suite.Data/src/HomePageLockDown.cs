/*
 * Holds a home-page message with a from/to date range and a program id. Init fills these from a
 * dictionary of upper-case string values.
 */
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class HomePageLockDown : DataItem
    {
        private NullableInt32 homePageMessage_id;
        private NullableDateTime fromDate;
        private NullableDateTime toDate;
        private NullableInt32 program_id;
        /// <summary>
        /// Starts as an empty string rather than Null, so an Init without a MESSAGE key still
        /// leaves "" here.
        /// </summary>
        private NullableString message = (NullableString)"";

        public HomePageLockDown()
            : base()
        {
        }

        public NullableInt32 HomePageMessage_id
        {
            get { return this.homePageMessage_id; }
            set { this.homePageMessage_id = value; }
        }

        public NullableDateTime FromDate
        {
            get { return this.fromDate; }
            set { this.fromDate = value; }
        }

        public NullableDateTime ToDate
        {
            get { return this.toDate; }
            set { this.toDate = value; }
        }

        public NullableString Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        public NullableInt32 Program_id
        {
            get { return this.program_id; }
            set { this.program_id = value; }
        }

        /// <summary>
        /// Initialize object from an id mapping collection.
        /// </summary>
        /// <param name="values">An id mapping collection.</param>
        public override void Init(System.Collections.IDictionary values)
        {
            // The base class initializes first. A null or empty dictionary then leaves this
            // object's fields untouched.
            base.Init(values);
            if ((values == null) || (values.Count == 0))
                return;
            // A missing id becomes -1 rather than Null, and the same applies to PROGRAM_ID on the
            // next line.
            this.homePageMessage_id = values.Contains("HOMEPAGEMESSAGE_ID") ? new NullableInt32(System.Convert.ToInt32((string)values["HOMEPAGEMESSAGE_ID"])) : new NullableInt32(-1);
            this.program_id = values.Contains("PROGRAM_ID") ? new NullableInt32(System.Convert.ToInt32((string)values["PROGRAM_ID"])) : new NullableInt32(-1);

            // The dates and the message are overwritten only when present, so absent keys keep
            // whatever values were already set. The date text is parsed with the current culture.
            if (values.Contains("FROMDATE"))
            {
                this.fromDate = new NullableDateTime(System.Convert.ToDateTime((string)values["FROMDATE"]));
            }

            if (values.Contains("TODATE"))
            {
                this.toDate = new NullableDateTime(System.Convert.ToDateTime((string)values["TODATE"]));
            }

            if (values.Contains("MESSAGE"))
            {
                this.message = new NullableString((string)values["MESSAGE"]);
            }
        }
    }
}
