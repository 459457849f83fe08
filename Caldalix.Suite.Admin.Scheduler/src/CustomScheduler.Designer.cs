using Caldalix.UI;
namespace Caldalix.Suite.Admin.Scheduler
{
	using Caldalix.Suite.Data;
	public partial class CustomScheduler : ZenvitiaUserControl
	{
		private ZenvitiaPanel customZenvitiaPanel;
		private ZenvitiaLabel ExpressionLabel;
		private ZenvitiaTextBox expressionZenvitiaTextBox;
		private ZenvitiaLabel HourLabel;
		private ZenvitiaTextBox hourZenvitiaTextBox;
		private ZenvitiaLabel DayLabel;
		private ZenvitiaTextBox dayZenvitiaTextBox;
		private ZenvitiaLabel MonthLabel;
		private ZenvitiaTextBox monthZenvitiaTextBox;
		private ZenvitiaLabel DayOfWeekLabel;
		private ZenvitiaTextBox dayOfWeekZenvitiaTextBox;
		private ZenvitiaLabel MinuteLabel;
		private ZenvitiaTextBox minuteZenvitiaTextBox;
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
			this.customZenvitiaPanel = new Caldalix.UI.ZenvitiaPanel();
			this.ExpressionLabel = new Caldalix.UI.ZenvitiaLabel();
			this.expressionZenvitiaTextBox = new Caldalix.UI.ZenvitiaTextBox();
			this.HourLabel = new Caldalix.UI.ZenvitiaLabel();
			this.hourZenvitiaTextBox = new Caldalix.UI.ZenvitiaTextBox();
			this.DayLabel = new Caldalix.UI.ZenvitiaLabel();
			this.dayZenvitiaTextBox = new Caldalix.UI.ZenvitiaTextBox();
			this.MonthLabel = new Caldalix.UI.ZenvitiaLabel();
			this.monthZenvitiaTextBox = new Caldalix.UI.ZenvitiaTextBox();
			this.DayOfWeekLabel = new Caldalix.UI.ZenvitiaLabel();
			this.dayOfWeekZenvitiaTextBox = new Caldalix.UI.ZenvitiaTextBox();
			this.MinuteLabel = new Caldalix.UI.ZenvitiaLabel();
			this.minuteZenvitiaTextBox = new Caldalix.UI.ZenvitiaTextBox();
			this.customZenvitiaPanel.SuspendLayout();
			this.SuspendLayout();
			this.customZenvitiaPanel.Controls.Add(this.ExpressionLabel);
			this.customZenvitiaPanel.Controls.Add(this.expressionZenvitiaTextBox);
			this.customZenvitiaPanel.Controls.Add(this.HourLabel);
			this.customZenvitiaPanel.Controls.Add(this.hourZenvitiaTextBox);
			this.customZenvitiaPanel.Controls.Add(this.DayLabel);
			this.customZenvitiaPanel.Controls.Add(this.dayZenvitiaTextBox);
			this.customZenvitiaPanel.Controls.Add(this.MonthLabel);
			this.customZenvitiaPanel.Controls.Add(this.monthZenvitiaTextBox);
			this.customZenvitiaPanel.Controls.Add(this.DayOfWeekLabel);
			this.customZenvitiaPanel.Controls.Add(this.dayOfWeekZenvitiaTextBox);
			this.customZenvitiaPanel.Controls.Add(this.MinuteLabel);
			this.customZenvitiaPanel.Controls.Add(this.minuteZenvitiaTextBox);
			this.customZenvitiaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customZenvitiaPanel.Location = new System.Drawing.Point(0, 0);
			this.customZenvitiaPanel.Name = "customZenvitiaPanel";
			this.customZenvitiaPanel.Size = new System.Drawing.Size(320, 152);
			this.customZenvitiaPanel.TabIndex = 38;
			this.ExpressionLabel.Location = new System.Drawing.Point(8, 110);
			this.ExpressionLabel.Name = "ExpressionLabel";
			this.ExpressionLabel.Size = new System.Drawing.Size(88, 16);
			this.ExpressionLabel.TabIndex = 46;
			this.ExpressionLabel.Text = "Expression:";
			this.expressionZenvitiaTextBox.Location = new System.Drawing.Point(104, 108);
			this.expressionZenvitiaTextBox.Name = "expressionZenvitiaTextBox";
			this.expressionZenvitiaTextBox.Size = new System.Drawing.Size(208, 20);
			this.expressionZenvitiaTextBox.TabIndex = 7;
			this.expressionZenvitiaTextBox.TabStop = false;
			this.HourLabel.Location = new System.Drawing.Point(66, 31);
			this.HourLabel.Name = "HourLabel";
			this.HourLabel.Size = new System.Drawing.Size(88, 16);
			this.HourLabel.TabIndex = 3;
			this.HourLabel.Text = "Hours";
			this.hourZenvitiaTextBox.Location = new System.Drawing.Point(8, 29);
			this.hourZenvitiaTextBox.Name = "hourZenvitiaTextBox";
			this.hourZenvitiaTextBox.Size = new System.Drawing.Size(56, 20);
			this.hourZenvitiaTextBox.TabIndex = 3;
			this.hourZenvitiaTextBox.TabStop = false;
			this.DayLabel.Location = new System.Drawing.Point(66, 55);
			this.DayLabel.Name = "DayLabel";
			this.DayLabel.Size = new System.Drawing.Size(88, 14);
			this.DayLabel.TabIndex = 6;
			this.DayLabel.Text = "Day of month or";
			this.dayZenvitiaTextBox.Location = new System.Drawing.Point(8, 53);
			this.dayZenvitiaTextBox.Name = "dayZenvitiaTextBox";
			this.dayZenvitiaTextBox.Size = new System.Drawing.Size(56, 20);
			this.dayZenvitiaTextBox.TabIndex = 4;
			this.dayZenvitiaTextBox.TabStop = false;
			this.MonthLabel.Location = new System.Drawing.Point(66, 80);
			this.MonthLabel.Name = "MonthLabel";
			this.MonthLabel.Size = new System.Drawing.Size(88, 16);
			this.MonthLabel.TabIndex = 6;
			this.MonthLabel.Text = "Months";
			this.monthZenvitiaTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.monthZenvitiaTextBox.Location = new System.Drawing.Point(8, 78);
			this.monthZenvitiaTextBox.Name = "monthZenvitiaTextBox";
			this.monthZenvitiaTextBox.Size = new System.Drawing.Size(56, 20);
			this.monthZenvitiaTextBox.TabIndex = 6;
			this.monthZenvitiaTextBox.TabStop = false;
			this.DayOfWeekLabel.Location = new System.Drawing.Point(215, 56);
			this.DayOfWeekLabel.Name = "DayOfWeekLabel";
			this.DayOfWeekLabel.Size = new System.Drawing.Size(88, 16);
			this.DayOfWeekLabel.TabIndex = 46;
			this.DayOfWeekLabel.Text = "Day of week";
			this.dayOfWeekZenvitiaTextBox.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.dayOfWeekZenvitiaTextBox.Location = new System.Drawing.Point(155, 54);
			this.dayOfWeekZenvitiaTextBox.Name = "dayOfWeekZenvitiaTextBox";
			this.dayOfWeekZenvitiaTextBox.Size = new System.Drawing.Size(56, 20);
			this.dayOfWeekZenvitiaTextBox.TabIndex = 5;
			this.dayOfWeekZenvitiaTextBox.TabStop = false;
			this.dayOfWeekZenvitiaTextBox.Text = "Days of week";
			this.MinuteLabel.Location = new System.Drawing.Point(66, 6);
			this.MinuteLabel.Name = "MinuteLabel";
			this.MinuteLabel.Size = new System.Drawing.Size(88, 16);
			this.MinuteLabel.TabIndex = 2;
			this.MinuteLabel.Text = "Minutes";
			this.minuteZenvitiaTextBox.Location = new System.Drawing.Point(8, 6);
			this.minuteZenvitiaTextBox.Name = "minuteZenvitiaTextBox";
			this.minuteZenvitiaTextBox.Size = new System.Drawing.Size(56, 20);
			this.minuteZenvitiaTextBox.TabIndex = 2;
			this.minuteZenvitiaTextBox.TabStop = false;
			this.minuteZenvitiaTextBox.Text = "Minutes";
			this.Controls.Add(this.customZenvitiaPanel);
			this.Name = "CustomScheduler";
			this.Size = new System.Drawing.Size(320, 152);
			this.customZenvitiaPanel.ResumeLayout(false);
			this.customZenvitiaPanel.PerformLayout();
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
            this.minuteZenvitiaTextBox.DataBindings.Clear();
            this.hourZenvitiaTextBox.DataBindings.Clear();
            this.dayZenvitiaTextBox.DataBindings.Clear();
            this.monthZenvitiaTextBox.DataBindings.Clear();
            this.dayOfWeekZenvitiaTextBox.DataBindings.Clear();
            this.expressionZenvitiaTextBox.DataBindings.Clear();
            this.minuteZenvitiaTextBox.DataBindings.Add("SafeStringBind", schedule, "ExpressionMinutes");
            this.hourZenvitiaTextBox.DataBindings.Add("SafeStringBind", schedule, "ExpressionHours");
            this.dayZenvitiaTextBox.DataBindings.Add("SafeStringBind", schedule, "ExpressionDays");
            this.monthZenvitiaTextBox.DataBindings.Add("SafeStringBind", schedule, "ExpressionMonths");
            this.dayOfWeekZenvitiaTextBox.DataBindings.Add("SafeStringBind", schedule, "ExpressionDaysOfWeek");
            this.expressionZenvitiaTextBox.DataBindings.Add("SafeStringBind", schedule, "Expression");
        }


    }
}
