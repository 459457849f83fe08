using System;
using System.Diagnostics;
using System.Reflection;
using System.Text;

namespace Caldalix
{
	/* --------------------------------------------------------
	 * STATIC METHODS
	 * --------------------------------------------------------
	 * TraceUtil.TraceException
	 * TraceUtil.TraceMessage
	 * TraceUtil.TraceMethod
	 */

	/// <summary>
	/// Utility API for tracing.
	/// </summary>
	///
	/// <remarks>
	/// All methods are <c>[Conditional("TRACE")]</c>, so if you remove the <c>TRACE</c> definition
	/// from your compilation, this class and all uses of it will disappear. This makes it easy for
	/// you to remove all tracing when shipping a production build.
	/// </remarks>
	internal class TraceUtil
	{
		#region Trace methods

		[Conditional("TRACE"), DebuggerHidden]
		private static void TraceCore( StringBuilder message, string category )
		{
			message.Insert( 0, DateTime.Now.ToString( "H:mm:ss: " ) );
			if ( category == null )
				Trace.WriteLine( message.ToString() );
			else
				Trace.WriteLine( message.ToString(), category );
		}

		[Conditional("TRACE"), DebuggerHidden]
		private static void TraceCore( StringBuilder message )
		{
			TraceCore( message, null );
		}

		[Conditional("TRACE"), DebuggerHidden]
		public static void TraceException( Exception exception, bool handled )
		{
			TraceCore(
				new StringBuilder( exception.ToString() ),
				handled ? "Handled exception" : "Unhandled exception" );
		}

		/// <summary>
		/// Output specified <c>message</c> and <c>category</c> to trace listeners.
		/// </summary>
		///
		/// <param name="message">
		/// The trace message to output to the trace listeners.
		/// </param>
		///
		/// <param name="category">
		/// The category tag to output to the trace listeners.
		/// </param>
		[Conditional("TRACE"), DebuggerHidden]
		public static void TraceMessage( string message, string category )
		{
			TraceCore( new StringBuilder( message ), category );
		}

		[
			Conditional("TRACE"),
			DebuggerHidden
		]
		public static void TraceMessage( string message )
		{
			TraceCore( new StringBuilder( message ), null );
		}

		[DebuggerHidden]
		public static IDisposable TraceMethod( params object[] args )
		{
			return new MethodTracer( args );
		}

		#endregion

		#region Implementation

		private class MethodTracer : IDisposable
		{
			[DebuggerHidden]
			private static void AppendCallerMethodSignature( StringBuilder stringBuilder )
			{
				StackTrace stackTrace = new StackTrace( false );
				MethodBase method = stackTrace.GetFrame(3).GetMethod();
				stringBuilder.Append( method.ReflectedType.ToString() );
				stringBuilder.Append( "." );
				stringBuilder.Append( method.Name );
			}

			[DebuggerHidden]
			public MethodTracer( params object[] args )
			{
				StringBuilder builder = new StringBuilder();
				AppendCallerMethodSignature( builder );

				builder.Append( "(" );
				if ( args.Length > 0 )
				{
					foreach( object arg in args )
					{
						builder.Append( "{" );
						builder.Append( arg == null ? "null" : arg.ToString() );
						builder.Append( "}, " );
					}
					builder.Length -= ", ".Length;
				}
				builder.Append( ")" );

				TraceCore( builder );
				TraceCore( new StringBuilder( "{" ) );
				Trace.Indent();
			}

			[DebuggerHidden]
			void IDisposable.Dispose()
			{
				Trace.Unindent();
				TraceCore( new StringBuilder( "}" ) );
			}
		}

		private TraceUtil() {}

		#endregion
	}
}
