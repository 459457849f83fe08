/*
 * Lists the tabs (or sub tabs) that a rule profile can configure and lets the user edit each one's
 * caption, position, read-only and hidden flags in the grid. Whenever the selected row changes,
 * including on load and through InitTab, the browser clears ColumnViewDockSite and raises
 * OnRefreshColumnRuleList with the row's rule profile and tab, so a subscriber can put that tab's
 * column rules into the site.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.RuleProfile
{	
	public partial class MultiTabRuleConfigBrowser : AdminGridBrowser
	{
		private Module currentModule;
		private Tab parentTab;
		private Control columnViewDockSite;

		/// <summary>
		/// Key for this event's handlers in the Events list.
		/// </summary>
		private object onRefreshColumnRuleList = new object();

		#region Constructor

		public MultiTabRuleConfigBrowser()
		{
			InitializeComponent();

			mainCaption = "Tab Type";
			hideEmptyGrid = true;
			noDataText = "There are no tabs available for the selected module.";
			AdminGrid = ListView;			
		}

		#endregion

		#region Properties

		public Module CurrentModule
		{
			get { return currentModule; }
			set { currentModule = value; }
		}

		public Tab ParentTab
		{
			get { return parentTab; }
			set 
			{ 
				parentTab = value; 
				// Setting null keeps the sub tab texts; it does not restore "Tab Type".
				if(parentTab != null)
				{
					mainCaption = "Sub tabs";
					noDataText = "There are no sub tabs available.";
				}
			}
		}

		public Control ColumnViewDockSite
		{
			get { return columnViewDockSite; }
			set { columnViewDockSite = value; }
		}

		#endregion

		#region Events

		public event EventHandler<RefreshColumnRuleListEventArgs> OnRefreshColumnRuleList
		{
			add{Events.AddHandler(onRefreshColumnRuleList, value);}
			remove{Events.RemoveHandler(onRefreshColumnRuleList, value);}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Runs the same steps as Load, then turns on editing.
		/// </summary>
		public void InitTab()
		{
			HeaderLabel.Font = new Font(HeaderLabel.Font, FontStyle.Regular);			         
			OnSelectionChanged(EventArgs.Empty);
			isEditable = true;
		}
		#endregion

		#region Protected methods

		protected override void OnSelectionChanged(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			base.OnSelectionChanged(e);

			// Nothing is raised when no row is selected.
			var selectedTab = (RuleProfile_Tabs) this.SelectedItem;
			
			if(selectedTab == null) return;

			var eventHandler = (EventHandler<RefreshColumnRuleListEventArgs>)Events[onRefreshColumnRuleList];

			if(eventHandler != null)
			{
				var args = new RefreshColumnRuleListEventArgs();
				args.RuleProfile = selectedTab.RuleProfile;
				args.CurrentTab = selectedTab.Tab;
				// ColumnViewDockSite must be set before a handler subscribes, because it is
				// cleared here with no null check.
				columnViewDockSite.Controls.Clear();
				args.DockSite = columnViewDockSite;

				eventHandler(this, args);
			}
		}

		#endregion

		#region Event handlers

		private void TabRuleBrowser_Load(object sender, EventArgs e)
		{
			HeaderLabel.Font = new Font(HeaderLabel.Font, FontStyle.Regular);			
		
			OnSelectionChanged(EventArgs.Empty);
		}

		#endregion

		
		private void carryButton_Click(object sender, EventArgs e)
		{
			AdminGrid.Carry();
		}
			
	}
}
