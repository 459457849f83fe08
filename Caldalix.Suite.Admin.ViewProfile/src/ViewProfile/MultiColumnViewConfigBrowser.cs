/*
 * Lets an administrator edit, per field of a tab's view profile, the caption, hint, read-only and
 * hidden flags and an edit mask, shown in a data-bound grid that the base admin browser manages.
 * The edit-mask column is unbound: the grid shows human-readable captions while the bound item
 * stores the matching mask pattern, and two parallel lists built by InitEditMaskComboBox translate
 * between them. Rows added to the grid get their caption from the item's stored mask, and a
 * caption the user picks or types is written back to the item as a mask. Selecting a row raises an
 * event that lets a listener rebuild a sub-tab view list inside a host-supplied dock site, and a
 * Calendar Push button forwards the selected item to subscribers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Caldalix;
using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin;

using NullableTypes;

namespace Caldalix.Suite.Admin.ViewProfile {
	public class MultiColumnViewConfigBrowser
		: AdminGridBrowser {

		#region Class Constant Definitions

		/// <summary>
		/// Pattern strings offered as edit masks; each one sits at the same position in MaskArray
		/// as its caption constant below does in MaskCaptionsArray.
		/// </summary>
		private const string SSN_Mask = @"[\d]{3}-[\d]{2}-[\d]{4}";
		private const string Dates_Mask = @"[\d]{1,2}\/[\d]{1,2}\/[\d]{4}";
        private const string Phone_Mask = @"[2-9][\d]{2}-[\d]{3}-[\d]{4}";
		/// <summary>
		/// Accepts 24-hour times, so "13:45" matches but "24:00" does not, because the hour is
		/// either 0-1 followed by any digit or 2 followed by 0-3.
		/// </summary>
		private const string Time_Mask = @"([0-1][0-9]|[2][0-3]):([0-5][0-9])";
		/// <summary>
		/// Allows an optional minus, then a number with no leading zero, a lone zero, or a bare
		/// fraction, each with at most two decimals, e.g. "-12.5", "0.75" or ".5".
		/// </summary>
		private const string Decimal_Mask = @"[-]?([1-9]{1}[0-9]{0,}(\.[0-9]{0,2})?|0(\.[0-9]{0,2})?|\.[0-9]{1,2})";		
		private const string Percentage_Mask = @"[-]?([1-9]{1}[0-9]{0,}(\.[0-9]{0,2})?|0(\.[0-9]{0,2})?|\.[0-9]{1,2})[\%]{1}";
		private const string Integer_Mask = @"[-]?\d*";
        private const string USCurrency_Mask = @"\$?([\d]{1,3},?([\d]{3},?)*[\d]{3}(\.[\d]{0,2})?|[\d]{1,3}(\.[\d]{0,2})?|\.[\d]{1,2}?)"; //#,###.##           
		/// <summary>
		/// Unlike the other entries this is a plain word rather than a pattern, stored as-is in the
		/// item's mask when the Currency caption is chosen.
		/// </summary>
		private const string Currency_Mask = @"currency";
		/// <summary>
		/// Captions shown in the Edit Mask dropdown; the grid displays these while the bound item
		/// holds the matching mask string.
		/// </summary>
		private const string SSN_Mask_Caption = @"SSN (XXX-XX-XXXX)";
		private const string Dates_Mask_Caption = @"Dates (XX/XX/XXXX)";
        private const string Phone_Mask_Caption = @"Phone Number (XXX-XXX-XXXX)";
		private const string Time_Mask_Caption = @"Time (HH:MM)";
		private const string Decimal_Mask_Caption = @"Decimal Number (XX.XX)";
		private const string Percentage_Mask_Caption = @"Percentage (%)";
        private const string USCurrency_Mask_Caption = @"U.S. Currency ($)";        
		private const string Integer_Mask_Caption = @"Integer";
		private const string Currency_Mask_Caption = @"Currency";
		#endregion

		#region Instance Member Declarations

		private System.ComponentModel.IContainer components;	// Required by Windows Forms Designer
		/// <summary>
		/// Plain storage for the host; nothing in this class reads it after it is set.
		/// </summary>
		private Caldalix.Suite.Data.Module currentModule = null;
		private Caldalix.Suite.Data.Tab parentTab = null;
		/// <summary>
		/// Host-supplied container that OnSelectionChanged empties and hands to the sub-tab refresh
		/// listeners, so it must be set before a row is selected while such a listener is
		/// subscribed.
		/// </summary>
		private System.Windows.Forms.Control subTabDockSite = null;
		private Caldalix.UI.ZenvitiaButton CalendarPushButton;
		private Caldalix.Suite.Data.ViewProfile viewProfile = null;
		/// <summary>
		/// Key for the refresh handler in the component's Events list; static so every instance
		/// shares one key object.
		/// </summary>
		private static readonly object onRefreshSubTabViewList = new object();		
		private Caldalix.UI.ZenvitiaButton carryButton;
		private Caldalix.UI.ZenvitiaPanel zenvitiaPanel3;
		private Caldalix.UI.ZenvitiaDataGridView ListView;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DefaultCaptionColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn CaptionColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn HintColumn;
		private Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn ReadOnlyColumn;
		private Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn HiddenColumn;
		private Caldalix.UI.ZenvitiaDataGridViewComboBoxColumn EditMaskColumn;
		private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn EditMask;
		private Caldalix.UI.ZenvitiaPanel zenvitiaPanel1;
		private Caldalix.UI.ZenvitiaLabel userLabel;

		/// <summary>
		/// Parallel to MaskCaptionsArray: index i of one array pairs with index i of the other.
		/// </summary>
		private string[] MaskArray = 
			new string[] { SSN_Mask, Dates_Mask, Phone_Mask, Time_Mask, 
							 Decimal_Mask, Percentage_Mask, Integer_Mask, Currency_Mask };
		private string[] MaskCaptionsArray = 
			new string[] { SSN_Mask_Caption, Dates_Mask_Caption, Phone_Mask_Caption, Time_Mask_Caption, 
							 Decimal_Mask_Caption, Percentage_Mask_Caption, Integer_Mask_Caption, Currency_Mask_Caption };
		/// <summary>
		/// Number-only masks and their captions, merged into the lists by InitEditMaskComboBox only
		/// when not already present.
		/// </summary>
		private string[] NumberMaskArray = 
			new string[] { Decimal_Mask, Integer_Mask, Currency_Mask} ;
		private string[] NumberMaskCaptionsArray = 
			new string[] { Decimal_Mask_Caption, Integer_Mask_Caption, Currency_Mask_Caption} ;
		/// <summary>
		/// Runtime mask and caption lists, kept in step by index so a caption found at position n
		/// maps to the mask at position n; both stay null until InitEditMaskComboBox runs.
		/// </summary>
		private ArrayList MaskList;
		private ArrayList MaskCaptionsList;

		#endregion // Instance Member Declarations

		#region Class Event Definitions

		/// <summary>
		/// Raised by the Calendar Push button with the selected grid item as the event data.
		/// </summary>
		public event EventHandler<EditEventArgs> EditCalendarPush;

		#endregion // Class Event Definitions

		#region Constructors

		public MultiColumnViewConfigBrowser ()
			: base() {

			InitializeComponent();

            // These base-class settings drive the header text and the message shown instead of the
            // grid when it has no rows.
            this.mainCaption = "Tab View";
            this.hideEmptyGrid = true;
            this.noDataText = "There are no fields available for the selected tab.";
			// Hands the grid to the base browser, which supplies SelectedItem and the read-only
			// switching used by the ViewProfile setter.
			this.AdminGrid = ListView;
		}	// end of constructor()

		#endregion // Constructors
		#region Destructors

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			
			// Only the designer container is released here; the base class disposes the rest.
			if( disposing && components != null) {
				components.Dispose();
			} // end of IF

			base.Dispose (disposing);

		}	// end of Dispose()

		#endregion // Destructors

		#region Windows Forms Designer Generated Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent () {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			this.CalendarPushButton = new Caldalix.UI.ZenvitiaButton();
			this.carryButton = new Caldalix.UI.ZenvitiaButton();
			this.zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
			this.userLabel = new Caldalix.UI.ZenvitiaLabel();
			this.zenvitiaPanel3 = new Caldalix.UI.ZenvitiaPanel();
			this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
			this.DefaultCaptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.CaptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.HintColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.ReadOnlyColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
			this.HiddenColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
			this.EditMaskColumn = new Caldalix.UI.ZenvitiaDataGridViewComboBoxColumn();
			this.EditMask = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			// Layout is suspended on every panel being changed so the sizes and docking set below
			// are applied in one pass by the ResumeLayout calls at the end.
			this.GridClientPanel.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.zenvitiaPanel1.SuspendLayout();
			this.zenvitiaPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
			this.SuspendLayout();
			// 
			// SaveButton
			// 
			this.SaveButton.Location = new System.Drawing.Point(8, 207);
			// 
			// GridClientPanel
			// 
			this.GridClientPanel.Controls.Add(this.zenvitiaPanel3);
			this.GridClientPanel.Controls.Add(this.zenvitiaPanel1);
			this.GridClientPanel.Size = new System.Drawing.Size(392, 268);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Controls.Add(this.carryButton);
			this.ButtonPanel.Controls.Add(this.CalendarPushButton);
			this.ButtonPanel.Location = new System.Drawing.Point(392, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 268);
			// Each SetChildIndex(…, 0) moves that button to the front, so the last one called ends
			// up topmost in the panel's z-order.
			this.ButtonPanel.Controls.SetChildIndex(this.ConfigureButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.horizRule1, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.CalendarPushButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.HorizRule, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.DeleteButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.CopyButton, 0);
			this.ButtonPanel.Controls.SetChildIndex(this.carryButton, 0);
			// 
			// EditButton
			// 
			this.EditButton.Location = new System.Drawing.Point(8, 37);
			this.EditButton.Visible = false;
			// 
			// DeleteButton
			// 
			this.DeleteButton.Visible = false;
			// 
			// NewButton
			// 
			this.NewButton.Location = new System.Drawing.Point(8, 207);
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
			this.ContentPanel.Size = new System.Drawing.Size(480, 272);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Location = new System.Drawing.Point(0, 24);
			this.NoDataLabel.Size = new System.Drawing.Size(480, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(480, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(480, 336);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(480, 24);
			this.TopPanel.Visible = true;
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(472, 16);
			this.HeaderLabel.Click += new System.EventHandler(this.HeaderLabel_Click);
			// 
			// CalendarPushButton
			// 
			this.CalendarPushButton.Location = new System.Drawing.Point(8, 216);
			this.CalendarPushButton.Name = "CalendarPushButton";
			this.CalendarPushButton.Size = new System.Drawing.Size(72, 40);
			this.CalendarPushButton.TabIndex = 0;
			this.CalendarPushButton.Text = "Calendar Push";
			this.CalendarPushButton.Visible = false;
			this.CalendarPushButton.Click += new System.EventHandler(this.CalendarPushButton_Click);
			// 
			// carryButton
			// 
			this.carryButton.Location = new System.Drawing.Point(8, 0);
			this.carryButton.Name = "carryButton";
			this.carryButton.Size = new System.Drawing.Size(72, 23);
			this.carryButton.TabIndex = 1;
			this.carryButton.Text = "Carry";
			this.carryButton.UseVisualStyleBackColor = true;
			this.carryButton.Click += new System.EventHandler(this.carryButton_Click);
			// 
			// zenvitiaPanel1
			// 
			this.zenvitiaPanel1.Controls.Add(this.userLabel);
			this.zenvitiaPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.zenvitiaPanel1.Location = new System.Drawing.Point(0, 247);
			this.zenvitiaPanel1.Name = "zenvitiaPanel1";
			this.zenvitiaPanel1.Size = new System.Drawing.Size(392, 21);
			this.zenvitiaPanel1.TabIndex = 27;
			// 
			// userLabel
			// 
			this.userLabel.Location = new System.Drawing.Point(3, 4);
			this.userLabel.Name = "userLabel";
			this.userLabel.Size = new System.Drawing.Size(283, 15);
			this.userLabel.TabIndex = 27;
			this.userLabel.Text = "* denotes a user-defined tab or field";
			// 
			// zenvitiaPanel3
			// 
			this.zenvitiaPanel3.Controls.Add(this.ListView);
			this.zenvitiaPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.zenvitiaPanel3.Location = new System.Drawing.Point(0, 0);
			this.zenvitiaPanel3.Name = "zenvitiaPanel3";
			this.zenvitiaPanel3.Size = new System.Drawing.Size(392, 247);
			this.zenvitiaPanel3.TabIndex = 29;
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
            this.CaptionColumn,
            this.HintColumn,
            this.ReadOnlyColumn,
            this.HiddenColumn,
            this.EditMaskColumn});
			this.ListView.DeleteItemVisible = false;
			this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ListView.EditItemVisible = false;
			this.ListView.Location = new System.Drawing.Point(0, 0);
			this.ListView.Name = "ListView";
			this.ListView.ReadOnly = false;
			this.ListView.RefreshListVisible = false;
			this.ListView.RowTemplate.Height = 18;
			this.ListView.Size = new System.Drawing.Size(392, 247);
			this.ListView.TabIndex = 24;
			// These three handlers keep the unbound Edit Mask column in step with each bound
			// item's mask.
			this.ListView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.handleListView_RowAdded);
			this.ListView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.handleListView_CellValueChanged);
			this.ListView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.ListView_EditingControlShowing);
			// 
			// DefaultCaptionColumn
			// 
			this.DefaultCaptionColumn.DataPropertyName = "DisplayCaption";
			this.DefaultCaptionColumn.HeaderText = "Field";
			this.DefaultCaptionColumn.Name = "DefaultCaptionColumn";
			this.DefaultCaptionColumn.ReadOnly = true;
			this.DefaultCaptionColumn.Width = 54;
			// 
			// CaptionColumn
			// 
			this.CaptionColumn.DataPropertyName = "Caption";
			this.CaptionColumn.HeaderText = "Caption";
			this.CaptionColumn.Name = "CaptionColumn";
			this.CaptionColumn.Width = 68;
			// 
			// HintColumn
			// 
			this.HintColumn.DataPropertyName = "Hint";
			this.HintColumn.HeaderText = "Hint";
			this.HintColumn.Name = "HintColumn";
			this.HintColumn.Width = 51;
			// 
			// ReadOnlyColumn
			// 
			this.ReadOnlyColumn.DataPropertyName = "ReadOnly";
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			// A null flag in the bound item is drawn as "F" instead of an empty check box cell.
			dataGridViewCellStyle3.NullValue = "F";
			this.ReadOnlyColumn.DefaultCellStyle = dataGridViewCellStyle3;
			this.ReadOnlyColumn.HeaderText = "Read Only";
			this.ReadOnlyColumn.Name = "ReadOnlyColumn";
			this.ReadOnlyColumn.Width = 82;
			// 
			// HiddenColumn
			// 
			this.HiddenColumn.DataPropertyName = "Hidden";
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle4.NullValue = "F";
			this.HiddenColumn.DefaultCellStyle = dataGridViewCellStyle4;
			this.HiddenColumn.HeaderText = "Hidden";
			this.HiddenColumn.Name = "HiddenColumn";
			this.HiddenColumn.Width = 66;
			// 
			// EditMaskColumn
			// 
			this.EditMaskColumn.HeaderText = "Edit Mask";
			this.EditMaskColumn.Name = "EditMaskColumn";
			this.EditMaskColumn.Width = 79;
			// 
			// EditMask
			// 
			this.EditMask.Name = "EditMask";
			// 
			// MultiColumnViewConfigBrowser
			// 
			this.Name = "MultiColumnViewConfigBrowser";
			this.Size = new System.Drawing.Size(480, 344);
			// Load runs OnSelectionChanged once, so listeners see the row selected at start-up
			// without a click.
			this.Load += new System.EventHandler(this.ColumnViewBrowser_Load);
			this.GridClientPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.zenvitiaPanel1.ResumeLayout(false);
			this.zenvitiaPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion //Windows Forms Designer Generated Code

		#region Properties
				
		public Caldalix.Suite.Data.Module CurrentModule {
			set {
				currentModule = value;
			}
			get {
				return currentModule;
			}
		}	// end of property CurrentModule
		
		/// <summary>
		/// A non-null tab switches the empty-grid message to a shorter text; setting null later
		/// does not restore the original.
		/// </summary>
		public Caldalix.Suite.Data.Tab ParentTab {
			set {
                parentTab = value;
                if (parentTab != null)
                    noDataText = "There are no fields available.";
			}
			get {
				return parentTab;
			}
		}	// end of property ParentTab

		public Control SubTabDockSite {
			set {
				subTabDockSite = value;
			}
			get {
				return subTabDockSite;
			}
		}	// end of property SubTabDockSite

		/// <summary>
		/// A profile whose SystemRequired is "T" in any letter case locks the grid and disables
		/// Calendar Push; a later profile without that flag does not unlock them.
		/// </summary>
		public Caldalix.Suite.Data.ViewProfile ViewProfile {
			set {
				viewProfile = value;
				if (viewProfile != null) {
					if (viewProfile.SystemRequired.IsNull == false) {
						if (viewProfile.SystemRequired.Value.ToUpper() == "T") {
							AdminGrid.ReadOnly = true;
							CalendarPushButton.Enabled = false;
						}
					}
				}
			}
			get {
				return viewProfile;
			}
		}	// end of property ViewProfile

		#endregion //Properties			

		#region Events

		/// <summary>
		/// Handlers are stored in the component's Events list rather than a field, and are fetched
		/// back by key in OnSelectionChanged.
		/// </summary>
		public event EventHandler<RefreshSubTabViewListEventArgs> OnRefreshSubTabViewList {
			add { Events.AddHandler(onRefreshSubTabViewList, value); }
			remove { Events.RemoveHandler(onRefreshSubTabViewList, value); }
		}
		#endregion // Events

		#region Methods

		/// <summary>
		/// Must run before rows are bound, since the row-added handler indexes into MaskList.
		/// Position 0 of both lists is an empty string, so index 0 means no mask. With the arrays
		/// as declared, the eight masks give nine entries; each number mask is already present, so
		/// the second loop adds none and the total stays nine.
		/// </summary>
		public void InitEditMaskComboBox() {
			this.MaskList = new ArrayList();
			this.MaskCaptionsList = new ArrayList();
			MaskList.Add(String.Empty);
			MaskCaptionsList.Add(String.Empty);
			for (int i = 0; i < this.MaskArray.Length; i++) {
				MaskList.Add(MaskArray[i]);
				MaskCaptionsList.Add(MaskCaptionsArray[i]);
			}
			for (int j = 0; j < NumberMaskArray.Length; j++) {
				if (MaskList.IndexOf(NumberMaskArray[j]) == -1) {
					MaskList.Add(NumberMaskArray[j]);
					MaskCaptionsList.Add(NumberMaskCaptionsArray[j]);
				}
			}
			// The dropdown lists captions, so a cell's value is a caption, not a mask pattern.
			this.EditMaskColumn.DataSource = MaskCaptionsList;
		}	

		#endregion // Methods

		#region Grid Handlers

		/// <summary>
		/// Shows each new row's stored mask as a caption. For a mask not in the list, the raw
		/// pattern is appended to both lists as its own caption, keeping the lists the same length,
		/// and ArrayList.Add returns the new position used for the lookup. Rows whose item is null
		/// or has no mask keep an empty cell.
		/// </summary>
		private void handleListView_RowAdded(object sender, DataGridViewRowsAddedEventArgs e) {
			for (int rowIndex = e.RowIndex; rowIndex < e.RowIndex + e.RowCount; rowIndex++) {
				DataGridViewRow row = ListView.Rows[rowIndex];
				ViewProfileColumn item = null;
				if (row != null) {
					// The cast throws if the grid is bound to anything other than
					// ViewProfileColumn items.
					item = (ViewProfileColumn)row.DataBoundItem;
				}
				if (item != null && !item.EditMask.IsNull) {
					int index = this.MaskList.IndexOf(item.EditMask.Value);
					if (index < 0) {
						this.MaskList.Add(item.EditMask.Value);
						index = this.MaskCaptionsList.Add(item.EditMask.Value);
					}
					if (index > -1) {
						row.Cells[this.EditMaskColumn.Index].Value = MaskCaptionsList[index];
					}
				}

			}
		}
		
		/// <summary>
		/// Turns a chosen caption back into a mask on the bound item: a null cell clears the mask,
		/// otherwise the caption's position in MaskCaptionsList selects the pattern at the same
		/// position in MaskList. For example, picking "Time (HH:MM)" at position 4 stores the time
		/// pattern, the fifth entry.
		/// </summary>
		private void handleListView_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			if (e.RowIndex > -1 && e.ColumnIndex == this.EditMaskColumn.Index) {
				try {
					DataGridViewRow row = ListView.Rows[e.RowIndex];
					ViewProfileColumn item = null;
					if (row != null) {
						item = (ViewProfileColumn)row.DataBoundItem;
					}
					int sel_index = -1;
					// The value is read from the grid's current cell rather than from the row and
					// column in e.
					if (row.DataGridView.CurrentCell.Value == null) {
						sel_index = 0;
						item.EditMask = (NullableString)null;
					} else {
						sel_index = MaskCaptionsList.IndexOf(row.DataGridView.CurrentCell.Value.ToString());
						// Text not found among the captions leaves the item's mask unchanged.
						if (sel_index > -1) {
							item.EditMask = (NullableString)MaskList[sel_index].ToString();
						}
					}
				} catch (Exception) {
				}
			}

		}
		/// <summary>
		/// Runs the base selection handling first so SelectedItem reflects the new row; with no
		/// selected item nothing else happens, so the Edit Mask column keeps its previous read-only
		/// state.
		/// </summary>
		protected override void OnSelectionChanged(EventArgs e) {
			Exceptions.ThrowIfNull(e, "e");
			base.OnSelectionChanged(e);
			ViewProfileColumn item = (ViewProfileColumn)this.SelectedItem;
			if (item == null) return;
			EventHandler<RefreshSubTabViewListEventArgs> handler = (EventHandler<RefreshSubTabViewListEventArgs>)Events[onRefreshSubTabViewList];
			if (handler != null) {
				RefreshSubTabViewListEventArgs refreshListEventArgs = new RefreshSubTabViewListEventArgs();
				refreshListEventArgs.ViewProfile = item.ViewProfile;
				refreshListEventArgs.CurrentTab = item.Tab;
				// The dock site is emptied before listeners are called, so each refresh starts
				// from an empty container.
				this.subTabDockSite.Controls.Clear();
				refreshListEventArgs.DockSite = this.subTabDockSite;
				handler(this, refreshListEventArgs);
			}
			// Masks apply only to String and Number fields; every other type, or a missing type,
			// makes the whole Edit Mask column read-only.
			this.EditMaskColumn.ReadOnly = ((item.ColumnType.IsNull == false) && (item.ColumnType.Value == "String" || item.ColumnType.Value == "Number")) ? false : true;
		}
		
		private void ColumnViewBrowser_Load(object sender, EventArgs e) {
			// Replaces the header font with a regular-weight copy of itself, keeping family and
			// size.
			this.HeaderLabel.Font = new Font(this.HeaderLabel.Font, FontStyle.Regular);
			this.OnSelectionChanged(EventArgs.Empty);
		}
		

		private void CalendarPushButton_Click(object sender, EventArgs e) {
			OnEditCalendarPush(EventArgs.Empty);
		}

		/// <summary>
		/// Without subscribers the click does nothing; otherwise the currently selected item, which
		/// may be null, travels in the event's Data.
		/// </summary>
		private void OnEditCalendarPush(EventArgs eventArgs) {
			Exceptions.ThrowIfNull(eventArgs, "e");
			if (EditCalendarPush != null) {
				EditEventArgs editEventArgs = new EditEventArgs();
				editEventArgs.Data = SelectedItem;
				EditCalendarPush(this, editEventArgs);
			}
		}
		#endregion		

		/// <summary>
		/// The work is done by the grid's Carry method.
		/// </summary>
		private void carryButton_Click(object sender, EventArgs e) {
			this.ListView.Carry();
		}


		/// <summary>
		/// Toggles only the Carry button; the other buttons keep the visibility set in
		/// InitializeComponent.
		/// </summary>
		public void ShowButtons(bool value) {
			this.carryButton.Visible = value;
		}

		private void HeaderLabel_Click(object sender, EventArgs e) {

		}

        #region DataGrid ComboBox Validation Methods

        /// <summary>
        /// Only combo-box editors are changed: DropDown style lets the user type text that is not
        /// in the list, and the Validating handler then adds that text.
        /// </summary>
        private void ListView_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
            if (e.Control.GetType() == typeof(DataGridViewComboBoxEditingControl)) {
                DataGridViewComboBoxEditingControl cbo = (e.Control as DataGridViewComboBoxEditingControl);
                cbo.DropDownStyle = ComboBoxStyle.DropDown;
                cbo.Validating += new CancelEventHandler(cbo_Validating);
            }
        }

        /// <summary>
        /// Typed text not in the dropdown is appended to both lists, so the pattern becomes its own
        /// caption, and is written into the current cell. That cell change runs
        /// handleListView_CellValueChanged, which looks the text up among the captions and stores
        /// the matching mask on the item.
        /// </summary>
        private void cbo_Validating(object sender, CancelEventArgs e) {

            DataGridViewComboBoxEditingControl cbo = sender as DataGridViewComboBoxEditingControl;
            DataGridView dgv = cbo.EditingControlDataGridView;
            String idNumber = cbo.Text;
            if (cbo.Items.IndexOf(idNumber) == -1) {
                // Each list is checked separately, so text already present in one list is not
                // added to it again.
                if (this.MaskList.IndexOf(idNumber) < 0) {
                    this.MaskList.Add(idNumber);
                }
                if (this.MaskCaptionsList.IndexOf(idNumber) < 0) {
                    this.MaskCaptionsList.Add(idNumber);
                }
                dgv.CurrentCell.Value = idNumber;
            }
        }

        #endregion
    }	// end of class MultiColumnViewConfigBrowser

}	// end of namespace Caldalix.Suite.Admin.ViewProfile
