using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Business class that represents a Preference.
    /// </summary>
    public class Preference : DataItem
    {
        /// <summary>
        /// Preference key parts: item name, user id and module id; the value is stored as text.
        /// </summary>
        private NullableInt32	preference_id	= null;
        private NullableInt32	user_id			= null;
        private NullableInt32	module_id		= null;
			
        private NullableString	item			= null;
        private NullableString	preferenceValue	= null;

        /// <summary>
        /// Special overloaded constructor.
        /// </summary>
        /// <param name="item">Name of the preference string.</param>
        /// <param name="user_id">ID of the user on who's behalf the preference was requested.</param>
        /// <param name="module_id">ID to the module to which the preference is to be stored.</param>
        /// <param name="preferenceValue">Preference value.</param>
        public Preference(string item, int user_id, int module_id, string preferenceValue)
        {
            this.item = item;
            // The int arguments convert implicitly to NullableInt32, so a user id of 0 is stored
            // as 0, not null.
            this.user_id = user_id;
            this.module_id = module_id;
            this.preferenceValue = preferenceValue;
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Preference()
        {}

        #region Public Accessors
        /// <summary>
        /// ID of preference.
        /// </summary>
        public NullableInt32 Preference_id
        {
            set { preference_id = value; }
            get { return preference_id; }
        }

        /// <summary>
        /// ID of the user on who's behalf the preference was requested.
        /// </summary>
        public NullableInt32 User_id
        {
            set { user_id = value; }
            get { return user_id; }
        }

        /// <summary>
        /// ID to the module to which the preference is to be stored.
        /// </summary>
        public NullableInt32 Module_id
        {
            set { module_id = value; }
            get { return module_id; }
        }

        /// <summary>
        /// The 'name' of the perference value. This is usually what we write in 
        /// XML and what getter and setter methods use.
        /// </summary>
        public NullableString Item
        {
            set { item = value; }
            get { return item; }
        }

        /// <summary>
        /// The value of the preference.
        /// </summary>
        public NullableString PreferenceValue
        {
            set { preferenceValue = value; }
            get { return preferenceValue; }
        }
        #endregion

        #region Abstract Method Implementations

        /// <summary>
        /// Internally initializes all member variables.
        /// </summary>
        protected override void InternalInit()
        {

            base.InternalInit();
            // Ids are set only when present; ITEM and PREFERENCEVALUE are assigned without a
            // check, so a missing key leaves them null.
            if (values.Contains("PREFERENCE_ID"))
            {
                preference_id = Convert.ToInt32((string)values["PREFERENCE_ID"]);
            }

            if (values.Contains("USER_ID"))
            {
                user_id = Convert.ToInt32((string)values["USER_ID"]);
            }

            if (values.Contains("MODULE_ID"))
            {
                module_id = Convert.ToInt32((string)values["MODULE_ID"]);
            }

            item = (string)values["ITEM"];
            preferenceValue = (string)values["PREFERENCEVALUE"];
        }
        #endregion

    }
}
