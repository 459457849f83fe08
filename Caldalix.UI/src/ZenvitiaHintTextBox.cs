using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Caldalix.UI
{
    /// <summary>
    /// A TextBox that contains hint text and a button that clears the text box.
    /// </summary>
    [ToolboxBitmap(typeof(TextBox))]
    [ComVisible(false)]
    [DefaultEvent("Accepted")]
    [DefaultProperty("HintText")]
    public class ZenvitiaHintTextBox : ZenvitiaTextBox
    {
        #region -- Member Fields ------------------

        /// <summary>
        /// Whether to accept the text when user stops typing.
        /// </summary>
        const bool defaultAutoAccept = true;

        /// <summary>
        /// Delay in milliseconds before user is assumed to have stopped typing.
        /// </summary>
        const int defaultDelay = 1000;

        /// <summary>
        /// When hint text is shown.
        /// </summary>
        const HintBehavior defaultHintBehavior = HintBehavior.RetainUserText;

        /// <summary>
        /// The hint displayed by this control.
        /// </summary>
        const string defaultHintText = null;

        /// <summary>
        /// Format to paint the clear button.
        /// </summary>
        static StringFormat stringFormat;

        /// <summary>
        /// Handler to run when the text box is accepted, either because the user pressed Enter or automatically after a delay.
        /// </summary>
        EventHandler acceptedHandler;

        /// <summary>
        /// If we were to set the text after the user hit Enter, the Text would be changed and then the Accepted event 
        /// invoked, which would continue to change the Text really without end. So we guard against invoking Accepted 
        /// more than once for each call to Text by setting this flag.
        /// </summary>
        bool accepted;

        /// <summary>
        /// Whether the text box is changing its own text, to avoid firing the TextChanged event.
        /// </summary>
        bool changingText;

        /// <summary>
        /// Whether to accept the text when user stops typing.
        /// </summary>
        bool autoAccept;

        /// <summary>
        /// Delay in milliseconds before user is assumed to have stopped typing.
        /// </summary>
        int delay;

        /// <summary>
        /// When hint text is shown.
        /// </summary>
        HintBehavior hintBehavior;

        /// <summary>
        /// The hint displayed by this control.
        /// </summary>
        string hintText;

        /// <summary>
        /// See <see cref="IContainer">IContainer</see>.
        /// </summary>
        System.ComponentModel.IContainer components;

        /// <summary>
        /// See <see cref="PictureBox">PictureBox</see>.
        /// </summary>
        PictureBox button;

        /// <summary>
        /// See <see cref="Timer">Timer</see>.
        /// </summary>
        Timer timer;

        /// <summary>
        /// Tool tip for the subordinate PictureBox button.
        /// </summary>
        ZenvitiaToolTip toolTip;

        #endregion

        #region -- Construction ------------------

        /// <summary>
        /// A single StringFormat, shared by every instance, centres the clear glyph both
        /// horizontally and vertically in the button.
        /// </summary>
        static ZenvitiaHintTextBox()
        {
            stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
        }

        /// <summary>
        /// Creates and initializes an instance of this class.
        /// </summary>
        public ZenvitiaHintTextBox()
        {
            // Must run before Delay is assigned, because the Delay setter writes to the timer that
            // InitializeComponent creates.
            InitializeComponent();

            autoAccept = defaultAutoAccept;
            // Assigned through the property, not the field. The field starts at 0, so the change
            // to 1000 passes the equality check and sets timer.Interval.
            Delay = defaultDelay;
            hintBehavior = defaultHintBehavior;
            hintText = defaultHintText;
        }

        #endregion

        #region -- Public Events and Properties ------------------

        /// <summary>
        /// Occurs when the user presses the Enter key or the control loses focus.
        /// </summary>
        [Category("Behavior")]
        [Description("Occurs when the user presses the Enter key or the control loses focus.")]
        public event EventHandler Accepted
        {
            // Synchronized locks the instance while the handler list is combined or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                acceptedHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                acceptedHandler -= value;
            }
        }

        #endregion

        #region -- Hidden Public Properties ------------------

        /// <summary>
        /// See <see cref="TextBox.AcceptsReturn">TextBox.AcceptsReturn</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new bool AcceptsReturn
        {
            get
            {
                return base.AcceptsReturn;
            }
            set
            {
                base.AcceptsReturn = value;
            }
        }

        /// <summary>
        /// See <see cref="TextBox.AcceptsTab">TextBox.AcceptsTab</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new bool AcceptsTab
        {
            get
            {
                return base.AcceptsTab;
            }
            set
            {
                base.AcceptsTab = value;
            }
        }

        /// <summary>
        /// See <see cref="TextBox.BackColor">TextBox.BackColor</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        /// <summary>
        /// See <see cref="TextBox.Cursor">TextBox.Cursor</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Cursor Cursor
        {
            get
            {
                return base.Cursor;
            }
            set
            {
                base.Cursor = value;
            }
        }

        /// <summary>
        /// See <see cref="TextBox.Font">TextBox.Font</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        /// <summary>
        /// See <see cref="TextBox.ForeColor">TextBox.ForeColor</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// See <see cref="TextBox.Lines">TextBox.Lines</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new string[] Lines
        {
            get
            {
                return base.Lines;
            }
            set
            {
                base.Lines = value;
            }
        }

        /// <summary>
        /// See <see cref="TextBox.Multiline">TextBox.Multiline</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool Multiline
        {
            get
            {
                return base.Multiline;
            }
            set
            {
                base.Multiline = value;
            }
        }

        /// <summary>
        /// See <see cref="TextBox.ScrollBars">TextBox.ScrollBars</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new ScrollBars ScrollBars
        {
            get
            {
                return base.ScrollBars;
            }
            set
            {
                base.ScrollBars = value;
            }
        }

        /// <summary>
        /// See <see cref="TextBox.WordWrap">TextBox.WordWrap</see>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public new bool WordWrap
        {
            get
            {
                return base.WordWrap;
            }
            set
            {
                base.WordWrap = value;
            }
        }

        #endregion

        #region -- Public Properties ------------------

        /// <summary>
        /// Gets or sets whether to accept the text when user stops typing.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines whether the Accepted event occurs automatically when the user stops typing and when the control loses focus.")]
        [DefaultValue(defaultAutoAccept)]
        public virtual bool AutoAccept
        {
            get
            {
                return autoAccept;
            }
            set
            {
                autoAccept = value;
            }
        }

        /// <summary>
        /// Gets the character used to cover the picture that appears when the text box contains text and has focus.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected virtual char ButtonChar
        {
            get
            {
                // The multiplication sign drawn centred in the round clear button.
                return '×';
            }
        }

        /// <summary>
        /// Gets the tool tip text for the Clear button.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected virtual string ButtonToolTipText
        {
            get
            {
                return "Clear the text";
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
        /// Gets or sets the delay in milliseconds before user is assumed to have stopped typing.
        /// </summary>
        [Category("Behavior")]
        [Description("The time, in milliseconds, before the user is assumed to have stopped typing.")]
        [DefaultValue(defaultDelay)]
        public virtual int Delay
        {
            get
            {
                return delay;
            }
            set
            {
                Exceptions.ThrowIfOutOfRange(value, 0, int.MaxValue);

                // Equal values return early, so the timer is only touched on a real change.
                if (value == delay)
                {
                    return;
                }

                delay = value;

                // Timer.Interval rejects values below 1, so zero turns the timer off instead.
                // OnTextChanged then raises Accepted on every change with no wait.
                if (delay > 0)
                {
                    timer.Interval = value;
                }
                else
                {
                    timer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets the way hint text is displayed.
        /// </summary>
        [Category("Behavior")]
        [Description("Determines when the hint is displayed in the control. RetainUserText means that the hint is " +
            "displayed only when the control contains no user-supplied text the control doesn’t have focus. " +
            "ReplaceUserText means the hint is always displayed, replacing user-supplied text, when the control " +
            "doesn’t have focus.")]
        [DefaultValue(defaultHintBehavior)]
        public virtual HintBehavior HintBehavior
        {
            get
            {
                return hintBehavior;
            }
            set
            {
                if (value == hintBehavior)
                {
                    return;
                }

                hintBehavior = value;

                RefreshAppearance();
            }
        }

        /// <summary>
        /// Gets or sets the hint to display in the control.
        /// </summary>
        [Category("Appearance")]
        [Description("The hint displayed in the control and in a tooltip.")]
        [DefaultValue(defaultHintText)]
        public virtual string HintText
        {
            get
            {
                return hintText;
            }
            set
            {
                if (value == hintText)
                {
                    return;
                }

                // Must be read before hintText changes, because the check compares the text with
                // the bracketed form of the current hint. Example: hint "Name" shows "<Name>".
                // After changing it to "City" the box still holds "<Name>" and would no longer be
                // recognised as the hint.
                bool showingHint = HintIsCurrentlyShowing();
                hintText = value;

                if (showingHint)
                {
                    // Set around the assignment so OnTextChanged does not treat the swap as user
                    // input.
                    changingText = true;
                    Text = GetFormattedHintText();
                    changingText = false;
                }

                RefreshToolTips();
            }
        }

        /// <summary>
        /// See <see cref="TextBox.Text">TextBox.Text</see>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override string Text
        {
            get
            {
                // While the hint is displayed, callers read empty text rather than the bracketed
                // hint (not null: Mono's text box reads Text itself and fails on null). When the
                // control is disabled, the raw text is returned.
                if (Enabled && HintIsCurrentlyShowing())
                {
                    return "";
                }
                else
                {
                    return base.Text;
                }
            }
            set
            {
                base.Text = value;
            }
        }

        #endregion

        #region -- Event Handlers ------------------

        void button_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;

            Rectangle r = button.ClientRectangle;
            // Shrunk by one pixel so the filled ellipse stays inside the client area. The full
            // size is restored before the glyph is centred.
            r.Width -= 1;
            r.Height -= 1;
            using (Brush backColorBrush = new SolidBrush(button.BackColor))
            {
                e.Graphics.FillRectangle(backColorBrush, r);
            }

            Brush ellipse, letter;
            // Hovering darkens the circle. Holding the left button while hovering dims the letter
            // to show it pressed.
            if (MouseIsCurrentlyOverButton())
            {
                ellipse = SystemBrushes.ControlDarkDark;
                if ((MouseButtons & MouseButtons.Left) == MouseButtons.Left)
                {
                    letter = SystemBrushes.ControlDark;
                }
                else
                {
                    letter = SystemBrushes.ControlLightLight;
                }
            }
            else
            {
                ellipse = SystemBrushes.ControlDark;
                letter = SystemBrushes.ControlLight;
            }

            e.Graphics.FillEllipse(ellipse, r);
            r.Width += 1;
            r.Height += 1;
            e.Graphics.DrawString(ButtonChar.ToString(), new Font(Font, FontStyle.Bold), letter, r, stringFormat);
        }

        #endregion

        #region -- Event Overrides ------------------

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                // The container owns the timer and the tool tip. The button sits in Controls and
                // is disposed by the base along with the other child controls.
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Raises the <see cref="Control.BackColorChanged">Control.BackColorChanged</see> event.
        /// </summary>
        protected override void OnBackColorChanged(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Mono's TextBox constructor sets BackColor before this constructor has created the
            // button, so the refresh waits until there is one.
            if (button != null)
            {
                RefreshAppearance();
            }

            base.OnBackColorChanged(e);
        }

        protected override void OnClick(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // The button is never enabled, so a click on it is detected here by mouse position.
            // Such a click does not raise the base Click.
            if (button.Visible && MouseIsCurrentlyOverButton())
            {
                OnButtonClicked();
            }
            else
            {
                base.OnClick(e);
            }
        }

        /// <summary>
        /// Raises the <see cref="Control.EnabledChanged">Control.EnabledChanged</see> event.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            RefreshAppearance();

            base.OnEnabledChanged(e);
        }

        /// <summary>
        /// Raises the <see cref="TextBox.GotFocus">TextBox.GotFocus</see> event.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            RefreshAppearance();

            base.OnGotFocus(e);
        }

        /// <summary>
        /// Raises the <see cref="TextBox.KeyDown">TextBox.KeyDown</see> event.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Text is empty while the hint shows, so Enter on an empty or hint-only box is passed
            // through. Handled keeps the key from the text box, and SelectAll lets the next typing
            // replace the accepted text.
            if (e.KeyCode == Keys.Return && Text != null && Text.Length > 0)
            {
                e.Handled = true;
                SelectAll();
                OnAccepted(EventArgs.Empty);
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Raises the <see cref="Control.Layout">Control.Layout</see> event.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // A square button of side ClientSize.Height - 2, inset 1 pixel from the top and right.
            // Example: a 120 × 20 client area gives an 18 × 18 button at x 101, y 1, ending at
            // 119.
            button.SetBounds(ClientSize.Width - ClientSize.Height + 1, 1, ClientSize.Height - 2, ClientSize.Height - 2);

            base.OnLayout(e);
        }

        /// <summary>
        /// Raises the <see cref="TextBox.LostFocus">TextBox.LostFocus</see> event.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Accepted is raised before RefreshAppearance so handlers read the user's text. With
            // ReplaceUserText, the refresh then overwrites it with the hint.
            if (autoAccept)
            {
                OnAccepted(EventArgs.Empty);
            }

            RefreshAppearance();

            base.OnLostFocus(e);
        }

        /// <summary>
        /// Raises the <see cref="TextBox.MouseLeave">TextBox.MouseLeave</see> event.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            RefreshButtonAppearance();

            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Raises the <see cref="TextBox.MouseMove">TextBox.MouseMove</see> event.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            RefreshButtonAppearance();

            // Over the button the base is skipped, so moves there neither raise MouseMove nor
            // reach the form's drag handling.
            if (!MouseIsCurrentlyOverButton())
            {
                base.OnMouseMove(e);
            }
        }

        /// <summary>
        /// Raises the <see cref="TextBox.ParentChanged">TextBox.ParentChanged</see> event.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            RefreshAppearance();

            base.OnParentChanged(e);
        }

        /// <summary>
        /// Raises the <see cref="TextBox.ParentFontChanged">TextBox.ParentFontChanged</see> event.
        /// </summary>
        protected override void OnParentFontChanged(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            RefreshAppearance();

            base.OnParentFontChanged(e);
        }

        /// <summary>
        /// Raises the <see cref="TextBox.TextChanged">TextBox.TextChanged</see> event.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Text set by the control itself (showing or hiding the hint, or the clear button)
            // neither resets acceptance nor restarts the timer.
            if (!changingText)
            {
                // New text can be accepted again even if it equals text accepted earlier.
                accepted = false;

                if (autoAccept)
                {
                    if (delay > 0)
                    {
                        // Disabling then enabling restarts the countdown, so Accepted fires Delay
                        // ms after the last change. Example: with Delay 1000 and edits at 0 and
                        // 600 ms, Accepted fires at about 1600 ms.
                        timer.Enabled = false;
                        timer.Enabled = true;
                    }
                    else
                    {
                        OnAccepted(EventArgs.Empty);
                    }
                }

                RefreshButtonAppearance();
            }

            base.OnTextChanged(e);
        }

        #endregion

        #region -- Event Raisers ------------------

        protected virtual void OnAccepted(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            // Stops any pending countdown, so an accept from Enter, focus loss or the button is
            // not followed by a second one from the timer.
            timer.Enabled = false;

            // Raised at most once until the text changes again. The flag is only set when a
            // handler is attached, so a handler attached later still receives the next accept.
            if (!accepted && acceptedHandler != null)
            {
                accepted = true;
                acceptedHandler(this, e);
            }
        }

        protected virtual void OnButtonClicked()
        {
            // Clearing here must not look like typing; otherwise OnTextChanged would reset
            // acceptance and start the timer.
            changingText = true;

            // When the box is already empty, acceptance is left as it is, so repeated clicks raise
            // Accepted at most once.
            if (ZenvitiaUtil.EmptyStringToNull(Text) != null)
            {
                // Allow the user to clear the text and then retype the same text.
                accepted = false;
            }

            Text = null;

            changingText = false;

            OnAccepted(EventArgs.Empty);
        }

        #endregion

        #region -- Member Funcions ------------------

        string GetFormattedHintText()
        {
            // A null or empty hint formats to null. Any other hint is wrapped in angle brackets,
            // so "Name" becomes "<Name>".
            string formattedHintText = ZenvitiaUtil.EmptyStringToNull(hintText);
            if (formattedHintText != null)
            {
                formattedHintText = "<" + formattedHintText + ">";
            }

            return formattedHintText;
        }

        bool HintIsCurrentlyShowing()
        {
            // Reads base.Text because the overridden Text returns empty text while the hint shows.
            return base.Text == GetFormattedHintText();
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

            this.button = new PictureBox();
            this.timer = new Timer(components);
            this.toolTip = new ZenvitiaToolTip(components);

            this.button.BorderStyle = BorderStyle.None;
            this.button.Enabled = false;
            this.button.Visible = false;
            this.button.Paint += new PaintEventHandler(button_Paint);
            this.timer.Tick += new EventHandler(timer_Tick);
            this.Controls.Add(button);
        }

        bool MouseIsCurrentlyOverButton()
        {
            // MousePosition is in screen coordinates. It is converted to client coordinates, which
            // is the space button.Bounds uses.
            return button.Bounds.Contains(PointToClient(MousePosition));
        }

        void RefreshAppearance()
        {
            // Empty text counts the same as a showing hint for this decision.
            var hintIsShowing = HintIsCurrentlyShowing() || ZenvitiaUtil.EmptyStringToNull(Text) == null;
            // Focus with no user text clears the hint, so typing starts in an empty box. Disabling
            // clears the text altogether, user text included.
            if ((Focused && hintIsShowing) || !Enabled)
            {
                changingText = true;
                Text = null;
                changingText = false;
            }
            else if (ZenvitiaUtil.NullToEmptyString(base.Text).Length == 0 || hintBehavior == HintBehavior.ReplaceUserText)
            {
                // The hint appears when the raw text is empty. With ReplaceUserText it also
                // overwrites user text whenever the box is unfocused.
                changingText = true;
                Text = GetFormattedHintText();
                changingText = false;
            }

            RefreshFontAppearance();

            RefreshButtonAppearance();
        }

        void RefreshButtonAppearance()
        {
            bool buttonVisible = button.Visible;
            button.Visible = Enabled && !HintIsCurrentlyShowing() && ZenvitiaUtil.EmptyStringToNull(Text) != null;
            // A change in Visible already repaints. Otherwise the button is invalidated so hover
            // and pressed colours update.
            if (button.Visible == buttonVisible)
            {
                button.Invalidate();
            }

            if (button.Visible && MouseIsCurrentlyOverButton())
            {
                // Shows an arrow over the button instead of the text I-beam.
                Cursor = System.Windows.Forms.Cursors.Arrow;
            }
            else
            {
                ResetCursor();
            }

            RefreshToolTips();
        }

        void RefreshFontAppearance()
        {
            // Built from the parent's font when there is a parent, so the control keeps following
            // parent font changes even after Font has been set here. The style is always replaced
            // outright, never combined.
            var font = Parent == null ? Font : Parent.Font;
            if (HintIsCurrentlyShowing())
            {
                Font = new System.Drawing.Font(font, FontStyle.Italic);
                ForeColor = SystemColors.GrayText;
            }
            else
            {
                Font = new System.Drawing.Font(font, FontStyle.Regular);
                ForeColor = SystemColors.WindowText;
            }
        }

        void RefreshToolTip(Control control, string toolTipText, bool reset, bool force)
        {
            // force rewrites the tool tip even when unchanged; reset clears it before the new text
            // is set.
            if (force || toolTip.GetToolTip(control) != toolTipText)
            {
                if (reset)
                {
                    toolTip.SetToolTip(control, null);
                }

                toolTip.SetToolTip(control, toolTipText);
            }
        }

        void RefreshToolTips()
        {
            if (button.Visible && MouseIsCurrentlyOverButton())
            {
                // Over the button, the tool tip is rewritten every time so it always describes the
                // button.
                RefreshToolTip(this, ZenvitiaUtil.EmptyStringToNull(ButtonToolTipText), false, true);
            }
            else if (ContainsFocus)
            {
                // No tool tips are shown while focus is inside the control.
                toolTip.RemoveAll();
            }
            else
            {
                RefreshToolTip(this, ZenvitiaUtil.EmptyStringToNull(hintText), true, false);
            }
        }

        #endregion

        #region -- Private Event Handlers ------------------

        void timer_Tick(object sender, EventArgs e)
        {
            // One-shot: the tick stops the timer, so the text is accepted once per typing pause.
            timer.Enabled = false;
            OnAccepted(EventArgs.Empty);
        }

        #endregion
    }
}
