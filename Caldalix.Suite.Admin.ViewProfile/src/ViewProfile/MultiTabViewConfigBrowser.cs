/*
 * Shows and edits the per-tab view settings of one module in a grid: original caption,
 * description, new caption, position, read-only and hidden flags. The ViewProfile and ModuleConfig
 * setters decide whether editing is allowed, and EnableDisable switches the grid, Edit, Save and
 * the column view dock site together. Each selection change, including the ones forced by Load and
 * InitTab, raises the sub tab and column view refresh events with the selected row's profile and
 * tab. Callers must assign CurrentModule before ModuleConfig, and must set ColumnViewDockSite
 * before a column view handler can fire.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NullableTypes;

using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.ViewProfile
{
	using Tab = Caldalix.Suite.Data.Tab;

	/// <summary>
	/// Summary description for TabViewBrowser.
	/// </summary>
	public class MultiTabViewConfigBrowser : AdminGridBrowser
	{
		/// <summary>
		/// These are keys into the Events list. Each instance gets its own keys, so handlers never
		/// cross between browsers.
		/// </summary>
		private object onRefreshSubTabViewList = new object();
		private object onRefreshColumnViewList = new object();
		private object onEditModuleConfig = new object();
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Read only by the ModuleConfig setter, as the caption fallback when the config has no
		/// caption of its own.
		/// </summary>
		private Module currentModule;
		private ViewProfile_Modules moduleConfig;
		private Tab parentTab;
		/// <summary>
		/// Host for the column view: it is emptied before every column refresh and enabled or
		/// disabled along with editing.
		/// </summary>
		private System.Windows.Forms.Control columnViewDockSite;
		private Caldalix.UI.ZenvitiaDataGridView ListView;
		private Caldalix.UI.ZenvitiaPanel AccessCheckPanel;
		private Caldalix.UI.ZenvitiaLinkLabel moduleVisibilityLabel;
		private Caldalix.UI.ZenvitiaLabel ModuleConfigHeaderLabel;
        private ZenvitiaButton carryButton;
        private ZenvitiaDataGridViewTextBoxColumn DefaultCaptionColumn;
        private DataGridViewTextBoxColumn TabDescription;
        private ZenvitiaDataGridViewTextBoxColumn CaptionColumn;
        private ZenvitiaDataGridViewTextBoxColumn PositionColumn;
        private ZenvitiaDataGridViewCheckBoxColumn ReadOnlyColumn;
        private ZenvitiaDataGridViewCheckBoxColumn HiddenColumn;
        private Caldalix.Suite.Data.ViewProfile viewProfile;
	
		/// <summary>
		/// The default captions describe top-level tabs; setting a non-null ParentTab replaces them
		/// with sub tab wording.
		/// </summary>
		public MultiTabViewConfigBrowser()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			mainCaption = "Tab View";
			hideEmptyGrid = true;
			noDataText	= "There are no tabs available for the selected module.";

			// The base class, the ViewProfile setter and EnableDisable all work through AdminGrid,
			// so this must run before any of them.
			this.AdminGrid = this.ListView;
		}

		/// <summary>
		/// A disabled link label raises no LinkClicked, so turning this off also stops
		/// OnEditModuleConfig from being raised.
		/// </summary>
		public bool ModuleVisibilityLabelEnabled 
		{
			get
			{
				return moduleVisibilityLabel.Enabled;
			}
			set
			{
				moduleVisibilityLabel.Enabled = value;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
            this.DefaultCaptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.TabDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CaptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.PositionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ReadOnlyColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.HiddenColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.AccessCheckPanel = new Caldalix.UI.ZenvitiaPanel();
            this.moduleVisibilityLabel = new Caldalix.UI.ZenvitiaLinkLabel();
            this.ModuleConfigHeaderLabel = new Caldalix.UI.ZenvitiaLabel();
            this.carryButton = new Caldalix.UI.ZenvitiaButton();
            this.GridClientPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.HeaderPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
            this.AccessCheckPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Controls.Add(this.ListView);
            this.GridClientPanel.Size = new System.Drawing.Size(440, 268);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.carryButton);
            this.ButtonPanel.Location = new System.Drawing.Point(440, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 268);
            this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.ConfigureButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.horizRule1, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.HorizRule, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.DeleteButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.CopyButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.carryButton, 0);
            // 
            // EditButton
            // 
            this.EditButton.Visible = false;
            // 
            // DeleteButton
            // 
            this.DeleteButton.Visible = false;
            // 
            // NewButton
            // 
            this.NewButton.Visible = false;
            // 
            // HorizRule
            // 
            this.HorizRule.Size = new System.Drawing.Size(68, 2);
            this.HorizRule.Visible = false;
            // 
            // horizRule1
            // 
            this.horizRule1.Size = new System.Drawing.Size(65, 2);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Location = new System.Drawing.Point(0, 64);
            this.ContentPanel.Size = new System.Drawing.Size(528, 272);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Location = new System.Drawing.Point(0, 24);
            this.NoDataLabel.Size = new System.Drawing.Size(528, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Controls.Add(this.AccessCheckPanel);
            this.HeaderPanel.Size = new System.Drawing.Size(528, 24);
            this.HeaderPanel.Visible = true;
            // 
            // MainPanel
            // 
            this.MainPanel.Location = new System.Drawing.Point(0, 24);
            this.MainPanel.Size = new System.Drawing.Size(528, 336);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(528, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(520, 16);
            // 
            // ListView
            // 
            this.ListView.AddNewItemVisible = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(222)))), ((int)(((byte)(217)))));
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
            this.DefaultCaptionColumn,
            this.TabDescription,
            this.CaptionColumn,
            this.PositionColumn,
            this.ReadOnlyColumn,
            this.HiddenColumn});
            this.ListView.DeleteItemVisible = false;
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.EditItemVisible = false;
            this.ListView.Location = new System.Drawing.Point(0, 0);
            this.ListView.Name = "ListView";
            this.ListView.ReadOnly = false;
            this.ListView.RefreshListVisible = false;
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new System.Drawing.Size(440, 268);
            this.ListView.TabIndex = 23;
            // 
            // DefaultCaptionColumn
            // 
            this.DefaultCaptionColumn.DataPropertyName = "DefaultTabCaption";
            this.DefaultCaptionColumn.HeaderText = "Original Caption";
            this.DefaultCaptionColumn.Name = "DefaultCaptionColumn";
            this.DefaultCaptionColumn.ReadOnly = true;
            this.DefaultCaptionColumn.Width = 107;
            // 
            // TabDescription
            // 
            this.TabDescription.DataPropertyName = "TabDescription";
            this.TabDescription.HeaderText = "Description";
            this.TabDescription.Name = "TabDescription";
            this.TabDescription.Width = 86;
            // 
            // CaptionColumn
            // 
            this.CaptionColumn.DataPropertyName = "Caption";
            this.CaptionColumn.HeaderText = "New Caption";
            this.CaptionColumn.Name = "CaptionColumn";
            this.CaptionColumn.Width = 94;
            // 
            // PositionColumn
            // 
            this.PositionColumn.DataPropertyName = "Position";
            this.PositionColumn.HeaderText = "Position";
            this.PositionColumn.Name = "PositionColumn";
            this.PositionColumn.Width = 70;
            // 
            // ReadOnlyColumn
            // 
            this.ReadOnlyColumn.DataPropertyName = "ReadOnly";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = "F";
            this.ReadOnlyColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.ReadOnlyColumn.HeaderText = "Read Only";
            this.ReadOnlyColumn.Name = "ReadOnlyColumn";
            this.ReadOnlyColumn.Width = 83;
            // 
            // HiddenColumn
            // 
            this.HiddenColumn.DataPropertyName = "Hidden";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = "F";
            this.HiddenColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.HiddenColumn.HeaderText = "Hidden";
            this.HiddenColumn.Name = "HiddenColumn";
            this.HiddenColumn.Width = 67;
            // 
            // AccessCheckPanel
            // 
            this.AccessCheckPanel.Controls.Add(this.moduleVisibilityLabel);
            this.AccessCheckPanel.Controls.Add(this.ModuleConfigHeaderLabel);
            this.AccessCheckPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AccessCheckPanel.Location = new System.Drawing.Point(0, 0);
            this.AccessCheckPanel.Name = "AccessCheckPanel";
            this.AccessCheckPanel.Size = new System.Drawing.Size(528, 24);
            this.AccessCheckPanel.TabIndex = 5;
            // 
            // moduleVisibilityLabel
            // 
            this.moduleVisibilityLabel.AutoSize = true;
            this.moduleVisibilityLabel.LinkColor = System.Drawing.SystemColors.ControlText;
            this.moduleVisibilityLabel.Location = new System.Drawing.Point(151, 5);
            this.moduleVisibilityLabel.Name = "moduleVisibilityLabel";
            this.moduleVisibilityLabel.Size = new System.Drawing.Size(28, 13);
            this.moduleVisibilityLabel.TabIndex = 1;
            this.moduleVisibilityLabel.TabStop = true;
            this.moduleVisibilityLabel.Text = "Text";
            this.moduleVisibilityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.moduleVisibilityLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ModuleVisibilityLabel_LinkClicked);
            // 
            // ModuleConfigHeaderLabel
            // 
            this.ModuleConfigHeaderLabel.AutoSize = true;
            this.ModuleConfigHeaderLabel.Location = new System.Drawing.Point(8, 5);
            this.ModuleConfigHeaderLabel.Name = "ModuleConfigHeaderLabel";
            this.ModuleConfigHeaderLabel.Size = new System.Drawing.Size(81, 13);
            this.ModuleConfigHeaderLabel.TabIndex = 0;
            this.ModuleConfigHeaderLabel.Text = "Module Caption";
            this.ModuleConfigHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // carryButton
            // 
            this.carryButton.Location = new System.Drawing.Point(8, 8);
            this.carryButton.Name = "carryButton";
            this.carryButton.Size = new System.Drawing.Size(72, 23);
            this.carryButton.TabIndex = 2;
            this.carryButton.Text = "Carry";
            this.carryButton.UseVisualStyleBackColor = true;
            this.carryButton.Click += new System.EventHandler(this.carryButton_Click);
            // 
            // MultiTabViewConfigBrowser
            // 
            this.Name = "MultiTabViewConfigBrowser";
            this.Size = new System.Drawing.Size(528, 360);
            this.Load += new System.EventHandler(this.TabViewBrowser_Load);
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.HeaderPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.AccessCheckPanel.ResumeLayout(false);
            this.AccessCheckPanel.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		public Module CurrentModule 
		{
			get
			{
				return currentModule;
			}
			set
			{
				currentModule	= value;
			}
		}

		/// <summary>
		/// Write-only. Because of ToUpper, both "T" and "t" make the grid read-only, while a null
		/// SystemRequired or any other value makes it editable; a null profile leaves ReadOnly as
		/// it was.
		/// </summary>
		public Caldalix.Suite.Data.ViewProfile ViewProfile 
		{
			set
			{
				viewProfile	= value;

				if (viewProfile != null)
				{
					// System required profile is translated to ReadOnly AdminGridBrowser
					AdminGrid.ReadOnly	= viewProfile.SystemRequired.IsNull == false && viewProfile.SystemRequired.Value.ToUpper() == "T";
				}
			}
		}

		/// <summary>
		/// Assigning null throws at the first Hidden check, before any label changes.
		/// </summary>
		public ViewProfile_Modules ModuleConfig
		{
			get
			{
				return moduleConfig;
			}
			set
			{
				moduleConfig = value;

				// Only an exact "T" hides the module. Null or any other value shows it as
				// available and re-enables editing.
				if (moduleConfig.Hidden.IsNull == false)
				{
					if (moduleConfig.Hidden.Value == "T")
					{
						moduleVisibilityLabel.Text = "Hidden";
						
						// This disables the grid, Edit, Save and the column view dock site
						// together, so a hidden module cannot be edited from this panel.
						EnableDisable(false);
					}
					else
					{
						moduleVisibilityLabel.Text = "Available";
						
						EnableDisable(true);
					}
				}
				else
				{
					moduleVisibilityLabel.Text = "Available";
					
					EnableDisable(true);
				}

				// A null or empty module caption falls back to the module's own caption, so
				// CurrentModule must be assigned before ModuleConfig. The config itself must not
				// be null.
				this.ModuleConfigHeaderLabel.Text =  moduleConfig.Caption.IsNull == false && moduleConfig.Caption.IsEmpty == false ? moduleConfig.Caption.Value : currentModule.Caption.Value;
			}
		}

		public Tab ParentTab 
		{
			get
			{
				return parentTab;
			}
			set
			{
				parentTab	= value;

				// Assigning null does not restore the top-level captions.
				if (parentTab != null)
				{
					mainCaption = "Sub tabs";
					noDataText	= "There are no sub tabs available.";
				}
			}
		}

		public System.Windows.Forms.Control ColumnViewDockSite 
		{
			get
			{
				return columnViewDockSite;
			}
			set
			{
				columnViewDockSite	= value;
			}
		}

		/// <summary>
		/// Each of the three events stores its handlers in the inherited Events list under this
		/// instance's key, and an event is raised only when a handler is present.
		/// </summary>
		public event EventHandler<RefreshSubTabViewListEventArgs> OnRefreshSubTabViewList 
		{
			add
			{
				this.Events.AddHandler(onRefreshSubTabViewList, value);
			}

			remove
			{
				this.Events.RemoveHandler(onRefreshSubTabViewList, value);
			}
		}

		public event EventHandler<RefreshColumnViewListEventArgs> OnRefreshColumnViewList 
		{
			add
			{
				this.Events.AddHandler(onRefreshColumnViewList, value);
			}

			remove
			{
				this.Events.RemoveHandler(onRefreshColumnViewList, value);
			}
		}

		/// <summary>
		/// Raised when the visibility link next to the module caption is clicked.
		/// </summary>
		public event System.EventHandler OnEditModuleConfig 
		{
			add
			{
				this.Events.AddHandler(onEditModuleConfig, value);
			}

			remove
			{
				this.Events.RemoveHandler(onEditModuleConfig, value);
			}
		}

		/// <summary>
		/// Does the same work as the Load handler, so a caller can refresh the dependent panels
		/// without reloading the control.
		/// </summary>
		public void InitTab()
		{
			HeaderLabel.Font				= new Font(HeaderLabel.Font, FontStyle.Regular);

			// This re-raises the selection change so the sub tab and column panels follow the
			// current row.
			OnSelectionChanged(System.EventArgs.Empty);
		}

		protected override void OnSelectionChanged(EventArgs e)
		{
			Caldalix.Exceptions.ThrowIfNull(e, "e");

			base.OnSelectionChanged (e);

			// The explicit cast accepts null but throws InvalidCastException if the grid ever
			// yields an item of another type.
			ViewProfile_Tabs tabConfig = (ViewProfile_Tabs)this.SelectedItem;

			// With no selected row, neither refresh event fires, and the other panels keep
			// whatever they last showed.
			if (tabConfig == null)
			{
				return;
			}

			Tab currentTab = tabConfig.Tab;

			// Fire sub tab view refresh event.
			EventHandler<RefreshSubTabViewListEventArgs> eventHandlerSub = (EventHandler<RefreshSubTabViewListEventArgs>)this.Events[this.onRefreshSubTabViewList];

			if (eventHandlerSub != null)
			{
				RefreshSubTabViewListEventArgs args = new RefreshSubTabViewListEventArgs();

				args.ViewProfile		  = tabConfig.ViewProfile;
				args.CurrentTab			  = currentTab;
				// The sub tab handler gets the dock site before it is cleared for the column view
				// below.
				args.ColumnViewDockSite   = columnViewDockSite;

				eventHandlerSub(this, args);
			}
						
			// Fire column view refresh event.
			EventHandler<RefreshColumnViewListEventArgs> eventHandlerColumn = (EventHandler<RefreshColumnViewListEventArgs>)this.Events[this.onRefreshColumnViewList];

			// For example, with only a sub tab handler attached, the dock site keeps its old
			// contents, because the clear happens only inside this branch.
			if (eventHandlerColumn != null)
			{
				RefreshColumnViewListEventArgs columnViewListEventArgs = new RefreshColumnViewListEventArgs();

				columnViewListEventArgs.ViewProfile		= tabConfig.ViewProfile;
				columnViewListEventArgs.CurrentTab		= currentTab;

				// Clear the previous control.
				this.columnViewDockSite.Controls.Clear();
				columnViewListEventArgs.DockSite				= this.columnViewDockSite;
				
				eventHandlerColumn(this, columnViewListEventArgs);
			}
		}

		private void TabViewBrowser_Load(object sender, System.EventArgs e)
		{
			HeaderLabel.Font				= new Font(HeaderLabel.Font, FontStyle.Regular);

			// Raising the selection change here fills the dependent panels when the control is
			// first shown, without waiting for the user to pick a row.
			OnSelectionChanged(System.EventArgs.Empty);
		}
		private void ModuleVisibilityLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Show the module properties
			if (this.Events[onEditModuleConfig] != null) 
			{
				EventHandler eventModuleLink = (EventHandler) this.Events[this.onEditModuleConfig];
				eventModuleLink(this, EventArgs.Empty);
			}
		}
		/// <summary>
		/// The dock site is affected only if it was assigned before this runs, so a site set after
		/// ModuleConfig keeps its own Enabled state.
		/// </summary>
		private void EnableDisable(bool value)
		{
			EditButton.Enabled							= value;
			SaveButton.Enabled							= value;

			if (this.AdminGrid != null)
			{
				this.AdminGrid.Enabled					= value;
			}

			if (columnViewDockSite != null)
			{
				columnViewDockSite.Enabled				= value;
			}
		}

		/// <summary>
		/// Carry is the only button this browser adds, since Edit, Delete and New are hidden in the
		/// designer code.
		/// </summary>
		private void carryButton_Click(object sender, EventArgs e)
		{
            ListView.Carry();
        }
	}

}
