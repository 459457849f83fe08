using System;
using System.Reflection;
using System.Resources;

namespace Caldalix.UI {
	/// <summary>
	/// Provides the framework for getting error strings
	/// </summary>
	internal class ErrorManager {
		private static ResourceManager resourceManager;
		/// <summary>
		/// Constructor
		/// </summary>
		private ErrorManager() { }
		/// <summary>
		/// Runs once on first use and looks up Caldalix.ExceptionStrings in this type's assembly.
		/// </summary>
		static ErrorManager() {
			Assembly bridgeAssembly = Assembly.GetAssembly(typeof(ErrorManager));
			resourceManager = new ResourceManager( "Caldalix.ExceptionStrings", bridgeAssembly);
		}
		/// <summary>
		/// Gets the error message for the given id
		/// </summary>
		public static string GetErrorString(string id) {
			// ResourceManager returns null for an unknown id. The formatting overload then throws
			// ArgumentNullException.
			return resourceManager.GetString(id);
		}

		/// <summary>
		/// Gets the error message for the given id and also replaces the args in the message for token {0}, {1} etc.
		/// </summary>
		public static string GetErrorString( string id, params object[] args) {
			string str = GetErrorString( id);
			return String.Format(str,args);
		}
	}
}
