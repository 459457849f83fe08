/*
 * Shows the users of one alert profile in a grid with a read-only name column and two tick
 * columns, one for e-mail alerts and one for system alerts. A caller passes the profile through
 * SetData and assigns the user list through UserProfiles, and then Bind shows the profile name and
 * binds the list. The Select All and Deselect All buttons do not change any rows themselves: they
 * raise events that are stored in the Events list, and the grid repaints after the handlers run.
 * CanClose commits the pending cell edit and refuses to close while any user has changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.RulesEngine
{
   public class UserProfileEditor : AdminEditor
   {
      #region Windows Form Designer generated code
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// The grid applies this style only to a bound list named "DataList". Its columns map to the
      /// properties UserName, BoolEmailAlert and BoolSystemAlert.
      /// </summary>
      private System.Windows.Forms.DataGridTableStyle dataGridTableStyle1;
      private System.Windows.Forms.DataGridTextBoxColumn dataGridTextBoxColumn1;
      private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumn1;
      private System.Windows.Forms.DataGridBoolColumn dataGridBoolColumnSystemAlert;
      private ZenvitiaPanel PanelSelectionButtons;
      private ZenvitiaButton DeSelectAllButton;
      private ZenvitiaButton SelectAllButton;
      private ZenvitiaDataGrid UserGrid;
      private ZenvitiaPanel GridPanel;
      private ZenvitiaLabel SearchLabel;
      private ZenvitiaHintTextBox zenvitiaHintTextBox1;

      /// <summary> 
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing )
         {
            if( components != null )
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
         this.PanelSelectionButtons = new ZenvitiaPanel();
         this.zenvitiaHintTextBox1 = new ZenvitiaHintTextBox();
         this.SearchLabel = new ZenvitiaLabel();
         this.SelectAllButton = new ZenvitiaButton();
         this.DeSelectAllButton = new ZenvitiaButton();
         this.GridPanel = new ZenvitiaPanel();
         this.UserGrid = new ZenvitiaDataGrid();
         this.dataGridTableStyle1 = new System.Windows.Forms.DataGridTableStyle();
         this.dataGridTextBoxColumn1 = new System.Windows.Forms.DataGridTextBoxColumn();
         this.dataGridBoolColumn1 = new System.Windows.Forms.DataGridBoolColumn();
         this.dataGridBoolColumnSystemAlert = new System.Windows.Forms.DataGridBoolColumn();
         this.ButtonPanel.SuspendLayout();
         this.ClientPanel.SuspendLayout();
         this.messagePanel.SuspendLayout();
         this.ContentPanel.SuspendLayout();
         this.MainPanel.SuspendLayout();
         this.TopPanel.SuspendLayout();
         this.PanelSelectionButtons.SuspendLayout();
         this.GridPanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.UserGrid)).BeginInit();
         this.SuspendLayout();
         // 
         // ButtonPanel
         // 
         this.ButtonPanel.Location = new System.Drawing.Point( 388, 4 );
         this.ButtonPanel.Size = new System.Drawing.Size( 88, 304 );
         // 
         // ClientPanel
         // 
         this.ClientPanel.Controls.Add( this.GridPanel );
         this.ClientPanel.Controls.Add( this.PanelSelectionButtons );
         this.ClientPanel.Size = new System.Drawing.Size( 388, 272 );
         // 
         // messagePanel
         // 
         this.messagePanel.Size = new System.Drawing.Size( 388, 32 );
         // 
         // messageLabel
         // 
         this.messageLabel.Size = new System.Drawing.Size( 388, 24 );
         // 
         // ContentPanel
         // 
         this.ContentPanel.Location = new System.Drawing.Point( 0, 64 );
         this.ContentPanel.Size = new System.Drawing.Size( 476, 308 );
         // 
         // NoDataLabel
         // 
         this.NoDataLabel.Location = new System.Drawing.Point( 0, 24 );
         this.NoDataLabel.Size = new System.Drawing.Size( 476, 40 );
         // 
         // HeaderPanel
         // 
         this.HeaderPanel.Size = new System.Drawing.Size( 476, 8 );
         // 
         // MainPanel
         // 
         this.MainPanel.Size = new System.Drawing.Size( 476, 372 );
         // 
         // TopPanel
         // 
         this.TopPanel.Size = new System.Drawing.Size( 476, 24 );
         // 
         // HeaderLabel
         // 
         this.HeaderLabel.Size = new System.Drawing.Size( 468, 16 );
         // 
         // PanelSelectionButtons
         // 
         this.PanelSelectionButtons.Controls.Add( this.zenvitiaHintTextBox1 );
         this.PanelSelectionButtons.Controls.Add( this.SearchLabel );
         this.PanelSelectionButtons.Controls.Add( this.SelectAllButton );
         this.PanelSelectionButtons.Controls.Add( this.DeSelectAllButton );
         this.PanelSelectionButtons.Dock = System.Windows.Forms.DockStyle.Top;
         this.PanelSelectionButtons.Location = new System.Drawing.Point( 0, 0 );
         this.PanelSelectionButtons.Name = "PanelSelectionButtons";
         this.PanelSelectionButtons.Size = new System.Drawing.Size( 388, 63 );
         this.PanelSelectionButtons.TabIndex = 0;
         // 
         // zenvitiaHintTextBox1
         // 
         this.zenvitiaHintTextBox1.AllowUnsafeSqlLiteral = false;
         this.zenvitiaHintTextBox1.HintText = "Type part of a user name here";
         this.zenvitiaHintTextBox1.Location = new System.Drawing.Point( 53, 36 );
         this.zenvitiaHintTextBox1.Name = "zenvitiaHintTextBox1";
         this.zenvitiaHintTextBox1.Size = new System.Drawing.Size( 324, 20 );
         this.zenvitiaHintTextBox1.TabIndex = 5;
         this.zenvitiaHintTextBox1.Accepted += new System.EventHandler( this.zenvitiaHintTextBox1_Accepted );
         // 
         // SearchLabel
         // 
         this.SearchLabel.AutoSize = true;
         this.SearchLabel.Location = new System.Drawing.Point( 5, 39 );
         this.SearchLabel.Name = "SearchLabel";
         this.SearchLabel.Size = new System.Drawing.Size( 44, 13 );
         this.SearchLabel.TabIndex = 4;
         this.SearchLabel.Text = "Search:";
         // 
         // SelectAllButton
         // 
         this.SelectAllButton.Location = new System.Drawing.Point( 8, 5 );
         this.SelectAllButton.Name = "SelectAllButton";
         this.SelectAllButton.Size = new System.Drawing.Size( 75, 23 );
         this.SelectAllButton.TabIndex = 1;
         this.SelectAllButton.Text = "Select All";
         this.SelectAllButton.Click += new System.EventHandler( this.SelectAllButton_Click );
         // 
         // DeSelectAllButton
         // 
         this.DeSelectAllButton.Location = new System.Drawing.Point( 96, 5 );
         this.DeSelectAllButton.Name = "DeSelectAllButton";
         this.DeSelectAllButton.Size = new System.Drawing.Size( 75, 23 );
         this.DeSelectAllButton.TabIndex = 0;
         this.DeSelectAllButton.Text = "Deselect All";
         this.DeSelectAllButton.Click += new System.EventHandler( this.DeSelectAllButton_Click );
         // 
         // GridPanel
         // 
         this.GridPanel.Controls.Add( this.UserGrid );
         this.GridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.GridPanel.Location = new System.Drawing.Point( 0, 63 );
         this.GridPanel.Name = "GridPanel";
         this.GridPanel.Size = new System.Drawing.Size( 388, 209 );
         this.GridPanel.TabIndex = 1;
         // 
         // UserGrid
         // 
         this.UserGrid.AccessibleName = "DataGrid";
         this.UserGrid.AccessibleRole = System.Windows.Forms.AccessibleRole.Table;
         this.UserGrid.CaptionVisible = false;
         this.UserGrid.DataMember = "";
         this.UserGrid.Dock = System.Windows.Forms.DockStyle.Fill;
         this.UserGrid.Location = new System.Drawing.Point( 0, 0 );
         this.UserGrid.Name = "UserGrid";
         this.UserGrid.RowHeaderWidth = 5;
         this.UserGrid.Size = new System.Drawing.Size( 388, 209 );
         this.UserGrid.TabIndex = 1;
         this.UserGrid.TableStyles.AddRange( new System.Windows.Forms.DataGridTableStyle[] {
                                                                                              this.dataGridTableStyle1} );
         // 
         // dataGridTableStyle1
         // 
         this.dataGridTableStyle1.AlternatingBackColor = System.Drawing.SystemColors.InactiveCaptionText;
         this.dataGridTableStyle1.DataGrid = this.UserGrid;
         this.dataGridTableStyle1.GridColumnStyles.AddRange( new System.Windows.Forms.DataGridColumnStyle[] {
                                                                                                                this.dataGridTextBoxColumn1,
                                                                                                                this.dataGridBoolColumn1,
                                                                                                                this.dataGridBoolColumnSystemAlert} );
         this.dataGridTableStyle1.GridLineColor = System.Drawing.SystemColors.InactiveBorder;
         this.dataGridTableStyle1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
         this.dataGridTableStyle1.MappingName = "DataList";
         // 
         // dataGridTextBoxColumn1
         // 
         this.dataGridTextBoxColumn1.Format = "";
         this.dataGridTextBoxColumn1.FormatInfo = null;
         this.dataGridTextBoxColumn1.HeaderText = "User";
         this.dataGridTextBoxColumn1.MappingName = "UserName";
         this.dataGridTextBoxColumn1.ReadOnly = true;
         this.dataGridTextBoxColumn1.Width = 250;
         // 
         // dataGridBoolColumn1
         // 
         this.dataGridBoolColumn1.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
         this.dataGridBoolColumn1.AllowNull = false;
         this.dataGridBoolColumn1.HeaderText = "E-mail";
         this.dataGridBoolColumn1.MappingName = "BoolEmailAlert";
         this.dataGridBoolColumn1.NullValue = "False";
         this.dataGridBoolColumn1.Width = 50;
         // 
         // dataGridBoolColumnSystemAlert
         // 
         this.dataGridBoolColumnSystemAlert.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
         this.dataGridBoolColumnSystemAlert.AllowNull = false;
         this.dataGridBoolColumnSystemAlert.HeaderText = "System";
         this.dataGridBoolColumnSystemAlert.MappingName = "BoolSystemAlert";
         this.dataGridBoolColumnSystemAlert.Width = 50;
         // 
         // UserProfileEditor
         // 
         this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.Name = "UserProfileEditor";
         this.Size = new System.Drawing.Size( 476, 380 );
         this.ButtonPanel.ResumeLayout( false );
         this.ClientPanel.ResumeLayout( false );
         this.messagePanel.ResumeLayout( false );
         this.ContentPanel.ResumeLayout( false );
         this.MainPanel.ResumeLayout( false );
         this.TopPanel.ResumeLayout( false );
         this.PanelSelectionButtons.ResumeLayout( false );
         this.PanelSelectionButtons.PerformLayout();
         this.GridPanel.ResumeLayout( false );
         ((System.ComponentModel.ISupportInitialize)(this.UserGrid)).EndInit();
         this.ResumeLayout( false );

      }
      #endregion
      #endregion

      /// <summary>
      /// Each item is cast to AlertProfile_User by CanClose and by the search, so other item types
      /// throw there.
      /// </summary>
      private Caldalix.IExtBindingList userProfiles;
      /// <summary>
      /// Returning null means the editor gives no control for docking edits.
      /// </summary>
      public override Control EditDockSite { get { return null; } }
      public UserProfileEditor()
      {
         InitializeComponent();

         // This is set after InitializeComponent, so the base editor's caption reads "Users".
         mainCaption = "Users";
      }
      public Caldalix.IExtBindingList UserProfiles
      {
         get { return userProfiles; }
         set
         {
            userProfiles = value;
            // The value must not be null. The grid then offers no row for adding users.
            userProfiles.AllowNew = false;
         }
      }

      /// <summary>
      /// Set by SetData; Bind reads only its Name.
      /// </summary>
      private AlertProfile alertProfile;
      /// <summary>
      /// Private keys keep these events apart in the Events list.
      /// </summary>
      private object onSelectAll = new object();
      private object onDeselectAll = new object();

      /// <summary>
      /// Several handlers may subscribe, and they are combined in one delegate and called in the
      /// order they were added.
      /// </summary>
      public event EventHandler OnSelectAll
      {
         add { Events.AddHandler( onSelectAll, value ); }
         remove { Events.RemoveHandler( onSelectAll, value ); }
      }

      public event EventHandler OnDeselectAll
      {
         add { Events.AddHandler( onDeselectAll, value ); }
         remove { Events.RemoveHandler( onDeselectAll, value ); }
      }


      public override bool CanClose
      {
         get
         {
            // With no list assigned there is nothing to lose.
            if( userProfiles == null )
               return true;
            // Commits an unfinished edit in the current cell first, so a tick just clicked is seen
            // by IsDirty below.
            UserGrid.EndEdit( dataGridTableStyle1.GridColumnStyles[ UserGrid.CurrentCell.ColumnNumber ], UserGrid.CurrentRowIndex, false );
            for( int i = 0; i < userProfiles.Count; ++i )
            {
               // A single changed user blocks closing; an empty list allows it.
               if( ( (AlertProfile_User)userProfiles[i] ).IsDirty() == true )
                  return false;
            }
            return true;
         }
      }
      /// <summary>
      /// A non-AlertProfile argument throws an InvalidCastException here. A null passes the cast
      /// but makes Bind fail when it reads Name.
      /// </summary>
      protected override void SetData( object data )
      {
         alertProfile = (AlertProfile)data;
      }
      protected override void Bind()
      {
         // SetData must run first so alertProfile is set.
         HeaderLabel.Text = alertProfile.Name.Value;
         UserGrid.DataSource = userProfiles;
      }

      protected override void InternalAfterSave()
      {
         base.InternalAfterSave();
         // Reassigns the same list and repaints, so the rows show the values as they stand after
         // the save.
         UserGrid.DataSource = userProfiles;
         UserGrid.Refresh();
      }

      private void SelectAllButton_Click( object sender, EventArgs e )
      {
         if( Events[ onSelectAll ] != null )
         {
            EventHandler selectAllEvent = ( EventHandler )Events[ onSelectAll ];
            // Handlers get null EventArgs and must not read it.
            selectAllEvent( this, null );
            // Repaints only after a handler has run, since handlers change the rows outside the
            // grid.
            UserGrid.Refresh();
         }
      }

      private void DeSelectAllButton_Click( object sender, EventArgs e )
      {
         if( Events[ onDeselectAll ] != null )
         {
            EventHandler deselectAllEvent = ( EventHandler )Events[ onDeselectAll ];
            // Same pattern as Select All: nothing happens when no handler is attached.
            deselectAllEvent( this, null );
            UserGrid.Refresh();
         }
      }

      /// <summary>
      /// Runs when the text box raises Accepted. UserProfiles must be assigned before this, and
      /// every UserName must be non-null. For example, with the users Anne, John and Joan, typing
      /// "jo" picks row 1, which is John.
      /// </summary>
      private void zenvitiaHintTextBox1_Accepted( object sender, EventArgs e )
      {
         for( int i = 0; i < userProfiles.Count; ++i )
         {
            string userName = ( (AlertProfile_User)userProfiles[ i ] ).UserName.ToString();
            // The first match in list order wins, ignoring case under the current culture. Empty
            // text matches the first user, and no match leaves the current row where it was.
            if( userName.StartsWith( zenvitiaHintTextBox1.Text, StringComparison.CurrentCultureIgnoreCase ) == true )
            {
               UserGrid.CurrentRowIndex = i;
               // Moves the cursor to the match without leaving the row highlighted.
               UserGrid.UnSelect( i );
               break;
            }
         }
      }
   }
}
