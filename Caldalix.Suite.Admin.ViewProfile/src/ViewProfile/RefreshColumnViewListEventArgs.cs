using System.Windows.Forms;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.ViewProfile
{
	/// <summary>
	/// Summary description for RefreshColumnViewListEventArgs.
	/// </summary>
	public class RefreshColumnViewListEventArgs : RefreshSubTabViewListEventArgs
	{
	}
}
