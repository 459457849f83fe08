/*
 * Abstract base for rule controls. Each Browsable(false) property hides an inherited Control
 * property from the designer's property grid, while still reading and writing the base value
 * unchanged. DefaultMargin is zero, so rules sit flush against their neighbours when a layout
 * container uses the default margin.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI 
{
	[Description("Base class for rule controls (like HorizRule and VertRule).")]
	public abstract class RuleControlBase : System.Windows.Forms.Control
	{
		#region Browsable(false) for control properties we don't use

		[Browsable(false)] 
		public new string Text { get { return base.Text; } set { base.Text = value; } }
		
		[Browsable(false)] 
		public new bool TabStop { get { return base.TabStop; } set { base.TabStop = value; } }
		
		[Browsable(false)] 
		public new Color BackColor { get { return base.BackColor; } set { base.BackColor = value; } }
		
		[Browsable(false)] 
		public new Image BackgroundImage { get { return base.BackgroundImage; } set { base.BackgroundImage = value; } }
		
		[Browsable(false)] 
		public new RightToLeft RightToLeft { get { return base.RightToLeft; } set { base.RightToLeft = value; } }
		
		[Browsable(false)] 
		public new bool Enabled { get { return base.Enabled; } set { base.Enabled = value; } }
		
		[Browsable(false)] 
		public new ImeMode ImeMode { get { return base.ImeMode; } set { base.ImeMode = value; } }
		#endregion

		protected override System.Windows.Forms.Padding DefaultMargin {
			get { return new System.Windows.Forms.Padding(0,0,0,0); }
		}

	}
}
