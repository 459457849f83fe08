using Caldalix;

namespace Caldalix.Suite.Admin
{
	/// <summary>
	/// A module is identified by its category and caption, and the portal fills in the ids and
	/// order.
	/// </summary>
	public interface IAdminModule
	{
		bool IsAvailable { get; }
		string Category { get; }
		string Caption { get; }
		/// <summary>
		/// From Package_AdminModule. Could be -1
		/// Provided by the portal
		/// </summary>
		int AdminModule_id { get; set; }
		/// <summary>
		/// From AdminModule_AdminRole. Could be -1
		/// Provided by the portal
		/// </summary>
		int AdminRole_id { get; set; }
		/// <summary>
		/// From AdminModule_sort. Could be -1
		/// Provided by the portal
		/// </summary>
		int DisplayOrder { get; set; }
	}
}
