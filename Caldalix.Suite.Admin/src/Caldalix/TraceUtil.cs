#define TRACE

using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace Caldalix {
	/// <summary>
	/// This utility class makes it easier to use the Trace class, and ensures
	/// that all trace methods are called only in debug mode (in release mode,
	/// all trace methods are removed to ensure high performance).
	/// </summary>
	/// <remarks>
	/// <para>Modify this class to accommodate changes related to logging.</para>
	/// <para>Do not modify the class name in order to keep the ability to switch
	/// from tracing to logging.</para>
	/// </remarks>
	internal class TraceUtil {
		/// <summary>Represents a utility class for method tracing.</summary>
		/// <remarks>Do not modify this class!</remarks>
		private class MethodTracer : IDisposable {
			/// <summary>
			/// Appends the full method signature of the method which called
			/// the TraceMethod method.
			/// </summary>
			/// <param name="stringBuilder">The string builder where to append the signature.</param>
			[DebuggerHidden]
			private static void AppendCallerMethodSignature (StringBuilder stringBuilder) {
				// Frame 0 is this method, 1 the MethodTracer constructor, 2 TraceMethod and 3 the
				// method that called TraceMethod. Adding or removing a call level between here and
				// the caller makes the trace name the wrong method.
				StackTrace trace = new StackTrace(false);
				MethodBase method = trace.GetFrame(3).GetMethod();
				stringBuilder.Append(method.ReflectedType.ToString());
				stringBuilder.Append('.');
				stringBuilder.Append(method.Name);
			}

			/// <summary>Constructs a new instance.</summary>
			/// <param name="args">The arguments which were passed to the method.</param>
			[DebuggerHidden]
			public MethodTracer (params object[] args) {
				StringBuilder stringBuilder = new StringBuilder();
				AppendCallerMethodSignature(stringBuilder);
				stringBuilder.Append("(");
				if(args.Length > 0) {
					foreach(object arg in args) {
						stringBuilder.Append("{");
						stringBuilder.Append(arg);
						stringBuilder.Append("}, ");
					}
					// Removes the trailing ", " after the last argument, so (a, b) prints as
					// "({a}, {b})". With no arguments the parentheses stay empty.
					stringBuilder.Length -= ", ".Length;
				}
				stringBuilder.Append(")");
				TraceCore(stringBuilder);
				// The opening brace is written before Trace.Indent, so it lines up with the
				// signature and only the method's own output is indented.
				TraceCore(new StringBuilder("{"));
				Trace.Indent();
			}

			#region IDisposable Members
			/// <summary>
			/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
			/// </summary>
			[DebuggerHidden]
			void IDisposable.Dispose () {
				// Unindent comes before the closing brace so that "}" lines up with its matching
				// "{". Each TraceMethod result must be disposed exactly once, or later indentation
				// drifts.
				Trace.Unindent();
				TraceCore(new StringBuilder("}"));
			}
			#endregion
		}

		/// <summary>
		/// Private so the class is used only through its static members.
		/// </summary>
		private TraceUtil () {
		}

		/// <summary>
		/// Writes the specified message to the trace listeners in the System.Diagnostics.Trace.Listeners collection.
		/// The category represents either handled or unhandled exception.
		/// </summary>
		/// <remarks>Do not modify this method!</remarks>
		[Conditional("TRACE")]
		[DebuggerHidden]
		private static void TraceCore (StringBuilder message, string category) {
			// Prefixes the local time, for example "9:05:03: " for 09:05:03. The hour is not
			// zero-padded.
			message.Insert(0, DateTime.Now.ToString("H:mm:ss: "));
			// A null category goes through the overload without a category rather than passing
			// null on.
			if(category == null) {
				Trace.WriteLine(message.ToString());
			}
			else {
				Trace.WriteLine(message.ToString(), category);
			}
		}

		/// <summary>
		/// Writes the specified message to the trace listeners in the System.Diagnostics.Trace.Listeners collection.
		/// </summary>
		/// <remarks>Do not modify this method!</remarks>
		[Conditional("TRACE")]
		[DebuggerHidden]
		private static void TraceCore (StringBuilder message) {
			TraceCore(message, null);
		}

		/// <summary>Traces an exception.</summary>
		/// <param name="exception">The exception to trace.</param>
		/// <param name="handled">true if the exception has been caught, false if the exception is still searching for a handler.</param>
		[Conditional("TRACE")]
		[DebuggerHidden]
		public static void TraceException (Exception exception, bool handled) {
			// The category text depends only on whether the exception was caught.
			TraceCore(new StringBuilder(exception.ToString()), handled ? "Handled exception" : "Unhandled exception");
		}

		/// <summary>
		/// Writes the message to the trace listeners in the System.Diagnostics.Trace.Listeners collection.
		/// </summary>
		/// <param name="message">A message to write.</param>
		/// <param name="category">A category name used to organize the output.</param>
		[Conditional("TRACE")]
		[DebuggerHidden]
		public static void TraceMessage (string message, string category) {
			TraceCore(new StringBuilder(message), category);
		}

		/// <summary>
		/// Writes the message to the trace listeners in the System.Diagnostics.Trace.Listeners collection.
		/// </summary>
		/// <param name="message">A message to write.</param>
		[Conditional("TRACE")]
		[DebuggerHidden]
		public static void TraceMessage (string message) {
			TraceCore(new StringBuilder(message), null);
		}

		/// <summary>
		/// Traces a call of the method which called the TraceMethod method.
		/// The TraceMethod is not caller itself, because this would take
		/// additional two stack frames, which would lead to excessively slow performance.
		/// </summary>
		/// <param name="args">The arguments which were passed on to the calling method.</param>
		/// <returns>A value to dispose at the end of the method.</returns>
		/// <remarks>
		/// If the TraceMethod method is not called by a method (for example,
		/// from inside a constructor or from inside an anonymous function),
		/// the TraceMethod method will go beyond reflected type to do the method
		/// tracing. In the case of the constructor, for example, the class will
		/// also be printed.
		/// </remarks>
		/// <example>
		/// <code>
		///	using (TraceUtil.TraceMethod("{0}")) {
		///		.
		///		.
		///		.
		/// }
		/// </code>
		/// </example>
		[DebuggerHidden]
		public static IDisposable TraceMethod (params object[] args) {
			// Only the TraceCore calls are compiled out when TRACE is undefined. Building the
			// tracer still walks the stack and formats every argument.
			return new MethodTracer(args);
		}
	}
}
