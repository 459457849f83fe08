using Caldalix.UI;
using Caldalix.Suite.Data;
namespace Caldalix.Suite.Admin.Scheduler
{
	partial class MonthlyScheduler : ZenvitiaUserControl
	{
		private ZenvitiaComboBox nthDayOfWeekDayZenvitiaStringLookupComboBox;
		private ZenvitiaComboBox nthDayOfWeekOrderZenvitiaStringLookupComboBox;
		private ZenvitiaNumericUpDown dayMonthlyZenvitiaNumericUpDown;
		private ZenvitiaLabel label3;
		private ZenvitiaRadioButton dayZenvitiaRadioButton;
		private ZenvitiaLabel label4;
		private ZenvitiaRadioButton nthDayOfWeekZenvitiaRadioButton;
		private System.ComponentModel.IContainer components;
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.nthDayOfWeekDayZenvitiaStringLookupComboBox = new Caldalix.UI.ZenvitiaComboBox();
			this.nthDayOfWeekOrderZenvitiaStringLookupComboBox = new Caldalix.UI.ZenvitiaComboBox();
			this.dayMonthlyZenvitiaNumericUpDown = new Caldalix.UI.ZenvitiaNumericUpDown();
			this.label3 = new Caldalix.UI.ZenvitiaLabel();
			this.dayZenvitiaRadioButton = new Caldalix.UI.ZenvitiaRadioButton();
			this.label4 = new Caldalix.UI.ZenvitiaLabel();
			this.nthDayOfWeekZenvitiaRadioButton = new Caldalix.UI.ZenvitiaRadioButton();
			((System.ComponentModel.ISupportInitialize)(this.dayMonthlyZenvitiaNumericUpDown)).BeginInit();
			this.SuspendLayout();
			this.nthDayOfWeekDayZenvitiaStringLookupComboBox.DisplayMember = "FullName";
			this.nthDayOfWeekDayZenvitiaStringLookupComboBox.Location = new System.Drawing.Point(136, 50);
			this.nthDayOfWeekDayZenvitiaStringLookupComboBox.Name = "nthDayOfWeekDayZenvitiaStringLookupComboBox";
			this.nthDayOfWeekDayZenvitiaStringLookupComboBox.Size = new System.Drawing.Size(72, 21);
			this.nthDayOfWeekDayZenvitiaStringLookupComboBox.TabIndex = 4;
			this.nthDayOfWeekDayZenvitiaStringLookupComboBox.ValueMember = "ShortName";
			this.nthDayOfWeekOrderZenvitiaStringLookupComboBox.DisplayMember = "DisplayNumber";
			this.nthDayOfWeekOrderZenvitiaStringLookupComboBox.Location = new System.Drawing.Point(64, 50);
			this.nthDayOfWeekOrderZenvitiaStringLookupComboBox.Name = "nthDayOfWeekOrderZenvitiaStringLookupComboBox";
			this.nthDayOfWeekOrderZenvitiaStringLookupComboBox.Size = new System.Drawing.Size(64, 21);
			this.nthDayOfWeekOrderZenvitiaStringLookupComboBox.TabIndex = 3;
			this.nthDayOfWeekOrderZenvitiaStringLookupComboBox.ValueMember = "ValueNumber";
			this.dayMonthlyZenvitiaNumericUpDown.Location = new System.Drawing.Point(64, 14);
			this.dayMonthlyZenvitiaNumericUpDown.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
			this.dayMonthlyZenvitiaNumericUpDown.Name = "dayMonthlyZenvitiaNumericUpDown";
			this.dayMonthlyZenvitiaNumericUpDown.Size = new System.Drawing.Size(40, 20);
			this.dayMonthlyZenvitiaNumericUpDown.TabIndex = 2;
			this.dayMonthlyZenvitiaNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.label3.Location = new System.Drawing.Point(221, 52);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(72, 16);
			this.label3.TabIndex = 32;
			this.label3.Text = "of the month";
			this.dayZenvitiaRadioButton.Location = new System.Drawing.Point(16, 16);
			this.dayZenvitiaRadioButton.Name = "dayZenvitiaRadioButton";
			this.dayZenvitiaRadioButton.Size = new System.Drawing.Size(48, 16);
			this.dayZenvitiaRadioButton.TabIndex = 31;
			this.dayZenvitiaRadioButton.Text = "Day";
			this.dayZenvitiaRadioButton.CheckedChanged += new System.EventHandler(this.dayZenvitiaRadioButton_CheckedChanged);
			this.label4.Location = new System.Drawing.Point(112, 17);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 11);
			this.label4.TabIndex = 29;
			this.label4.Text = "of the month";
			this.nthDayOfWeekZenvitiaRadioButton.Location = new System.Drawing.Point(16, 52);
			this.nthDayOfWeekZenvitiaRadioButton.Name = "nthDayOfWeekZenvitiaRadioButton";
			this.nthDayOfWeekZenvitiaRadioButton.Size = new System.Drawing.Size(48, 16);
			this.nthDayOfWeekZenvitiaRadioButton.TabIndex = 30;
			this.nthDayOfWeekZenvitiaRadioButton.Text = "The";
			this.nthDayOfWeekZenvitiaRadioButton.CheckedChanged += new System.EventHandler(this.nthDayOfWeekZenvitiaRadioButton_CheckedChanged);
			this.Controls.Add(this.nthDayOfWeekDayZenvitiaStringLookupComboBox);
			this.Controls.Add(this.nthDayOfWeekOrderZenvitiaStringLookupComboBox);
			this.Controls.Add(this.dayMonthlyZenvitiaNumericUpDown);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dayZenvitiaRadioButton);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.nthDayOfWeekZenvitiaRadioButton);
			this.Name = "MonthlyScheduler";
			this.Size = new System.Drawing.Size(320, 152);
			this.Load += new System.EventHandler(this.MonthlyScheduler_Load);
			((System.ComponentModel.ISupportInitialize)(this.dayMonthlyZenvitiaNumericUpDown)).EndInit();
			this.ResumeLayout(false);
		}

        private TaskSchedule schedule;
        public TaskSchedule Schedule
        {
            set
            {
                schedule = value;
                Bind();
            }
            get
            {
                return schedule;
            }

        }

        private void Bind()
        {
            this.dayMonthlyZenvitiaNumericUpDown.DataBindings.Clear();
            this.nthDayOfWeekZenvitiaRadioButton.DataBindings.Clear();
            this.nthDayOfWeekDayZenvitiaStringLookupComboBox.DataBindings.Clear();
            this.dayZenvitiaRadioButton.DataBindings.Clear();
            this.nthDayOfWeekOrderZenvitiaStringLookupComboBox.DataBindings.Clear();
            this.dayMonthlyZenvitiaNumericUpDown.DataBindings.Add("Value", schedule, "ExpressionDaysNumber");
            this.nthDayOfWeekZenvitiaRadioButton.DataBindings.Add("Checked", schedule, "MonthlyNthDayOfWeek");
            this.nthDayOfWeekDayZenvitiaStringLookupComboBox.DataBindings.Add("SelectedValue", schedule, "MonthlyNthDayOfWeekDay");
            this.dayZenvitiaRadioButton.DataBindings.Add("Checked", schedule, "MonthlyDayOfMonth");
            this.nthDayOfWeekOrderZenvitiaStringLookupComboBox.DataBindings.Add("SelectedValue", schedule, "MonthlyNthDayOfWeekOrder");

        }

      

    }
}
