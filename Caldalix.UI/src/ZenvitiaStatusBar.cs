namespace Caldalix.UI
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Represents a Windows status bar control.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Before using the <see cref="ZenvitiaStatusBar"/> control, configure the <see cref="StatusBar"/> by adding one
	/// or more <see cref="StatusBar.Panels"/>.
	/// </para>
	/// </remarks>
	[
	ToolboxBitmap(typeof(StatusBar))
	]
	public class ZenvitiaStatusBar : StatusBar
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ZenvitiaStatusBar"/> class.
		/// </summary>
		public ZenvitiaStatusBar() : base()
		{
		}

		#endregion Constructors

		#region Properties

		protected override Padding DefaultMargin
		{
			// A zero margin keeps the bar flush with the form's edges.
			get { return new Padding(0, 0, 0, 0); }
		}

		#endregion Properties

		#region Methods

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			ZenvitiaForm parentForm = FindForm() as ZenvitiaForm;
			// The owning ZenvitiaForm sees the press first; the base class handles it only when the
			// form does not.
			if (parentForm == null || !parentForm.PerformMouseDown(this, e))
			{
				base.OnMouseDown(e);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			ZenvitiaForm parentForm = FindForm() as ZenvitiaForm;
			// Movement is offered to the form in the same way, so the form can react to the
			// pointer over the bar.
			if (parentForm == null || !parentForm.PerformMouseMove(this, e))
			{
				base.OnMouseMove(e);
			}
		}

		#endregion Methods
	}
}
