/*
 * Carries the result of a calendar link operation as three strings: a success flag, a status and
 * an error message. InternalInit fills them from the values dictionary.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class CalendarLinkOptions : DataItem
    {
        private NullableString isSuccessful;
        private NullableString status;
        private NullableString errorMessage;

        /// <summary>
        /// The base constructor still runs implicitly, as in the other data items.
        /// </summary>
        public CalendarLinkOptions() { }

        public NullableString IsSuccessful
        {
            get { return this.isSuccessful; }
            set { this.isSuccessful = value; }
        }

        public NullableString Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        public NullableString ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }

        /// <summary>
        /// Returns at once on a null dictionary. Each field is overwritten only when its key
        /// exists, and the text is stored as is.
        /// </summary>
        protected override void InternalInit()
        {
            if (this.values == null)
                return;

            if (this.values.Contains("ISSUCCESSFUL"))
            {
                this.isSuccessful = (String)this.values["ISSUCCESSFUL"];
            }

            if (this.values.Contains("STATUS"))
            {
                this.status = (String)this.values["STATUS"];
            }

            if (this.values.Contains("ERRORMESSAGE"))
            {
                this.errorMessage = (String)this.values["ERRORMESSAGE"];
            }

        }
    }
}
