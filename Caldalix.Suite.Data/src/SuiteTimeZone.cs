/*
 * Describes a time zone entry derived from Extension. InternalInit copies the id, display name,
 * offset and daylight-savings text from the values dictionary. It also builds the full display
 * name from the id and display name.
 */
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class SuiteTimeZone : Extension
    {
        private NullableString offset;
        private NullableString displayName;
        private NullableString fullDisplayName;
        private NullableString id;
        private NullableString daylightSavings;

        public SuiteTimeZone()
            : base()
        {
        }

        public NullableString Id
        {
            get { return this.id; }
            set { this.id = value; }
        }

        public NullableString DisplayName
        {
            get { return this.displayName; }
            set { this.displayName = value; }
        }

        public NullableString FullDisplayName
        {
            get { return this.fullDisplayName; }
            set { this.fullDisplayName = value; }
        }

        public NullableString Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        public NullableString DaylightSavings
        {
            get { return this.daylightSavings; }
            set { this.daylightSavings = value; }
        }

        /// <summary>
        /// Returns at once on a null dictionary. Absent keys leave their fields as they were.
        /// </summary>
        protected override void InternalInit()
        {
            if (this.values == null)
                return;

            if (this.values.Contains("OFFSET"))
            {
                this.offset = (System.String)this.values["OFFSET"];
            }

            if (this.values.Contains("ID"))
            {
                this.id = (System.String)this.values["ID"];
            }

            if (this.values.Contains("DISPLAYNAME"))
            {
                this.displayName = (System.String)this.values["DISPLAYNAME"];
            }

            // Built after the id and display name are read, and rebuilt on every InternalInit even
            // when neither key was present. For example, Id "A" and DisplayName "B" give "A (B)".
            this.fullDisplayName = this.id + " (" + this.displayName + ")";

            if (this.values.Contains("DAYLIGHTSAVINGS"))
            {
                this.daylightSavings = (System.String)this.values["DAYLIGHTSAVINGS"];
            }

            // The base initialization runs last here, after this class's own fields are set.
            base.InternalInit();
        }

    }
}
