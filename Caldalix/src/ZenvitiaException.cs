/*
 * Serializable application exception with the usual four constructors; the protected one rebuilds
 * an instance from serialized data during deserialization.
 */
using System;
using System.Runtime.Serialization;


namespace Caldalix
{
	/// <summary>
	/// Markup Exception
	/// </summary>
	[Serializable()]
	public class ZenvitiaException : ApplicationException
	{
		public ZenvitiaException(string message, Exception innerException) 
			: base(message, innerException) {}
		public ZenvitiaException(string message) 
			: base(message) {}
		public ZenvitiaException() : base() {}
		protected ZenvitiaException(SerializationInfo info, StreamingContext context) 
            : base(info, context) {}
	}
}
