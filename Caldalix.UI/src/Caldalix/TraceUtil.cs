/*
 * Writes time-stamped diagnostic lines to System.Diagnostics.Trace and brackets a traced method's
 * body with its signature and braces. TraceMethod returns a disposable whose constructor logs the
 * caller's type, method name and arguments, then "{", and indents; disposing it unindents and logs
 * "}". All output goes through TraceCore, which prefixes the time; calls to the
 * Conditional("TRACE") methods are dropped unless TRACE is defined.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Reflection;

namespace Caldalix
{

	/// <summary>
	/// This class is used internally for diagnostic perposes.
	/// </summary>
	/// <example>
	/// 
	/// public void SampleMethod(string arg1, string arg2, int id)
	/// {
	///     using (TraceUtil.TraceMethod(arg1, arg2, id)) // logs method entry and exit
	///     {
	///         TraceUtil.TraceMessage(String.Format(@"SampleMethod('{0}', '{1}', {2})", arg1, arg2, id)); // logs the message
	///     }
	/// }
	/// </example>
	internal class TraceUtil
	{

		/// <summary>
		/// Private so the class is only used through its static members.
		/// </summary>
		private TraceUtil()
		{
		}

		#region Internal **
		private class MethodTracer : IDisposable
		{

			[DebuggerHidden]
			public MethodTracer(params object[] args)
			{


				StringBuilder StringBuilder = new StringBuilder();
				AppendCallerMethodSignature(StringBuilder);
				StringBuilder.Append("(");
				if (args != null && args.Length > 0)
				{
					foreach (object arg in args)
					{
						StringBuilder.Append("{");
						StringBuilder.Append(arg == null ? "null" : arg.ToString());
						StringBuilder.Append("}, ");
					}
					// Trims the trailing separator, so arguments ("a", 5) give "({a}, {5})".
					StringBuilder.Length -= ", ".Length; // remove last ,
				};
				StringBuilder.Append(")");
				TraceCore(StringBuilder);
				TraceCore(new StringBuilder("{"));
				Trace.Indent();
			}

			[DebuggerHidden]
			private static void AppendCallerMethodSignature(StringBuilder stringBuilder)
			{

				StackTrace stackTrace = new StackTrace(false);
				// Frame 0 is this method, 1 the MethodTracer constructor, 2 TraceMethod, so frame
				// 3 is the method that called TraceMethod.
				MethodBase callerMethod = stackTrace.GetFrame(3).GetMethod();
				stringBuilder.Append(callerMethod.ReflectedType.ToString());
				stringBuilder.Append('.');
				stringBuilder.Append(callerMethod.Name);
			}

			#region IDisposable Members **

			[DebuggerHidden]
			void IDisposable.Dispose()
			{
				// Unindents before writing so the closing brace lines up with the opening one.
				Trace.Unindent();
				TraceCore(new StringBuilder("}"));
			}

			#endregion
		}
		#endregion **

		#region Trace **
		[DebuggerHidden]
		[Conditional("TRACE")]
		public static void TraceException(System.Exception exception, bool handled)
		{
			TraceCore(new StringBuilder(exception.ToString()), handled ? "Handled exception" : "Unhandled exception");
		}

		[Conditional("TRACE")]
		[DebuggerHidden]
		public static void TraceMessage(string message, string category)
		{
			TraceCore(new StringBuilder(message), category);
		}

		[DebuggerHidden]
		[Conditional("TRACE")]
		public static void TraceMessage(string message)
		{
			TraceCore(new StringBuilder(message));
		}

		[DebuggerHidden]
		public static IDisposable TraceMethod(params object[] args)
		{
			return new MethodTracer(args);
		}

		[DebuggerHidden]
		[Conditional("TRACE")]
		private static void TraceCore(StringBuilder message)
		{
			TraceCore(message, null);
		}

		[DebuggerHidden]
		[Conditional("TRACE")]
		private static void TraceCore(StringBuilder message, string category)
		{
			// Changes the caller's builder in place; a time of 9:05:03 becomes the prefix
			// "9:05:03: ".
			message.Insert(0, DateTime.Now.ToString("H:mm:ss: "));
			if (category == null)
				Trace.WriteLine(message.ToString());
			else
				Trace.WriteLine(message.ToString(), category);
		}
		#endregion **
	}

}
