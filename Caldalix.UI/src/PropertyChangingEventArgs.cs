using System.ComponentModel;

namespace Caldalix.UI
{
	/// <summary>
	/// Offers a new value to a validator before it is taken. The validator sets Cancel to refuse
	/// it, and Message to tell the user why.
	/// </summary>
	public class PropertyChangingEventArgs : CancelEventArgs
	{
		private readonly object value;
		private string message;

		public PropertyChangingEventArgs(object value)
		{
			this.value = value;
		}

		/// <summary>
		/// The value about to be taken.
		/// </summary>
		public object Value
		{
			get
			{
				return value;
			}
		}

		/// <summary>
		/// Shown to the user when the value is refused.
		/// </summary>
		public string Message
		{
			get
			{
				return message;
			}
			set
			{
				message = value;
			}
		}
	}
}
