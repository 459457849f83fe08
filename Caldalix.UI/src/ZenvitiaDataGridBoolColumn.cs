using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using NullableTypes;

namespace Caldalix.UI {
    //
    // Summary:
    //     An Caldalix Bool column.
    [ToolboxItem(false)]
    [Serializable]
    public class ZenvitiaDataGridBoolColumn : DataGridBoolColumn
    {
        /// <summary>
        /// Color.Empty means "use the brush the grid supplies" when painting.
        /// </summary>
        private Color backColor = Color.Empty;
        /// <summary>
        /// Key into the component's Events list for OnSetColumnValue.
        /// </summary>
        private readonly Object onSetColumnValue = new Object();
        //
        public ZenvitiaDataGridBoolColumn () : base() {
            // Read-only by default, matching DefaultValue(true) on ReadOnly below.
            this.NullText = "False";
            this.ReadOnly = true;
        }
        //
        // Summary:
        //     Gets or sets the color of the back part of a DataGrid cell.
        //
        // Returns:
        //     A System.Drawing.Color that represents the color of the back part of a DataGrid
        //     cell.
        public Color BackColor {
            get { return this.backColor; }
            set { this.backColor = value; }
        }

        public event EventHandler<SetColumnValueEventArgs> OnSetColumnValue {
            add { Events.AddHandler(onSetColumnValue, value); }
            remove { Events.RemoveHandler(onSetColumnValue, value); }
        }

        public override string HeaderText {
            get {
                return base.HeaderText;
            }
            set {
                // BUG: Drag and drop in table style editor results in the following issues:
                // * reset of mapping name,
                // * drops of first owner of drag and drop in table style columns editor,
                // * two copies under mouse cursor during drag and drop.
                if (this.DesignMode &&
                    this.HeaderText != null && !this.HeaderText.Equals("") &&
                    value == this.MappingName.ToUpper()) {

                    // In design mode, an existing header is kept when the incoming text is exactly
                    // the upper-cased mapping name.
                    return;
                }
                base.HeaderText = value;
            }
        }

        [DefaultValue(true)]
        public override bool ReadOnly {
            get {
                return base.ReadOnly;
            }
            set {
                base.ReadOnly = value;
            }
        }

        /// <summary>
        /// Maps NullableBoolean and NullableString properties, looked up by MappingName on the row
        /// object, to checkbox values. A NullableString must equal TrueValue or FalseValue as a
        /// string. For example, with "Y"/"N", the value "X" reads as DBNull, the indeterminate
        /// state. TrueValue and FalseValue must be strings here, or the cast throws. Other types,
        /// or no such property, fall through to the base.
        /// </summary>
        protected override Object GetColumnValueAtRow (CurrencyManager source, int rowNum) {
            PropertyInfo member = source.List[rowNum].GetType().GetProperty(this.MappingName);

            if (member != null) {
                Object val = member.GetValue(source.List[rowNum], null);

                if (val is NullableBoolean) {
                    NullableBoolean nullable = (NullableBoolean) val;

                    if (nullable.IsNull) {
                        return DBNull.Value;
                    } else {
                        return nullable.IsTrue;
                    }
                } else if (val is NullableString) {
                    NullableString nullable = (NullableString) val;

                    if (nullable.IsNull) {
                        return DBNull.Value;
                    } else if (nullable.Value == (string) TrueValue) {
                        return true;
                    } else if (nullable.Value == (string) FalseValue) {
                        return false;
                    } else {
                        return DBNull.Value;
                    }
                }
            }

            var value =  base.GetColumnValueAtRow(source, rowNum);
            return value;
        }

        protected override void SetColumnValueAtRow (CurrencyManager source, int rowNum, Object value) {
            PropertyInfo member = source.List[rowNum].GetType().GetProperty(MappingName);

            if (member != null) {
                Object newVal = value;

                // NullableString properties get the TrueValue, FalseValue or NullValue text, or a
                // null when NullValue is not a string. A
                // value that is neither bool nor DBNull writes nothing.
                if (member.PropertyType == typeof(NullableString)) {
                    if (newVal is bool) {
                        bool b = (bool) newVal;

                        if (b) {
                            member.SetValue(source.List[rowNum], new NullableString((string) TrueValue),  null);
                        } else {
                            member.SetValue(source.List[rowNum], new NullableString((string) FalseValue), null);
                        }
                    } else if (value == DBNull.Value) {
                        member.SetValue(source.List[rowNum], NullValue is string ? new NullableString((string) NullValue) : NullableString.Null, null);
                    }
                } else {
                    base.SetColumnValueAtRow(source, rowNum, value);
                }
            } else {
                base.SetColumnValueAtRow(source, rowNum, value);
            }

            // Raised after every call, including one that wrote nothing.
            if (Events[onSetColumnValue] != null) {
                var h = (EventHandler<SetColumnValueEventArgs>)this.Events[onSetColumnValue];
                SetColumnValueEventArgs args = new SetColumnValueEventArgs();
                args.Source = source;
                args.RowNum = rowNum;
                h(this, args);
            }
        }

        protected override void Paint (Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight) {
            // A non-empty BackColor replaces the back brush the grid passes in.
            if (!backColor.IsEmpty) {
                backBrush = new SolidBrush(backColor);
            }

            base.Paint(g, bounds, source, rowNum, backBrush, foreBrush,
                    alignToRight);
        }
    }
}
