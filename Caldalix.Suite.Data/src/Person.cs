/*
 * Person extends Entity with a numeric id and seven name and gender strings. InternalInit fills
 * them from the inherited values dictionary, calling base.InternalInit before any Person field is
 * read.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class Person : Entity
    {
        private NullableInt32   person_id   = null;

        private NullableString
            firstName = null,
            lastName = null,
            middleName = null,
            prefix = null,
            suffix = null,
            nickname = null,
            gender = null;

        #region Constructors
        #endregion

        #region Public Accessors

        public NullableInt32 Person_id
        {
            set { person_id = value; }
            get { return person_id; }
        }

        public NullableString FirstName
        {
            set { firstName = value; }
            get { return firstName; }
        }

        public NullableString LastName
        {
            set { lastName = value; }
            get { return lastName; }
        }

        public NullableString MiddleName
        {
            set { middleName = value; }
            get { return middleName; }
        }

        public NullableString Prefix
        {
            set { prefix = value; }
            get { return prefix; }
        }

        public NullableString Suffix
        {
            set { suffix = value; }
            get { return suffix; }
        }

        public NullableString Nickname
        {
            set { nickname = value; }
            get { return nickname; }
        }

        public NullableString Gender
        {
            set { gender = value; }
            get { return gender; }
        }


        #endregion

        #region Abstract Method Implementations

        /// <summary>
        /// Every key is optional: a field is only assigned when its key is present, so an absent
        /// key keeps the field's earlier value, null on a new object. PERSON_ID must be an integer
        /// string or Convert.ToInt32 throws FormatException. The string fields are stored exactly
        /// as given, empty strings included.
        /// </summary>
        protected override void InternalInit()
        {

            base.InternalInit();
            if (values.Contains("PERSON_ID"))
            {
                person_id = Convert.ToInt32((string)values["PERSON_ID"]);
            }

            if (values.Contains("FIRSTNAME"))
            {
                // The string is converted to NullableString implicitly on assignment; the same
                // holds for each name field below.
                firstName = (string)values["FIRSTNAME"];
            }

            if (values.Contains("LASTNAME"))
            {
                lastName = (string)values["LASTNAME"];
            }

            if (values.Contains("MIDDLENAME"))
            {
                middleName = (string)values["MIDDLENAME"];
            }

            if (values.Contains("PREFIX"))
            {
                prefix = (string)values["PREFIX"];
            }

            if (values.Contains("SUFFIX"))
            {
                suffix = (string)values["SUFFIX"];
            }

            if (values.Contains("NICKNAME"))
            {
                nickname = (string)values["NICKNAME"];
            }

            if (values.Contains("GENDER"))
            {
                gender = (string)values["GENDER"];
            }

        }
        #endregion
    }
}
