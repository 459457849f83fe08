using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;
using NullableTypes;

namespace Caldalix.UI
{
    /// <summary>
    /// Guidelines:
    /// - If derived from an existing one, retain all/most properties.
    /// - Remove those properties that are not relevant.
    /// - Still require every constructor in the base class.
    /// - Display="Never" is an attempt to suppress these controls from being used inside the visual designer experience.
    /// - Start the naming convention with "Chambers".
    /// </summary>
    [ToolboxItem(false)]
    public class ZenvitiaDataGridViewComboBoxCell : DataGridViewComboBoxCell
    {
        /// <summary>
        /// Stores DBNull as NullableInt32.Null when the cell's value type is NullableInt32, so the
        /// bound value never holds DBNull in that case. Every other value passes through unchanged.
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            // Convert System.DBNull values into NullableInt32.Null
            if (ValueType == typeof(NullableInt32) && value is DBNull)
            {
                return base.SetValue(rowIndex, NullableInt32.Null);
            }
            return base.SetValue(rowIndex, value);
        }

        protected override object GetValue(int rowIndex)
        {
            return base.GetValue(rowIndex);
        }

        /// <summary>
        /// Mono's cell maps neither a value to its item's text nor the chosen text back to the value
        /// (Windows' does, through DisplayMember and ValueMember): the DataSource item whose member
        /// "from" reads as the given value gives its member "to"; else the value is returned as given.
        /// </summary>
        object Map(object value, string from, string to)
        {
            IList items = DataSource as IList;
            if (items == null || String.IsNullOrEmpty(from) || String.IsNullOrEmpty(to))
                return value;
            foreach (object item in items)
            {
                PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(item);
                if (Convert.ToString(properties.Find(from, true).GetValue(item)) == Convert.ToString(value))
                    return properties.Find(to, true).GetValue(item);
            }
            return value;
        }

        /// <summary>
        /// Formats a value as its item's text, a NullableString as a plain string, and a null
        /// NullableString as an empty string, before base formatting. Whether to unwrap is decided
        /// from the value being formatted, which may be empty or the item's text of another type.
        /// </summary>
        protected override object GetFormattedValue(
            object value,
            int rowIndex, ref DataGridViewCellStyle cellStyle,
            TypeConverter valueTypeConverter,
            TypeConverter formattedValueTypeConverter,
            DataGridViewDataErrorContexts context)
        {
            value = Map(value, ValueMember, DisplayMember);
            if (value is NullableString)
            {
                NullableString ns = (NullableString)value;
                string s = ns.IsNull ? "" : ((NullableString)value).Value;
                return base.GetFormattedValue(s, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
            else
            {
                return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
            }
        }

        /// <summary>
        /// Converts data typed value into an appropriate System.String
        /// before passing it along to the base class.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
            // The chosen item's value is the cell's value.
            object value = Map(formattedValue, DisplayMember, ValueMember);
            if (value != formattedValue)
            {
                return value;
            }
            // When row 0 holds a NullableString or NullableInt32, parsing uses a
            // StringTypeConverterExt in place of the supplied formatted-value converter. Otherwise
            // both supplied converters are passed on as given.
            object v = GetValue(0);
            if (v is NullableString || v is NullableInt32)
            {
                return base.ParseFormattedValue(formattedValue, cellStyle, new StringTypeConverterExt(), valueTypeConverter);
            }
            else
            {
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }
    }
}
