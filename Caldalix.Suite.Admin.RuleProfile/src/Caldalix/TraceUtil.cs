/*
 * Writes timestamped lines through System.Diagnostics.Trace, with the exception and message
 * helpers funnelling into TraceCore. TraceMethod returns a disposable that logs the calling
 * method's type, name and arguments, then writes an opening brace and indents; disposing it
 * unindents and writes the closing brace, so a using block nests inner trace lines. The #define
 * keeps the Conditional calls in this file compiled in, but callers elsewhere need TRACE defined
 * for their TraceException and TraceMessage calls to be kept, while TraceMethod is not
 * conditional.
 */
#define TRACE
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Text;

namespace Caldalix
{
    /// <summary>
    /// Trace any code events.
    /// </summary>
	internal class TraceUtil
	{
        [Conditional("TRACE")]
        [DebuggerHidden]
        private static void TraceCore(StringBuilder message, string category)
        {
            // H:mm:ss is a 24-hour clock with no leading zero on the hour, so a line reads like
            // 9:05:03: Started; inserting at index 0 puts the stamp before the whole message.
            message.Insert(0, DateTime.Now.ToString("H:mm:ss: "));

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
        private static void TraceCore(StringBuilder message)
        {
            TraceCore(message, null); 
        }
        [Conditional("TRACE")]
        [DebuggerHidden]
        public static void TraceException(Exception exception, bool handled)
        {
            TraceCore(new StringBuilder(exception.ToString()), handled ? "Handled exception" : "Unhandled exception");
        }
        [Conditional("TRACE")]
        [DebuggerHidden]
        public static void TraceMessage(string message, string category)
        {
            TraceCore(new StringBuilder(message), category);
        }
        [Conditional("TRACE")]
        [DebuggerHidden]
        public static void TraceMessage(string message)
        {
            TraceCore(new StringBuilder(message), null);
        }
        [DebuggerHidden]
        public static IDisposable TraceMethod(params object[] args)
        {
            return new MethodTracer(args);
        }
		/// <summary>
		/// The private constructor keeps the class from being instantiated, since every TraceUtil
		/// method is static.
		/// </summary>
		private TraceUtil()
		{
		}

        private sealed class MethodTracer : IDisposable
        {
            [DebuggerHidden]
            private static void AppendCallerMethodSignature(StringBuilder stringBuilder)
            {
                StackTrace stackTrace = new StackTrace(false); 
                // Frame 3 skips this method, the MethodTracer constructor and
                // TraceUtil.TraceMethod to reach TraceMethod's caller, so adding a wrapper or any
                // other call level shifts the index.
                MethodBase methodBase = stackTrace.GetFrame(3).GetMethod();
                stringBuilder.Append(methodBase.ReflectedType.ToString());
                stringBuilder.Append('.');     
                stringBuilder.Append(methodBase.Name);
            }

            [DebuggerHidden]
            public MethodTracer(params object[] args)
            {
                StringBuilder stringBuilder = new StringBuilder();
                AppendCallerMethodSignature(stringBuilder);       
                stringBuilder.Append("(");
                if (args != null && args.Length > 0)
                {
                    foreach (object arg in args)
                    {
                        stringBuilder.Append("{");
                        // A null argument appends nothing, so it prints as "{}".
                        stringBuilder.Append(arg);
                        stringBuilder.Append("}, ");
                    }
                    // Drops the trailing separator, so arguments 5 and a build {5}, {a}, and end
                    // as {5}, {a}.
                    stringBuilder.Length -= ", ".Length;
                }
                stringBuilder.Append(")");

                TraceCore(stringBuilder);
                TraceCore(new StringBuilder("{"));
                Trace.Indent();
            }
            [DebuggerHidden]
            void IDisposable.Dispose()
            {
                Trace.Unindent();
                TraceCore(new StringBuilder("}"));
            }
        }
	}
}
