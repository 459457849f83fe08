/*
 * Signals an expired server session with one fixed message, providing the standard constructors,
 * including the serialization one.
 */
using System;
using System.Runtime.Serialization;

namespace Caldalix.Suite
{
	/// <summary>
	/// SessionTimeoutException can be handled specially.
	/// </summary>
	[Serializable()]
	public class SessionTimeoutException : ApplicationException
	{
		private const string message = "Your server session has expired. Please log in again.";
		
		public SessionTimeoutException() : base(message){}
		
		public SessionTimeoutException(Exception innerException) : base(message, innerException){}
		
		protected SessionTimeoutException(SerializationInfo info, StreamingContext context) : base(info, context){}
	}
}
