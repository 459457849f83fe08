#define TRACE

using System;
using System.Reflection;
using System.Text;
using System.Diagnostics;

namespace Caldalix
{
	/// <summary>
	/// Provides helper methods for tracing messages and exceptions in the application.
	/// </summary>
	class TraceUtil
	{
		/// <summary>
		/// Writes a message to the Trace output using DateTime prefix.
		/// </summary>
		/// <param name="message">Message that will be written to the output window</param>
		/// <param name="category">Message category - can be used as a filter when used with Category aware trace listeners</param>
		[Conditional( "TRACE" )]
		[DebuggerHidden]
		static void TraceCore( StringBuilder message, string category )
		{
			// The timestamp is inserted into the caller's builder, so the builder passed in is
			// modified and must not be reused expecting the original text.
			message.Insert( 0, DateTime.Now.ToString( "H:mm:ss: " ) );
			// A null category selects the one-argument WriteLine, so listeners see no category
			// rather than an empty one.
			if( category == null )
				Trace.WriteLine( message.ToString() );
			else
				Trace.WriteLine( message.ToString(), category);
		}

		/// <summary>
		/// Writes a message to the Trace output.
		/// </summary>
		/// <param name="message">Message that will be written to the output window</param>
		[Conditional( "TRACE" )]
		[DebuggerHidden]
		static void TraceCore( StringBuilder message )
		{
			// Kept as a separate frame so the stack depth counted in AppendCallerMethodSignature
			// stays fixed.
			TraceCore( message, null );
		}
		
		/// <summary>
		/// Writes a formatted exception entry to the output window.
		/// </summary>
		/// <param name="exception">Exception that will be written to the output window</param>
		/// <param name="handled">Whether exception was handled or not - will be mentioned in the output window</param>
		[Conditional( "TRACE" )]
		[DebuggerHidden]
		public static void TraceException( Exception exception, bool handled )
		{
			StringBuilder stringBuilder = new StringBuilder( exception.ToString() );
			// Only the category text differs between handled and unhandled exceptions; the body is
			// exception.ToString(), including any inner exceptions and the stack trace.
			TraceCore( stringBuilder, handled? "Handled exception":"Unhandled exception" );
		}

		/// <summary>
		/// Formats a message and writes it to the Trace output using DateTime prefix.
		/// </summary>
		/// <param name="message">Message that will be written to the output window</param>
		/// <param name="category">Message category - can be used as a filter when used with Category aware trace listeners</param>
		[Conditional( "TRACE" )]
		[DebuggerHidden]
		public static void TraceMessage( string message, string category )
		{
			StringBuilder stringBuilder = new StringBuilder( message );
			TraceCore( stringBuilder, category );
		}

		/// <summary>
		/// Formats a message and writes it to the Trace output using DateTime prefix.
		/// </summary>
		/// <param name="message">Message that will be written to the output window</param>
		[Conditional( "TRACE" )]
		[DebuggerHidden]
		public static void TraceMessage( string message )
		{
			StringBuilder stringBuilder = new StringBuilder( message );
			TraceCore( stringBuilder, null );
		}

		/// <summary>
		/// Provides tracing of enters and exits of a method or scope. When the instance of the <c>MethodTracer</c>
		/// is created, a trace message with the current method signature is logged, and after the method returns and 
		/// the local variable of type <c>MethodTracer</c> is cleaned up, another trace message is printed.
		/// </summary>
		/// <param name="args">The zero or more arguments passed to the current method </param>
		/// <example>The usage is:
		///	<code>
		///	void SomeMethod( int arg1, string arg2 )
		///	{
		///		using( TraceUtil.TraceMethod( args1, arg2 ) )
		///		{
		///			... the method body ...
		///		}
		///	}
		///	</code>
		/// </example>
		/// <returns>A <c>MethodTracer</c> that logs the enter and exit messages from the scope it is part of.</returns>
		[DebuggerHidden]
		public static IDisposable TraceMethod( params object[] args )
		{
			// The caller must dispose the result, normally with a using block, or the trace
			// indentation is never restored.
			return new MethodTracer( args );
		}

		/// <summary>
		/// A private constructor keeps this class as static helpers only.
		/// </summary>
		private TraceUtil()
		{
		}

		/// <summary>
		/// Helper class for tracing entering and exiting a method or scope.
		/// </summary>
		private class MethodTracer : IDisposable
		{
			/// <summary>
			/// Appends a caller method signature in the form "MethodName(" correctly identifying Reflected type.
			/// </summary>
			/// <param name="stringBuilder">The StringBuilder to append the name to.</param>
			[DebuggerHidden]
			static void AppendCallerMethodSignature( StringBuilder stringBuilder )
			{
				// Frame 3 counts this method, the MethodTracer constructor, TraceMethod and then
				// the caller. Adding or removing a wrapper in that chain, or inlining by the JIT,
				// shifts the frame and logs the wrong method.
				StackTrace stackTrace = new StackTrace( false );
				MethodBase methodBase = stackTrace.GetFrame( 3 ).GetMethod();
				// ReflectedType gives the type the method was looked up through, which for an
				// inherited method can differ from the type that declares it.
				stringBuilder.Append( methodBase.ReflectedType.ToString() );
				stringBuilder.Append( '.' );
				stringBuilder.Append( methodBase.Name );
			}

			/// <summary>
			/// Creates an instance of the class and writes an entry in the Trace output window. 
			/// It also increases the indentation of the Trace until it is destroyed.
			/// </summary>
			/// <param name="args">The list of arguments of the method</param>
			[DebuggerHidden]
			public MethodTracer( params object[] args )
			{
				StringBuilder stringBuilder = new StringBuilder();

				// write the enter message
				AppendCallerMethodSignature( stringBuilder );
				stringBuilder.Append( "(" );

				// With no arguments the output is "Type.Method()". With two arguments it is
				// "Type.Method({1}, {x})".
				if( args.Length > 0 )
				{
					foreach( object o in args )
					{
						stringBuilder.Append( "{" );
						// A null argument appends nothing between the braces.
						stringBuilder.Append( o );
						stringBuilder.Append( "}, " );
					}
		
					// remove the trailing comma in case there were arguments
					stringBuilder.Length -= ", ".Length;
				}
				stringBuilder.Append( ")" );
				TraceUtil.TraceCore( stringBuilder );
				// start an indented scope
				TraceUtil.TraceCore( new StringBuilder( "{" ) );
				// The indent is added after the "{" line, so the opening brace sits at the outer
				// level and the method body is indented.
				Trace.Indent();
			}

			/// <summary>
			/// Unindents the trace and writes an entry to the Output window marking the end of the method.
			/// </summary>
			[DebuggerHidden]
			void IDisposable.Dispose()
			{
				// The unindent comes before the "}" line so the closing brace lines up with its
				// opening brace.
				Trace.Unindent();
				TraceUtil.TraceCore( new StringBuilder( "}" ) );
			}
		}
	}
}
