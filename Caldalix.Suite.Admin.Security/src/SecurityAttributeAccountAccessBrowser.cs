/*
 * Shows a grid of account security attributes whose access level can be changed from a menu or by
 * toggling, and keeps each row's cumulative access level up to date. PrepareForDisplay connects an
 * AccessLevelSelectionService to the grid, the access options and two columns. The service's menu
 * choice goes to ChangeAccessSelection, and its toggle is passed on through this browser's
 * ToggleAccessLevel event. After either change, ResetCumulativeAccessLevel asks the
 * CalculateCumulativeAccess subscriber for the new cumulative level and refreshes the bound data.
 */
using System;
using System.Drawing ;
using System.ComponentModel ;
using System.Windows.Forms ;
using Caldalix.UI ;
using Caldalix.Suite.Data ;
using Caldalix.Suite.Admin ;

namespace Caldalix.Suite.Admin.Security {
	public class SecurityAttributeAccountAccessBrowser : AdminGridBrowser  {
		protected ZenvitiaButton CarryButton;
		private IContainer components = null;
		
		// Instance Data
		protected string[] accessOptions ;
		private AccessLevelSelectionService accessLevelSelectionService ;
		/// <summary>
		/// Both columns are handed to the selection service when PrepareForDisplay runs, so they
		/// must be assigned before that call.
		/// </summary>
		protected ZenvitiaDataGridViewTextBoxColumn accessColumn;
		protected DataGridViewColumn toggleColumn ;

		public event EventHandler<EditEventArgs> ToggleAccessLevel;
		public event EventHandler<QueryConfigCompleteEventArgs> QueryConfigComplete;
        public event CumulativeAccessCalculatorEventHandler CalculateCumulativeAccess;

		public SecurityAttributeAccountAccessBrowser()  {
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
			this.isEditable = true ;
			this.forceSaveBeforeEdit = true ;
		}
	
		protected override void Dispose( bool disposing )	{
			if( disposing )	{
				if(components != null)	{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()	{
			this.CarryButton = new ZenvitiaButton();
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// SaveButton
			// 
			this.SaveButton.Visible = true;
			// 
			// GridClientPanel
			// 
			this.GridClientPanel.Size = new System.Drawing.Size(364, 272);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.CarryButton);
			this.ButtonPanel.Location = new System.Drawing.Point(364, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 272);
			this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.ConfigureButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.horizRule1, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.HorizRule, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.CopyButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.DeleteButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.CarryButton, 0);
			// 
			// DeleteButton
			//
			this.DeleteButton.Visible = false;
			//
			// NewButton
			//
			this.NewButton.Visible = false;
			//
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(452, 276);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(452, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Location = new System.Drawing.Point(2, 2);
			this.HeaderPanel.Size = new System.Drawing.Size(452, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Location = new System.Drawing.Point(2, 10);
			this.MainPanel.Size = new System.Drawing.Size(452, 340);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(452, 24) ;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(444, 16) ;
			// 
			// CarryButton
			// 
			this.CarryButton.Location = new System.Drawing.Point(8, 72);
			this.CarryButton.Name = "CarryButton";
			this.CarryButton.Size = new System.Drawing.Size(72, 23);
			this.CarryButton.TabIndex = 2;
			this.CarryButton.Text = "Carry";
			// 
			// SecurityAttributeAccountAccessBrowser
    		//
			this.Name = "SecurityAttributeAccountAccessBrowser";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// This property can only be set. PrepareForDisplay reads it once, so values set after that
		/// call never reach the selection service.
		/// </summary>
		public string[] AccessOptions {
			set { accessOptions = value ; }
		}

		private void ChangeAccessSelection(object sender, System.EventArgs e)  {
			Menu menuItem = sender as Menu ;
			if (menuItem == null)  {
				return ;
			}
			// The menu item's Tag carries the access level string to apply.
			string selection = (string)menuItem.Tag ;

			IAccountSecurityAttribute attribute = (IAccountSecurityAttribute)this.SelectedItem ;
			if (attribute == null)
				return ;

			attribute.AccessLevel = (NullableTypes.NullableString)selection ;

			this.ResetCumulativeAccessLevel(attribute);

			// Refreshing the currency manager over Data makes the grid redraw the changed row.
			CurrencyManager currencyManager = (CurrencyManager)this.BindingContext[this.Data, ""];
			currencyManager.Refresh();
		}

		private void ResetCumulativeAccessLevel(Suite.Data.IAccountSecurityAttribute attribute)   {
			if (this.CalculateCumulativeAccess != null)  {
				var info = new CumulativeAccessCalculatorEventArgs() ;
				// A null access level is passed to the calculator as an empty string.
				string newLevel = attribute.AccessLevel.IsNull ? "" : attribute.AccessLevel.Value;
				this.CalculateCumulativeAccess(attribute.Account_id.Value, attribute.SecurityAttribute_id.Value, newLevel, info);
				var currencyManager = (CurrencyManager)this.BindingContext[this.Data, ""];
				// Only SecurityAttribute_Users rows receive the computed cumulative level. For
				// other attribute types the calculator still runs, but its result is not used.
				if (attribute is SecurityAttribute_Users)  {
					var user = (SecurityAttribute_Users)attribute ;
                    user.CumulativeAccessLevel = (NullableTypes.NullableString)info.CumulativeAccessLevel;
					currencyManager.Refresh() ;
				}
			}

		}

		public void PrepareForDisplay()   {
			this.HeaderLabel.Font = new Font(this.HeaderLabel.Font, System.Drawing.FontStyle.Regular);
            
			this.accessLevelSelectionService = new AccessLevelSelectionService(this.AdminGrid, this.accessOptions, this.accessColumn, this.toggleColumn) ;
			this.accessLevelSelectionService.AccessLevelMenuItemSelected += new EventHandler(ChangeAccessSelection);
			this.accessLevelSelectionService.ToggleAccessLevel += new EventHandler<EditEventArgs>(this.accessLevelSelectionService_ToggleAccessLevel);
			// This adds only the handlers subscribed to QueryConfigComplete at this moment.
			// Handlers added to this browser's event later are not forwarded, and if there are
			// none, nothing is added.
			this.accessLevelSelectionService.QueryConfigComplete += this.QueryConfigComplete;
		}

		private void accessLevelSelectionService_ToggleAccessLevel(object sender, EditEventArgs e)   {
			if (this.ToggleAccessLevel != null && e.Data is IAccountSecurityAttribute)  {
				var attribute = (IAccountSecurityAttribute)e.Data ;
				// The external handler runs first so the cumulative calculation sees the toggled
				// level. Nothing happens when no handler is attached.
				this.ToggleAccessLevel (this, e) ;
				this.ResetCumulativeAccessLevel(attribute);
			}
		}
	}
}
