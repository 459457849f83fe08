using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Caldalix {
    class TraceUtil {
        /// <summary>
        /// Sends a message to listeners in a standard way with appended time information.
        /// </summary>
        [DebuggerHidden, Conditional("TRACE")]
        private static void TraceCore(StringBuilder message, string category) {
            message.Insert(0, DateTime.Now.ToString("H:mm:ss: "));
            if (category == null) {
                Trace.WriteLine(message.ToString());
            } else {
                Trace.WriteLine(message.ToString(), category);
            }
        }

        /// <summary>
        /// Sends a message to listeners in a standard way with appended time information.
        /// </summary>
        [DebuggerHidden, Conditional("TRACE")]
        private static void TraceCore(StringBuilder message) {
            TraceCore(message, null);
        }

        /// <summary>
        /// Sends an exception to listeners in a standard way.
        /// </summary>
        [DebuggerHidden, Conditional("TRACE")]
        public static void TraceException(Exception exception, bool handled) {
            TraceCore(new StringBuilder(exception.ToString()), handled ? "Handled exception" : "Unhandled exception");
        }

        [Conditional("TRACE"), DebuggerHidden]
        public static void TraceMessage(string message, string category) {
            TraceCore(new StringBuilder(message), category);
        }

        /// <summary>
        /// Sends a message to listeners in a standard way.
        /// </summary>
        [DebuggerHidden, Conditional("TRACE")]
        public static void TraceMessage(string message) {
            TraceCore(new StringBuilder(message), null);
        }

        /// <summary>
        /// Sends a method call with arguments to listeners in a standard way.
        /// Progressively indents the lines in the trace since each method contained within this method will cause it to be called.
        /// </summary>
        /// <returns>A disposable instance whose disposal will set unindent the tracing.</returns>
        [DebuggerHidden]
        public static IDisposable TraceMethod(params object[] args) {
            return new MethodTracer(args);
        }

        private TraceUtil() {
        }

        class MethodTracer : IDisposable {
            /// <summary>
            /// Adds a substring to the specified <see cref="StringBuilder"/> including the declaring type and method name of the first calling method.
            /// Note that the name of the caller is not included.
            /// </summary>
            [DebuggerHidden]
            private static void AppendCallerMethodSignature(StringBuilder stringBuilder) {
                var stackTrace = new StackTrace(false);
                var method = stackTrace.GetFrame(3).GetMethod();
                stringBuilder.Append(method.ReflectedType.ToString());
                stringBuilder.Append('.');
                stringBuilder.Append(method.Name);
            }

            [DebuggerHidden]
            public MethodTracer(params object[] args) {
                var builder = new StringBuilder();
                AppendCallerMethodSignature(builder);
                builder.Append("(");
                if (args != null && args.Length > 0) {
                    foreach (var arg in args) {
                        builder.Append("{");
                        builder.Append(arg == null ? "null" : arg.ToString());
                        builder.Append("}, ");
                    }
                    builder.Length -= ", ".Length;
                }
                builder.Append(")");
                TraceUtil.TraceCore(builder);
                TraceUtil.TraceCore(new StringBuilder("{"));
                Trace.Indent();
            }

            [DebuggerHidden]
            void IDisposable.Dispose() {
                Trace.Unindent();
                TraceUtil.TraceCore(new StringBuilder("}"));
            }
        }
    }
}
