/*
 * Carries the outcome of a login check as three string fields. InternalInit copies each field from
 * the values dictionary only when its key is present.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class BOLoginInfo:DataItem
    {
        /// <summary>
        /// These hold the strings as received, not parsed booleans.
        /// </summary>
        private NullableString isLoginSuccessful;
        private NullableString isReportUserNameUnique;
        private NullableString loginErrorMessage;

        public BOLoginInfo(): base() { }

        public NullableString IsReportUserNameUnique
        {
            get { return this.isReportUserNameUnique; }
            set { this.isReportUserNameUnique = value; }
        }

        public NullableString IsLoginSuccessful
        {
            get { return this.isLoginSuccessful; }
            set { this.isLoginSuccessful = value; }
        }
       
   
        public NullableString LoginErrorMessage
        {
            get { return this.loginErrorMessage; }
            set { this.loginErrorMessage = value; }
        }


        /// <summary>
        /// Does nothing when values is null. A key that is absent leaves its field at its previous
        /// value. Each String is stored through an implicit conversion to NullableString.
        /// </summary>
        protected override void InternalInit()
        {
            if (this.values == null)
                return;

            if (this.values.Contains("ISLOGINSUCCESSFUL"))
            {
                this.isLoginSuccessful = (String)this.values["ISLOGINSUCCESSFUL"];
            }

            if (this.values.Contains("LOGINERRORMESSAGE"))
            {
                this.loginErrorMessage = (String)this.values["LOGINERRORMESSAGE"];
            }


            if (this.values.Contains("ISREPORTUSERNAMEUNIQUE"))
            {
                this.isReportUserNameUnique = (String)this.values["ISREPORTUSERNAMEUNIQUE"];
            }

        }

    }
}
