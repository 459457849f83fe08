/*
 * Shows date or time values in a grid column and, when editing is allowed, edits them with a
 * DateTimePicker laid over the cell. The grid calls Edit to read the cell value and place either
 * the picker or, when the grid is read-only, a borderless read-only TextBox. A picker ValueChanged
 * sets isEditing, and Commit writes the picker's value back only when that flag is set. Both
 * controls are children of the grid, added by SetDataGridInColumn, and Paint draws the cell text
 * itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI
{
    [Serializable()]
    [System.ComponentModel.ToolboxItem(false)]
    public class ZenvitiaDataGridDateTimeColumn : System.Windows.Forms.DataGridColumnStyle
	{
		//Create a new DateTimePicker to use as the edit control
        private DateTimePicker myDateTimePicker = new DateTimePicker();
        /// <summary>
        /// Shown instead of the picker when the grid itself is read-only, so the value can be seen
        /// but not changed.
        /// </summary>
        private TextBox myDateTimeBox = new TextBox();
        /// <summary>
        /// Set only by a picker value change; Commit writes to the data source only while it is
        /// true, so a cell that was opened but not changed is not written back.
        /// </summary>
        private bool isEditing;

		//Constructor
        public ZenvitiaDataGridDateTimeColumn()
        {
            NullText = "";
            myDateTimePicker.Visible = false;
            myDateTimeBox.Visible = false;
            myDateTimeBox.BorderStyle = BorderStyle.None;
            // Borderless, control-coloured and read-only, the box reads like a label rather than
            // an input.
            myDateTimeBox.BackColor = System.Drawing.SystemColors.Control;
            myDateTimeBox.ReadOnly = true;
            // Since Edit returns at once while ReadOnly is true, no editor appears until a caller
            // sets ReadOnly to false.
            ReadOnly = true;
        }

        /// <summary>
        /// Chooses the display format: Date gives a short date, and every other value shows time in
        /// the picker and general date-time text in the box.
        /// </summary>
        Caldalix.DateTimeType dateTimeType;
        [System.ComponentModel.Browsable(false)]
        public Caldalix.DateTimeType DateTimeType
        {
            get { return dateTimeType; }
            set { dateTimeType = value; }
        }

        /// <summary>
        /// Matches the constructor's setting, so the designer treats true as the default.
        /// </summary>
        [System.ComponentModel.DefaultValue(true)]
        public override bool ReadOnly
        {
            get { return base.ReadOnly; }
            set { base.ReadOnly = value; }
        }

		/// <summary>
		/// Drops the pending-change flag and the picker handler so a later Commit writes nothing;
		/// the controls and the stored value are left as they are.
		/// </summary>
		protected override void Abort(int rowNum)
		{
			isEditing = false;
			myDateTimePicker.ValueChanged -= new EventHandler(TimePickerValueChanged);
            Invalidate();
		}

        protected override bool Commit(System.Windows.Forms.CurrencyManager dataSource, int rowNum)
        {
            // Empty bounds shrink both editors to nothing, and removing the handler stops further
            // picker changes from marking the cell as edited.
            myDateTimePicker.Bounds = Rectangle.Empty;
            myDateTimeBox.Bounds = Rectangle.Empty;
            myDateTimePicker.ValueChanged -= new EventHandler(TimePickerValueChanged);

            // No picker change since Edit, so there is nothing to store and the commit succeeds.
            if (!isEditing)
            {
                return true;
            }

            // Cleared before the write, so a failing write still leaves the column out of edit
            // state.
            isEditing = false;
            try
            {
                //Get the new quote time
                DateTime theTime = myDateTimePicker.Value;

                //Set the value at the given row in the dataSource
                this.SetColumnValueAtRow(dataSource, rowNum, theTime);
            }
            catch (Exception e)
            {
                // On a failed write the edit is dropped, and returning false reports the failed
                // commit to the grid.
                Abort(rowNum);
                MessageBox.Show(e.Message + " - we need to write converter objects and pass them to the custom style objects so datatypes can be converted here");
                return false;
            }
            Invalidate();
            return true;
        }

		/// <summary>
        /// Initiate the Edit
        /// Set the home of the DateTimePicker
        /// Populate it with the appropriate value from the dataset
        /// Make it visible
        /// </summary>
		/// <param name="source"></param>
		/// <param name="rowNum"></param>
		/// <param name="bounds"></param>
		/// <param name="readOnly"></param>
		/// <param name="instantText"></param>
		/// <param name="cellIsVisible"></param>
		protected override void Edit(System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
        {
            // The column's own ReadOnly, not the readOnly argument, decides whether any editor is
            // shown.
            if (this.ReadOnly)
            {
                return;
            }

            // Null nullable dates and values of any other type fall back to today's date.
            DateTime theTime = DateTime.Today;
            object o = this.GetColumnValueAtRow(source, rowNum);
            if (o is NullableTypes.NullableDateTime)
            {
                NullableTypes.NullableDateTime n = (NullableTypes.NullableDateTime)o;
                if (!n.IsNull)
                {
                    theTime = n.Value;
                }
            }
            else if (o is DateTime)
            {
                theTime = (DateTime)o;
            }

			if (cellIsVisible)
			{
                if (!this.DataGridTableStyle.DataGrid.ReadOnly)
                {
                    // Insets the picker 2 pixels on every side; a cell at (10, 20) sized 100 by 18
                    // gives a picker at (12, 22) sized 96 by 14.
                    myDateTimePicker.Bounds = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 4, bounds.Height - 4);
                    myDateTimePicker.Format = dateTimeType == DateTimeType.Date ? DateTimePickerFormat.Short : DateTimePickerFormat.Time;
                    myDateTimePicker.Value = theTime;
                    myDateTimePicker.Visible = true;
                    // The handler is attached after Value is set, so loading the cell value does
                    // not itself count as a change.
                    myDateTimePicker.ValueChanged += new EventHandler(TimePickerValueChanged);
                }
                else
                {
                    myDateTimeBox.Bounds = new Rectangle(bounds.X + 2, bounds.Y + 2, bounds.Width - 4, bounds.Height - 4);
                    // The grid is read-only, so the box shows text only: "d" gives a short date
                    // and "g" a short date with short time.
                    myDateTimeBox.Text = this.dateTimeType == DateTimeType.Date ? theTime.ToString("d") : theTime.ToString("g");
                    myDateTimeBox.Visible = true;
                }
			}
            else
            {
                //for some reason the cell is not visible--hide the pickers
                myDateTimePicker.Value = theTime;
                myDateTimePicker.Visible = false;
                myDateTimeBox.Text = "";
                myDateTimeBox.Visible = false;
            }

            // Use the DataGridTableStyle to obtain the DataGrid,
            //  in order to Invalidate only the proper cell.
            if (myDateTimePicker.Visible || myDateTimeBox.Visible)
            {
                // Repaints only this cell's rectangle, and only when an editor is showing.
                this.DataGridTableStyle.DataGrid.Invalidate(bounds);
            }
        }

		protected override System.Drawing.Size GetPreferredSize(System.Drawing.Graphics g, object value)
		{
            // Width is fixed at 100; the height follows whichever editor the grid's read-only
            // state would use.
            return new Size(100, this.DataGridTableStyle.DataGrid.ReadOnly ? myDateTimeBox.PreferredHeight : myDateTimePicker.PreferredHeight);
		}

		protected override int GetMinimumHeight()
		{
            return this.DataGridTableStyle.DataGrid.ReadOnly ? myDateTimeBox.PreferredHeight : myDateTimePicker.PreferredHeight;
		}

		protected override int GetPreferredHeight(System.Drawing.Graphics g, object value)
		{
            return this.DataGridTableStyle.DataGrid.ReadOnly ? myDateTimeBox.PreferredHeight : myDateTimePicker.PreferredHeight;
		}

		//Have the column paint itself.
		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum)
		{
			//Call the Paint method with default alignment
			Paint(g, bounds, source, rowNum, false);
		}

		/// <summary>
		/// Callers without brushes get a red background and blue text.
		/// </summary>
		protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, bool alignToRight)
		{
			//Call the full Paint method with default values for fore brush/back brush colors
			Paint(g, bounds, source, rowNum, Brushes.Red, Brushes.Blue, alignToRight);
		}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
		{
			//Populate the row data
			object o = GetColumnValueAtRow(source, rowNum);

            // Values that are null, or of any type but nullable date, DateTime or string, paint as
            // empty text.
            string theValue = "";

            if (o is NullableTypes.NullableDateTime)
            {
                NullableTypes.NullableDateTime n = (NullableTypes.NullableDateTime)o;
                // Nullable dates show only the short date.
                theValue = n.IsNull ? "" : ((DateTime)n.Value).ToString("d");
            }
            else if (o is DateTime)
            {
                // A plain DateTime uses its default text, which includes the time.
                theValue = ((DateTime)o).ToString();
            }
            else if (o is string)
            {
                theValue = (string)o;
            }

			//Create background rectangle
			Rectangle rect = bounds;

			//Fill the background
			g.FillRectangle(backBrush, rect);

			//Offset the drawn text a little chunk to keep it inside the highlighted rectangle
			rect.Offset(0, 2);
			// The text starts 2 pixels lower and ends at the same bottom edge as the cell.
			rect.Height -= 2;

			//Draw the text
			g.DrawString(theValue, this.DataGridTableStyle.DataGrid.Font, foreBrush, rect);
		}

        protected override void SetDataGridInColumn(DataGrid value)
        {
            base.SetDataGridInColumn(value);

            // Both editors are first detached from any earlier parent, so moving the column to
            // another grid does not leave them on the old one; a null grid leaves them detached.
            if (myDateTimePicker.Parent != null)
            {
                myDateTimePicker.Parent.Controls.Remove(myDateTimePicker);
            }
            if (myDateTimeBox.Parent != null)
            {
                myDateTimeBox.Parent.Controls.Remove(myDateTimeBox);
            }
            if (value != null)
            {
                value.Controls.Add(myDateTimePicker);
                value.Controls.Add(myDateTimeBox);
            }
        }

        //Set the a bool to indicate editing and raise OnColumnStartedEditing
        private void TimePickerValueChanged(object sender, EventArgs e)
		{
            // Marks the cell as changed for Commit, and ColumnStartedEditing tells the grid that
            // this column is now being edited.
            isEditing = true;
            base.ColumnStartedEditing(myDateTimePicker);
		}
	}
}
