/*
 * Extends the standard text box with three behaviors: all text is selected whenever the box gains
 * focus, key presses can be limited to a fixed character list, and mouse presses and moves go
 * first to an enclosing ZenvitiaForm, which may consume them to drag the form. The Safe*Bind
 * properties convert between Text and nullable double, int or string values, with empty text and
 * Null standing for each other. Each of these reads and writes the virtual Text, so a derived box
 * that overrides Text changes what they see.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
    /// <summary>
    /// A TextBox with additional functionality.
    /// </summary>
    [ToolboxBitmap(typeof(TextBox))]
    public class ZenvitiaTextBox : TextBox
    {
        #region -- Member Fields ------------------

        /// <summary>
        /// The series of characters that are "safe" to use as SQL literals.
        /// </summary>
        private const string safeSqlLiteralChars = "\b\r\n 0123456789" +
            "ABCDEFGHIJKLMNOPQRSTUVWXYZ" +
            "abcdefghijklmnopqrstuvwxyz";

        private const bool defaultAllowUnsafeSqlLiteral = true;

        private bool allowUnsafeSqlLiteral;

        private bool allowFocusInMultiTabForm;

        #endregion

        #region -- Constructors ------------------

        /// <summary>
        /// Creates and initializes an instance of this class.
        /// </summary>
        public ZenvitiaTextBox()
        {
            // Both settings start permissive, so key filtering applies only after
            // AllowUnsafeSqlLiteral is set to false.
            allowUnsafeSqlLiteral = defaultAllowUnsafeSqlLiteral;
            allowFocusInMultiTabForm = true;
        }

        #endregion

        #region -- Public Properties ------------------

        [Description("Determines whether the user can type characters in the text box that could be used to mount " +
            "an SQL injection attack.")]
        [Category("Behavior")]
        [DefaultValue(defaultAllowUnsafeSqlLiteral)]
        public bool AllowUnsafeSqlLiteral
        {
            get
            {
                return allowUnsafeSqlLiteral;
            }
            set
            {
                allowUnsafeSqlLiteral = value;
            }
        }

        [Description("Determines whether a form with several tabs may move the focus to the text box.")]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool AllowFocusInMultiTabForm
        {
            get
            {
                return allowFocusInMultiTabForm;
            }
            set
            {
                allowFocusInMultiTabForm = value;
            }
        }

        /// <summary>
        /// See <see cref="Control.DefaultMargin">Control.DefaultMargin</see>.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding(4, 6, 0, 0);
            }
        }

        /// <summary>
        /// See <see cref="TextBox.PasswordChar">TextBox.PasswordChar</see>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new char PasswordChar
        {
            get
            {
                return base.PasswordChar;
            }
            set
            {
                base.PasswordChar = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public NullableTypes.NullableDouble SafeDoubleBind
        {
            get
            {
                if (this.Text == "")
                {
                    return NullableTypes.NullableDouble.Null;
                }
                return new NullableTypes.NullableDouble(Convert.ToDouble(this.Text));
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public NullableTypes.NullableInt32 SafeInt32Bind
        {
            get
            {
                if (this.Text == "")
                {
                    return NullableTypes.NullableInt32.Null;
                }
                // Convert.ToInt32 rejects fractional text such as "12.5" with FormatException, and
                // values beyond the int range with OverflowException.
                return new NullableTypes.NullableInt32(Convert.ToInt32(this.Text));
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

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public NullableTypes.NullableString SafeStringBind
        {
            get
            {
                // The getter never returns Null. Empty text gives a non-null empty string, unlike
                // the numeric properties; only the setter maps Null to empty text.
                return new NullableTypes.NullableString(this.Text);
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

        #endregion

        #region -- Event Overrides ------------------

        /// <summary>
        /// Raises the <see cref="Control.GotFocus">Control.GotFocus</see> event.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Selecting before base.OnGotFocus means GotFocus subscribers find all text already
            // selected, so the first keystroke replaces it. In ZenvitiaHintTextBox this runs after
            // the hint has been cleared.
            this.SelectAll();

            base.OnGotFocus(e);
        }

        /// <summary>
        /// Raises the <see cref="Control.KeyPress">Control.KeyPress</see> event.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // With filtering on, any character outside the list (backspace, carriage return, line
            // feed, space, ASCII digits and letters) is marked Handled, so the text box drops it.
            // For example, an apostrophe or an accented letter is rejected, while "a" or Backspace
            // passes. Handled is set before base.OnKeyPress, so KeyPress subscribers see it
            // already set.
            if (!this.allowUnsafeSqlLiteral)
            {
                // Don't type any unsafe SQL literals into the text box.
                if (safeSqlLiteralChars.IndexOf(e.KeyChar) == -1)
                {
                    e.Handled = true;
                }
            }

            base.OnKeyPress(e);
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseDown">Control.MouseDown</see> event.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Null when the box is not on a ZenvitiaForm; the event is then raised normally.
            var parentForm = this.FindForm() as ZenvitiaForm;

            // Inform the Form first, in case the click is being used to move the Form.
            if (parentForm == null || !parentForm.PerformMouseDown(this, e))
            {
                // Reached only when the form did not take the press. When the form takes it,
                // MouseDown subscribers of this box are not notified.
                base.OnMouseDown(e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.MouseMove">Control.MouseMove</see> event.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            var parentForm = this.FindForm() as ZenvitiaForm;

            // Inform the Form first, in case the mouse is being used to move the Form.
            if (parentForm == null || !parentForm.PerformMouseMove(this, e))
            {
                // Same order as for presses: a move the form uses, such as one made while
                // dragging, never reaches MouseMove subscribers.
                base.OnMouseMove(e);
            }
        }

        #endregion
    }
}
