/*
 * A link label with mnemonic processing turned off. Its background follows an adaptive colour from
 * ZenvitiaControlBackgroundStyleHelper, and it offers mouse presses and moves to the enclosing
 * ZenvitiaForm before normal handling. The BackColor getter, ResetBackColor and
 * ShouldSerializeBackColor all consult the helper and fall back to the stored colour when it
 * reports Color.Empty.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;

namespace Caldalix.UI
{
	/// <summary>
	/// Summary description for ZenvitiaLinkLabel.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(LinkLabel))]
	public class ZenvitiaLinkLabel : LinkLabel
	{
		public ZenvitiaLinkLabel()
		{
			// With mnemonics off, an ampersand in the text shows literally instead of underlining
			// the next character. The property below hides the setting from the designer.
			base.UseMnemonic = false;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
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
		
		public override Color BackColor
		{
			get
			{
				// The getter can return something other than what was set, because an adaptive
				// colour from the helper takes precedence over the stored one.
				return CalculateAppropriateBackColor();
			}
			set
			{
				base.BackColor = value;
			}
		}
		
		protected override Padding DefaultMargin
		{
			get
			{
				return new Padding(0, 0, 0, 0);
			}
		}

		protected override Size DefaultSize
		{
			get
			{
				return new Size(base.DefaultSize.Width, 32);
			}
		}

		private Color CalculateAppropriateBackColor()
		{
			Color adaptiveBackColor = ZenvitiaControlBackgroundStyleHelper.CalculateAppropriateBackColor(this);
			if (adaptiveBackColor == Color.Empty)
			{
				return base.BackColor;
			}
			else
			{
				return adaptiveBackColor;
			}
		}
		
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");
			
			ZenvitiaForm form = FindForm() as ZenvitiaForm;
			// When the form handles the press, PerformMouseDown returns true and the base handler,
			// along with its MouseDown event, is skipped.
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

		public void ResetBackColor()
		{
			// Copies the colour computed now into the base property. The getter returns that
			// stored value later only when the helper reports Color.Empty.
			base.BackColor = CalculateAppropriateBackColor();
		}
		
		/// <summary>
		/// The colour is written by the designer only when it differs from the adaptive one or,
		/// where none applies, from the inherited one.
		/// </summary>
		public bool ShouldSerializeBackColor()
		{
			Color adaptiveBackColor = ZenvitiaControlBackgroundStyleHelper.CalculateAppropriateBackColor(this);
			if (adaptiveBackColor == Color.Empty)
			{
				return base.BackColor != ZenvitiaControlBackgroundStyleHelper.GetInheritedBackColor(this);
			}
			return base.BackColor != adaptiveBackColor;
		}
	}
}
