using System;
using System.Text;
using System.Diagnostics;
using System.Reflection;

namespace Caldalix
{
	class TraceUtil
	{
		/// <summary>
		/// Writes a detailed timestamped entry to the trace listeners.
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="category">Category</param>
		[Conditional("TRACE"), DebuggerHidden()]
		private static void TraceCore(StringBuilder message, string category)
		{
			// The timestamp is inserted at the front, so the message keeps the caller's text after
			// it, for example "9:05:07: }" for a closing brace.
			message.Insert(0, System.DateTime.Now.ToString("H:mm:ss: "));

			if (category == null)
				Trace.WriteLine(message.ToString());
			else
				Trace.WriteLine(message.ToString(), category);
		}

		/// <summary>
		/// Writes a detailed timestamped entry to the trace listeners.
		/// </summary>
		/// <param name="message">Prefix for all messages</param>
		[Conditional("TRACE"), DebuggerHidden()]
		private static void TraceCore(StringBuilder message)
		{
			TraceCore(message, null);
		}

		/// <summary>
		/// Used with "catch" blocks to write exception entries to the trace listeners.
		/// </summary>
		/// <param name="exception">Exception instance</param>
		/// <param name="handled">Whether the exception was handled</param>
		[Conditional("TRACE"), DebuggerHidden()]
		public static void TraceException(Exception exception, bool handled)
		{
			// The category line tells handled exceptions apart from unhandled ones in the listener
			// output.
			TraceCore(
				new StringBuilder(exception.ToString()),
				handled ? "Handled exception" : "Unhandled exception");
		}

		/// <summary>
		/// Writes a simple message to the listeners in the Trace.Listeners collection, 
		/// appending a newline character to the message.
		/// </summary>
		/// <param name="message">Message</param>
		/// <param name="category">Category</param>
		[Conditional("TRACE"), DebuggerHidden()]
		public static void TraceMessage(string message, string category)
		{
			TraceCore(new StringBuilder(message), category);
		}

		/// <summary>
		/// Writes a simple message to the listeners in the Trace.Listeners collection, 
		/// appending a newline character to the message.
		/// </summary>
		/// <param name="message">Message</param>
		[Conditional("TRACE"), DebuggerHidden()]
		public static void TraceMessage(string message)
		{
			TraceCore(new StringBuilder(message), null);
		}

		private TraceUtil()
		{
		}

		/// <summary>
		/// Object that represents a stack frame.  Keeps the indent level consistent,
		/// and can be created by using the "using" statement (which will automatically 
		/// decrement the indent level for you).
		/// </summary>
		private class MethodTracer : IDisposable
		{
			/// <summary>
			/// Gets the name of the method from the caller. Used in a diagnostic 
			/// stack trace dump command for consistent naming.
			/// </summary>
			/// <param name="stringBuilder">StringBuilder to append caller method name to</param>
			[DebuggerHidden()]
			private static void AppendCallerMethodSignature(StringBuilder stringBuilder)
			{
				StackTrace stackTrace = new StackTrace(false);

				// Get the method that called the TraceMethod function.
				MethodBase method = stackTrace.GetFrame(3).GetMethod();

				stringBuilder.Append(method.ReflectedType.ToString());
				stringBuilder.Append('.');

				stringBuilder.Append(method.Name);
			}

			/// <summary>
			/// Constructor for the MethodTracer class
			/// </summary>
			/// <param name="args"></param>
			[DebuggerHidden()]
			public MethodTracer(params object[] args)
			{
				System.Text.StringBuilder methodSignature;

				methodSignature = new StringBuilder();

				AppendCallerMethodSignature(methodSignature);

				methodSignature.Append("(");

				// Write the arguments that we passed to the method. 
				//
				if (args.Length > 0)
				{
					foreach (object arg in args)
					{
						methodSignature.Append("{");
						// A null argument is written as an empty pair of braces.
						methodSignature.Append(arg);
						methodSignature.Append("}, ");
					}

					// Trims the trailing separator left by the loop, so two arguments read "({a},
					// {b})" instead of ending in a comma.
					methodSignature.Length -= ", ".Length; // Remove last ", ".
				}

				methodSignature.Append(")");

				TraceCore(methodSignature);
				TraceCore(new StringBuilder("{"));

				// Indent is raised only after the opening brace is written, so the brace stays
				// level with the signature and the method's own messages are nested below it.
				Trace.Indent();
			}

			/// <summary>
			/// This is the IDisposable.Dispose method, called when you use the "using" construct.
			/// </summary>
			[DebuggerHidden()]
			void IDisposable.Dispose()
			{
				// Unindent comes before the closing brace so it lines up with the opening one;
				// each tracer must be disposed exactly once to keep the indent level balanced.
				Trace.Unindent();
				TraceCore(new StringBuilder("}"));
			}
		}

		/// <summary>
		/// Simple helper method.  Used for doing method-level tracing.  Handles indenting
		/// as if there were a using statement around a method.
		/// 
		/// Example:
		/// using (traceUtil.MethodTracer(p1, p2))
		/// {
		///		code;
		/// }
		/// </summary>
		/// <param name="args">Method arguments to log</param>
		/// <returns>Instance of a class that implements IDisposable</returns>
		[DebuggerHidden()]
		public static IDisposable TraceMethod(params object [] args)
		{
			// Every call to TraceMethod must be disposed, usually through a using block, or later
			// trace lines stay indented one level too deep.
			return new MethodTracer(args);
		}
	}
}
