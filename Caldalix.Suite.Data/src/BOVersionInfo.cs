/*
 * Carries a release version string and an error message, copied by InternalInit from the values
 * dictionary when the matching keys are present.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class BOVersionInfo:DataItem
    {
        private NullableString boReleaseVersion;
        private NullableString errorMessage;

        public BOVersionInfo(): base() { }

        public NullableString BoReleaseVersion
        {
            get { return this.boReleaseVersion;}
            set { this.boReleaseVersion = value; }
        }

        public NullableString ErrorMessage
        {
            get { return this.errorMessage; }
            set { this.errorMessage = value; }
        }
   
        /// <summary>
        /// Returns without change when values is null. An absent key leaves its field as it was.
        /// </summary>
        protected override void InternalInit()
        {
            if (this.values == null)
                return;

            if (this.values.Contains("BORELEASEVERSION"))
            {
                this.boReleaseVersion = (String)this.values["BORELEASEVERSION"];
            }

            if (this.values.Contains("ERRORMESSAGE"))
            {
                this.errorMessage = (String)this.values["ERRORMESSAGE"];
            }
        }
    }
}
