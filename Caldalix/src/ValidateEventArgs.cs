/*
 * Event arguments carrying one data object, with a Cancel flag inherited from CancelEventArgs.
 */
using System.ComponentModel;

namespace Caldalix
{
	public class ValidateEventArgs : CancelEventArgs
	{
		private object data;

		#region Properties

		public object Data
		{
			get { return data; }
			set { data = value; }
		}
		#endregion

		public ValidateEventArgs()
		{
		}
	}
}
