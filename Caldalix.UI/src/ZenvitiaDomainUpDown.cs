using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
    [ToolboxBitmap(typeof(DomainUpDown))]
    public class ZenvitiaDomainUpDown : DomainUpDown
    {
        protected override Padding DefaultMargin
        {
            get
            {
                // Leaves 4 pixels on the left and 6 on top, the same margin as ZenvitiaDateTimePicker.
                return new Padding(4, 6, 0, 0);
            }
        }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// Attempt to allow the form an opportunity to override 
			// behavior before the base handler executes.
			ZenvitiaForm zenvitiaForm = this.FindForm() as ZenvitiaForm;
			// A ZenvitiaForm that handles the press in PerformMouseDown suppresses the base handler
			// and the MouseDown event.
			if (zenvitiaForm == null || !zenvitiaForm.PerformMouseDown(this, e))
			{
				base.OnMouseDown(e);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// Attempt to allow the form an opportunity to override 
			// behavior before the base handler executes.
			ZenvitiaForm zenvitiaForm = this.FindForm() as ZenvitiaForm;
			// Same rule for movement through PerformMouseMove.
			if (zenvitiaForm == null || !zenvitiaForm.PerformMouseMove(this, e))
			{
				base.OnMouseMove(e);
			}
		}
    }
}
