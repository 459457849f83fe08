using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.RuleProfile
{
	/// <summary>
	/// A browser of profiles in a single grid.
	/// </summary>
	public partial class SingleTabRuleConfigBrowser : Caldalix.Suite.Admin.AdminGridBrowser
	{
		public SingleTabRuleConfigBrowser()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			this.mainCaption = "Type Configuration";
			// Must follow InitializeComponent, which creates ListView; earlier, the base browser
			// would receive a null grid.
			this.AdminGrid = this.ListView;
			this.isEditable = true;
		}

		private void CarryButton_Click(object sender, EventArgs e)
		{
			this.ListView.Carry();
		}
	}
}
