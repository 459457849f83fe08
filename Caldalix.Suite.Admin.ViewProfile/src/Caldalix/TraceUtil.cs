#define TRACE

using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Resources;

namespace Caldalix
{
	/// <summary>
	/// Summary description for TraceUtil.
	/// </summary>
	internal class TraceUtil
	{
		#region Private Constructors

		private TraceUtil()
		{
		}

		#endregion

		#region Private Trace Methods

		/// <summary>
		/// Calls compile only where TRACE is defined; this file defines it at the top.
		/// </summary>
		[Conditional("TRACE")]
		[DebuggerHidden]
		static private void TraceCore(StringBuilder message, string category)
		{
			// Every trace line starts with the local time, e.g. "9:05:03: " before the text.
			message.Insert(0, System.DateTime.Now.ToString("H:mm:ss: "));

			// A null category writes through the overload without one.
			if (category == null)
			{
				Trace.WriteLine(message.ToString());
			}
			else
			{
				Trace.WriteLine(message.ToString(), category);
			}
		}

		[Conditional("TRACE")]
		[DebuggerHidden]
		static private void TraceCore(StringBuilder message)
		{
			TraceCore(message, null);
		}

		#endregion

		#region Public Trace Methods

		/// <summary>
		/// Traces a handled or unhandled exception.
		/// </summary>
		[Conditional("TRACE")]
		[DebuggerHidden]
		static public void TraceException(Exception exception, bool handled)
		{
			// The category tells handled from unhandled exceptions in the output.
			TraceCore(new StringBuilder(exception.ToString()), handled ? "Handled exception" : "Unhandled exception");
		}

		/// <summary>
		/// Traces an arbitrary message to a category.
		/// </summary>
		[Conditional("TRACE")]
		[DebuggerHidden]
		static public void TraceMessage(string message, string category) 
		{
			TraceCore(new StringBuilder(message), category);
		}

		/// <summary>
		/// Traces an arbitrary message to the default category.
		/// </summary>
		[Conditional("TRACE")]
		[DebuggerHidden]
		static public void TraceMessage(string message)
		{
			TraceCore(new StringBuilder(message));
		}

		/// <summary>
		/// Traces an entry and exit point of a method.  To trace an entry and exit point,
		/// place the following command at the beginning of your method:<br/>
		/// <code>using (TraceUtil.TraceMethod()) {...}</code>
		/// </summary>
		[DebuggerHidden]
		static public IDisposable TraceMethod(params object[] args)
		{
			return new MethodTracer(args);
		}

		#endregion

		#region Private Classes

		class MethodTracer : IDisposable
		{
			#region MethodTracer Construction / Destruction

			[DebuggerHidden]
			static private void AppendCallerMethodSignature(StringBuilder stringBuilder)
			{
				StackTrace stackTrace = new StackTrace(false);
				// Frame 3 counts from here up through the constructor and TraceMethod to the
				// method that called TraceMethod; adding or removing a wrapper layer shifts this
				// index.
				MethodBase callerMethod = stackTrace.GetFrame(3).GetMethod();
				stringBuilder.Append(callerMethod.ReflectedType.ToString());
				stringBuilder.Append('.');
				stringBuilder.Append(callerMethod.Name);
			}

			[DebuggerHidden]
			public MethodTracer(params object[] args)
			{
				StringBuilder traceMessage = new StringBuilder();
				AppendCallerMethodSignature(traceMessage);
				traceMessage.Append("(");
				if (args.Length > 0)
				{
					foreach (object arg in args)
					{
						traceMessage.Append("{");
						// A null argument appends nothing between the braces.
						traceMessage.Append(arg);
						traceMessage.Append("}, ");
					}

					// Drops the ", " after the last argument, so two args give "({a}, {b})".
					traceMessage.Length -= ", ".Length;
				}
				traceMessage.Append(")");

				TraceUtil.TraceCore(traceMessage);
				TraceUtil.TraceCore(new StringBuilder("{"));

				// Lines traced inside the using block appear indented until Dispose unindents
				// them.
				Trace.Indent();
			}

			/// <summary>
			/// Dispose must run exactly once per tracer, or the indent level and braces stop
			/// matching.
			/// </summary>
			[DebuggerHidden]
			void IDisposable.Dispose()
			{
				Trace.Unindent();
				TraceUtil.TraceCore(new StringBuilder("}"));
			}

			#endregion
		}

		#endregion
	}
}
