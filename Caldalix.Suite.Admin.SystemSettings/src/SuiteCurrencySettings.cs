using System.Collections.Generic;
using Caldalix;
using Caldalix.Suite.Data;
using NullableTypes;
using System;

namespace Caldalix.Suite.Admin.SystemSettings
{
    /// <summary>
    /// Provides currency settings currently available in Caldalix Suite system.
    /// </summary>
    public class SuiteCurrencySettings
    {
        /// <summary>
        /// Keys are the setting names used in the database, so each property reads and writes the
        /// same key that Get and Put pass to the server.
        /// </summary>
        private readonly IDictionary<string, INullable> values;

        public SuiteCurrencySettings()
        {
            this.values = new Dictionary<string, INullable>();
        }

        /// <summary>
        /// Gets or sets the value of the Base Currency of the system.
        /// </summary>
        /// <value>The base currency.</value>
        public NullableString BaseCurrency
        {
            // The indexer throws KeyNotFoundException if this property is read before Get has run
            // or before it has been set, because the constructor leaves the dictionary empty.
            get { return (NullableString)this.values["SYSTEM BASE CURRENCY"]; }
            set { this.values["SYSTEM BASE CURRENCY"] = value; }
        }

        /// <summary>
        /// Gets or sets the value of the Specifier of the system.
        /// </summary>
        /// <value>The specifier.</value>
        public NullableString Specifier
        {
            get { return (NullableString)this.values["BASE CURRENCY SPECIFIER"]; }
            set { this.values["BASE CURRENCY SPECIFIER"] = value; }
        }

        /// <summary>
        /// Gets or sets the decimal specifier of the system.
        /// </summary>
        /// <value>The decimal specifier.</value>
        public NullableString DecimalSpecifier
        {
            get { return (NullableString)this.values["BASE CURRENCY DECIMAL"]; }
            set { this.values["BASE CURRENCY DECIMAL"] = value; }
        }

        /// <summary>
        /// Gets or sets the thousands specifier of the system.
        /// </summary>
        /// <value>The thousands specifier.</value>
        public NullableString ThousandsSpecifier
        {
            get { return (NullableString)this.values["BASE CURRENCY THOUSANDS"]; }
            set { this.values["BASE CURRENCY THOUSANDS"] = value; }
        }

        /// <summary>
        /// Gets or sets the number of decimal places of the system.
        /// </summary>
        /// <value>The number of decimal places.</value>
        public NullableInt32 NumberOfDecimalPlaces
        {
            // The cast throws InvalidCastException if another INullable type was stored under this
            // key, but the typed setter only allows NullableInt32.
            get { return (NullableInt32)this.values["BASE CURRENCY DECIMAL PLACES"]; }
            set { this.values["BASE CURRENCY DECIMAL PLACES"] = value; }
        }

        /// <summary>
        /// Gets the current currency values from the settings from database.
        /// </summary>
        public void Get()
        {
            // Reads each setting into the dictionary, so every property can be read after this
            // call returns.
            var ss = new SystemSettingServer();
            this.BaseCurrency = (NullableString) ss.Get("SYSTEM BASE CURRENCY");
            this.Specifier = (NullableString) ss.Get("BASE CURRENCY SPECIFIER");
            this.ThousandsSpecifier = (NullableString) ss.Get("BASE CURRENCY THOUSANDS");
            this.DecimalSpecifier = (NullableString) ss.Get("BASE CURRENCY DECIMAL");
            try
            {
                // Any exception from the read or the conversion is swallowed. In that case
                // NumberOfDecimalPlaces keeps whatever it held before, and if it was never set it
                // stays missing from the dictionary, so reading it later throws.
                this.NumberOfDecimalPlaces = ZenvitiaUtil.ToInt32((NullableString) ss.Get("BASE CURRENCY DECIMAL PLACES"), NullableInt32.Null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Puts the current currency values from the object into db.
        /// </summary>
        public void Put()
        {
            // Saves one setting per call, so a failure partway through leaves the earlier settings
            // saved and the later ones not.
            var ss = new SystemSettingServer();
            ss.Put("SYSTEM BASE CURRENCY", this.BaseCurrency);
            ss.Put("BASE CURRENCY SPECIFIER", this.Specifier);
            ss.Put("BASE CURRENCY THOUSANDS", this.ThousandsSpecifier);
            ss.Put("BASE CURRENCY DECIMAL", this.DecimalSpecifier);
            // The decimal places are stored as text, the same form Get converts back from.
            ss.Put("BASE CURRENCY DECIMAL PLACES", this.NumberOfDecimalPlaces.ToNullableString());
        }
    }
}
