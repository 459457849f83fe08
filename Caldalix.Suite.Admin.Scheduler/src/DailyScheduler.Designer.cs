using Caldalix.UI;
using Caldalix.Suite.Data;
namespace Caldalix.Suite.Admin.Scheduler
{
    partial class DailyScheduler : ZenvitiaUserControl
    {
        private ZenvitiaPanel dailyZenvitiaPanel;
        private ZenvitiaLabel label2;
        private ZenvitiaLabel label1;
        private ZenvitiaNumericUpDown dayZenvitiaNumericUpDown;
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
            this.dailyZenvitiaPanel = new Caldalix.UI.ZenvitiaPanel();
            this.dayZenvitiaNumericUpDown = new Caldalix.UI.ZenvitiaNumericUpDown();
            this.label2 = new Caldalix.UI.ZenvitiaLabel();
            this.label1 = new Caldalix.UI.ZenvitiaLabel();
            this.dailyZenvitiaPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dayZenvitiaNumericUpDown)).BeginInit();
            this.SuspendLayout();
            this.dailyZenvitiaPanel.Controls.Add(this.dayZenvitiaNumericUpDown);
            this.dailyZenvitiaPanel.Controls.Add(this.label2);
            this.dailyZenvitiaPanel.Controls.Add(this.label1);
            this.dailyZenvitiaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dailyZenvitiaPanel.Location = new System.Drawing.Point(0, 0);
            this.dailyZenvitiaPanel.Name = "dailyZenvitiaPanel";
            this.dailyZenvitiaPanel.Size = new System.Drawing.Size(216, 136);
            this.dailyZenvitiaPanel.TabIndex = 12;
            this.dayZenvitiaNumericUpDown.Location = new System.Drawing.Point(80, 16);
            this.dayZenvitiaNumericUpDown.Name = "dayZenvitiaNumericUpDown";
            this.dayZenvitiaNumericUpDown.Size = new System.Drawing.Size(40, 20);
            this.dayZenvitiaNumericUpDown.TabIndex = 3;
            this.dayZenvitiaNumericUpDown.TabStop = false;
            this.dayZenvitiaNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});                      
            this.label2.Location = new System.Drawing.Point(138, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 23);
            this.label2.TabIndex = 2;
            this.label2.Text = "day(s)";
            this.label1.Location = new System.Drawing.Point(24, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Every";
            this.Controls.Add(this.dailyZenvitiaPanel);
            this.Name = "DailyScheduler";
            this.Size = new System.Drawing.Size(216, 136);
            this.Load += DailyScheduler_Load;
            this.dailyZenvitiaPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dayZenvitiaNumericUpDown)).EndInit();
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
            this.dayZenvitiaNumericUpDown.DataBindings.Clear();
            this.dayZenvitiaNumericUpDown.DataBindings.Add("Value", schedule, "ExpressionDaysInterval");
        }
    }
}
