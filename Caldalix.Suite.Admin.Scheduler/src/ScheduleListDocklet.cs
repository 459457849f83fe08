/*
 * Shows task schedules in a read-only grid inside the admin grid browser, and adds Refresh, Run
 * Now and Pause buttons whose clicks are passed on to subscribers through the control's Events
 * list. The constructor builds the layout, then hands the grid to the base class as AdminGrid,
 * which the grid-navigate event relies on. SetData drops a lone schedule that has no task, and
 * each added row is coloured red when its last run came after its last success. CurrentItemStatus
 * keeps the pause button's caption matched to the selected schedule's status.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NullableTypes;
using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin.SystemSettings;

namespace Caldalix.Suite.Admin.Scheduler
{
	public class ScheduleListDocklet : AdminGridBrowser
	{
		private Caldalix.UI.ZenvitiaButton refreshZenvitiaButton;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ImageList imageList1;
		private Caldalix.UI.ZenvitiaButton runZenvitiaButton;
		private Caldalix.UI.ZenvitiaButton pauseZenvitiaButton;
		private Caldalix.UI.ZenvitiaDataGridView ListView;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn TaskNameColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn ScheduleNameColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn LastRunColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn LastSuccess;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn NextRunColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn StatusColumn;
		/// <summary>
		/// Each of these objects serves only as a unique key into the Events list, so what matters
		/// is the reference, not any content.
		/// </summary>
		private object onRefresh = new object();
		private object onRunNow = new object();
		private object onPause = new object();
		private object onGridNavigate = new object();

		/// <summary>
		/// Starts as "Unknown", so the pause button reads "Pause" until a status is assigned.
		/// </summary>
		private string currentItemStatus = "Unknown";

	public ScheduleListDocklet()
	{
		InitializeComponent();
		// Set HeaderLabel text in AdminBrowserBase
		mainCaption = "Schedule";

		// Set the grid control in CaldalixGridNavBase.
		base.AdminGrid = ListView;

	}

	public string CurrentItemStatus
	{
		get {return currentItemStatus;}
		set {
			currentItemStatus = value;
			// Only the exact string "Paused" switches the caption to "Resume"; any other value,
			// null included, gives "Pause".
			switch (currentItemStatus)
			{
				case "Paused":
					this.pauseZenvitiaButton.Text = "Resume";
					break;
				default:
					this.pauseZenvitiaButton.Text = "Pause";
					break;
			}
		}
	}

	/// <summary>
	/// Hides the Delete button, for managers whose schedules may not be deleted.
	/// </summary>
	public void SetDisallowDelete()
	{
		this.DeleteButton.Visible = false;
	}

	#region Events

		/// <summary>
		/// OnRefresh event is triggered whenever the Refresh button on the client side is clicked.
		/// </summary>
		public event EventHandler OnRefresh
		{
			add { Events.AddHandler(onRefresh, value); }
			remove { Events.RemoveHandler(onRefresh, value); }
		}

		/// <summary>
		/// OnRunNow event is triggered whenever the Run Now button on the client side is clicked.
		/// </summary>
		public event EventHandler OnRunNow
		{
			add { Events.AddHandler(onRunNow, value); }
			remove { Events.RemoveHandler(onRunNow, value); }
		}

		/// <summary>
		/// OnPause event is triggered whenever the Pause button on the client side is clicked.
		/// </summary>
		public event EventHandler OnPause
		{
			add { Events.AddHandler(onPause, value); }
			remove { Events.RemoveHandler(onPause, value); }
		}

		/// <summary>
		/// OnGridNavigate event is triggered whenever the grid's current cell changes.
		/// </summary>
		public event EventHandler OnGridNavigate
		{
			add
			{
				// The handler is stored under its key and also attached directly to the grid's
				// CurrentCellChanged, so the grid itself raises it with its own sender and args;
				// this needs AdminGrid to have been assigned, as the constructor does.
				Events.AddHandler(onGridNavigate, value);
				this.AdminGrid.CurrentCellChanged += value;
			}
			remove
			{
				Events.RemoveHandler(onGridNavigate, value);
				this.AdminGrid.CurrentCellChanged -= value;
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		protected override void SetData(Caldalix.IExtBindingList dataList)
		{
			if (dataList == null)//ie unable to fetch Schedules from SmartSchedulerLogic currently
				return;

			// Only a one-item list is examined; lists of any other size, including empty ones, are
			// left as they are.
			if (dataList.Count == 1)
			{
				System.Collections.IEnumerator enu = dataList.GetEnumerator();
				enu.MoveNext();
				if (enu.Current != null)
				{
					TaskSchedule s = (TaskSchedule)enu.Current;
					if (s.Task == null)//clear out the row created by AddExisting function so it will create new outer objects
						dataList.Clear();
				}
			}
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.refreshZenvitiaButton = new Caldalix.UI.ZenvitiaButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.runZenvitiaButton = new Caldalix.UI.ZenvitiaButton();
			this.pauseZenvitiaButton = new Caldalix.UI.ZenvitiaButton();
			this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
			this.TaskNameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.ScheduleNameColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.LastRunColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.LastSuccess = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NextRunColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.StatusColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.GridClientPanel.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
			this.SuspendLayout();
			// 
			// GridClientPanel
			// 
			this.GridClientPanel.Controls.Add(this.ListView);
			this.GridClientPanel.Size = new System.Drawing.Size(368, 232);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.pauseZenvitiaButton);
			this.ButtonPanel.Controls.Add(this.runZenvitiaButton);
			this.ButtonPanel.Controls.Add(this.refreshZenvitiaButton);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 232);
			this.ButtonPanel.Controls.SetChildIndex(this.ConfigureButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.horizRule1, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.HorizRule, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.CopyButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.refreshZenvitiaButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.DeleteButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.runZenvitiaButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.pauseZenvitiaButton, 0);
			this.HorizRule.Size = new System.Drawing.Size(68, 2);
			this.horizRule1.Size = new System.Drawing.Size(65, 2);
			this.horizRule1.Visible = true;
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 108);
			this.ContentPanel.Size = new System.Drawing.Size(456, 236);
			this.NoDataLabel.Location = new System.Drawing.Point(0, 65);
			this.NoDataLabel.Size = new System.Drawing.Size(456, 43);
			this.TopPanel.Size = new System.Drawing.Size(456, 65);
			this.HeaderLabel.Text = "Scheduled Tasks";
			// 
			// refreshZenvitiaButton
			// 
			this.refreshZenvitiaButton.Location = new System.Drawing.Point(8, 216);
			this.refreshZenvitiaButton.Name = "refreshZenvitiaButton";
			this.refreshZenvitiaButton.Size = new System.Drawing.Size(72, 23);
			this.refreshZenvitiaButton.TabIndex = 6;
			this.refreshZenvitiaButton.Text = "Refresh";
			this.refreshZenvitiaButton.Click += new System.EventHandler(this.refreshZenvitiaButton_Click);
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// runZenvitiaButton
			// 
			this.runZenvitiaButton.Location = new System.Drawing.Point(8, 152);
			this.runZenvitiaButton.Name = "runZenvitiaButton";
			this.runZenvitiaButton.TabIndex = 3;
			this.runZenvitiaButton.Text = "Run Now";
			this.runZenvitiaButton.Size = new System.Drawing.Size(72, 23);
			this.runZenvitiaButton.Click += new System.EventHandler(this.runZenvitiaButton_Click);
			// 
			// pauseZenvitiaButton
			// 
			this.pauseZenvitiaButton.Location = new System.Drawing.Point(8, 184);
			this.pauseZenvitiaButton.Name = "pauseZenvitiaButton";
			this.pauseZenvitiaButton.TabIndex = 4;
			this.pauseZenvitiaButton.Text = "Pause";
			this.pauseZenvitiaButton.Size = new System.Drawing.Size(72, 23);
			this.pauseZenvitiaButton.Click += new System.EventHandler(this.pauseZenvitiaButton_Click);
			// 
			// ListView
			//
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(236, 241, 250);
			this.ListView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.ListView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
			this.ListView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TaskNameColumn,
            this.ScheduleNameColumn,
            this.LastRunColumn,
            this.LastSuccess,
            this.NextRunColumn,
            this.StatusColumn});
			this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListView.ItemNamePlural = null;
			this.ListView.Location = new System.Drawing.Point(0, 0);
			this.ListView.Name = "ListView";
			this.ListView.RowTemplate.Height = 18;
			this.ListView.Size = new System.Drawing.Size(368, 232);
			this.ListView.TabIndex = 0;
			this.ListView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.handleListView_RowAdded);
			// 
			// TaskNameColumn
			// 
			this.TaskNameColumn.DataPropertyName = "TaskName";
			this.TaskNameColumn.HeaderText = "Task Name";
			this.TaskNameColumn.Name = "TaskNameColumn";
			this.TaskNameColumn.ReadOnly = true;
			this.TaskNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.TaskNameColumn.Width = 88;
			// 
			// ScheduleNameColumn
			// 
			this.ScheduleNameColumn.DataPropertyName = "Description";
			this.ScheduleNameColumn.HeaderText = "Schedule Name";
			this.ScheduleNameColumn.Name = "ScheduleNameColumn";
			this.ScheduleNameColumn.ReadOnly = true;
			this.ScheduleNameColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.ScheduleNameColumn.Width = 109;
			// 
			// LastRunColumn
			// 
			this.LastRunColumn.DataPropertyName = "LastRun";
			this.LastRunColumn.HeaderText = "Last Run";
			this.LastRunColumn.Name = "LastRunColumn";
			this.LastRunColumn.ReadOnly = true;
			this.LastRunColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.LastRunColumn.Width = 76;
			// 
			// LastSuccess
			// 
			this.LastSuccess.DataPropertyName = "LastSuccess";
			this.LastSuccess.HeaderText = "Last Success";
			this.LastSuccess.Name = "LastSuccess";
			this.LastSuccess.ReadOnly = true;
			this.LastSuccess.Width = 97;
			// 
			// NextRunColumn
			// 
			this.NextRunColumn.DataPropertyName = "NextExecutionDate";
			this.NextRunColumn.HeaderText = "Next Run";
			this.NextRunColumn.Name = "NextRunColumn";
			this.NextRunColumn.ReadOnly = true;
			this.NextRunColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.NextRunColumn.Width = 78;
			// 
			// StatusColumn
			// 
			this.StatusColumn.DataPropertyName = "Status";
			this.StatusColumn.HeaderText = "Status";
			this.StatusColumn.Name = "StatusColumn";
			this.StatusColumn.ReadOnly = true;
			this.StatusColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.StatusColumn.Width = 63;
			// 
			// ScheduleListDocklet
			// 
			this.Name = "ScheduleListDocklet";
			this.GridClientPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
			this.ResumeLayout(false);

		}

		#region Event Handlers
		private void refreshZenvitiaButton_Click(object sender, System.EventArgs e)
		{
			// The delegate is fetched from Events and called only when someone has subscribed, so
			// with no subscribers a click does nothing; subscribers receive this control as sender
			// and null event args.
			if (this.Events[onRefresh] != null)
			{
				EventHandler TempFunc = (EventHandler)this.Events[onRefresh];
				TempFunc(this, null);
			}
		}

		private void pauseZenvitiaButton_Click(object sender, System.EventArgs e)
		{
			if( this.Events[onPause] != null )
			{
				EventHandler TempFunc = (EventHandler)this.Events[onPause];
				TempFunc(this, null);
			}
		}

		private void runZenvitiaButton_Click(object sender, System.EventArgs e)
		{
			if (this.Events[onRunNow] != null)
			{
				EventHandler TempFunc = (EventHandler)this.Events[onRunNow];
				TempFunc(this, null);
			}
		}

		private void handleListView_RowAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
		{
			// One RowsAdded event can cover a block of rows, so the loop visits RowIndex through
			// RowIndex + RowCount - 1; for example, RowIndex 3 and RowCount 2 visit rows 3 and 4.
			for (int i = e.RowIndex; i < e.RowIndex + e.RowCount; i++)
			{
				DataGridViewRow row = ListView.Rows[i];
				TaskSchedule sched = null;
				if (row != null)
					sched = (TaskSchedule)row.DataBoundItem;

				if (sched != null)
				{
					if(sched.Status == "Running") //can't really test Status != "Running", as nulls are returned when no status exists yet
						continue;

					NullableDateTime lastExec = sched.LastExecutionDate;
					NullableDateTime lastSuccess = sched.LastSuccessDate;
					// A schedule missing either date keeps the grid's default row style.
					if (lastExec.IsNull || lastSuccess.IsNull)
						continue;

					// A last run later than the last success means the latest run failed. For
					// example, a run at 10:00 with a success at 09:00 turns red, while equal times
					// count as success.
					if (lastExec.CompareTo(lastSuccess) > 0)
					{
						//failed
						row.DefaultCellStyle.ForeColor = Color.Red;
						row.DefaultCellStyle.SelectionForeColor = Color.White;
						row.DefaultCellStyle.SelectionBackColor = Color.Red;
					}
					else
					{
						//success
						row.DefaultCellStyle.ForeColor = Color.Black;
						row.DefaultCellStyle.SelectionForeColor = Color.Black;
						row.DefaultCellStyle.SelectionBackColor = Color.DarkGray;
					}
				}
			}
		}

		#endregion
	}
}
