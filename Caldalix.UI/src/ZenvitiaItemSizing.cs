namespace Caldalix.UI
{
	/// <summary>
	/// How the items of a list are sized.
	/// </summary>
	public enum ZenvitiaItemSizing
	{
		/// <summary>
		/// Every item has the same height.
		/// </summary>
		Fixed,

		/// <summary>
		/// Each item is as high as its text needs.
		/// </summary>
		Variable
	}
}
