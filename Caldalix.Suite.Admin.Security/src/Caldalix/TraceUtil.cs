/*
 * Writes timestamped lines to System.Diagnostics.Trace: messages, exceptions, and method-entry
 * scopes that log the caller's name and arguments, then indent until disposed. Calls to methods
 * marked Conditional("TRACE") are kept only where TRACE is defined. The #define here keeps the
 * calls made inside this file, while callers in other files need the symbol themselves.
 * TraceMethod is not conditional, so it always builds and writes its scope. It is meant for a
 * using block, so Dispose closes the brace and undoes the indent.
 */
#define TRACE

using System;
using System.Reflection;
using System.Text;

namespace Caldalix
{
    internal class TraceUtil
    {
        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.Conditional("TRACE")]
        private static void TraceCore(StringBuilder message, string category) 
        {
            // H gives a 24-hour hour with no leading zero, so 9:05:03 in the morning becomes
            // "9:05:03: ".
            message.Insert(0, System.DateTime.Now.ToString("H:mm:ss: "));
            if (category == null)
                System.Diagnostics.Trace.WriteLine(message.ToString());
            else 
                System.Diagnostics.Trace.WriteLine(message.ToString(), category);
        }

        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.Conditional("TRACE")]
        private static void TraceCore(StringBuilder message) 
        {
            TraceCore( message, null);
        }

        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.Conditional("TRACE")]
        public static void TraceException(Exception exception, bool handled) 
        {
            // The category lets handled and unhandled exceptions be told apart in the trace
            // output.
            TraceCore(new StringBuilder( exception.ToString()), handled ? "Handled exception" : "Unhandled exception");
        }

        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.Conditional("TRACE")]
        public static void TraceMessage(string message, string category) 
        {
            TraceCore(new StringBuilder(message), category);
        }

        [System.Diagnostics.DebuggerHidden()]
        [System.Diagnostics.Conditional("TRACE")]
        public static void TraceMessage(string message) 
        {
            TraceCore(new StringBuilder(message), null);
        }
    
        /// <summary>
        /// Dispose must be called on the result, or the Trace indent stays raised for all later
        /// output.
        /// </summary>
        [System.Diagnostics.DebuggerHidden()]
        public static IDisposable TraceMethod(params object[] args) 
        {
            return new MethodTracer(args);
        }
    
        /// <summary>
        /// The private constructor means TraceUtil can't be instantiated, and all its members are
        /// static.
        /// </summary>
        private TraceUtil() {}

        private class MethodTracer : IDisposable 
        {
            [System.Diagnostics.DebuggerHidden()]
            private static void AppendCallerMethodSignature(StringBuilder stringBuilder) 
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(false);
                // Frame 0 is this method, 1 the MethodTracer constructor and 2 TraceMethod, so
                // frame 3 is the code that called TraceMethod.
                MethodBase method = stackTrace.GetFrame(3).GetMethod();
                stringBuilder.Append(method.ReflectedType.ToString());
                stringBuilder.Append('.');
                stringBuilder.Append(method.Name);
            }

            [System.Diagnostics.DebuggerHidden()]
            public MethodTracer(params object[] args) 
            {
                StringBuilder formatBuilder = new StringBuilder();
                AppendCallerMethodSignature(formatBuilder);
                formatBuilder.Append("(");
                if (args.Length > 0) 
                {
                    foreach (object obj in args) 
                    {
                        formatBuilder.Append("{");
                        // A null argument appends nothing, so it logs as "{}".
                        formatBuilder.Append(obj);
                        formatBuilder.Append("}, ");
                    }
                    // Drops the trailing ", " after the last argument. For example, arguments 5
                    // and "x" give "Type.Method({5}, {x})".
                    formatBuilder.Length -= ", ".Length;
                }
                formatBuilder.Append(")");
                TraceCore(formatBuilder);
                TraceCore(new StringBuilder("{"));
                // The indent applies to all later Trace output until Dispose, so nested scopes
                // step further in.
                System.Diagnostics.Trace.Indent();
            }

            [System.Diagnostics.DebuggerHidden()]
            void IDisposable.Dispose()
            {
                // The indent is undone before "}" is written, so the closing brace lines up with
                // the opening one.
                System.Diagnostics.Trace.Unindent();
                TraceCore(new StringBuilder("}"));
            }
        }
    }
}
