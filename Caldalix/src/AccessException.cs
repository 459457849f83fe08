/*
 * Message-only exception; the text goes straight to the base Exception.
 */
using System;

namespace Caldalix
{
	public class AccessException : Exception
	{

		public AccessException(string message): base(message)
		{
		}
	}
}
