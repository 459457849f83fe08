using System;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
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
    public class ZenvitiaDataGridViewTextBoxCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Any INullable value whose IsNull property returns true is shown as an empty string.
        /// Reflection covers every Nullable type without listing each one. Values with no bool
        /// IsNull, or IsNull false, are returned unchanged.
        /// </summary>
        protected override object GetValue(int rowIndex)
        {
            object v = base.GetValue(rowIndex);
            // Let all NullableXXX values to UI as empty string.
            if (v is INullable)
            {
                PropertyInfo pi = v.GetType().GetProperty("IsNull");
                if (pi != null)
                {
                    object o = pi.GetValue(v, null);
                    if (o is bool && ((bool)o) == true)
                    {
                        return "";
                    }
                }
            }
           return v;
        }
 
 
        /// <summary>
        /// Converts data typed value into an appropriate System.String
        /// before passing it along to the base class.
        /// </summary>
        public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle,
                                       TypeConverter formattedValueTypeConverter, TypeConverter valueTypeConverter)
        {
			// The converter choice depends on the value in row 0, not the row being parsed. Only
			// NullableString gets StringTypeConverterExt.
			object v = base.GetValue(0);
            if (v is NullableString)
            {
                return base.ParseFormattedValue(formattedValue, cellStyle, new StringTypeConverterExt(), valueTypeConverter);
            }
            else
            {
                return base.ParseFormattedValue(formattedValue, cellStyle, formattedValueTypeConverter, valueTypeConverter);
            }
        }

        /// <summary>
        /// Converts the edited value back using the type already stored in that row. A string
        /// becomes a NullableString and DBNull becomes the matching Null. If the row holds any
        /// other type, the value is stored as given.
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            // Convert the UI string back into appropriate system value
            object v = base.GetValue(rowIndex);
            if (v is NullableString)
            {
                if (value is string)
                {
                    // Wraps the edited string so the row keeps its NullableString type.
                    value = new NullableString((string)value);
                }

                // This should not occur since value parsing takes place. 
                // But if the datagridview is a source of truth this could be an issue.
                if (value == DBNull.Value)
                {
                    value = NullableString.Null;
                }
            }
            else if (v is NullableInt32)
            {
                // This should not occur since value parsing takes place. 
                // But if the datagridview is a source of truth this could be an issue.
                if (value == DBNull.Value)
                {
                    value = NullableInt32.Null;
                }
            }
            return base.SetValue(rowIndex, value);
        }
    }  
}
