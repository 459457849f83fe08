namespace Caldalix.UI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Represents a space in your .NET Framework windows applications.
	/// </summary>
	/// <remarks>
	/// <para>The <see cref="ZenvitiaSpacer"/> control behaves like the <see cref="Splitter"/> control except that the user
	/// cannot move the splitter.</para>
	/// <para>Most often you use the <see cref="ZenvitiaSpacer"/> control to create empty area between other
	/// controls.</para>
	/// </remarks>
	[Obsolete("Use ZenvitiaSplitContainer instead."),
	ToolboxBitmap(typeof(Splitter)),
	ToolboxItem(false)]
	public class ZenvitiaSpacer : ZenvitiaPanel
	{
		#region Fields

		private const AccessibleRole defaultAccessibleRole = AccessibleRole.Separator;

		private const DockStyle defaultDock = DockStyle.Left;

		private const string defaultSize = "8, 8";

		#endregion Fields

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ZenvitiaSpacer"/> control.
		/// </summary>
		public ZenvitiaSpacer()
		{
			// Set default styles. You cannot set default styles as props.
			AccessibleRole = defaultAccessibleRole;
			// Sets base.Dock directly, bypassing this class's Dock setter and its size reset, so
			// construction keeps DefaultSize.
			base.Dock = defaultDock;
		}

		#endregion Constructors

		#region Properties

		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		EditorBrowsable(EditorBrowsableState.Never),
		Browsable(false)
		]
		public override AnchorStyles Anchor
		{
			get { return base.Anchor; }
			set { base.Anchor = value; }
		}

		/// <summary>
		/// Gets or sets the accessible role of the control, which specifies how Microsoft Active Accessibility
		/// recognizes the control.
		/// </summary>
		/// <value>
		/// <para>One of the <see cref="AccessibleRole"/> values. The default is <see cref="AccessibleRole.Separator"/>.</para>
		/// <para><see cref="AccessibleRole.Separator"/> indicates a separate space.</para>
		/// </value>
		/// <exception cref="InvalidEnumArgumentException">
		/// The assigned value is not one of the allowed <see cref="AccessibleRole"/> values.
		/// </exception>
		/// <remarks>
		/// This property rarely is used. Most clients use the UIAutomation e.g. <see cref="Control.AccessibilityObject"/>
		/// object to inspect and manipulate the UI elements.
		/// </remarks>
		public AccessibleRole AccessibleRole
		{
			get
			{
				// Separator is stored whenever Default is assigned, so it is read back as Default.
				// The designer then sees the forced role as the default value and does not persist
				// it.
				if (base.AccessibleRole == AccessibleRole.Separator)
					return AccessibleRole.Default;

				return base.AccessibleRole;
			}
			set
			{
				if (value == AccessibleRole.Default)
					// Ignore Default value because we always need Separator.
					base.AccessibleRole = AccessibleRole.Separator;
				else
					base.AccessibleRole = value;
			}
		}

		/// <summary>
		/// Gets the default size of the <see cref="ZenvitiaSpacer"/> control.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				SizeConverter converter = new SizeConverter();
				// The string is kept as a const because attribute arguments must be constants, and
				// DefaultValue on Size needs it. Parsing with the invariant culture reads "8, 8"
				// the same under any locale.
				return (Size)converter.ConvertFromInvariantString(defaultSize);
			}
		}

		/// <summary>
		/// Gets or sets which edge of the parent container the <see cref="ZenvitiaSpacer"/> control is docked to and
		/// determines how a control is resized with its parent.
		/// </summary>
		/// <value>
		/// <para>One of the <see cref="DockStyle"/> values. The default is <see cref="DockStyle.Left"/>. The only
		/// other options are <see cref="DockStyle.Top"/>, <see cref="DockStyle.Right"/> and
		/// <see cref="DockStyle.Bottom"/>.</para>
		/// <para>When you set this property, the control’s <see cref="Size"/> property is set to its default
		/// size.</para>
		/// </value>
		[DefaultValue(DockStyle.Left)]
		public override DockStyle Dock
		{
			get { return base.Dock; }
			set
			{
				switch (value)
				{
					case DockStyle.Top:
					case DockStyle.Bottom:
					case DockStyle.Left:
					case DockStyle.Right:
					{
						base.Dock = value;
						// Every valid dock change resets the size to 8 by 8, so a custom Size must
						// be assigned after Dock or it is lost.
						Size = DefaultSize;
						break;
					}
					default:
					{
						// Fill and None are rejected here with ArgumentException, so a spacer
						// always sits against one edge.
						throw new ArgumentException("A spacer control must be docked left, right, top or bottom.");
					}
				}
			}
		}

		/// <summary>
		/// Gets or sets the size of the control.
		/// </summary>
		/// <value>
		/// A <see cref="Size"/> that represents the size of the <see cref="ZenvitiaSpacer"/> control. The default is
		/// (8, 8).
		/// </value>
		[DefaultValue(typeof(Size), defaultSize)]
		public new Size Size
		{
			get { return base.Size; }
			set { base.Size = value; }
		}

		#endregion Properties
	}
}
