using System;

namespace Caldalix.UI
{
	/// <summary>
	/// Carries the outcome of verifying a connection.
	/// </summary>
	public class VerifyEventArgs : EventArgs
	{
		private bool verifySuccessful;

		public VerifyEventArgs()
		{
		}

		/// <summary>
		/// Set by the handler when the verification succeeded; false until then.
		/// </summary>
		public bool VerifySuccessful
		{
			get
			{
				return verifySuccessful;
			}
			set
			{
				verifySuccessful = value;
			}
		}
	}
}
