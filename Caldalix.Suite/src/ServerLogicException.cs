using System;
using Caldalix;

namespace Caldalix.Suite
{
	/// <summary>
	/// A request to the application server failed, or the server reported a failure. The
	/// server's single error lines, where it sent several, are in ExceptionDetails.
	/// </summary>
	[Serializable()]
	public class ServerLogicException : ZenvitiaException
	{
		private string[] exceptionDetails;

		public ServerLogicException(string message)
			: base(message)
		{
		}

		public ServerLogicException(string message, string[] exceptionDetails)
			: base(message)
		{
			this.exceptionDetails = exceptionDetails;
		}

		public string[] ExceptionDetails
		{
			get { return this.exceptionDetails; }
		}
	}
}
