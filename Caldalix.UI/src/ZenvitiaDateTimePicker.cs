using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using NullableTypes;

namespace Caldalix.UI
{
    /// <summary>
    /// Extended DateTime Picker.
    /// </summary>
    [ComVisible(false)]
    [DefaultEvent("ValueChanged")]
    [DefaultProperty("NullableValue")]
    [ToolboxBitmap(typeof(DateTimePicker))]
    public class ZenvitiaDateTimePicker : System.Windows.Forms.DateTimePicker
    {
        /// <summary>
        /// The default Format property value.
        /// </summary>
        private const DateTimePickerFormat defaultFormat = DateTimePickerFormat.Long;
        /// <summary>
        /// The default IsNull property value.
        /// </summary>
        private const bool defaultIsNull = true;
        /// <summary>
        /// The default NullText property value.
        /// </summary>
        private const string defaultNullText = null;

        /// <summary>
        /// The raw CustomFormat property value.
        /// </summary>
        private string customFormat;
        /// <summary>
        /// The raw Format property value.
        /// </summary>
        private DateTimePickerFormat format;
        /// <summary>
        /// The raw IsNull property value.
        /// </summary>
        private bool isNull;
        /// <summary>
        /// The raw NullText property value.
        /// </summary>
        private string nullText;

        // Designer needed fields.
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ContextMenu contextMenu;
        private System.Windows.Forms.MenuItem menuItem;

        #region --- InitializeComponent Methods

        #region ZenvitiaDateTimePicker constructor code

        #region Public Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimePicker"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public ZenvitiaDateTimePicker(IContainer container)
        {
            if (container != null)
            {
                container.Add(this);
            }
            // Must run before SetIsNull, which reads ContextMenu.MenuItems[0].
            InitializeComponent();

            this.format = defaultFormat;
            this.nullText = defaultNullText;

            // The base always stays in Custom format. The public Format and CustomFormat are kept
            // in fields and turned into base.CustomFormat by RefreshFormat, which is what lets an
            // empty value be shown as text.
            base.Format = DateTimePickerFormat.Custom;

            // Starts empty. SetIsNull is used rather than IsNull, so no ValueChanged is raised
            // during construction.
            this.SetIsNull(defaultIsNull);
        }

        public ZenvitiaDateTimePicker()
            : this(null)
        {
        }
        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.contextMenu = new System.Windows.Forms.ContextMenu();
            this.menuItem = new System.Windows.Forms.MenuItem();
            this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] { 
            this.menuItem});
            // 
            // menuItem
            // 
            this.menuItem.Index = 0;
            this.menuItem.Shortcut = System.Windows.Forms.Shortcut.Del;
            this.menuItem.Text = "&Clear Date/Time Value";
            this.menuItem.Click += new System.EventHandler(this.MenuItem_Click);
            // 
            // ZenvitiaDateTimePicker
            // 
            this.ContextMenu = this.contextMenu;
        }
        #endregion

        #endregion 

        #endregion

        #region --- Properties

        #region Public

        /// <summary>
        /// Gets or sets the custom format used to display dates/times in this control.
        /// </summary>
        [Category("Behavior"), Description("The custom format string used to format the date and/or time displayed in the control.")]
        [DefaultValue(defaultNullText)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public new string CustomFormat
        {
            // Stores the value and applies it at once through RefreshFormat.
            get
            {
                return this.customFormat;
            }
            set
            {
                this.customFormat = value;
                this.RefreshFormat();
            }
        }

        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding(4, 6, 0, 0);
            }
        }

        /// <summary>
        /// Gets or sets the format for displaying the value in this control.
        /// </summary>
        [Category("Appearance"), Description("Determines whether dates and times are displayed using standard or custom formatting.")]
        [DefaultValue(defaultFormat)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public new DateTimePickerFormat Format
        {
            get
            {
                return this.format;
            }
            set
            {
                // An undefined enum value throws before anything is stored.
                Exceptions.ThrowIfInvalidEnumValue((int)value, typeof(DateTimePickerFormat));
                // Setting the same format again is a no-op and raises no FormatChanged.
                if (this.format == value)
                {
                    return;
                }
                this.format = value;
                this.RefreshFormat();
                // Raised here because base.Format never changes from Custom, so the base would not
                // raise it.
                this.OnFormatChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to display 'no value' in this DateTimePicker.
        /// </summary>
        [Category("Behavior"), Description("Determines if a date/time value is selected.")]
        [DefaultValue(defaultIsNull)]
        [RefreshProperties(RefreshProperties.All)]
        public bool IsNull
        {
            get
            {
                return this.isNull;
            }
            set
            {
                // Only a real change updates the display and raises ValueChanged.
                if (value == this.isNull)
                {
                    return;
                }
                this.SetIsNull(value);
                // Raised on a switch between empty and filled, even though base.Value itself is
                // unchanged.
                this.OnValueChanged(EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Gets or sets the text displayed on the DateTimePicker when the Value is NULL.
        /// </summary>
        [Category("Behavior"), Description("The text displayed when the value of the control is empty.")]
        [DefaultValue(defaultNullText)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string NullText
        {
            // Stores the text and shows it at once through RefreshFormat.
            get
            {
                return this.nullText;
            }
            set
            {
                this.nullText = value;
                this.RefreshFormat();
            }
        }

        /// <summary>
        /// Gets or sets a NullableDateTime object.
        /// </summary>
        [Browsable(false), Bindable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NullableDateTime SafeBind
        {
            // While empty, Null is returned even though base.Value still holds the last date.
            get
            {
                if (this.isNull)
                {
                    return NullableDateTime.Null;
                }
                return new NullableDateTime(base.Value);
            }
            set
            {
                // Goes through IsNull, so ValueChanged is raised only if the control was not
                // already empty.
                if (value.IsNull)
                {
                    this.IsNull = true;
                    return;
                }
                // When empty and the date equals the one held, IsNull raises ValueChanged.
                // Otherwise SetIsNull raises no event and ValueChanged comes from base.Value.
                if (this.isNull && base.Value == value.Value)
                {
                    this.IsNull = false;
                    return;
                }
                this.SetIsNull(false);
                base.Value = value.Value;
            }
        }

        #endregion

        #endregion

        #region --- Events

        #region Public

        /// <summary>
        /// Opening the calendar fills the control, so a date picked from an empty control is kept
        /// as a value.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            // The default behavior is implemented when the following expression is evaluated.
            // Allowing the auto dropdown to occur is intended to improve keyboard data navigation and data entry. 
            this.IsNull = false;
            base.OnDropDown(e);
        }
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Delete empties the control, and Handled stops the base from acting on it. Any other
            // key, including Tab or Shift, fills the control before the base sees it.
            Exceptions.ThrowIfNull(e, "e");

            // Attempt to solve not actually reproducing a NULL date time when the delete key is pressed.
            if (e.KeyCode == Keys.Delete)
            {
                e.Handled = true;
                this.IsNull = true;
            }
            else
            {
                this.IsNull = false;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Attempt to allow the form an opportunity to override 
            // behavior before the base handler executes.
            ZenvitiaForm zenvitiaForm = this.FindForm() as ZenvitiaForm;
            // A true result from PerformMouseDown skips both the fill-on-click and the base
            // handler.
            if (zenvitiaForm == null || !zenvitiaForm.PerformMouseDown(this, e))
            {
				// A left click on an empty control fills it, which changes the format. The click
				// is reposted through BeginInvoke so it runs after this handler and the format
				// change finish, using the X and Y captured from this event.
				if (e.Button == MouseButtons.Left && this.IsNull)
				{
					this.IsNull = false;

					// Repost the original mouse down event to display the dropdown.
                    MethodInvoker method = delegate
					{
						NativeMethods.SendMessageLeftButtonDownOrUp(this.Handle, true, Keys.None, e.X, e.Y);
					};
					this.BeginInvoke(method);
					// Mono's picker takes a click in the base handler (Windows' before OnMouseDown), so
					// there the reposted click alone takes it: taken twice, the drop-down would close again.
					if (Type.GetType("Mono.Runtime") != null)
					{
						return;
					}
				}
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Attempt to allow the form an opportunity to override 
            // behavior before the base handler executes.
            ZenvitiaForm zenvitiaForm = this.FindForm() as ZenvitiaForm;
            if (zenvitiaForm == null || !zenvitiaForm.PerformMouseMove(this, e))
            {
                base.OnMouseMove(e);
            }
        }
        #endregion

        #region Private 
        /// <summary>
        /// Reached from the menu or its Del shortcut. The item is hidden while the control is
        /// already empty.
        /// </summary>
        private void MenuItem_Click(
            object sender, 
            EventArgs e)
        {
            this.IsNull = true;
        }
        #endregion

        #endregion

        #region --- Private Additional Methods
        /// <summary>
        /// Safely called in the controller.
        /// </summary>
        private void RefreshFormat()
        {
            // While empty, NullText is wrapped in single quotes so the picker shows it literally
            // instead of reading it as format characters. A null NullText becomes a single space,
            // which shows a blank field.
            if (this.isNull)
            {
                base.CustomFormat = this.nullText == null ? " " : "'" + this.nullText + "'";
                return;
            }

            // Patterns come from the current thread's culture at refresh time. A later culture
            // change shows only after the next refresh.
            DateTimeFormatInfo formatInfo = Thread.CurrentThread.CurrentCulture.DateTimeFormat;
            switch (this.format)
            {
                case DateTimePickerFormat.Long:
                    {
                        base.CustomFormat = formatInfo.LongDatePattern;
                        return;
                    }
                case DateTimePickerFormat.Short:
                    {
                        base.CustomFormat = formatInfo.ShortDatePattern;
                        return;
                    }
                case DateTimePickerFormat.Time:
                    {
                        base.CustomFormat = formatInfo.ShortTimePattern;
                        return;
                    }
                default:
                    {
                        // The Custom format uses the stored CustomFormat, which may be null.
                        base.CustomFormat = this.customFormat;
                        return;
                    }
            }
        }
        
        /// <summary>
        /// Safely called in the controller.
        /// </summary>
        private void SetIsNull(
            bool value)
        {
            // The field must be set first, because RefreshFormat reads it.
            this.isNull = value;
            // The clear item is offered only while there is a value to clear.
            this.ContextMenu.MenuItems[0].Visible = !this.isNull;
            this.RefreshFormat();
        }

        #endregion
    }
}
