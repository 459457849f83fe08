/*
 * Lists a module's tabs in a read-only grid and decides which new, edit and delete actions are
 * offered for them. SetData keeps the bound list and sets button state from its first row. Each
 * selection change recomputes button state for the selected tab and raises RefreshColumnList with
 * the current module and that tab. NewItem either raises the new-item request directly or pops a
 * menu offering a new tab or a subtab. CurrentModule must be set before data or selections arrive,
 * because the button and new-item logic read its Module_id.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using NullableTypes;
using Caldalix;
using Caldalix.Suite;
using Caldalix.UI;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Admin.ViewProfile;
using Caldalix.Suite.Admin.RuleProfile;
using Caldalix.Suite.Data;

#endregion

namespace Caldalix.Suite.Admin.Tab
{
   using Tab = Caldalix.Suite.Data.Tab;

   public class TabBrowser : AdminGridBrowser
   {
      
      #region Designer-Generated Fields

      private ZenvitiaContextMenu newContext;
      private MenuItem newTabMenu;
      private MenuItem newSubtabMenu;
      private ZenvitiaDataGridViewTextBoxColumn CaptionColumn;
      private ZenvitiaDataGridViewTextBoxColumn DescriptionColumn;
      private ZenvitiaDataGridViewTextBoxColumn PosColumn;
      private ZenvitiaDataGridViewTextBoxColumn IsAdhocTabColumn;
      private ZenvitiaDataGridViewTextBoxColumn AllowMultipleRecordsColumn;
      private ZenvitiaDataGridViewTextBoxColumn TabIdColumn;
      private ZenvitiaDataGridView ListView;
      private IContainer components;

      #endregion

      #region Fields

      /// <summary>
      /// Raised on every selection change so listeners can reload their column list for the chosen
      /// module and tab.
      /// </summary>
      public event EventHandler<RefreshColumnListEventArgs> RefreshColumnList;
      /// <summary>
      /// Last list given to SetData; may be null.
      /// </summary>
      protected IExtBindingList tabs;
      /// <summary>
      /// Read without a null check by EnableDisableButtons and NewItem.
      /// </summary>
      private Module currentModule;

      #endregion

      #region Constructor

   
      public TabBrowser()
      {
         this.InitializeComponent();
         mainCaption = "Tabs";
         hideEmptyGrid = true;
         noDataText = "There are no tabs available for the selected module.";
         // Hands the grid to the base class, which drives selection and the empty-grid message
         // from it.
         AdminGrid = this.ListView;
      }

      #endregion
     
      #region Overridden Methods

      protected override void Dispose(bool disposing)
      {
         if( disposing )
         {
            if( components != null )
            {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      #endregion

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
         DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
         this.ListView = new ZenvitiaDataGridView();
         this.newContext = new ZenvitiaContextMenu();
         this.newTabMenu = new MenuItem();
         this.newSubtabMenu = new MenuItem();
         this.CaptionColumn = new ZenvitiaDataGridViewTextBoxColumn();
         this.DescriptionColumn = new ZenvitiaDataGridViewTextBoxColumn();
         this.PosColumn = new ZenvitiaDataGridViewTextBoxColumn();
         this.IsAdhocTabColumn = new ZenvitiaDataGridViewTextBoxColumn();
         this.AllowMultipleRecordsColumn = new ZenvitiaDataGridViewTextBoxColumn();
         this.TabIdColumn = new ZenvitiaDataGridViewTextBoxColumn();
         this.GridClientPanel.SuspendLayout();
         this.ButtonPanel.SuspendLayout();
         this.ContentPanel.SuspendLayout();
         this.MainPanel.SuspendLayout();
         this.TopPanel.SuspendLayout();
         ((ISupportInitialize)(this.ListView)).BeginInit();
         this.SuspendLayout();
         // 
         // GridClientPanel
         // 
         this.GridClientPanel.Controls.Add( this.ListView );
         this.GridClientPanel.Size = new Size( 464, 334 );
         // 
         // ButtonPanel
         // 
         this.ButtonPanel.Location = new Point( 464, 4 );
         this.ButtonPanel.Size = new Size( 88, 334 );
         this.NewButton.BackColor = SystemColors.ControlDark;
         this.NewButton.UseVisualStyleBackColor = false;
         this.HorizRule.Size = new Size( 68, 2 );
         this.horizRule1.Size = new Size( 65, 2 );
         this.ConfigureButton.Visible = true;
         // 
         // ContentPanel
         // 
         this.ContentPanel.Location = new Point( 0, 70 );
         this.ContentPanel.Size = new Size( 552, 338 );
         this.NoDataLabel.Location = new Point( 0, 30 );
         this.NoDataLabel.Size = new Size( 552, 40 );
         // 
         // HeaderPanel
         // 
         this.HeaderPanel.Size = new Size( 552, 8 );
         // 
         // MainPanel
         // 
         this.MainPanel.Size = new Size( 552, 408 );
         // 
         // TopPanel
         // 
         this.TopPanel.Size = new Size( 552, 30 );
         this.TopPanel.Visible = true;
         // 
         // HeaderLabel
         // 
         this.HeaderLabel.Size = new Size( 544, 22 );
         this.HeaderLabel.Text = "Tabs";
         // 
         // ListView
         // 
         this.ListView.AddNewItemVisible = false;
         dataGridViewCellStyle1.BackColor = Color.FromArgb( ( (int)( ( (byte)( 245 ) ) ) ), ( (int)( ( (byte)( 246 ) ) ) ), ( (int)( ( (byte)( 242 ) ) ) ) );
         this.ListView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
         dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
         dataGridViewCellStyle2.BackColor = SystemColors.Control;
         dataGridViewCellStyle2.Font = new Font( "Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ( (byte)( 0 ) ) );
         dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
         dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
         dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
         dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
         this.ListView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
         this.ListView.Columns.AddRange( new DataGridViewColumn[] {
            this.CaptionColumn,
            this.DescriptionColumn,
            this.PosColumn,
            this.IsAdhocTabColumn,
            this.AllowMultipleRecordsColumn,
            this.TabIdColumn} );
         this.ListView.Dock = DockStyle.Fill;
         this.ListView.Location = new Point( 0, 0 );
         this.ListView.Name = "ListView";
         this.ListView.RefreshListVisible = false;
         this.ListView.Size = new Size( 464, 334 );
         this.ListView.TabIndex = 22;
         // 
         // newContext
         // 
         this.newContext.MenuItems.AddRange( new MenuItem[] {
            this.newTabMenu,
            this.newSubtabMenu} );
         // 
         // newTabMenu
         // 
         this.newTabMenu.Index = 0;
         this.newTabMenu.Text = "New &Tab ...";
         this.newTabMenu.Click += new EventHandler(this.newTabMenu_Click);
         // 
         // newSubtabMenu
         // 
         this.newSubtabMenu.Index = 1;
         this.newSubtabMenu.Text = "New &Subtab ...";
         this.newSubtabMenu.Click += new EventHandler(this.newSubtabMenu_Click);
         // 
         // CaptionColumn
         // 
         this.CaptionColumn.DataPropertyName = "Caption";
         this.CaptionColumn.HeaderText = "Caption";
         this.CaptionColumn.Name = "CaptionColumn";
         this.CaptionColumn.ReadOnly = true;
         this.CaptionColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
         this.CaptionColumn.Width = 68;
         // 
         // DescriptionColumn
         // 
         this.DescriptionColumn.DataPropertyName = "Description";
         this.DescriptionColumn.HeaderText = "Description";
         this.DescriptionColumn.Name = "DescriptionColumn";
         this.DescriptionColumn.ReadOnly = true;
         this.DescriptionColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
         this.DescriptionColumn.Width = 85;
         // 
         // PosColumn
         // 
         this.PosColumn.DataPropertyName = "Position";
         this.PosColumn.HeaderText = "Position";
         this.PosColumn.Name = "PosColumn";
         this.PosColumn.ReadOnly = true;
         this.PosColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
         this.PosColumn.Width = 69;
         // 
         // IsAdhocTabColumn
         // 
         this.IsAdhocTabColumn.DataPropertyName = "IsAdhocTabStr";
         this.IsAdhocTabColumn.HeaderText = "On-Demand Tab";
         this.IsAdhocTabColumn.Name = "IsAdhocTabColumn";
         this.IsAdhocTabColumn.ReadOnly = true;
         this.IsAdhocTabColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
         this.IsAdhocTabColumn.Width = 111;
         // 
         // AllowMultipleRecordsColumn
         // 
         this.AllowMultipleRecordsColumn.DataPropertyName = "AllowMultipleRecordsStr";
         this.AllowMultipleRecordsColumn.HeaderText = "Allow Multiple Records";
         this.AllowMultipleRecordsColumn.Name = "AllowMultipleRecordsColumn";
         this.AllowMultipleRecordsColumn.ReadOnly = true;
         this.AllowMultipleRecordsColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
         this.AllowMultipleRecordsColumn.Width = 139;
         // 
         // TabIdColumn
         // 
         this.TabIdColumn.DataPropertyName = "Tab_id";
         this.TabIdColumn.HeaderText = "Tab ID";
         this.TabIdColumn.Name = "TabIdColumn";
         this.TabIdColumn.ReadOnly = true;
         this.TabIdColumn.Resizable = DataGridViewTriState.True;
         this.TabIdColumn.SortMode = DataGridViewColumnSortMode.Programmatic;
         this.TabIdColumn.Width = 65;
         // 
         // TabBrowser
         // 
         this.Name = "TabBrowser";
         this.Size = new Size( 552, 416 );
         this.GridClientPanel.ResumeLayout( false );
         this.ButtonPanel.ResumeLayout( false );
         this.ContentPanel.ResumeLayout( false );
         this.MainPanel.ResumeLayout( false );
         this.TopPanel.ResumeLayout( false );
         ((ISupportInitialize)(this.ListView)).EndInit();
         this.ResumeLayout( false );

      }
      #endregion

      #region Public Properties

      public Module CurrentModule
      {
         set
         {
            currentModule = value;
         }
         get
         {
            return currentModule;
         }
      }
      #endregion

      #region Protected Methods

      protected override void SetData(IExtBindingList dataList)
      {
         base.SetData(dataList);
         tabs = dataList;
         // An empty or null list leaves the buttons in whatever state they were already in.
         if( tabs != null && tabs.Count > 0 )
         {
            EnableDisableButtons((Tab)tabs[0]);
         }
      }

      protected override void OnFontChanged(EventArgs e)
      {
         base.OnFontChanged (e);
         // The header follows the control's new font family and size but stays regular weight.
         HeaderLabel.Font = new Font(this.Font, FontStyle.Regular);
      }


      protected virtual void OnRefreshColumnList(RefreshColumnListEventArgs e)
      {
         Exceptions.ThrowIfNull(e, "e");

         if( RefreshColumnList != null )
         {
            RefreshColumnList(this, e);
         }
      }

      protected override void OnSelectionChanged(EventArgs e)
      {
         base.OnSelectionChanged(e);

         EnableDisableButtons((Tab)this.SelectedItem);
         OnRefreshColumnList(new RefreshColumnListEventArgs(currentModule, (Tab)this.SelectedItem));
      }


      #endregion

      #region Private Methods
      
      /// <summary>
      /// Every action is enabled first, and each rule below can only switch some off. The two
      /// checks are independent. A non-adhoc tab in module 8 ends with New, Edit and Delete all
      /// disabled. An adhoc tab in module 8 keeps EditButton enabled, although the grid's edit item
      /// is hidden.
      /// </summary>
      private void EnableDisableButtons(Tab myTab)
      {
         NewButton.Enabled = true;
         EditButton.Enabled = true;
         DeleteButton.Enabled = true; 

         ListView.DeleteItemVisible = true; 
         ListView.EditItemVisible = true; 

         // Disable new/delete for calendar module
         //
         if( currentModule.Module_id == 8 )
         {
            NewButton.Enabled = false;
            DeleteButton.Enabled = false; 
            ListView.DeleteItemVisible = false; 
            ListView.EditItemVisible = false; 
         }

         // Disable edit/delete when the tab is not adhoc
         //
         if( myTab.IsAdhocTab.Value.Equals("F") )
         {
            EditButton.Enabled = false;
            DeleteButton.Enabled = false;
            ListView.DeleteItemVisible = false; 
            ListView.EditItemVisible = false; 
         }            
      }

      protected override void NewItem()
      {
         SetStatusText("", false);

         // Don't allow new tabs for calendar module
         if( currentModule.Module_id == 8 )
         {
            MessageBox.Show("New tabs are not supported within the Calendar Module");
            return;
         }

         // If there are no rows then send a blank tab
         if( this.SelectedItem == null )
         {
            RaiseOnNew( null );
            return;
         }

         // Get selected item
         //
         Tab mySubTab = null;
         Tab mySelectedItem = (Tab)this.SelectedItem;
         // The subtab target is the selected tab if it is top-level, otherwise its parent.
         // Selecting subtab B of top-level tab A offers "New Subtab of A".
         if( ((Tab)this.SelectedItem).ParentTab == null )
         {
            mySubTab = (Tab)this.SelectedItem;
         }
         else
         {
            mySubTab = ((Tab)this.SelectedItem).ParentTab;
         }

         // If this is not an adhoc tab then create a blank object
         // otherwise offer a subtab of the parent
         //
         if( mySelectedItem.IsAdhocTab.Value.Equals("F") )
         {
            RaiseOnNew( new TabEventArgs(null) );
            return;
         }

         // The Tag carries the parent tab to newSubtabMenu_Click.
         newSubtabMenu.Tag = mySubTab;
         // Ampersands are doubled so a caption such as "R&D" shows literally instead of becoming a
         // menu mnemonic.
         newSubtabMenu.Text = string.Format("New &Subtab of {0} ...", mySubTab.Caption.Value.Replace("&", "&&") );
         newContext.Show(NewButton, Point.Empty);
      }

      private void newTabMenu_Click(object sender, EventArgs e)
      {
         RaiseOnNew( new TabEventArgs(null) );
      }

      private void newSubtabMenu_Click(object sender, EventArgs e)
      {
         // Uses the Tag stored by the most recent NewItem call.
         RaiseOnNew( new TabEventArgs((Tab)newSubtabMenu.Tag) );
      }

      #endregion
   }
}
