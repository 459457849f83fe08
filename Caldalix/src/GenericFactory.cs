// DESCRIPTION
// This is a class for creating objects either using assembly name
// or using an existant assembly.
//
// end of DESCRIPTION

using System;
using System.Reflection;

using Caldalix;

namespace Caldalix
{
	public class GenericFactory
	{
		public GenericFactory()
		{
		}

		/// <summary>
		/// Loads the assembly file at the given path, builds className through a public instance
		/// constructor that matches args, and unwraps the returned handle into the object itself;
		/// the type name must match case-sensitively.
		/// </summary>
		public static object CreateFrom( string assemblyNameWithPath, string className, object[] args )
		{
			// used for creating an object from file assembly
			System.Runtime.Remoting.ObjectHandle instance = System.Activator.CreateInstanceFrom( 
				assemblyNameWithPath, 
				className, false, BindingFlags.Public | BindingFlags.Instance | BindingFlags.CreateInstance, null, args, null, null );

			return instance.Unwrap();
		}

		public static object Create( Assembly assembly, string className, object[] args )
		{
			Type type = null;

			// Passing true makes an unknown class name throw here, before the try, so that error
			// escapes without the rewrapped message.
			type =  assembly.GetType( className, true, false );

			try 
			{
				return Create( type, args );
			}
			catch( Exception e )
			{
				// The new exception carries only the inner message, not the original exception
				// type or stack trace.
				throw new Exception( "GenericFactory.Create() failed: " + e.Message );
			}

		}

		public static object Create( Type typeInstance, object[] args ) 
		{
			object obj = null;

			// A null args array selects the parameterless constructor overload.
			if( args != null ) 
			{
				obj = System.Activator.CreateInstance( typeInstance, args );
			}
			else 
			{
				obj = System.Activator.CreateInstance( typeInstance ); 
			}  

			return obj; 
		} 


		public static object Create ( string fullAssemblyName, string className, object[] args  ) 
		{
			Assembly dll = Assembly.Load( 
				ZenvitiaType.GetAsmFullName( fullAssemblyName ) );
			
			return Create( dll, className, args );
		}

	}
}
