using System;
using System.Windows.Forms;
using NullableTypes;
using Caldalix;

namespace Caldalix.UI {
	/// <summary>
	/// Options that indicate functionality to the NotifyIconEx.ShowMessageBalloon method.
	/// </summary>
	[Flags()]
	public enum MessageBalloonOptions {
		HorizontalAutoScale	= 0x01,		  //automatically set the control sizes, this is ignored if these are already set
		VerticalAutoScale		= 0x02,	  //automatically set the control sizes, this is ignored if these are already set
		ShowShadow			  = 0x04,			  //show the window shadow if available
		AllowObscure			= 0x08,		//keep window within bounds if AutoSize is OFF
		Timeout				 = 0x10,			 //fade window if timeout is passed (timeout is one mS = millisecond)

		/// <summary>
		/// All five option bits: 0x0F plus Timeout 0x10 gives 0x1F.
		/// </summary>
		All						 = 0x1F,
		None					 = 0x00,
		/// <summary>
		/// Equals HorizontalAutoScale, VerticalAutoScale, ShowShadow and AllowObscure combined
		/// (0x01|0x02|0x04|0x08 = 0x0F), leaving out Timeout.
		/// </summary>
		Default				 = 0x0F			//All options, except Timeout
	}
}
