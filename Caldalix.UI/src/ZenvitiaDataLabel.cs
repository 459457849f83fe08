/*
 * Shows a data value as read-only label text and exposes typed Safe…Bind properties that turn that
 * text into NullableTypes values and back, with an empty string standing for Null in both
 * directions. Each getter parses the current Text with Convert under the current culture, and each
 * setter writes the value's ToString, so a value read back has passed through its text form.
 * Layout differs from ZenvitiaLabel in a 4-pixel left margin and middle-left alignment.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NullableTypes;

namespace Caldalix.UI
{
    /// <summary>
    /// A read-only label with one line height and no margin (space around control).
    /// </summary>
    [ToolboxBitmap(typeof(Label))]
    public class ZenvitiaDataLabel : ZenvitiaLabel
    {
        const ContentAlignment defaultTextAlign = ContentAlignment.MiddleLeft;

        #region DataLabel methods ...

        public ZenvitiaDataLabel()
        {
            this.TextAlign = defaultTextAlign;
            // With mnemonics off, an ampersand in bound data is drawn as itself instead of
            // underlining the next character.
            this.UseMnemonic = false;
        }

        #endregion

        #region DataLabel properties ...
        protected override Padding DefaultMargin
        {
            get
            {
                // Four pixels of space on the left only; the base ZenvitiaLabel has none on any
                // side.
                return new Padding(4, 0, 0, 0);
            }
        }
        protected override Size DefaultSize
        {
            get
            {
                return new Size(base.DefaultSize.Width, 32);
            }
        }

        /// <summary>
        /// Hidden from the designer and serialization, so the false set in the constructor stays in
        /// force.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool UseMnemonic
        {
            get
            {
                return base.UseMnemonic;
            }
            set
            {
                base.UseMnemonic = value;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NullableDateTime SafeDateBind
        {
            get
            {
                // Any non-empty text that does not parse as a date throws from Convert.ToDateTime;
                // the getter has no fallback to Null.
                if (this.Text == "")
                {
                    return NullableDateTime.Null;
                }
                else
                {
                    return new NullableDateTime(Convert.ToDateTime(this.Text));
                }
            }
            set
            {
                if (value.IsNull)
                {
                    this.Text = string.Empty;
                }
                else
                {
                    // Only the date part is written, so the time reads back as midnight; the
                    // string still carries a time part in the culture's general format.
                    this.Text = value.Value.Date.ToString();
                }
            }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NullableDateTime SafeDateTimeBind
        {
            get
            {
                if (this.Text == "")
                {
                    return NullableDateTime.Null;
                }
                else
                {
                    return new NullableDateTime(Convert.ToDateTime(this.Text));
                }
            }
            set
            {
                if (value.IsNull)
                {
                    this.Text = "";
                }
                else
                {
                    this.Text = value.Value.ToString();
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NullableDouble SafeDoubleBind
        {
            get
            {
                if (this.Text == "")
                {
                    return NullableDouble.Null;
                }
                else
                {
                    return new NullableDouble(Convert.ToDouble(this.Text));
                }
            }
            set
            {
                if (value.IsNull)
                {
                    this.Text = "";
                }
                else
                {
                    this.Text = value.Value.ToString();
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NullableInt32 SafeInt32Bind
        {
            get
            {
                if (this.Text == "")
                {
                    return NullableInt32.Null;
                }
                else
                {
                    // For example Text "42" gives 42, while "4.5" throws a FormatException.
                    return new NullableInt32(Convert.ToInt32(this.Text));
                }
            }
            set
            {
                if (value.IsNull)
                {
                    this.Text = "";
                }
                else
                {
                    this.Text = value.Value.ToString();
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NullableString SafeStringBind
        {
            get
            {
                // Unlike the other getters this one never tests for empty text, so after setting
                // Null the getter returns a NullableString wrapping the empty text rather than
                // NullableString.Null.
                return new NullableString(this.Text);
            }
            set
            {
                if (value.IsNull)
                {
                    this.Text = "";
                }
                else
                {
                    this.Text = value.Value;
                }
            }
        }
        /// <summary>
        /// Matches the constructor's MiddleLeft, so designers serialize only a changed alignment.
        /// </summary>
        [DefaultValue(defaultTextAlign)]
        public override ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
            }
        }
 
        #endregion
    }
}
