/*
 * A list view with a zero default margin whose mouse presses and moves go first to the enclosing
 * ZenvitiaForm.
 */
using System.Drawing;
using System.Windows.Forms;
using Caldalix;

namespace Caldalix.UI
{
	/// <summary>
	/// Summary description for ZenvitiaListView.
	/// </summary>
	[ToolboxBitmap(typeof(ListView))]
	public class ZenvitiaListView : ListView
	{
		public ZenvitiaListView()
		{
		}
		
		protected override Padding DefaultMargin
		{
			get
			{
				return new Padding(0, 0, 0, 0);
			}
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");
			
			ZenvitiaForm form = FindForm() as ZenvitiaForm;
			// The base handler, and so the MouseDown event, runs only when no ZenvitiaForm
			// encloses the control or its PerformMouseDown returns false.
			if (form == null || !form.PerformMouseDown(this, e))
			{
				base.OnMouseDown(e);
			}
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");
			
			ZenvitiaForm form = FindForm() as ZenvitiaForm;
			if (form == null || !form.PerformMouseMove(this, e))
			{
				base.OnMouseMove(e);
			}
		}
	}
}
