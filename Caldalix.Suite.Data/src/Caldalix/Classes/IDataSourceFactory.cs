namespace Caldalix.Classes
{
	/// <summary>
	/// Implement this interface to provide a factory that can create data sources.
	/// </summary>
	public interface IDataSourceFactory
	{
		/// <summary>
		/// Create a new data source.
		/// </summary>
		/// <returns>A new data source.</returns>
		object CreateDataSource();
	}
}
