/*
 * Writes timestamped lines through System.Diagnostics.Trace. TraceMethod returns a disposable that
 * logs the calling method and its arguments, then "{", and indents; disposing it unindents and
 * writes "}", so a using block brackets its body in the trace output. Defining TRACE here keeps
 * the calls in this file to the Conditional methods and to Trace itself.
 */
#define TRACE
using System.Diagnostics;
using System;
using System.Text;

namespace Caldalix
{
	internal class TraceUtil
	{
		private TraceUtil()
		{
		}

		/// <summary>
		/// Must be created only through TraceMethod, because the caller lookup counts a fixed
		/// number of stack frames.
		/// </summary>
		private class MethodTracer : IDisposable
		{
			[DebuggerHidden]
			public MethodTracer( params object[] args )
			{
				StringBuilder builder = new StringBuilder();
				AppendCallerMethodSignature( builder );
				builder.Append( "(" );
				if( args.Length > 0 )
				{
					foreach( object arg in args )
					{
						builder.Append( "{" );
						builder.Append( arg );
						builder.Append( "}, " );
					}
					// With arguments 1 and "a" the text "({1}, {a}, " is trimmed to "({1}, {a}"
					// before ")" is appended.
					builder.Length -= ", ".Length; // Remove last comma and space.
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

			[DebuggerHidden]
			private static void AppendCallerMethodSignature( StringBuilder stringBuilder )
			{
				StackTrace stackTrace = new StackTrace( false );
				// Frame 0 is this method, 1 the constructor and 2 TraceMethod, so frame 3 is the
				// method that called TraceMethod.
				System.Reflection.MethodBase method = stackTrace.GetFrame( 3 ).GetMethod();
				stringBuilder.Append( method.ReflectedType.ToString() );
				stringBuilder.Append( '.' );
				stringBuilder.Append( method.Name );
			}
		}

		[DebuggerHidden]
		[Conditional( "TRACE" )]
		private static void TraceCore( StringBuilder message, string category )
		{
			// A message written at 9:05:03 becomes "9:05:03: message".
			message.Insert( 0, DateTime.Now.ToString( "H:mm:ss: " ) );
			if( category == null )
			{
				Trace.WriteLine( message.ToString() );
			}
			else
			{
				Trace.WriteLine( message.ToString(), category );
			}
		}

		[DebuggerHidden]
		[Conditional( "TRACE" )]
		private static void TraceCore( StringBuilder message )
		{
			TraceCore( message, null );
		}

		[DebuggerHidden]
		[Conditional( "TRACE" )]
		public static void TraceException( Exception exception, bool handled )
		{
			TraceCore( new StringBuilder( exception.ToString() ), handled ? "Handled exception" : "Unhandled exception" );
		}

		[DebuggerHidden]
		[Conditional( "TRACE" )]
		public static void TraceMessage( string message, string category )
		{
			TraceCore( new StringBuilder( message ), category );
		}

		[DebuggerHidden]
		[Conditional( "TRACE" )]
		public static void TraceMessage( string message )
		{
			TraceCore( new StringBuilder( message ), null );
		}

		[DebuggerHidden]
		public static IDisposable TraceMethod( params object[] args )
		{
			return new MethodTracer( args );
		}
	}
}
