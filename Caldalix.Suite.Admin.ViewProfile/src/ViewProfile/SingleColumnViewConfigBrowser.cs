/*
 * Shows column view settings in an editable grid bound to Description, Caption, Hint, ReadOnly and
 * Hidden, laid out like the tab browser with New, Edit and Delete hidden and Save shown. Besides
 * Carry, which forwards to the grid's Carry, a Calendar Push button starts hidden. When clicked,
 * it raises EditCalendarPush with the browser's selected item as the event data.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.ViewProfile
{
    // A browser for Single column view configuration
    public class SingleColumnViewConfigBrowser : AdminGridBrowser
    {
        private ZenvitiaButton CarryButton;
        private ZenvitiaDataGridView ListView;
        private ZenvitiaButton CalendarPushButton;
        private ZenvitiaDataGridViewTextBoxColumn DefaultCaptionColumn;
        private ZenvitiaDataGridViewTextBoxColumn CaptionColumn;
        private ZenvitiaDataGridViewTextBoxColumn HintColumn;
        private ZenvitiaDataGridViewCheckBoxColumn ReadOnlyColumn;
        private ZenvitiaDataGridViewCheckBoxColumn HiddenColumn;
        private IContainer components;

        public SingleColumnViewConfigBrowser()
        {
            this.InitializeComponent();
            mainCaption = "View Configuration";
            this.AdminGrid = ListView;
            isEditable = true;
        }

        /// <summary>
        /// Handlers get an EditEventArgs whose Data is SelectedItem as it stood at the moment of
        /// the click.
        /// </summary>
        public event EventHandler<EditEventArgs> EditCalendarPush;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            CarryButton = new ZenvitiaButton();
            ListView = new ZenvitiaDataGridView();
            DefaultCaptionColumn = new ZenvitiaDataGridViewTextBoxColumn();
            CaptionColumn = new ZenvitiaDataGridViewTextBoxColumn();
            HintColumn = new ZenvitiaDataGridViewTextBoxColumn();
            ReadOnlyColumn = new ZenvitiaDataGridViewCheckBoxColumn();
            HiddenColumn = new ZenvitiaDataGridViewCheckBoxColumn();
            CalendarPushButton = new ZenvitiaButton();
            this.GridClientPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)ListView).BeginInit();
            this.SuspendLayout();
            // 
            // SaveButton
            // 
            SaveButton.Visible = true;

            // 
            // GridClientPanel
            // 
            this.GridClientPanel.Controls.Add(ListView);

            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(CarryButton);
            this.ButtonPanel.Controls.Add(CalendarPushButton);
            this.ButtonPanel.Controls.SetChildIndex(NewButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(ConfigureButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(SummaryButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(horizRule1, 0);
            this.ButtonPanel.Controls.SetChildIndex(CalendarPushButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(SaveButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(HorizRule, 0);
            this.ButtonPanel.Controls.SetChildIndex(DeleteButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(EditButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(CopyButton, 0);
            this.ButtonPanel.Controls.SetChildIndex(CarryButton, 0);
            // 
            // EditButton
            // 
            EditButton.Visible = false;

            // 
            // DeleteButton
            // 
            DeleteButton.Visible = false;

            // 
            // NewButton
            // 
            NewButton.Visible = false;

            // 
            // HorizRule
            // 
            HorizRule.Size = new System.Drawing.Size(68, 2);
            HorizRule.Visible = false;

            // 
            // horizRule1
            // 
            horizRule1.Size = new System.Drawing.Size(65, 2);

            // 
            // CarryButton
            // 
            CarryButton.Location = new System.Drawing.Point(8, 40);
            CarryButton.Name = "CarryButton";
            CarryButton.Size = new System.Drawing.Size(72, 23);
            CarryButton.TabIndex = 1;
            CarryButton.Text = "Carry";
            CarryButton.Click += new EventHandler(this.CarryButton_Click);

            // 
            // ListView
            // 
            ListView.AddNewItemVisible = false;

            var dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb((220), (222), (217));
            ListView.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;

            var dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)0);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            ListView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;

            ListView.Columns.AddRange(new DataGridViewColumn[] { DefaultCaptionColumn, CaptionColumn, HintColumn, ReadOnlyColumn, HiddenColumn });
            ListView.DeleteItemVisible = false;
            ListView.Dock = System.Windows.Forms.DockStyle.Fill;
            ListView.EditItemVisible = false;
            ListView.Location = new System.Drawing.Point(0, 0);
            ListView.Name = "ListView";
            ListView.ReadOnly = false;
            ListView.RowTemplate.Height = 18;
            ListView.Size = new System.Drawing.Size(368, 276);
            ListView.TabIndex = 24;

            // 
            // DefaultCaptionColumn
            // 
            DefaultCaptionColumn.DataPropertyName = "Description";
            DefaultCaptionColumn.HeaderText = "Profile";
            DefaultCaptionColumn.Name = "DefaultCaptionColumn";
            DefaultCaptionColumn.ReadOnly = true;
            DefaultCaptionColumn.Width = 61;

            // 
            // CaptionColumn
            // 
            CaptionColumn.DataPropertyName = "Caption";
            CaptionColumn.HeaderText = "Caption";
            CaptionColumn.Name = "CaptionColumn";
            CaptionColumn.Width = 68;

            // 
            // HintColumn
            // 
            HintColumn.DataPropertyName = "Hint";
            HintColumn.HeaderText = "Hint";
            HintColumn.Name = "HintColumn";
            HintColumn.Width = 51;

            // 
            // ReadOnlyColumn
            // 
            ReadOnlyColumn.DataPropertyName = "ReadOnly";
            var dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = "F";
            ReadOnlyColumn.DefaultCellStyle = dataGridViewCellStyle3;
            ReadOnlyColumn.HeaderText = "Read Only";
            ReadOnlyColumn.Name = "ReadOnlyColumn";
            ReadOnlyColumn.Width = 82;

            // 
            // HiddenColumn
            // 
            HiddenColumn.DataPropertyName = "Hidden";
            var dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = "F";
            HiddenColumn.DefaultCellStyle = dataGridViewCellStyle4;
            HiddenColumn.HeaderText = "Hidden";
            HiddenColumn.Name = "HiddenColumn";
            HiddenColumn.Width = 66;

            // 
            // CalendarPushButton
            // 
            CalendarPushButton.Location = new System.Drawing.Point(8, 72);
            CalendarPushButton.Name = "CalendarPushButton";
            CalendarPushButton.Size = new System.Drawing.Size(72, 40);
            CalendarPushButton.TabIndex = 2;
            CalendarPushButton.Text = "Calendar Push";
            CalendarPushButton.Visible = false;
            CalendarPushButton.Click += new EventHandler(this.CalendarPushButton_Click);
            // 
            // SingleColumnViewConfigBrowser
            // 
            this.Name = "SingleColumnViewConfigBrowser";
            this.GridClientPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)ListView).EndInit();
            this.ResumeLayout(false);
        }

        private void CarryButton_Click(object sender, EventArgs e)
        {
            ListView.Carry();
        }

        private void CalendarPushButton_Click(object sender, EventArgs e)
        {
            this.OnEditCalendarPush(EventArgs.Empty);
        }

        private void OnEditCalendarPush(EventArgs eventArgs)
        {
            // The incoming args are only checked, not passed on, and the click always supplies
            // EventArgs.Empty, which is non-null.
            Caldalix.Exceptions.ThrowIfNull(eventArgs, "e");
            // Copying the delegate to a local means a handler removed between the null test and
            // Invoke cannot cause a null call.
            EventHandler<EditEventArgs> editCalendarPush = EditCalendarPush;
            if (editCalendarPush != null)
            {
                EditEventArgs args = new EditEventArgs();
                args.Data = this.SelectedItem;
                editCalendarPush.Invoke(this, args);
            }
        }
    }
}
