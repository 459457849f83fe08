using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.UI;

using Caldalix.Suite.Data;
using Caldalix;
using Caldalix.Suite.Admin.Security;

namespace Caldalix.Suite.Admin.Account
{
	/// <summary>
	/// Summary description for AccountProgramAttributeBrowser.
	/// </summary>
	public class AccountProgramAttributeBrowser : AdminGridBrowser
	{
		// Custom events.
		private object onEditProgramAccessLevel = new object();
		protected object onCalculateCumulativeAccess = new object();
		protected object onToggleAccessLevel = new object();
		protected object onQueryConfigComplete = new object();

		/// <summary>
		/// Wrap "Toggle" event.
		/// </summary>
		public event EventHandler<EditEventArgs> ToggleAccessLevel;

		/// <summary>
		/// Wrap "QueryConfigComplete" event.
		/// </summary>
		public event EventHandler<QueryConfigCompleteEventArgs> QueryConfigComplete;

		/// <summary>
		/// Wrap "CalculateCumulativeAccess" event.
		/// </summary>
		public event CumulativeAccessCalculatorEventHandler CalculateCumulativeAccess;
		
		/// <summary>
		/// Add handler for OnEditProgramAccessLevel event.
		/// </summary>
		public event EventHandler OnEditProgramAccessLevel
		{
			add {Events.AddHandler(onEditProgramAccessLevel, value);}
			remove {Events.RemoveHandler(onEditProgramAccessLevel, value);}
		}

		private System.ComponentModel.IContainer components = null;

		private ZenvitiaPanel AccessCheckPanel;
		private bool suppressAccessCheck;
		private ZenvitiaLinkLabel ProgramAccessLabel;
		private ZenvitiaLabel ProgramAccessHeaderLabel;

		/// <summary>
		/// Data bound to the grid.
		/// </summary>
		protected IExtBindingList attributes;

		// For remembering the group the modules are being displayed for.
		private string currentGroup;
		// For remembering whether permissible to edit.
		private string programAccessLevel;

		// Access level options offered for selection.
		protected string[] accessOptions;

		private AccessLevelSelectionService accessLevelSelectionService;

		/// <summary>
		/// Column for displaying (possibly editing) the account access level.
		/// </summary>
		protected Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn accessColumn;

		/// <summary>
		/// Column for "Toggling" access level (applying/negating). 
		/// </summary>
		protected System.Windows.Forms.DataGridViewColumn toggleColumn;

		public AccountProgramAttributeBrowser()
		{
			InitializeComponent();
			isEditable = true;
			forceSaveBeforeEdit = true;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				components.Dispose();				
			}
			base.Dispose(disposing);
		}

		#region Control Designer
		private void InitializeComponent()
		{
			this.AccessCheckPanel = new ZenvitiaPanel();
			this.ProgramAccessLabel = new ZenvitiaLinkLabel();
			this.ProgramAccessHeaderLabel = new ZenvitiaLabel();
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.HeaderPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.AccessCheckPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// SaveButton
			// 
			this.SaveButton.Visible = true;
			// 
			// GridClientPanel
			// 
			this.GridClientPanel.Size = new System.Drawing.Size(387, 276);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(387, 4);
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
			// 
			// horizRule1
			// 
			this.horizRule1.Size = new System.Drawing.Size(65, 2);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 70);
			this.ContentPanel.Size = new System.Drawing.Size(475, 280);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Location = new System.Drawing.Point(0, 30);
			this.NoDataLabel.Size = new System.Drawing.Size(475, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Controls.Add(this.AccessCheckPanel);
			this.HeaderPanel.Location = new System.Drawing.Point(2, 2);
			this.HeaderPanel.Size = new System.Drawing.Size(475, 24);
			this.HeaderPanel.Visible = true;
			// 
			// MainPanel
			// 
			this.MainPanel.Location = new System.Drawing.Point(2, 26);
			this.MainPanel.Size = new System.Drawing.Size(475, 350);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(475, 30);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(467, 22);
			this.HeaderLabel.Text = "Security Attributes [List of program level security attributes and access levels" +
				" for this account]";
			// 
			// AccessCheckPanel
			// 
			this.AccessCheckPanel.BackColor = System.Drawing.SystemColors.Highlight;
			this.AccessCheckPanel.Controls.Add(this.ProgramAccessLabel);
			this.AccessCheckPanel.Controls.Add(this.ProgramAccessHeaderLabel);
			this.AccessCheckPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AccessCheckPanel.Location = new System.Drawing.Point(0, 0);
			this.AccessCheckPanel.Name = "AccessCheckPanel";
			this.AccessCheckPanel.Size = new System.Drawing.Size(475, 24);
			this.AccessCheckPanel.TabIndex = 4;
			// 
			// ProgramAccessLabel
			// 
			this.ProgramAccessLabel.AutoSize = true;
			this.ProgramAccessLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ProgramAccessLabel.LinkColor = System.Drawing.SystemColors.HighlightText;
			this.ProgramAccessLabel.Location = new System.Drawing.Point(96, 5);
			this.ProgramAccessLabel.Name = "ProgramAccessLabel";
			this.ProgramAccessLabel.Size = new System.Drawing.Size(28, 13);
			this.ProgramAccessLabel.TabIndex = 1;
			this.ProgramAccessLabel.TabStop = true;
			this.ProgramAccessLabel.Text = "Text";
			this.ProgramAccessLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ProgramAccessLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ProgramAccessLabel_LinkClicked);
			// 
			// ProgramAccessHeaderLabel
			// 
			this.ProgramAccessHeaderLabel.AutoSize = true;
			this.ProgramAccessHeaderLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
			this.ProgramAccessHeaderLabel.Location = new System.Drawing.Point(8, 5);
			this.ProgramAccessHeaderLabel.Name = "ProgramAccessHeaderLabel";
			this.ProgramAccessHeaderLabel.Size = new System.Drawing.Size(61, 13);
			this.ProgramAccessHeaderLabel.TabIndex = 0;
			this.ProgramAccessHeaderLabel.Text = "Access To ";
			this.ProgramAccessHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// AccountProgramAttributeBrowser
			// 
			this.Name = "AccountProgramAttributeBrowser";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(479, 378);
			this.ParentChanged += new System.EventHandler(this.ProgramAttributeBrowser_ParentChanged);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.HeaderPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.AccessCheckPanel.ResumeLayout(false);
			this.AccessCheckPanel.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Set the access level options offered for selection in the grid.
		/// </summary>
		public string[] AccessOptions
		{
			set { accessOptions = value; }
		}

		/// <summary>
		/// Set the binding list for the browser. Overriden to hook 
		/// into the newly set data.
		/// </summary>
		/// <param name="dataList">Grid data binding list.</param>
		protected override void SetData(IExtBindingList dataList)
		{
			base.SetData(dataList);
			attributes = dataList;
			if (attributes != null) // can be null
				attributes.AllowNew = false;
			// The grid is rebound even to a null list, so a null list empties it.
			AdminGrid.DataSource = attributes;
		}

		/// <summary>
		/// Change the AccessLevel for the attribute.
		/// </summary>
		/// <param name="sender">Clicked menu item.</param>
		/// <param name="e">Event arguments.</param>
		private void ChangeAccessSelection(object sender, System.EventArgs e)
		{
			// Only menu items carry the chosen level in Tag. Other senders are ignored.
			if (sender is Menu)
			{
				// The selection is tagged with the string to be replaced.
				string newItem = (string) ((Menu) sender).Tag;

				IAccountSecurityAttribute attr =
					(IAccountSecurityAttribute) SelectedItem;
				if (attr == null)
					return;
				// The level is stored before recalculating so the cumulative result reflects it.
				attr.AccessLevel = newItem;
				ResetCumulativeAccessLevel(attr);

				// Update.
				CurrencyManager bindingContext =
					(CurrencyManager) BindingContext[attributes, ""];
				bindingContext.Refresh();
			}
		}

		/// <summary>
		/// Query the cumulative access level for the access attribute.
		/// </summary>
		/// <param name="attribute">Attribute to update.</param>
		protected virtual void ResetCumulativeAccessLevel(IAccountSecurityAttribute attribute)
		{
			// If event hooked, call it.
			if (CalculateCumulativeAccess != null)
			{
				CumulativeAccessCalculatorEventArgs eArgs = new CumulativeAccessCalculatorEventArgs();
				// A null access level is sent as an empty string. Both ids are read through Value,
				// so they must be set.
				CalculateCumulativeAccess(attribute.Account_id.Value,
					attribute.SecurityAttribute_id.Value,
					(attribute.AccessLevel.IsNull) ?
					"" : attribute.AccessLevel.Value,
					eArgs);

				// Update the content of the grid.
				CurrencyManager bindingContext =
					(CurrencyManager) BindingContext[attributes, ""];
				// Only SecurityAttribute_Users rows keep the result. For other attribute types the
				// calculation runs but the grid is not refreshed.
				if (attribute is SecurityAttribute_Users)
				{
					SecurityAttribute_Users attr = (SecurityAttribute_Users) attribute;
					attr.CumulativeAccessLevel = eArgs.CumulativeAccessLevel;
					bindingContext.Refresh();
				}
			}
		}
		

		private void ProgramAccessLabel_LinkClicked
			(object sender, LinkLabelLinkClickedEventArgs e)
		{
			EventHandler handler;

			// The handler is stored in the Events list under onEditProgramAccessLevel and is null
			// when nothing has subscribed.
			handler = (EventHandler) Events[onEditProgramAccessLevel];
			if (handler != null)
				handler(this, EventArgs.Empty);
		}


		/// <summary>
		/// Style the subcomponents on parent assignment.
		/// </summary>
		/// <param name="sender">Event sender.</param>
		/// <param name="e">Event arguments.</param>
		private void ProgramAttributeBrowser_ParentChanged(object sender, EventArgs e)
		{
			// Runs on reparenting because BackColor can be inherited from the new parent.
			HeaderLabel.BackColor = BackColor;
			EnableDisable();
		}

		/// <summary>
		/// Hide the access check panel.
		/// </summary>
		public bool SuppressAccessCheck
		{
			get { return suppressAccessCheck; }
			set
			{
				suppressAccessCheck = value;
				AccessCheckPanel.Visible = ! suppressAccessCheck;
				// Only the hide path changes the height. Showing the panel again leaves the height
				// as it is.
				if (!AccessCheckPanel.Visible)
					HeaderPanel.Height = 0;
			}
		}

		private void EnableDisable()
		{
			// When the check is suppressed, the buttons and grid keep whatever enabled state they
			// already have.
			if (suppressAccessCheck)
				return;
			// Editing is on only when the label reads exactly "Allow". The label text comes from
			// ProgramAccessLevel, so any other level disables editing, saving and the grid.
			bool enabled = ProgramAccessLabel.Text == "Allow";
			EditButton.Enabled = enabled;
			SaveButton.Enabled = enabled;
			if (AdminGrid != null)
				AdminGrid.Enabled = enabled;
		}

		/// <summary>
		/// The program access level this is based on.
		/// </summary>
		public string ProgramAccessLevel
		{
			get { return programAccessLevel; }
			set
			{
				programAccessLevel = value;
				ProgramAccessLabel.Text = value;
				EnableDisable();
			}
		}

		/// <summary>
		/// Name of the group displayed in the access header.
		/// </summary>
		public string CurrentGroup
		{
			get { return currentGroup; }
			set
			{
				currentGroup = value;
				if (currentGroup != null)
					ProgramAccessHeaderLabel.Text +=
						@currentGroup + ": ";
				// Keeps the link 4 pixels right of the auto-sized header label, which can grow
				// with the group name.
				ProgramAccessLabel.Left = ProgramAccessHeaderLabel.Right + 4;
			}
		}

		/// <summary>
		/// Finish setting up the browser for display.
		/// </summary>
		public void PrepareForDisplay()
		{
			HeaderLabel.Font = new Font(HeaderLabel.Font, FontStyle.Regular);
			// Call this only after accessOptions, accessColumn and toggleColumn are set, because
			// the service receives their current values.
			accessLevelSelectionService =
				new AccessLevelSelectionService(AdminGrid, accessOptions, accessColumn, toggleColumn);
			accessLevelSelectionService.AccessLevelMenuItemSelected +=
				new EventHandler(ChangeAccessSelection);
			accessLevelSelectionService.ToggleAccessLevel += new EventHandler<EditEventArgs>(accessLevelSelectionService_ToggleAccessLevel);
			// This copies the subscribers attached at this moment. Handlers added to
			// QueryConfigComplete after this call never reach the service.
			accessLevelSelectionService.QueryConfigComplete += QueryConfigComplete;
		}

		/// <summary>
		/// Apply or negate a list of access levels.
		/// </summary>
		/// <param name="sender">This object.</param>
		/// <param name="e">Event arguments, the item clicked in the menu.</param>
		private void accessLevelSelectionService_ToggleAccessLevel(object sender, EditEventArgs e)
		{ 
			// The outside handler runs before the recalculation, so the cumulative level reflects
			// the toggled state. Nothing happens if no handler is attached.
			if (ToggleAccessLevel != null && e.Data is IAccountSecurityAttribute)
			{
				IAccountSecurityAttribute attr = (IAccountSecurityAttribute)e.Data;
				ToggleAccessLevel(this, e);
				ResetCumulativeAccessLevel(attr);
			}
		}

	}
}
