/*
 * A grid browser lists the fields of a rule profile tab and lets them be edited in place. Each
 * column is bound through DataPropertyName to a property of the listed items. The owner supplies
 * the module, the tab, the dock site and the lookup categories through properties. Each selection
 * change, and the load event once, decides whether the lookup category column may be edited for
 * the selected field. The Calendar Push button raises EditCalendarPush with the selected field,
 * and the Carry button hands off to the grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;
using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix.Suite;

namespace Caldalix.Suite.Admin.RuleProfile
{
	/// <summary>
	/// Browser for editing the column settings of a rule profile tab
	/// </summary>
	public class MultiColumnRuleConfigBrowser : AdminGridBrowser
	{
		/// <summary>
		/// Disposed in Dispose when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Backing fields for the properties below. The setters store values without checks, and
		/// only ParentTab's setter has a side effect.
		/// </summary>
		private Module currentModule;
		private Tab parentTab;
        private Control subTabDockSite;
        
        /// <summary>
		/// Constructs MultiColumnRuleConfigBrowser
		/// </summary>
		public MultiColumnRuleConfigBrowser()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			//
			// Additional constructor initialization
			//
            mainCaption = "Tab Type";
            // These base-class fields set the caption and the empty-grid text; ParentTab's setter
            // later replaces noDataText.
            hideEmptyGrid = true;
            noDataText = "There are no fields available for the selected tab.";
            // Points the base browser at this grid so its shared grid handling acts on ListView.
            this.AdminGrid = this.ListView;
            // Together with ListView.ReadOnly = false in InitializeComponent, this lets cells in
            // columns not marked read-only be edited in place.
            isEditable = true;
        }
        
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
        {
            // disposing is false when the call comes from a finalizer, and then the managed
            // components are left alone.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base class is disposed on both paths.
            base.Dispose(disposing);
        }

        private Caldalix.UI.ZenvitiaButton CalendarPushButton;
        private Caldalix.UI.ZenvitiaButton carryButton;
        private Caldalix.UI.ZenvitiaPanel zenvitiaPanel1;
        private Caldalix.UI.ZenvitiaPanel zenvitiaPanel2;
        /// <summary>
        /// The data grid that holds every field row; the constructor assigns it to AdminGrid.
        /// </summary>
        private Caldalix.UI.ZenvitiaDataGridView ListView;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DefaultCaptionColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn CaptionColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn HintColumn;
        private Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn ReadOnlyColumn;
        private Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn HiddenColumn;
        private Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn RequiredColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DefaultValueColumn;
        /// <summary>
        /// Gets its items from LookupCategories, and its ReadOnly flag is recomputed on each
        /// selection change.
        /// </summary>
        private Caldalix.UI.ZenvitiaDataGridViewComboBoxColumn LookupCategoryColumn;
        /// <summary>
        /// This column is headed "Calendar Push" and is read-only. ShowHideCalendarButtons shows
        /// and hides it together with CalendarPushButton.
        /// </summary>
        private Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn HasDefaultValue;
        private Caldalix.UI.ZenvitiaLabel userLabel;

#region Windows Form Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.CalendarPushButton = new Caldalix.UI.ZenvitiaButton();
            this.carryButton = new Caldalix.UI.ZenvitiaButton();
            this.zenvitiaPanel1 = new Caldalix.UI.ZenvitiaPanel();
            this.userLabel = new Caldalix.UI.ZenvitiaLabel();
            this.zenvitiaPanel2 = new Caldalix.UI.ZenvitiaPanel();
            this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
            this.DefaultCaptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.CaptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.HintColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ReadOnlyColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.HiddenColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.RequiredColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.DefaultValueColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.LookupCategoryColumn = new Caldalix.UI.ZenvitiaDataGridViewComboBoxColumn();
            this.HasDefaultValue = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.GridClientPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.zenvitiaPanel1.SuspendLayout();
            this.zenvitiaPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
            this.SuspendLayout();
            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Controls.Add(this.zenvitiaPanel2);
            this.GridClientPanel.Controls.Add(this.zenvitiaPanel1);
            this.GridClientPanel.Size = new System.Drawing.Size(392, 268);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.CalendarPushButton);
            this.ButtonPanel.Controls.Add(this.carryButton);
            this.ButtonPanel.Location = new System.Drawing.Point(392, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 268);
            this.ButtonPanel.Controls.SetChildIndex(this.ConfigureButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.horizRule1, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.HorizRule, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.DeleteButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.CopyButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.carryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.CalendarPushButton, 0);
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
            this.ContentPanel.Size = new System.Drawing.Size(480, 272);
            // 
            // NoDataLabel
            // 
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
            // 
            // CalendarPushButton
            // 
            this.CalendarPushButton.Location = new System.Drawing.Point(8, 40);
            this.CalendarPushButton.Name = "CalendarPushButton";
            this.CalendarPushButton.Size = new System.Drawing.Size(72, 40);
            this.CalendarPushButton.TabIndex = 1;
            this.CalendarPushButton.Text = "Calendar Push";
            this.CalendarPushButton.Click += new System.EventHandler(this.CalendarPushButton_Click);
            // 
            // carryButton
            // 
            this.carryButton.Location = new System.Drawing.Point(8, 8);
            this.carryButton.Name = "carryButton";
            this.carryButton.Size = new System.Drawing.Size(72, 23);
            this.carryButton.TabIndex = 0;
            this.carryButton.Text = "Carry";
            this.carryButton.Click += new System.EventHandler(this.carryButton_Click);
            // 
            // zenvitiaPanel1
            // 
            this.zenvitiaPanel1.Controls.Add(this.userLabel);
            this.zenvitiaPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.zenvitiaPanel1.Location = new System.Drawing.Point(0, 246);
            this.zenvitiaPanel1.Name = "zenvitiaPanel1";
            this.zenvitiaPanel1.Size = new System.Drawing.Size(392, 22);
            this.zenvitiaPanel1.TabIndex = 26;
            // 
            // userLabel
            // 
            this.userLabel.Location = new System.Drawing.Point(4, 5);
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size(283, 15);
            this.userLabel.TabIndex = 26;
            this.userLabel.Text = "* denotes a user-defined tab or field";
            // 
            // zenvitiaPanel2
            // 
            this.zenvitiaPanel2.Controls.Add(this.ListView);
            this.zenvitiaPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zenvitiaPanel2.Location = new System.Drawing.Point(0, 0);
            this.zenvitiaPanel2.Name = "zenvitiaPanel2";
            this.zenvitiaPanel2.Size = new System.Drawing.Size(392, 246);
            this.zenvitiaPanel2.TabIndex = 27;
            // 
            // ListView
            // 
            this.ListView.AddNewItemVisible = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(246)))), ((int)(((byte)(242)))));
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
            this.RequiredColumn,
            this.DefaultValueColumn,
            this.LookupCategoryColumn,
            this.HasDefaultValue});
            this.ListView.DeleteItemVisible = false;
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.EditItemVisible = false;
            this.ListView.Location = new System.Drawing.Point(0, 0);
            this.ListView.Name = "ListView";
            this.ListView.ReadOnly = false;
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new System.Drawing.Size(392, 246);
            this.ListView.TabIndex = 25;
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
            this.CaptionColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.CaptionColumn.Width = 68;
            // 
            // HintColumn
            // 
            this.HintColumn.DataPropertyName = "Hint";
            this.HintColumn.HeaderText = "Hint";
            this.HintColumn.Name = "HintColumn";
            this.HintColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.HintColumn.Width = 51;
            // 
            // ReadOnlyColumn
            // 
            this.ReadOnlyColumn.DataPropertyName = "ReadOnly";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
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
            // RequiredColumn
            // 
            this.RequiredColumn.DataPropertyName = "Required";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.NullValue = "F";
            this.RequiredColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.RequiredColumn.HeaderText = "Required";
            this.RequiredColumn.Name = "RequiredColumn";
            this.RequiredColumn.Width = 75;
            // 
            // DefaultValueColumn
            // 
            this.DefaultValueColumn.DataPropertyName = "DefaultValue";
            this.DefaultValueColumn.HeaderText = "Default Value";
            this.DefaultValueColumn.Name = "DefaultValueColumn";
            this.DefaultValueColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            this.DefaultValueColumn.Width = 96;
            // 
            // LookupCategoryColumn
            // 
            this.LookupCategoryColumn.DataPropertyName = "LookupCategory";
            this.LookupCategoryColumn.HeaderText = "Lookup Category";
            this.LookupCategoryColumn.Name = "LookupCategoryColumn";
            this.LookupCategoryColumn.Width = 113;
            // 
            // HasDefaultValue
            // 
            this.HasDefaultValue.DataPropertyName = "HasDefaultValue";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.NullValue = "F";
            this.HasDefaultValue.DefaultCellStyle = dataGridViewCellStyle6;
            this.HasDefaultValue.HeaderText = "Calendar Push";
            this.HasDefaultValue.Name = "HasDefaultValue";
            this.HasDefaultValue.ReadOnly = true;
            this.HasDefaultValue.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.HasDefaultValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.HasDefaultValue.Width = 101;
            // 
            // MultiColumnRuleConfigBrowser
            // 
            this.Name = "MultiColumnRuleConfigBrowser";
            this.Size = new System.Drawing.Size(480, 344);
            this.Load += new System.EventHandler(this.ColumnRuleBrowser_Load);
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.zenvitiaPanel1.ResumeLayout(false);
            this.zenvitiaPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion
        /// <summary>
        /// Gets and sets the currently selected module
        /// </summary>
        public Caldalix.Suite.Data.Module CurrentModule
        {
            get
            {
                return currentModule;
            }
            set
            {
                currentModule = value;
            }
        }

		/// <summary>
		/// Gets and sets the Tab instance on which we are currently working
		/// </summary>
        public Tab ParentTab
        {
            get
            {
                return parentTab;
            }
            set
            {
                parentTab = value;
                // Once a tab is assigned the no-data text changes. Setting the tab back to null
                // does not restore the constructor's text.
                if(parentTab != null)
                {
                    noDataText = "There are no fields available.";
                }
            }
        }

        /// <summary>
        /// Gets or sets the instance of the Control from which this instance of
        /// MultiColumnRuleConfigBrowser was instantiated.
        /// </summary>
        public Control SubTabDockSite
        {
            get
            {
                return subTabDockSite;
            }
            set
            {
                subTabDockSite = value;
            }
        }
        
        /// <summary>
        /// Stays null until the LookupCategories setter runs, so the combo column has no items
        /// before then.
        /// </summary>
        private IExtBindingList lookupCategories;
        /// <summary>
        /// Gets or sets the lookup categories offered in the lookup category column
        /// </summary>
        public IExtBindingList LookupCategories
        {
            get
            {
                return lookupCategories;
            }
            set
            {
                lookupCategories = value;
                // The members are set before DataSource so the combo column binds with them. Cells
                // store LookupCodeCategory_id and show CategoryName.
                this.LookupCategoryColumn.DisplayMember = "CategoryName";
                this.LookupCategoryColumn.ValueMember = "LookupCodeCategory_id";
                this.LookupCategoryColumn.DataSource = lookupCategories;
            }
        }
        
		protected override void OnSelectionChanged( EventArgs e )
		{
			Caldalix.Exceptions.ThrowIfNull( e, "e" );
			
			base.OnSelectionChanged (e);
			// The cast gives null when nothing is selected and throws if the selected item is
			// another type. Example: a "String Lookup" field named status_cd leaves the lookup
			// column editable. A "String Lookup" field named eventType_cd, or a field of any other
			// type, makes it read-only.
			RuleProfileColumn selItem = (RuleProfileColumn)this.SelectedItem;			
			// With no selection the column keeps whatever ReadOnly state the previous selection
			// left.
			if( selItem == null )
			{
				return;
			}
			
			// The ReadOnly flag belongs to the whole column, so it is recomputed on every
			// selection change for the selected field only. Lookup category stays editable only
			// for a "String Lookup" column other than eventType_cd. IsNull is tested first so that
			// Value is never read from a null column type.
			this.LookupCategoryColumn.ReadOnly = 
				selItem.ColumnType.IsNull || selItem.ColumnType.Value != "String Lookup" || 
				selItem.ColumnName.Value.Equals("eventType_cd");
		}

        /// <summary>
        /// Wired to Load in InitializeComponent.
        /// </summary>
        private void ColumnRuleBrowser_Load(object sender, System.EventArgs e)
        {
            // Builds a new font with the header's current family and size but regular style.
            this.HeaderLabel.Font = new Font(this.HeaderLabel.Font, FontStyle.Regular);
            // Applies the lookup-category rule to the row selected at load, before the user
            // changes the selection.
            this.OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Delegate list filled and emptied by the event accessors below; it is null while nobody
        /// subscribes.
        /// </summary>
        private EventHandler<EditEventArgs> editCalendarPush;
        /// <summary>
        /// Raised by the Calendar Push button. Handlers receive EditEventArgs whose Data holds the
        /// selected field.
        /// </summary>
        public event EventHandler<EditEventArgs> EditCalendarPush
        {
            add
            {
                editCalendarPush += value;
            }
            remove
            {
                editCalendarPush -= value;
            }
        }
        
        /// <summary>
        /// Wired to the button's Click event in InitializeComponent.
        /// </summary>
        private void CalendarPushButton_Click(object sender, System.EventArgs e)
        {
            OnEditCalendarPush(EventArgs.Empty);
        }

        private void OnEditCalendarPush(EventArgs eventArgs)
        {
            // The only caller passes EventArgs.Empty, which is not null, so this check does not
            // throw on that path.
            Caldalix.Exceptions.ThrowIfNull(eventArgs, "e");
            
            // The event is raised only when something has subscribed.
            if (editCalendarPush != null)
            {
                EditEventArgs e = new EditEventArgs();
                // Handlers get the selected field, or null when no row is selected.
                e.Data = this.SelectedItem;
                // Handlers run synchronously in the order they subscribed, and an exception from
                // one of them reaches the click handler.
                editCalendarPush(this, e);
            }
        }

        /// <summary>
        /// The grid's own Carry method does all the work; this handler adds nothing before or after
        /// it.
        /// </summary>
        private void carryButton_Click(object sender, EventArgs e)
        {
            ListView.Carry();
        }
        
        /// <summary>
        /// Toggles only the Carry button. The Calendar Push controls have their own method.
        /// </summary>
        public void ShowHideButtons(bool value)
        {
            this.carryButton.Visible = value;
        }

        /// <summary>
        /// Shows or hides the Calendar Push button and its matching grid column together.
        /// </summary>
        public void ShowHideCalendarButtons(bool value)
        {
            this.CalendarPushButton.Visible = value;
            // The "Calendar Push" column is shown and hidden together with its button so the two
            // never disagree.
            this.HasDefaultValue.Visible = value;
        }
	}
}
