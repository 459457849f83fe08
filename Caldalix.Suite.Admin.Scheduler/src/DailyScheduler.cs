/*
 * Hosts the daily interval editor, whose spin box the designer part binds to the schedule's day
 * interval; on load an interval of zero is raised to one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;
namespace Caldalix.Suite.Admin.Scheduler
{
    public partial class DailyScheduler : ZenvitiaUserControl
    {

        public DailyScheduler()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        private void DailyScheduler_Load(object sender, EventArgs e)
        {
            // The schedule may supply a zero interval, which would mean every 0 days.
            if (this.dayZenvitiaNumericUpDown.Value == 0)
            {
                this.dayZenvitiaNumericUpDown.Value = 1;
            }
        }

    }
}
