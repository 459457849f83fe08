/*
 * Writes diagnostic lines to System.Diagnostics.Trace, each prefixed with the time of day and
 * optionally tagged with a category. TraceMethod returns an object whose creation writes
 * "Type.Method(args)" followed by "{" and indents the output; disposing it unindents and writes
 * "}". The #define means the Conditional("TRACE") calls made inside this file are kept when it
 * compiles.
 */
#define TRACE

using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace Caldalix
{
	internal class TraceUtil
	{
		private TraceUtil()
		{
		}

		[DebuggerHidden]
		[Conditional("TRACE")]
		private static void TraceCore(StringBuilder message, string category)
		{
			// The prefix uses hour without a leading zero, so a message at 9:05:07 becomes
			// "9:05:07: message".
			message.Insert(0, DateTime.Now.ToString("H:mm:ss: "));
			if (category == null)
			{
				Trace.WriteLine(message.ToString());
				return;
			}
			Trace.WriteLine(message.ToString(), category);
		}

		[DebuggerHidden]
		[Conditional("TRACE")]
		private static void TraceCore(StringBuilder message)
		{
			TraceCore(message, null);
		}

		[DebuggerHidden]
		[Conditional("TRACE")]
		public static void TraceException(Exception exception, bool handled)
		{
			TraceCore(new StringBuilder(exception.ToString()), handled ? "Handled exception" : "Unhandled exception");
		}

		[DebuggerHidden]
		[Conditional("TRACE")]
		public static void TraceMessage(string message, string category)
		{
			TraceCore(new StringBuilder(message), category);
		}

		[DebuggerHidden]
		[Conditional("TRACE")]
		public static void TraceMessage(string message)
		{
			TraceCore(new StringBuilder(message), null);
		}

		[DebuggerHidden]
		public static IDisposable TraceMethod(params object[] args)
		{
			return new MethodTracer(args);
		}

		private class MethodTracer : IDisposable
		{
			[DebuggerHidden]
			private static void AppendCallerMethodSignature(StringBuilder builder)
			{
				StackTrace stackTrace = new StackTrace(false);
				// Frame 0 is this method, 1 the MethodTracer constructor, 2 TraceMethod, so frame
				// 3 is the method that called TraceMethod.
				MethodBase method = stackTrace.GetFrame(3).GetMethod();
				builder.Append(method.ReflectedType.ToString());
				builder.Append('.');
				builder.Append(method.Name);
			}

			[DebuggerHidden]
			public MethodTracer(params object[] args)
			{
				StringBuilder builder = new StringBuilder();
				AppendCallerMethodSignature(builder);
				builder.Append("(");
				if (args != null && args.Length > 0)
				{
					foreach (object arg in args)
					{
						builder.Append("{");
						// A null argument appends nothing between the braces.
						builder.Append(arg);
						builder.Append("}, ");
					}
					// Trims the trailing separator, so arguments 1 and "a" give "{1}, {a}" rather
					// than "{1}, {a}, ".
					builder.Length -= ", ".Length;
				}
				builder.Append(")");
				TraceCore(builder);
				TraceCore(new StringBuilder("{"));
				// Indenting after the "{" line makes every trace line written until Dispose appear
				// nested inside the braces.
				Trace.Indent();
			}

			[DebuggerHidden]
			void IDisposable.Dispose()
			{
				// Unindenting before writing "}" lines the closing brace up with the opening one.
				Trace.Unindent();
				TraceCore(new StringBuilder("}"));
			}
		}
	}
}
