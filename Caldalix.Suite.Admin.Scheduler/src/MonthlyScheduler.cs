/*
 * Edits a monthly schedule, either as a fixed day of the month or as the nth weekday of the month,
 * with the controls bound to the schedule by Bind. On load the two combo boxes get their item
 * arrays, and when the schedule sets neither option the day option is chosen. Each radio button's
 * handler disables the inputs of the other option while it is checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;
namespace Caldalix.Suite.Admin.Scheduler
{
    public partial class MonthlyScheduler : ZenvitiaUserControl
    {
        /// <summary>
        /// Order choices for the order combo box; its ValueMember makes SelectedValue the
        /// ValueNumber, such as "2" for Second, while DisplayNumber is what the user sees.
        /// </summary>
        private orderWeekNumber[] weekNumber = new orderWeekNumber[]
            { new orderWeekNumber("1","First"), new orderWeekNumber("2","Second"), 
                new orderWeekNumber("3","Third"), new orderWeekNumber("4","Fourth")};

        /// <summary>
        /// Weekday choices; the bound value is ShortName, such as "MON", and FullName is displayed.
        /// </summary>
        private Weekday[] week = new Weekday[] { new Weekday("SUN", "Sunday"), new Weekday("MON", "Monday"),
            new Weekday("TUE", "Tuesday"),new Weekday("WED", "Wednesday"), new Weekday("THU", "Thursday"),
            new Weekday("FRI", "Friday"),new Weekday("SAT", "Saturday")};
        public MonthlyScheduler()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }


        private void MonthlyScheduler_Load(object sender, EventArgs e)
        {
            nthDayOfWeekDayZenvitiaStringLookupComboBox.DataSource = this.week;
            nthDayOfWeekOrderZenvitiaStringLookupComboBox.DataSource = this.weekNumber;
            // Schedule must be set before load, as it is read here; with no option checked, the
            // day option becomes the default.
            if (!dayZenvitiaRadioButton.Checked && !nthDayOfWeekZenvitiaRadioButton.Checked && schedule.MonthlyNthDayOfWeek == false)
            {
                dayZenvitiaRadioButton.Checked = true;
            }
            // A bound day of zero is raised to 1, the lowest real day.
            if (dayZenvitiaRadioButton.Checked && dayMonthlyZenvitiaNumericUpDown.Value == 0)
            {
                dayMonthlyZenvitiaNumericUpDown.Value = 1;
            }
        }

        /// <summary>
        /// Checking Day greys out both nth-weekday combo boxes; unchecking it enables them again.
        /// </summary>
        private void dayZenvitiaRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            nthDayOfWeekOrderZenvitiaStringLookupComboBox.Enabled = !dayZenvitiaRadioButton.Checked;
            nthDayOfWeekDayZenvitiaStringLookupComboBox.Enabled = !dayZenvitiaRadioButton.Checked;
        }

        private void nthDayOfWeekZenvitiaRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            dayMonthlyZenvitiaNumericUpDown.Enabled = !nthDayOfWeekZenvitiaRadioButton.Checked;
        }

        /// <summary>
        /// Public properties are needed because the combo boxes read DisplayMember and ValueMember
        /// by property name.
        /// </summary>
        private struct orderWeekNumber
        {
            private string valueNumber;

            public string ValueNumber
            {
                set { valueNumber = value; }
                get { return valueNumber; }
            }
            private string displayNumber;

            public string DisplayNumber
            {
                get { return displayNumber; }
                set { displayNumber = value; }
            }

            public orderWeekNumber(string vNumber, string dNumber)
            {
                valueNumber = vNumber;
                displayNumber = dNumber;
            }
        }
        private struct Weekday
        {
            private string shortName;
            private string fullName;

            public string ShortName
            {
                set { shortName = value; }
                get { return shortName; }
            }
            public string FullName
            {
                get { return fullName; }
                set { fullName = value; }
            }
            public Weekday(string sName, string fName)
            {
                shortName = sName;
                fullName = fName;
            }
        }
    }
}
