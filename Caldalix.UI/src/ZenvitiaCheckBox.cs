using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NullableTypes;

namespace Caldalix.UI
{
	/// <summary>
	/// A check box that binds to nullable data: SafeBind to a NullableBoolean, SafeStringBind to
	/// a "T"/"F" NullableString.
	/// </summary>
	[ToolboxBitmap(typeof(CheckBox))]
	public class ZenvitiaCheckBox : CheckBox
	{
		public ZenvitiaCheckBox()
		{
		}

		/// <summary>
		/// Null reads as unchecked; the box always writes back True or False, never Null.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public NullableBoolean SafeBind
		{
			get
			{
				return new NullableBoolean(this.Checked);
			}
			set
			{
				if (value.IsNull)
				{
					this.Checked = false;
				}
				else
				{
					this.Checked = value.Value;
				}
			}
		}

		/// <summary>
		/// Text starting with "T" (any case) reads as checked, Null or any other text as
		/// unchecked. The box writes back "T" or "F".
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public NullableString SafeStringBind
		{
			get
			{
				return new NullableString(this.Checked ? "T" : "F");
			}
			set
			{
				this.Checked = ZenvitiaUtil.ToBoolean(value).Value;
			}
		}
	}
}
