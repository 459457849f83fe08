using System;
using Caldalix;

namespace Caldalix.UI {
	/// <summary>
	/// Summary description for DataSourceEventArgs.
	/// </summary>
	public class DataSourceEventArgs : EventArgs {
		/// <summary>
		/// Data member on which panel supports commands
		/// </summary>
		public readonly string DataMember;
		/// <summary>
		/// Panel's data source for support for commands
		/// </summary>
		public readonly object DataSource;
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="dataSource">Panel's data source for support for commands</param>
		/// <param name="dataMember">Data member on which panel supports commands</param>
		public DataSourceEventArgs( object dataSource, string dataMember) {
			// Both arguments are checked before assignment, so an instance never holds null in
			// these readonly fields.
			Exceptions.ThrowIfNull( dataSource, "dataSource");
			Exceptions.ThrowIfNull( dataMember, "dataMember");

			DataSource = dataSource;
			DataMember = dataMember;
		}
	}
}
