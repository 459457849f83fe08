/*
 * Shows seven day-of-week check boxes and binds each box's Checked state to the matching day
 * property of a TaskSchedule. Assigning Schedule stores the object and rebinds every box to it.
 * From then on the boxes read from that schedule and, through the bindings, write ticks back to
 * its day properties.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Scheduler
{
	/// <summary>
	/// Summary description for WeeklyScheduler.
	/// </summary>
	
	public class WeeklyScheduler : ZenvitiaUserControl
	{
		private ZenvitiaPanel weekZenvitiaPanel;
		private ZenvitiaCheckBox mondayZenvitiaCheckBox;
		private ZenvitiaLabel label6;
		private ZenvitiaCheckBox tuesdayZenvitiaCheckBox;
		private ZenvitiaCheckBox wednesdayZenvitiaCheckBox;
		private ZenvitiaCheckBox thursdayZenvitiaCheckBox;
		private ZenvitiaCheckBox fridayZenvitiaCheckBox;
		private ZenvitiaCheckBox saturdayZenvitiaCheckBox;
		private ZenvitiaCheckBox sundayZenvitiaCheckBox;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Kept so the getter returns the object the boxes are currently bound to.
		/// </summary>
		private Caldalix.Suite.Data.TaskSchedule schedule;

		public WeeklyScheduler()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.weekZenvitiaPanel = new Caldalix.UI.ZenvitiaPanel();
			this.mondayZenvitiaCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
			this.label6 = new Caldalix.UI.ZenvitiaLabel();
			this.tuesdayZenvitiaCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
			this.wednesdayZenvitiaCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
			this.thursdayZenvitiaCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
			this.fridayZenvitiaCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
			this.saturdayZenvitiaCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
			this.sundayZenvitiaCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
			this.weekZenvitiaPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// weekZenvitiaPanel
			// 
			this.weekZenvitiaPanel.Controls.Add(this.mondayZenvitiaCheckBox);
			this.weekZenvitiaPanel.Controls.Add(this.label6);
			this.weekZenvitiaPanel.Controls.Add(this.tuesdayZenvitiaCheckBox);
			this.weekZenvitiaPanel.Controls.Add(this.wednesdayZenvitiaCheckBox);
			this.weekZenvitiaPanel.Controls.Add(this.thursdayZenvitiaCheckBox);
			this.weekZenvitiaPanel.Controls.Add(this.fridayZenvitiaCheckBox);
			this.weekZenvitiaPanel.Controls.Add(this.saturdayZenvitiaCheckBox);
			this.weekZenvitiaPanel.Controls.Add(this.sundayZenvitiaCheckBox);
			this.weekZenvitiaPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.weekZenvitiaPanel.Location = new System.Drawing.Point(0, 0);
			this.weekZenvitiaPanel.Name = "weekZenvitiaPanel";
			this.weekZenvitiaPanel.Size = new System.Drawing.Size(344, 144);
			this.weekZenvitiaPanel.TabIndex = 13;
			// 
			// mondayZenvitiaCheckBox
			// 
			this.mondayZenvitiaCheckBox.Location = new System.Drawing.Point(8, 40);
			this.mondayZenvitiaCheckBox.Name = "mondayZenvitiaCheckBox";
			this.mondayZenvitiaCheckBox.Size = new System.Drawing.Size(64, 24);
			this.mondayZenvitiaCheckBox.TabIndex = 31;
			this.mondayZenvitiaCheckBox.TabStop = false;
			this.mondayZenvitiaCheckBox.Text = "Monday";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 16);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(160, 16);
			this.label6.TabIndex = 1;
			this.label6.Text = "Every week on ";
			// 
			// tuesdayZenvitiaCheckBox
			// 
			this.tuesdayZenvitiaCheckBox.Location = new System.Drawing.Point(100, 40);
			this.tuesdayZenvitiaCheckBox.Name = "tuesdayZenvitiaCheckBox";
			this.tuesdayZenvitiaCheckBox.Size = new System.Drawing.Size(72, 24);
			this.tuesdayZenvitiaCheckBox.TabIndex = 31;
			this.tuesdayZenvitiaCheckBox.TabStop = false;
			this.tuesdayZenvitiaCheckBox.Text = "Tuesday";
			// 
			// wednesdayZenvitiaCheckBox
			// 
			this.wednesdayZenvitiaCheckBox.Location = new System.Drawing.Point(8, 67);
			this.wednesdayZenvitiaCheckBox.Name = "wednesdayZenvitiaCheckBox";
			this.wednesdayZenvitiaCheckBox.Size = new System.Drawing.Size(88, 24);
			this.wednesdayZenvitiaCheckBox.TabIndex = 31;
			this.wednesdayZenvitiaCheckBox.TabStop = false;
			this.wednesdayZenvitiaCheckBox.Text = "Wednesday";
			// 
			// thursdayZenvitiaCheckBox
			// 
			this.thursdayZenvitiaCheckBox.Location = new System.Drawing.Point(100, 67);
			this.thursdayZenvitiaCheckBox.Name = "thursdayZenvitiaCheckBox";
			this.thursdayZenvitiaCheckBox.Size = new System.Drawing.Size(88, 24);
			this.thursdayZenvitiaCheckBox.TabIndex = 31;
			this.thursdayZenvitiaCheckBox.TabStop = false;
			this.thursdayZenvitiaCheckBox.Text = "Thursday";
			// 
			// fridayZenvitiaCheckBox
			// 
			this.fridayZenvitiaCheckBox.Location = new System.Drawing.Point(8, 95);
			this.fridayZenvitiaCheckBox.Name = "fridayZenvitiaCheckBox";
			this.fridayZenvitiaCheckBox.Size = new System.Drawing.Size(64, 24);
			this.fridayZenvitiaCheckBox.TabIndex = 31;
			this.fridayZenvitiaCheckBox.TabStop = false;
			this.fridayZenvitiaCheckBox.Text = "Friday";
			// 
			// saturdayZenvitiaCheckBox
			// 
			this.saturdayZenvitiaCheckBox.Location = new System.Drawing.Point(100, 95);
			this.saturdayZenvitiaCheckBox.Name = "saturdayZenvitiaCheckBox";
			this.saturdayZenvitiaCheckBox.Size = new System.Drawing.Size(72, 24);
			this.saturdayZenvitiaCheckBox.TabIndex = 31;
			this.saturdayZenvitiaCheckBox.TabStop = false;
			this.saturdayZenvitiaCheckBox.Text = "Saturday";
			// 
			// sundayZenvitiaCheckBox
			// 
			this.sundayZenvitiaCheckBox.Location = new System.Drawing.Point(185, 95);
			this.sundayZenvitiaCheckBox.Name = "sundayZenvitiaCheckBox";
			this.sundayZenvitiaCheckBox.Size = new System.Drawing.Size(88, 24);
			this.sundayZenvitiaCheckBox.TabIndex = 31;
			this.sundayZenvitiaCheckBox.TabStop = false;
			this.sundayZenvitiaCheckBox.Text = "Sunday";
			// 
			// WeeklyScheduler
			// 
			this.Controls.Add(this.weekZenvitiaPanel);
			this.Name = "WeeklyScheduler";
			this.Size = new System.Drawing.Size(344, 144);
			this.weekZenvitiaPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

        public Caldalix.Suite.Data.TaskSchedule Schedule
        {
            get
            {
                return schedule;
            }
            set
            {
                schedule = value;
                Bind();
            }
        }

        /// <summary>
        /// Each box's bindings are cleared before a new one is added, because a second binding to
        /// the same Checked property throws; this lets Schedule be reassigned any number of times.
        /// Clearing also drops the binding to the previous schedule, so later ticks no longer reach
        /// it.
        /// </summary>
        private void Bind()
        {
            this.sundayZenvitiaCheckBox.DataBindings.Clear();
            this.sundayZenvitiaCheckBox.DataBindings.Add("Checked", schedule, "Sunday");
            this.mondayZenvitiaCheckBox.DataBindings.Clear();
            this.mondayZenvitiaCheckBox.DataBindings.Add( "Checked", schedule, "Monday");
            this.tuesdayZenvitiaCheckBox.DataBindings.Clear();
            this.tuesdayZenvitiaCheckBox.DataBindings.Add("Checked", schedule, "Tuesday");
            this.wednesdayZenvitiaCheckBox.DataBindings.Clear();
            this.wednesdayZenvitiaCheckBox.DataBindings.Add("Checked", schedule, "Wednesday");
            this.thursdayZenvitiaCheckBox.DataBindings.Clear();
            this.thursdayZenvitiaCheckBox.DataBindings.Add("Checked", schedule, "Thursday");
            this.fridayZenvitiaCheckBox.DataBindings.Clear();
            this.fridayZenvitiaCheckBox.DataBindings.Add("Checked", schedule, "Friday");
            this.saturdayZenvitiaCheckBox.DataBindings.Clear();
            this.saturdayZenvitiaCheckBox.DataBindings.Add("Checked", schedule, "Saturday");
        }
	}
}
