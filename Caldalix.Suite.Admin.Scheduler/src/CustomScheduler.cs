using System;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Scheduler
{
	public partial class CustomScheduler : ZenvitiaUserControl
	{
		/// <summary>
		/// Binding starts only when Schedule is assigned; until then the boxes are unbound.
		/// </summary>
		public CustomScheduler()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}


		private void hourZenvitiaCheckBox_CheckedChanged(object sender, EventArgs e)
		{

		}
	}
}
