/*
 * Two WinForms controls for editing a view profile record. ViewProfileEditor stores the profile
 * passed to SetData and binds its description to a text box. When a module is picked in the
 * programs/modules tree, it empties both halves of an inner split and raises OnRefreshTabViewList
 * so subscribers can fill those halves. Its second Save button saves, rebuilds those halves for
 * the same module and puts the grids back on the rows they showed before. ViewProfileGroupDocklet
 * lists profile-group links as checkboxes, and checking or unchecking an item sets or clears that
 * link's ViewProfile_id.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Caldalix.Suite.Data;
using Caldalix.UI;
using Caldalix.Suite.Net;


namespace Caldalix.Suite.Admin.ViewProfile
{
	/// <summary>
	/// Editor whose right-hand area is filled by handlers of OnRefreshTabViewList, not by this
	/// class.
	/// </summary>
	public class ViewProfileEditor : AdminEditor
	{
		#region controls
		private ZenvitiaTableLayoutPanel table;
		private ZenvitiaButton SummaryButton2;
		private ZenvitiaButton SaveButton2;
		private ZenvitiaTextBox descriptionText;
		private ProgramsModulesDocklet programsModulesDocklet;
		private System.ComponentModel.IContainer components;

		private ZenvitiaButton refreshServerButton;
		private ZenvitiaSplitContainer innerSplit;
		#endregion

		/// <summary>
		/// Shared by SetData, Bind, validation and the event arguments sent to subscribers.
		/// </summary>
		private Caldalix.Suite.Data.ViewProfile currentProfile;
		/// <summary>
		/// Set only by SaveButton2_Click; the selection handler reads it to restore grid rows and
		/// then clears it.
		/// </summary>
		private bool SaveButtonPressed;
		/// <summary>
		/// Key for this control's Events list under which OnRefreshTabViewList handlers are stored.
		/// </summary>
		private object onRefreshTabViewList = new object();

		#region constructor
		public ViewProfileEditor()
		{
			InitializeComponent();

			// Created after InitializeComponent because it is added to the docklet's
			// RightDockSite. Horizontal orientation puts Panel1 above Panel2.
			innerSplit = new ZenvitiaSplitContainer();
			innerSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			innerSplit.Name = "innerSplit";
			innerSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			programsModulesDocklet.RightDockSite.Controls.Add(innerSplit);

			this.mainCaption = "View Profile";

			programsModulesDocklet.ProgramsModules = ProgramsModulesManager.GetAllProgramsModules();

		}
		#endregion

		#region destructor 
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
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.descriptionText = new ZenvitiaTextBox();
			this.table = new ZenvitiaTableLayoutPanel();
			this.SummaryButton2 = new ZenvitiaButton();
			this.SaveButton2 = new ZenvitiaButton();
			this.programsModulesDocklet = new ProgramsModulesDocklet();
			this.refreshServerButton = new ZenvitiaButton();
			ZenvitiaFieldLabel descriptionLabel = new ZenvitiaFieldLabel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.table.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(650, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(8, 405);
			this.ButtonPanel.Visible = false;
			// 
			// SaveButton
			// 
			this.SaveButton.Visible = false;
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.table);
			this.ClientPanel.Size = new System.Drawing.Size(650, 373);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(650, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(650, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 64);
			this.ContentPanel.Size = new System.Drawing.Size(658, 409);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Location = new System.Drawing.Point(0, 24);
			this.NoDataLabel.Size = new System.Drawing.Size(658, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(658, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(658, 473);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(658, 24);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(650, 16);
			// 
			// descriptionLabel
			// 
			descriptionLabel.AssociatedControl = this.descriptionText;
			descriptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
			descriptionLabel.Location = new System.Drawing.Point(0, 0);
			descriptionLabel.Margin = new System.Windows.Forms.Padding(0, 0, 4, 4);
			descriptionLabel.Name = "descriptionLabel";
			descriptionLabel.Size = new System.Drawing.Size(64, 32);
			descriptionLabel.TabIndex = 0;
			descriptionLabel.Text = "Description:";
			// 
			// descriptionText
			// 
			this.descriptionText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.descriptionText.Location = new System.Drawing.Point(72, 6);
			this.descriptionText.Margin = new System.Windows.Forms.Padding(4, 6, 4, 4);
			this.descriptionText.Name = "descriptionText";
			this.descriptionText.Size = new System.Drawing.Size(412, 20);
			this.descriptionText.TabIndex = 1;
			// 
			// table
			// 
			this.table.ColumnCount = 4;
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.table.Controls.Add(this.SummaryButton2, 3, 0);
			this.table.Controls.Add(this.SaveButton2, 2, 0);
			this.table.Controls.Add(descriptionLabel, 0, 0);
			this.table.Controls.Add(this.descriptionText, 1, 0);
			this.table.Controls.Add(this.programsModulesDocklet, 0, 1);
			this.table.Controls.Add(this.refreshServerButton, 0, 2);
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.Location = new System.Drawing.Point(0, 0);
			this.table.Name = "table";
			this.table.RowCount = 3;
			this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
			this.table.Size = new System.Drawing.Size(650, 373);
			this.table.TabIndex = 0;
			// 
			// SummaryButton2
			// 
			this.SummaryButton2.Dock = System.Windows.Forms.DockStyle.Top;
			this.SummaryButton2.Location = new System.Drawing.Point(575, 4);
			this.SummaryButton2.Margin = new System.Windows.Forms.Padding(4, 4, 0, 4);
			this.SummaryButton2.Name = "SummaryButton2";
			this.SummaryButton2.Size = new System.Drawing.Size(75, 23);
			this.SummaryButton2.TabIndex = 6;
			this.SummaryButton2.Text = "Summary";
			this.SummaryButton2.Click += new System.EventHandler(this.SummaryButton2_Click);
			// 
			// SaveButton2
			// 
			this.SaveButton2.Dock = System.Windows.Forms.DockStyle.Top;
			this.SaveButton2.Location = new System.Drawing.Point(492, 4);
			this.SaveButton2.Margin = new System.Windows.Forms.Padding(4);
			this.SaveButton2.Name = "SaveButton2";
			this.SaveButton2.Size = new System.Drawing.Size(75, 23);
			this.SaveButton2.TabIndex = 5;
			this.SaveButton2.Text = "Save";
			this.SaveButton2.Click += new System.EventHandler(this.SaveButton2_Click);
			// 
			// programsModulesDocklet
			// 
			this.programsModulesDocklet.AllowProgramNodeSelection = false;
			this.table.SetColumnSpan(this.programsModulesDocklet, 4);
			this.programsModulesDocklet.Dock = System.Windows.Forms.DockStyle.Fill;
			this.programsModulesDocklet.Location = new System.Drawing.Point(0, 36);
			this.programsModulesDocklet.Name = "programsModulesDocklet";
			this.programsModulesDocklet.Size = new System.Drawing.Size(650, 313);
			this.programsModulesDocklet.TabIndex = 7;
			this.programsModulesDocklet.SelectedNodeObjectChanged += new System.EventHandler<Caldalix.Suite.Admin.DataItemEventArgs>(this.programsModulesDocklet_SelectedNodeObjectChanged);
			// 
			// refreshServerButton
			// 
			this.table.SetColumnSpan(this.refreshServerButton, 2);
			this.refreshServerButton.Location = new System.Drawing.Point(0, 349);
			this.refreshServerButton.Name = "refreshServerButton";
			this.refreshServerButton.Size = new System.Drawing.Size(198, 23);
			this.refreshServerButton.TabIndex = 8;
			this.refreshServerButton.Text = "Refresh Server";
			this.refreshServerButton.UseVisualStyleBackColor = true;
			this.refreshServerButton.Click += new System.EventHandler(this.refreshServerButton_Click);
			// 
			// ViewProfileEditor
			// 
			this.Name = "ViewProfileEditor";
			this.Size = new System.Drawing.Size(658, 481);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region public properties
		/// <summary>
		/// The accessors store handlers in the inherited Events list rather than in a delegate
		/// field.
		/// </summary>
		public event EventHandler<RefreshTabViewListEventArgs> OnRefreshTabViewList
		{
			add {this.Events.AddHandler(onRefreshTabViewList, value);}
			remove {this.Events.RemoveHandler(onRefreshTabViewList, value);}
		}

		public Caldalix.Suite.Data.ViewProfile ViewProfile
		{
			set 
			{
				currentProfile = value;
			}

			get { return currentProfile; }
		}

		public System.Collections.IList ProgramsModules
		{
			set{ programsModulesDocklet.ProgramsModules = value; }
			get { return programsModulesDocklet.ProgramsModules; }
		}
		#endregion

		#region protected methods
		/// <summary>
		/// Throws InvalidCastException if data is not a ViewProfile.
		/// </summary>
		protected override void SetData(object data)
		{
			base.SetData(data);
			currentProfile = (Caldalix.Suite.Data.ViewProfile) data;

			if (!currentProfile.SystemRequired.IsNull)
			{
				// ToUpper means both "t" and "T" disable saving through either Save button.
				if (currentProfile.SystemRequired.Value.ToUpper() == "T")
				{
					// disable the save buttons.
					this.SaveButton.Enabled = false;
					this.SaveButton2.Enabled = false;
				}
			}
		}


		protected override void Bind()
		{
			base.Bind ();
			// Binds the text box's SafeStringBind property to the profile's Description.
			this.descriptionText.DataBindings.Add("SafeStringBind", currentProfile, "Description");

		}
		// the derived class implements to do the derived class specific duties of Validate Data
		protected override bool InternalValidateData()
		{
			// Only an empty string fails here; text made only of spaces passes on to the base
			// check.
			if (this.descriptionText.Text == "")
			{
				System.Windows.Forms.MessageBox.Show("Please enter a description for the View Profile record.");
				return false;
			}

			return base.InternalValidateData();
		}
		#endregion

		#region private methods
		private void programsModulesDocklet_SelectedNodeObjectChanged(object sender, DataItemEventArgs e)
		{
			// -1 means no grid was showing, so there is no row to restore.
			int columnViewPosition = -1;
			int tabViewPosition = -1;
			//Save current position of the current data row in the MultiTabViewConfigBrowser and MultiColumnViewConfigBrowser grids.
			if (innerSplit.Panel1.Controls.Count > 0 && innerSplit.Panel1.Controls[0] is MultiTabViewConfigBrowser)
			{
				MultiTabViewConfigBrowser tabViewConfigBrowser = (MultiTabViewConfigBrowser)innerSplit.Panel1.Controls[0];
				// An empty data member gets the CurrencyManager of the grid's list itself, whose
				// Position is the current row.
				CurrencyManager tabRowCurrency = (CurrencyManager)tabViewConfigBrowser.BindingContext[tabViewConfigBrowser.Data, ""];
				tabViewPosition = tabRowCurrency.Position;
			}

			if (innerSplit.Panel2.Controls.Count > 0 && innerSplit.Panel2.Controls[0] is MultiColumnViewConfigBrowser)
			{
				MultiColumnViewConfigBrowser columnViewConfigBrowser = (MultiColumnViewConfigBrowser)innerSplit.Panel2.Controls[0];
				CurrencyManager columRowCurrency = (CurrencyManager)columnViewConfigBrowser.BindingContext[columnViewConfigBrowser.Data, ""];
				columnViewPosition = columRowCurrency.Position;
			}

			// Both halves are emptied before the event is raised, so subscribers dock fresh
			// browsers into empty panels.
			innerSplit.Panel1.Controls.Clear();
			innerSplit.Panel2.Controls.Clear();
		
			// A null DataItem gives a null module, which skips the event and leaves both panels
			// empty.
			Module module = (Module) e.DataItem;  

			EventHandler<RefreshTabViewListEventArgs> refreshHandler = (EventHandler<RefreshTabViewListEventArgs>)this.Events[onRefreshTabViewList];
			// With no subscriber, or no module selected, nothing is rebuilt.
			if (refreshHandler != null && module != null)
			{
				RefreshTabViewListEventArgs tvListArgs = new RefreshTabViewListEventArgs();
				tvListArgs.ViewProfile = currentProfile;
				tvListArgs.CurrentProgram = module.Program;
				tvListArgs.CurrentModule = module;
				tvListArgs.DockSite = innerSplit.Panel1;
				tvListArgs.ColumnViewDockSite = innerSplit.Panel2;

				refreshHandler(this, tvListArgs);
			}

			// Rows are restored only after a save. For example, if the tab grid was on row 3
			// before Save, its new grid is moved back to row 3. A plain selection change leaves
			// the new grids on their default rows.
			if (SaveButtonPressed)
			{
				//re-position tabViewConfigBrowser grid to the previously working row.
				if (innerSplit.Panel1.Controls.Count > 0 && innerSplit.Panel1.Controls[0] is MultiTabViewConfigBrowser && tabViewPosition > -1)
				{
					MultiTabViewConfigBrowser tabViewConfigBrowser = (MultiTabViewConfigBrowser)innerSplit.Panel1.Controls[0];
					CurrencyManager tabRowCurrency = (CurrencyManager)tabViewConfigBrowser.BindingContext[tabViewConfigBrowser.Data, ""];
					tabRowCurrency.Position = tabViewPosition;
				}
				
				//re-position columnViewConfigBrowser grid to the previously working row.
				if (innerSplit.Panel2.Controls.Count > 0 && innerSplit.Panel2.Controls[0] is MultiColumnViewConfigBrowser && columnViewPosition > -1)
				{
					MultiColumnViewConfigBrowser columnViewConfigBrowser = (MultiColumnViewConfigBrowser)innerSplit.Panel2.Controls[0];
					CurrencyManager columnRowCurrency = (CurrencyManager)columnViewConfigBrowser.BindingContext[columnViewConfigBrowser.Data, ""];
					columnRowCurrency.Position = columnViewPosition;
				}

				SaveButtonPressed = false;
			}
		}

		private void SaveButton2_Click(object sender, System.EventArgs e)
		{
			// Must be set before the selection handler is re-run below, because that handler reads
			// and clears it.
			SaveButtonPressed = true;
			base.SaveButton_Click(sender,e);
			// Re-runs the selection handler for the current node so both grids are rebuilt from
			// the saved data.
			programsModulesDocklet_SelectedNodeObjectChanged(this.programsModulesDocklet,new DataItemEventArgs(programsModulesDocklet.SelectedNodeObject));
		}
		#endregion

		#region Object Event handlers
		private void SummaryButton2_Click(object sender, System.EventArgs e)
		{
			base.SummaryButton_Click(sender,e);
		}
		private void refreshServerButton_Click(object sender, System.EventArgs e)
		{
			// The cursor is captured here and put back after the synchronous Execute call.
			Cursor cur = this.Cursor;

			this.SetStatusText("",false);
			ServerLogicExecutor exec = new ServerLogicExecutor();
			exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
			exec.ServerCommand = "refreshcachecommand";
			// Asks the server-side admin object to refresh its VIEWPROFILE cache.
			exec.AddServerParam("refresh_type","VIEWPROFILE"); 
			exec.Execute(); 
			this.SetStatusText("Server refreshed",false);
			this.Cursor = cur;
		}
		#endregion

	}

	/// <summary>
	/// Checked list of profile-group links. Each item's index matches its entry in profileGroups.
	/// </summary>
	public class ViewProfileGroupDocklet : AdminCheckedListBrowser
	{

		private System.ComponentModel.IContainer components;

		private System.Collections.ArrayList profileGroups;
		private Caldalix.Suite.Data.ViewProfile viewProfile;


		#region constructors

		public ViewProfileGroupDocklet()
		{
			InitializeComponent();

			this.mainCaption = "Group Associations";
		}

		
		#endregion		

		#region destructor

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

		#endregion


		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// CListItems
			// 
			this.CListItems.Name = "CListItems";
			this.CListItems.SelectedIndexChanged += new System.EventHandler(this.CListItems_SelectedIndexChanged);
			this.CListItems.ItemCheck += new ItemCheckEventHandler(this.CListItems_ItemCheck);

			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Name = "HeaderLabel";
			// 
			// SaveButton
			// 
			this.SaveButton.Name = "SaveButton";
			// 
			// ViewProfileGroupDocklet
			// 
			this.Name = "ViewProfileGroupDocklet";
		}
		#endregion

		#region protected methods

		/// <summary>
		/// Keeps the list itself, not a copy, so check changes edit the caller's objects.
		/// </summary>
		protected override void SetDataList(System.Collections.ArrayList dataList)
		{	
			profileGroups = dataList;
		}

		protected override void SetRootData(object rootData)
		{
			// set up root data
			this.viewProfile = (Caldalix.Suite.Data.ViewProfile)rootData;
		}

		protected override void InitListBox()
		{
			this.CListItems.Items.Clear();
			if (profileGroups != null)
			{
				foreach (Caldalix.Suite.Data.ViewProfile_Groups profileGroup in profileGroups)
				{
					// An item starts checked when its link already has a ViewProfile_id.
					this.CListItems.Items.Add(profileGroup.Group.Description.Value, !profileGroup.ViewProfile_id.IsNull);
				}
				//select the first one
				if (this.CListItems.Items.Count > 0)
				{
					this.CListItems.SelectedIndex = 0;
				}
			}
		}
		#endregion

		#region Event Handlers

		private void CListItems_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}

		private void CListItems_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// Check changes made before SetRootData provides a profile are ignored.
			if (viewProfile == null)
			{
				return;
			}
			// Relies on list items being added in the same order as profileGroups in InitListBox.
			Caldalix.Suite.Data.ViewProfile_Groups profileGroup = 
				(Caldalix.Suite.Data.ViewProfile_Groups)profileGroups[e.Index];
			if (e.NewValue == CheckState.Checked)
			{
				// Checking links the group to this profile by copying the profile's id.
				profileGroup.ViewProfile_id = viewProfile.ViewProfile_id;
			}
			else 
			{
				// Unchecking stores a null NullableInt32, which the list shows as unchecked.
				profileGroup.ViewProfile_id = new NullableTypes.NullableInt32();
			}
		}

		#endregion
	}
}
