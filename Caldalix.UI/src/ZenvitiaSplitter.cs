namespace Caldalix.UI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Represents a splitter control that enables the user to resize docked controls at run time either
	/// horizontally or vertically.
	/// </summary>
	/// <remarks>
	/// <para>
	/// By using the <see cref="ZenvitiaSplitter"/> control, the user can resize docked controls at run time, either
	/// horizontally or vertically.
	/// To use a <see cref="ZenvitiaSplitter"/> control, set the dock style of a Control to either the top, bottom,
	/// right, or left edges of the form.
	/// </para>
	/// <para>
	/// To control scrolling of child controls, use the ZenvitiaSplitContainer class.
	/// </para>
	/// </remarks>
	[DefaultEvent("GripClicked")]
	[DefaultProperty("GripStyle")]
	[ToolboxBitmap(typeof(Splitter))]
	[ToolboxItem(false)]
	public class ZenvitiaSplitter : Splitter
	{
		#region Events

		[Category("Behavior"), Description("Occurs when the control’s grip is clicked.")]
		public event EventHandler GripClicked;

		#endregion Events

		#region Fields

		/// <summary>
		/// The field starts at zero, so this matches the field's default only if Normal is the
		/// enum's zero value.
		/// </summary>
		private const SplitterGripStyle defaultGripStyle = SplitterGripStyle.Normal;

		/// <summary>
		/// This string is also used by the DefaultValue attribute on Size, so both must stay
		/// identical.
		/// </summary>
		private const string defaultSize = "12, 12";

		/// <summary>Describes how to display the grip of a <see cref="ZenvitiaSplitter"/> control.</summary>
		private SplitterGripStyle gripStyle;

		/// <summary>Contains the tool tips of the <see cref="ZenvitiaSplitter"/> control.</summary>
		private string[] gripToolTip;

		/// <summary>Indicates whether the current press started on the visible grip.</summary>
		private bool gripPressed;

		/// <summary>Describes how to display the background of a <see cref="ZenvitiaSplitter"/> control.</summary>
		private readonly ZenvitiaControlBackgroundStyleHelper backgroundStyleHelper;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required for public access of the tool tip.
		/// </summary>
		private ZenvitiaToolTip toolTip;
		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ZenvitiaSplitter"/> control.
		/// </summary>
		public ZenvitiaSplitter()
		{
			// Activate double buffering.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);

			// Initialize components.
			InitializeComponent();

			// Initialize background style helper.
			backgroundStyleHelper = new ZenvitiaControlBackgroundStyleHelper(this, ZenvitiaControlBackgroundStyle.None);

			// Initialize grip tool tips.
			gripToolTip = new string[Enum.GetValues(typeof(SplitterGripStyle)).Length];
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets or sets the System.Windows.Forms.Cursor that is displayed when the mouse pointer is
		/// over the control.
		/// </summary>
		/// <value>The <see cref="Cursor"/> to display when the mouse pointer is over the control.</value>
		/// <remarks>
		/// If the <see cref="GripStyle"/> property is set to <see cref="SplitterGripStyle.None"/>, the shape of the
		/// cursor is the standard cursor.
		/// </remarks>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public override Cursor Cursor
		{
			get { return base.Cursor; }
			set { base.Cursor = value; }
		}

		/// <summary>
		/// Gets the default size of the <see cref="ZenvitiaSplitter"/> control.
		/// </summary>
		/// <value>
		/// A <see cref="Size"/> that represents the width of the <see cref="Splitter"/>-derived class.
		/// </value>
		protected override Size DefaultSize
		{
			get
			{
				SizeConverter converter = new SizeConverter();
				return (Size)converter.ConvertFromInvariantString(defaultSize);
			}
		}

		/// <summary>
		/// Gets or sets which edge of the parent container the <see cref="ZenvitiaSplitter"/> control is docked to and
		/// determines how a control is resized with its parent.
		/// </summary>
		/// <value>One of the <see cref="DockStyle"/> values. The default is <see cref="DockStyle.Left"/>.</value>
		/// <remarks>
		/// Setting this property also resets the size of the control to its default value.
		/// </remarks>
		public override DockStyle Dock
		{
			get { return base.Dock; }
			set
			{
				base.Dock = value;
				// Every dock change resets the size to 12 by 12, so Size must be assigned after
				// Dock.
				Size = DefaultSize;
			}
		}

		/// <summary>Gets or sets how to display the grip of the <see cref="ZenvitiaSplitter"/> control.</summary>
		/// <value>One of the SplitterGripStyle values. The default value is SplitterGripStyle.Normal.</value>
		[
		Category("Appearance"),
		DefaultValue(defaultGripStyle),
		Description("Determines the appearance of the control’s grip.")
		]
		public SplitterGripStyle GripStyle
		{
			get { return gripStyle; }
			set
			{
				Exceptions.ThrowIfInvalidEnumValue((int)value, typeof(SplitterGripStyle));

				gripStyle = value;
				// The tool tip text depends on the style, so it is refreshed at once in case the
				// pointer is already over the grip.
				RefreshGripToolTip(GetMousePosition());
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the size of the <see cref="ZenvitiaSplitter"/> control.
		/// </summary>
		/// <value>
		/// The size of the <see cref="ZenvitiaSplitter"/> control. The default is (12, 12).
		/// </value>
		[DefaultValue(typeof(Size), defaultSize)]
		public new Size Size
		{
			get { return base.Size; }
			set { base.Size = value; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="ZenvitiaSplitter"/> and optionally releases
		/// the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <b>true</b> to release both managed and unmanaged resources; <b>false</b> to releases only unmanaged
		/// resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The container owns the tool tip, so disposing it also disposes the tool tip.
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Same square as the split container's grip, but measured in client coordinates. Example,
		/// docked left at 12 by 300: top round(288/2) = 144, side 11, giving (0,144,11,11). After
		/// the inflate it is (2,146,7,7).
		/// </summary>
		private Rectangle GetGripBounds()
		{
			int width = 1;
			int left = 0;
			int top = 0;
			if (IsHorizontal())
			{
				// Horizontal splitter.
				width = ClientRectangle.Height;
				left = (int)Math.Round((ClientRectangle.Width - width) / 2F);
			}
			else
			{
				// Vertical splitter.
				width = ClientRectangle.Width;
				top = (int)Math.Round((ClientRectangle.Height - width) / 2F);
			}
			width--;

			Rectangle result = new Rectangle(left, top, width, width);
			result.Inflate(result.Width / -5, result.Height / -5);
			return result;
		}

		/// <summary>
		/// Returns the tool tip of the specified splitter grip.
		/// </summary>
		/// <param name="gripStyle">
		/// One of the <see cref="SplitterGripStyle"/> values that represents a splitter grip.
		/// </param>
		/// <returns>
		/// A System.String that represents the tool tip of the specified splitter grip.
		/// </returns>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="gripStyle"/> is not a valid splitter grip.
		/// </exception>
		public string GetGripToolTip(SplitterGripStyle gripStyle)
		{
			Exceptions.ThrowIfInvalidEnumValue((int)gripStyle, "gripStyle", typeof(SplitterGripStyle));

			// Indexing by (int)gripStyle requires the enum values to run from zero without gaps,
			// matching the array sized from the value count. An unset entry returns null.
			return gripToolTip[(int)gripStyle];
		}

		private Point GetMousePosition()
		{
			return PointToClient(Control.MousePosition);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			toolTip = new ZenvitiaToolTip(components);
		}

		private bool IsHorizontal()
		{
			switch (Dock)
			{
				// Only Top and Bottom count as horizontal; Fill and None are laid out as vertical.
				case DockStyle.Top:
				case DockStyle.Bottom:
					return true;
				default:
					return false;
			}
		}

		protected virtual void OnGripClicked(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			if (GripClicked != null)
			{
				GripClicked(this, e);
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			gripPressed = false;
			ZenvitiaForm parentForm = FindForm() as ZenvitiaForm;
			// The owning ZenvitiaForm may consume the press first.
			if (parentForm == null || !parentForm.PerformMouseDown(this, e))
			{
				Invalidate();

				// A press on a visible grip is withheld from the base class so it cannot start a
				// drag. With GripStyle None the whole control drags.
				gripPressed = GripStyle != SplitterGripStyle.None &&
					GetGripBounds().Contains(GetMousePosition());
				if (!gripPressed)
				{
					base.OnMouseDown(e);
				}
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Repaints so the hover highlight clears when the pointer leaves.
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			ZenvitiaForm parentForm = FindForm() as ZenvitiaForm;
			if (parentForm == null || !parentForm.PerformMouseMove(this, e))
			{

				// Over a visible grip the arrow cursor replaces the resize cursor, marking the
				// grip as a click target rather than a drag handle.
				if (GetGripBounds().Contains(new Point(e.X, e.Y)))
				{
					if (GripStyle == SplitterGripStyle.None)
						// Set default cursor.
						ResetCursor();
					else
						// Set arrow cursor.
						Cursor = Cursors.Arrow;
				}
				else
				{
					// Set default cursor.
					ResetCursor();
				}

				RefreshGripToolTip(new Point(e.X, e.Y));

				// Runs on every move to keep the hover colour current.
				Invalidate(); // To update grip color.
				base.OnMouseMove(e);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			Invalidate();
			// A release inside the grip after a press on the visible grip raises GripClicked for
			// any button, and the release is then not passed to the base class. Releases are not
			// offered to the form.
			if (gripPressed && GetGripBounds().Contains(GetMousePosition()))
			{
				gripPressed = false;
				OnGripClicked(EventArgs.Empty);
			}
			else
			{
				base.OnMouseUp(e);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// Paint control background.
			ZenvitiaControlPaint.PaintControlBackground(e.Graphics, this, backgroundStyleHelper.BackgroundStyle);

			// Calculate grip bounds.
			Rectangle gripBounds = GetGripBounds();

			// Calculate mouse position.
			Point mousePosition = GetMousePosition();

			// Draw splitter grip.
			bool isMouseOver = gripBounds.Contains(mousePosition);
			ZenvitiaControlPaint.DrawSplitterGrip(e.Graphics, gripBounds, gripStyle, IsHorizontal(), isMouseOver, isMouseOver &&
				Control.MouseButtons == MouseButtons.Left);

			base.OnPaint(e);
		}

		protected override void OnSplitterMoved(SplitterEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// Redraw the splitter.
			Invalidate();

			base.OnSplitterMoved(e);
		}

		private void RefreshGripToolTip(Point mousePosition)
		{
			if (GetGripBounds().Contains(mousePosition))
			{
				toolTip.SetToolTip(this, GetGripToolTip(gripStyle));
			}
			else
			{
				// A null text removes the tool tip while the pointer is off the grip.
				toolTip.SetToolTip(this, (string)null);
			}
		}

		/// <summary>
		/// Resets the <see cref="Control.BackColor"/> property to its default value.
		/// </summary>
		public void ResetBackColor()
		{
			Color color = backgroundStyleHelper.GetBackColor();
			if (color == Color.Empty)
			{
				base.ResetBackColor();
			}
			else
			{
				BackColor = color;
			}
		}


		/// <summary>
		/// Sets the tool tip of the specified splitter grip.
		/// </summary>
		/// <param name="gripStyle">
		/// One of the <see cref="SplitterGripStyle"/> values that represents a splitter grip.
		/// </param>
		/// <param name="value">A System.String that represents the tool tip of the specified splitter grip.</param>
		/// <exception cref="ArgumentOutOfRangeException">
		/// <paramref name="gripStyle"/> is not a valid splitter grip.
		/// </exception>
		public void SetGripToolTip(SplitterGripStyle gripStyle, string value)
		{
			Exceptions.ThrowIfInvalidEnumValue((int)gripStyle, "gripStyle", typeof(SplitterGripStyle));

			// Store tool tip.
			gripToolTip[(int)gripStyle] = value;

			// Refresh current grip tool tip.
			RefreshGripToolTip(GetMousePosition());
		}

		/// <summary>
		/// Determines whether the value of the <see cref="Control.BackColor"/> property should be persisted.
		/// </summary>
		/// <returns>
		/// <b>true</b> if the value of the <see cref="Control.BackColor"/> property should be persisted; otherwise,
		/// <b>false</b>.
		/// </returns>
		public bool ShouldSerializeBackColor()
		{
			Color color = backgroundStyleHelper.GetBackColor();
			return (color == Color.Empty ? BackColor != ZenvitiaControlBackgroundStyleHelper.GetInheritedBackColor(this) : BackColor != color);
		}

		#endregion Methods
	}
}
