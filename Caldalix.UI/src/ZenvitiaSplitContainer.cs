namespace Caldalix.UI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Represents a splitter control and a Panel control on each side of the splitter. You can stack multiple
	/// panels into a panel container, and a user can adjust the panels' sizes at runtime by sliding the splitter
	/// between the panels.
	/// </summary>
	/// <remarks>
	/// <para>
	/// In order for the user to use the <see cref="ZenvitiaSplitContainer"/>, you must add at least two
	/// <see cref="ZenvitiaPanel"/> control; otherwise, the control cannot be used because there will be nothing on either
	/// side of the splitter. You can add controls to theses panels at design time or dynamically at run time.
	/// </para>
	/// <para>
	/// You can control scrolling of the panels dynamically by setting the <see cref="Panel1.AutoScroll"/> and the
	/// <see cref="Panel2.AutoScroll"/> properties. When the <see cref="Panel1.AutoScroll"/> property is set to
	/// <b>true</b>, the first panel can be scrolled together with its contents. Likewise, when the
	/// <see cref="Panel2.AutoScroll"/> property is set to <b>true</b>, the second panel can be scrolled with its
	/// contents.
	/// </para>
	/// </remarks>
	[ToolboxBitmap(typeof(SplitContainer))]
	public class ZenvitiaSplitContainer : SplitContainer, IZenvitiaControlBackground
	{
		#region Fields

		/// <summary>
		/// This value must match the DefaultValue on SplitterWidth; otherwise the designer persists
		/// the constructor's value as a change.
		/// </summary>
		private const int defaultSplitterWidth = 12;
		private readonly ZenvitiaControlBackgroundStyleHelper backgroundStyleHelper;

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ZenvitiaSplitContainer"/> class.
		/// </summary>
		public ZenvitiaSplitContainer()
			: base()
		{
			// Activate double buffering.
			SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);

			// Initialize background style helper.
			backgroundStyleHelper = new ZenvitiaControlBackgroundStyleHelper(this, ZenvitiaControlBackgroundStyle.None);

			// Set default splitter width.
			SplitterWidth = defaultSplitterWidth;
		}

		#endregion Constructors

		#region Properties

		[
		Category("Appearance"),
		Description("Determines the appearance of the background of the control.")
		]
		public virtual ZenvitiaControlBackgroundStyle BackgroundStyle
		{
			get { return backgroundStyleHelper.BackgroundStyle; }
			set { backgroundStyleHelper.BackgroundStyle = value; }
		}

		/// <summary>
		/// A zero margin lets the container sit flush against its neighbours.
		/// </summary>
		protected override Padding DefaultMargin
		{
			get { return new Padding(0); }
		}

		ZenvitiaControlBackgroundStyle IZenvitiaControlBackground.PreferredParentBackgroundStyle
		{
			get { return ZenvitiaControlBackgroundStyle.Metallic; }
		}

		/// <summary>
		/// Gets or sets the width of the splitter between the panels of the <see cref="ZenvitiaSplitContainer"/>.
		/// </summary>
		/// <value>The width of the splitter in pixels. The default width is 12.</value>
		/// <remarks>
		/// <para>
		/// The minimum settable width is the amount required to draw the splitter grips, and that varies from system
		/// to system. If the width specified here is less than the amount required to draw the splitter grips,
		/// they are not drawn.
		/// </para>
		/// </remarks>
		[DefaultValue(defaultSplitterWidth)]
		public new int SplitterWidth
		{
			get { return base.SplitterWidth; }
			set { base.SplitterWidth = value; }
		}

		#endregion Properties

		#region Methods

		private Point GetMousePosition()
		{
			// Control.MousePosition is the live screen position, not the one recorded with an
			// event. It is converted so it can be compared with grip bounds in client coordinates.
			return PointToClient(Control.MousePosition);
		}

		/// <summary>
		/// The grip is a square centred along the splitter. Example, horizontal splitter 400 by 12
		/// at top 100: width 12, left round(388/2) = 194, side 11, giving (194,100,11,11). The
		/// inflate then trims 11/5 = 2 from each side, giving (196,102,7,7).
		/// </summary>
		private Rectangle GetSplitterGripBounds()
		{
			int width = 1;
			int left = SplitterRectangle.Left;
			int top = SplitterRectangle.Top;
			if (Orientation == Orientation.Horizontal)
			{
				// Horizontal splitter.
				width = SplitterRectangle.Height;
				left = (int)Math.Round((SplitterRectangle.Width - width) / 2F);
			}
			else
			{
				// Vertical splitter.
				width = SplitterRectangle.Width;
				top = (int)Math.Round((SplitterRectangle.Height - width) / 2F);
			}
			// The square's side is one pixel less than the splitter thickness.
			width--;

			Rectangle result = new Rectangle(left, top, width, width);
			// A negative inflate shrinks each edge by a fifth of the side, using integer division.
			// Sides under 5 are not shrunk at all.
			result.Inflate(result.Width / -5, result.Height / -5);
			return result;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// Repaints so the grip is redrawn after keyboard input.
			Invalidate();
			base.OnKeyUp(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// The owning ZenvitiaForm gets the first chance at the press. When it reports the event
			// handled, the base class never sees it and no splitter drag starts. Without a form,
			// or with a form of another type, the press goes straight to the base class.
			ZenvitiaForm parentForm = FindForm() as ZenvitiaForm;
			if (parentForm == null || !parentForm.PerformMouseDown(this, e))
			{
				base.OnMouseDown(e);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			ZenvitiaForm parentForm = FindForm() as ZenvitiaForm;
			if (parentForm == null || !parentForm.PerformMouseMove(this, e))
			{
				base.OnMouseMove(e);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// Repaints so the grip loses its pressed look once the button is released.
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// The background is painted before the grip, and base.OnPaint runs last so Paint
			// subscribers draw on top of both.
			ZenvitiaControlPaint.PaintControlBackground(e.Graphics, this, BackgroundStyle);

			// Calculate grip bounds.
			Rectangle gripBounds = GetSplitterGripBounds();

			// Calculate mouse position.
			Point mousePosition = GetMousePosition();

			// Draw splitter grip.
			bool isMouseOver = gripBounds.Contains(mousePosition);
			// The pressed look needs the pointer over the grip and the left button currently down,
			// as read from Control.MouseButtons.
			ZenvitiaControlPaint.DrawSplitterGrip(e.Graphics, gripBounds, SplitterGripStyle.Normal,
				Orientation == Orientation.Horizontal, isMouseOver, isMouseOver && Control.MouseButtons ==
				MouseButtons.Left);

			base.OnPaint(e);
		}

		/// <summary>
		/// Resets the <see cref="Control.BackColor"/> property to its default value.
		/// </summary>
		public void ResetBackColor()
		{
			// When the background style supplies no colour, the base reset applies; otherwise
			// BackColor takes the style's colour.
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

		public virtual void ResetBackgroundStyle()
		{
			backgroundStyleHelper.ResetBackgroundStyle();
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

		public virtual bool ShouldSerializeBackgroundStyle()
		{
			return backgroundStyleHelper.ShouldSerializeBackgroundStyle();
		}

		/// <summary>
		/// Forwards the interface's Paint subscription to the control's own Paint event.
		/// </summary>
		event PaintEventHandler IZenvitiaControlBackground.Paint
		{
			add { Paint += value; }
			remove { Paint -= value; }
		}

		Control IZenvitiaControlBackground.Parent
		{
			get { return Parent; }
			set { Parent = value; }
		}

		#endregion Methods
	}
}
