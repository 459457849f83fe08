/*
 * Hosts an editable grid of rule profile columns on top of the shared admin grid browser. It hides
 * the New, Edit and Delete buttons and shows Save, Carry, Calendar Push and Refresh Server. Each
 * grid row binds the caption, hint, flags, default value and lookup category of one item. The
 * lookup category combo takes its choices from the list assigned to LookupCategories. On each
 * selection change, and once on load, that combo column is locked unless the selected column is a
 * "String Lookup", and Calendar Push hands the selected item to EditCalendarPush subscribers.
 */
namespace Caldalix.Suite.Admin.RuleProfile
{
    using Caldalix;
    using Caldalix.Suite.Data;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    ///   The rule profile column configuration browser.
    /// </summary>
    ///
    public class SingleColumnRuleConfigBrowser : AdminGridBrowser
    {
        #region Public Events

        /// <summary>
        ///   Raised when the user edits an item.
        /// </summary>
        public event EventHandler<EditEventArgs> EditCalendarPush;

        #endregion Public Events

        #region Public Properties

        /// <summary>
        /// Must be assigned before lookup category cells can show names, because the combo column
        /// has no other data source.
        /// </summary>
        public IExtBindingList LookupCategories
        {
            set
            {
                lookupCategories = value;
                // Display and value members are set before DataSource, so the combo binds with
                // them straight away. Cells show CategoryName but store LookupCodeCategory_id in
                // the bound LookupCategory property.
                LookupCategoryColumn.DisplayMember = "CategoryName";
                LookupCategoryColumn.ValueMember = "LookupCodeCategory_id";
                LookupCategoryColumn.DataSource = lookupCategories;
            }
            get
            {
                return lookupCategories;
            }
        }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        ///   Initializes a new instance of the Browser class.
        /// </summary>
        /// 
        public SingleColumnRuleConfigBrowser()
            : base()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
          
            mainCaption = "Type Configuration";
            // Hands the designer-built grid to the base browser, which supplies SelectedItem and
            // raises selection changes from it.
            this.AdminGrid = ListView;
            isEditable = true;
           
        }

        #endregion Constructors

        #region Protected Methods

        protected override void OnSelectionChanged(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");
            base.OnSelectionChanged(e);
            // With nothing selected, the combo column keeps whatever read-only state it last had.
            if (SelectedItem == null)
            {
                return;
            }
            RuleProfileColumn column = (RuleProfileColumn)this.SelectedItem;
            // ColumnType is tested for null before its Value is read. A type of "String Lookup"
            // leaves the combo editable, while any other type, or a null one, makes it read-only.
            // ReadOnly is set on the whole column, so it follows the selected row rather than each
            // row's own type.
            LookupCategoryColumn.ReadOnly = column.ColumnType.IsNull || ! column.ColumnType.Value.Equals("String Lookup");
        }

  
        #endregion Protected Methods

        #region Private Methods

        /// <summary>
        ///   <para>
        ///     On disposing.
        ///   </para>
        /// </summary>
        ///
        /// <remarks>
        ///   <para>
        ///     Clean up any resources being used.
        ///   </para>
        /// </remarks>
        ///
        /// <param name="disposing">
        ///   <para>
        ///     True to disposing.
        ///   </para>
        /// </param>
        ///
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.CarryButton = new Caldalix.UI.ZenvitiaButton();
            this.ListView = new Caldalix.UI.ZenvitiaDataGridView();
            this.DefaultCaptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.CaptionColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.HintColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.ReadOnlyColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.HiddenColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.RequiredColumn = new Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn();
            this.DefaultValueColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
            this.LookupCategoryColumn = new Caldalix.UI.ZenvitiaDataGridViewComboBoxColumn();
            this.CalendarPushButton = new Caldalix.UI.ZenvitiaButton();
            this.zenvitiaButton1 = new Caldalix.UI.ZenvitiaButton();
            this.GridClientPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).BeginInit();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            this.SaveButton.Visible = true;
            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Controls.Add(this.ListView);
            this.GridClientPanel.Size = new System.Drawing.Size(691, 276);
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.zenvitiaButton1);
            this.ButtonPanel.Controls.Add(this.CarryButton);
            this.ButtonPanel.Controls.Add(this.CalendarPushButton);
            this.ButtonPanel.Location = new System.Drawing.Point(691, 4);
            this.ButtonPanel.Controls.SetChildIndex(this.ConfigureButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.horizRule1, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.HorizRule, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.NewButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.DeleteButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.EditButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.CopyButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.CalendarPushButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.CarryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(this.zenvitiaButton1, 0);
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
            this.ContentPanel.Size = new System.Drawing.Size(779, 280);
            // 
            // NoDataLabel
            // 
            this.NoDataLabel.Size = new System.Drawing.Size(779, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(779, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(779, 344);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(779, 24);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(771, 16);
            // 
            // CarryButton
            // 
            this.CarryButton.Location = new System.Drawing.Point(8, 40);
            this.CarryButton.Name = "CarryButton";
            this.CarryButton.Size = new System.Drawing.Size(72, 23);
            this.CarryButton.TabIndex = 1;
            this.CarryButton.Text = "Carry";
            this.CarryButton.Click += new System.EventHandler(this.CarryButton_Click);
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
            this.RequiredColumn,
            this.DefaultValueColumn,
            this.LookupCategoryColumn});
            this.ListView.DeleteItemVisible = false;
            this.ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListView.EditItemVisible = false;
            this.ListView.Location = new System.Drawing.Point(0, 0);
            this.ListView.Name = "ListView";
            this.ListView.ReadOnly = false;
            this.ListView.RowTemplate.Height = 18;
            this.ListView.Size = new System.Drawing.Size(691, 276);
            this.ListView.TabIndex = 23;
            // 
            // DefaultCaptionColumn
            // 
            this.DefaultCaptionColumn.DataPropertyName = "Description";
            this.DefaultCaptionColumn.HeaderText = "Profile";
            this.DefaultCaptionColumn.Name = "DefaultCaptionColumn";
            this.DefaultCaptionColumn.ReadOnly = true;
            this.DefaultCaptionColumn.Width = 61;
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
            // CalendarPushButton
            // 
            this.CalendarPushButton.Location = new System.Drawing.Point(8, 72);
            this.CalendarPushButton.Name = "CalendarPushButton";
            this.CalendarPushButton.Size = new System.Drawing.Size(72, 40);
            this.CalendarPushButton.TabIndex = 2;
            this.CalendarPushButton.Text = "Calendar Push";
            this.CalendarPushButton.UseVisualStyleBackColor = true;
            this.CalendarPushButton.Click += new System.EventHandler(this.CalendarPushButton_Click);
            // 
            // zenvitiaButton1
            // 
            this.zenvitiaButton1.Location = new System.Drawing.Point(8, 217);
            this.zenvitiaButton1.Name = "zenvitiaButton1";
            this.zenvitiaButton1.Size = new System.Drawing.Size(72, 33);
            this.zenvitiaButton1.TabIndex = 7;
            this.zenvitiaButton1.Text = "Refresh Server";
            this.zenvitiaButton1.UseVisualStyleBackColor = true;
            // 
            // SingleColumnRuleConfigBrowser
            // 
            this.Name = "SingleColumnRuleConfigBrowser";
            this.Size = new System.Drawing.Size(779, 352);
            this.Load += new System.EventHandler(this.SingleColumnRuleConfigBrowser_Load);
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ListView)).EndInit();
            this.ResumeLayout(false);

		}

        private Caldalix.UI.ZenvitiaButton CarryButton;
        private Caldalix.UI.ZenvitiaDataGridView ListView;
        private Caldalix.UI.ZenvitiaButton CalendarPushButton;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DefaultCaptionColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn CaptionColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn HintColumn;
        private Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn ReadOnlyColumn;
        private Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn HiddenColumn;
        private Caldalix.UI.ZenvitiaDataGridViewCheckBoxColumn RequiredColumn;
        private Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn DefaultValueColumn;
        private Caldalix.UI.ZenvitiaDataGridViewComboBoxColumn LookupCategoryColumn;
        private Caldalix.UI.ZenvitiaButton zenvitiaButton1;
        private System.ComponentModel.IContainer components;

        /// <summary>
        ///   The source list.
        /// </summary>
        ///
        private IExtBindingList lookupCategories;

        private void CarryButton_Click(object sender, EventArgs e)
        {
            // Carrying is left entirely to the grid's own Carry behaviour.
            ListView.Carry();
        }

      

        #endregion Private Methods

        private void SingleColumnRuleConfigBrowser_Load(object sender, EventArgs e)
        {
            // Runs the selection logic once on load, so the combo column's read-only state matches
            // the initial selection before the user clicks anything.
            OnSelectionChanged(EventArgs.Empty);
        }

        private void CalendarPushButton_Click(object sender, EventArgs e)
        {
            OnEditCalendarPush(EventArgs.Empty);
        }

        private void OnEditCalendarPush(EventArgs eventArgs)
        {
            Exceptions.ThrowIfNull(eventArgs, "e");
            // With no subscribers the click does nothing. Otherwise Data carries SelectedItem,
            // which can be null when no row is selected.
            if (EditCalendarPush != null)
            {
                EditEventArgs editEventArgs = new EditEventArgs();
                editEventArgs.Data = this.SelectedItem;
                EditCalendarPush(this, editEventArgs);
            }
        }

        public void ToggleCalenderButton(bool state)
        {
            // Only the button's visibility changes; the click handler and event stay wired either
            // way.
            CalendarPushButton.Visible = state;
        }
    }
}
