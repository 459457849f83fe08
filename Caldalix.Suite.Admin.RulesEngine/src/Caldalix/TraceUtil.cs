/*
 * Writes timestamped diagnostic lines through System.Diagnostics.Trace. The public entry points
 * wrap their text in a StringBuilder and pass it to TraceCore, which adds the time prefix and
 * picks the category overload. TraceMethod returns a disposable that logs the calling method with
 * its arguments, writes "{" and raises the shared Trace indent level. Disposing it lowers the
 * indent and writes "}", so tracers must be disposed in reverse order of creation, like nested
 * scopes.
 */
using System;
using System.Reflection;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;

namespace Caldalix
{
    class TraceUtil
    {
        /// <summary>
        /// Conditional("TRACE") means calls to this and the other conditional methods are removed
        /// at compile time wherever TRACE is not defined.
        /// </summary>
        [Conditional("TRACE")]
        [DebuggerHidden]
        private static void TraceCore(StringBuilder message, string category)
        {
            // Uses a 24-hour clock with no leading zero on the hour. For example, 9:05:07 in the
            // morning becomes the prefix "9:05:07: ".
            message.Insert(0, DateTime.Now.ToString("H:mm:ss: "));

            // A null category selects the single-argument WriteLine overload rather than passing
            // null as the category.
            if (category == null)
                Trace.WriteLine(message.ToString());
            else
                Trace.WriteLine(message.ToString(), category);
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
            // The message is the full exception text, including any stack trace. The category
            // records only whether the caller marked the exception as handled.
            TraceCore(new StringBuilder(exception.ToString()),
                      handled ? "Handled exception" : "Unhandled exception");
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

        /// <summary>
        /// Traces beginning and ending of a method call, plus optional specified parameters.
        /// </summary>
        /// <remarks>If you use this method in a using statement, then end of the scope will act as end of the method.</remarks>
        /// <example>
        /// <code>
        /// using (TraceUtil.TraceMethod())
        /// {
        ///   // Do something here.
        /// }
        /// </code>
        /// </example>
        [DebuggerHidden]
        public static IDisposable TraceMethod(params object[] args)
        {
            // This method is not conditional, so a MethodTracer is created and the stack is walked
            // even when the trace output is compiled out.
            return new MethodTracer(args);
        }

        private class MethodTracer : IDisposable
        {
            [DebuggerHidden]
            private static void AppendCallerMethodSignature(StringBuilder stringBuilder)
            {
                StackTrace stackTrace = new StackTrace(false);
                // Frame 0 is this method, frame 1 is the MethodTracer constructor, frame 2 is
                // TraceMethod and frame 3 is its caller. Adding or removing a call level between
                // them changes which method gets named.
                MethodBase methodBase = stackTrace.GetFrame(3).GetMethod();

                // Writes the reflected type's full name, a dot and the method name, with no
                // parameter types.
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
                        stringBuilder.Append(arg);
                        stringBuilder.Append("}, ");
                    }
                    // Removes the separator after the last argument. For example, the arguments
                    // (1, "a") give "{1}, {a}", and a null argument shows as "{}".
                    stringBuilder.Length -= ", ".Length;
                }

                stringBuilder.Append(")");

                // Writes the signature line and the "{" line before indenting, so the brace lines
                // up with the signature.
                TraceCore(stringBuilder);
                TraceCore(new StringBuilder("{"));
                Trace.Indent();
            }

            [DebuggerHidden]
            void IDisposable.Dispose()
            {
                // Unindents before writing "}" so it lines up with its "{". Each tracer must be
                // disposed exactly once, or the shared indent level drifts.
                Trace.Unindent();
                TraceCore(new StringBuilder("}"));
            }
        }

        // suppress default constructor
        private TraceUtil() { }
    }
}
