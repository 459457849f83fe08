using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>Information on a folder/data item.</summary>
	public class FolderData: DataItem
	{
		/// <summary>Consructor</summary>
		public FolderData() : base()
		{}

	}
}
