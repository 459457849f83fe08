using System;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;
using NullableTypes;

namespace Caldalix.UI
{
    /// <summary>
    /// Data grid column style that edits its values with a drop-down list.
    /// </summary>
    public class ZenvitiaDataGridComboBoxColumn : System.Windows.Forms.DataGridColumnStyle
    {

        #region Members
        /// <summary>
        /// Hidden edit control owned by this column. It is moved into the grid's Controls by
        /// SetDataGridInColumn and is only shown over the cell being edited.
        /// </summary>
        private ZenvitiaDataGridComboBox Combo ;
        /// <summary>
        /// Horizontal inset of the edit control inside the cell, applied on both sides. It is also
        /// added on both sides in GetPreferredSize.
        /// </summary>
        int xMargin = 2 ;
        /// <summary>
        /// Vertical inset, applied at the top only. For a 100x20 cell at (0,0), the combo sits at
        /// (2,1) with size 96x19.
        /// </summary>
        int yMargin = 1 ;
        /// <summary>
        /// Key for this column's entry in the Events list. It must stay the same object for add,
        /// remove and raise to match.
        /// </summary>
        private object onSelectionChanged = new object();
        private Color backColor;
        string OldVal = new string(String.Empty.ToCharArray()) ;
        /// <summary>
        /// InEdit and editingCell together record which row Edit opened. Commit writes only when
        /// both match; EndEdit resets them.
        /// </summary>
        bool InEdit ;
        int editingCell = -1;
        #endregion

        #region Construction
        /// <summary>
        /// Columns start read-only, matching the DefaultValue(true) declared on ReadOnly.
        /// </summary>
        public ZenvitiaDataGridComboBoxColumn ()
        {
            ReadOnly = true;

            //---Create the combo box ---
            this.Combo = new ZenvitiaDataGridComboBox() ;
            //--- We do not want it to be part of the form
            //--- since we will be drawing it during the Paint and Edit event

            this.Combo.Visible = false ;
            // DropDownList lets the user pick only listed items, so Commit never sees free-typed
            // text as the selection.
            this.Combo.DropDownStyle = ComboBoxStyle.DropDownList ;

            //--- The only event attached is to track when the index changes.
            Combo.SelectedIndexChanged += new EventHandler (SelectionChanged) ;

        }
        #endregion
        #region Properties
        public string DisplayMember
        {
            get { return Combo.DisplayMember ; }
            set { Combo.DisplayMember = value ; }
        }
        public string ValueMember
        {
            get { return Combo.ValueMember ; }
            set { Combo.ValueMember = value ; }
        }
        public Color BackColor
        {
            get { return backColor ; }
            set { backColor = value ; }
        }
        public object DataSource
        {
            get { return this.Combo.DataSource ; }
            set { this.Combo.DataSource = value ; }
        }
        /// <summary>
        /// DefaultValue(true) keeps the designer from serialising the read-only default set in the
        /// constructor.
        /// </summary>
        [DefaultValue (true)]
        public override bool ReadOnly
        {
            get { return base.ReadOnly; }
            set { base.ReadOnly = value; }
        }
        #endregion
        #region Events
        public event EventHandler OnSelectionChanged
        {
            add { Events.AddHandler (onSelectionChanged, value) ; }
            remove { Events.RemoveHandler (onSelectionChanged, value) ; }
        }
        #endregion
        #region Methods

        /// <summary>
        /// Add an item to the Combo
        /// </summary>
        public void AddItem (object item)
        {
            Combo.Items.Add (item) ;
        }

        /// <summary>
        /// Remove an item to the Combo
        /// </summary>
        public void RemoveItem (object item)
        {
            Combo.Items.Remove (item) ;
        }

        /// <summary>
        /// Clear all items from the Combo
        /// </summary>
        public void ClearItems ()
        {
            Combo.Items.Clear() ;
        }

        /// <summary>
        /// Selected item of the Combo
        /// </summary>
        public object SelectedItem
        {
            get {return Combo.SelectedItem; }
            set {Combo.SelectedItem = value; }
        }
        #endregion
        #region Methods Overridden

        /// <summary>
        /// Get the column value, returning an empty string for null nullable values
        /// </summary>
        /// <param name="source"></param>
        /// <param name="rowNum"></param>
        /// <returns></returns>
        protected override object GetColumnValueAtRow(CurrencyManager source, int rowNum)
        {
            // Any value with a bool IsNull property that is true is shown as an empty string. This
            // is found by reflection, so it covers every nullable type without listing them.
            object val = base.GetColumnValueAtRow (source, rowNum);
            PropertyInfo pi = val == null ? null : val.GetType().GetProperty("IsNull");
            if (pi != null)
            {
                object isnull = pi.GetValue(val, null) ;
                if (isnull is bool && ((bool)isnull))
                {
                    return "";
                }
            }
            return val;
        }

        /// <summary>
        /// Abort the current edit
        /// </summary>
        /// <param name="RowNum"></param>
        protected override void Abort(int RowNum)
        {
            // The handler is detached while rolling back, so the rollback itself does not raise
            // OnSelectionChanged.
            Combo.SelectedIndexChanged -= new EventHandler (SelectionChanged) ;
            RollBack() ;
            Combo.SelectedIndexChanged += new EventHandler (SelectionChanged) ;
            HideComboBox() ;
            EndEdit() ;
        } // Abort

        /// <summary>
        /// Commit the value to the datasource
        /// </summary>
        /// <param name="DataSource"></param>
        /// <param name="RowNum"></param>
        /// <returns></returns>
        protected override bool Commit(CurrencyManager DataSource, int RowNum)
        {
            // The combo is hidden first, so it disappears even when the commit writes nothing.
            HideComboBox() ;

            if (!InEdit)
            {
                return true ;
            }
            // A commit for a row other than the one being edited is accepted without writing
            // anything.
            if (editingCell != -1 && editingCell != RowNum)
            {
                return true;
            }

            try
            {
                object selectedItem = Combo.SelectedItem;

                // Choosing the entry equal to NullText stores an empty string rather than the
                // NullText itself.
                if (NullText.Equals(selectedItem))
                {
                    selectedItem = string.Empty;
                }
                // With a bound list, the stored value is the item's ValueMember property, not the
                // item object.
                if (Combo.DataSource != null)
                {
                    // we need to return a value instead of the whole item!
                    Caldalix.Reflection.ReflectionService server = new Caldalix.Reflection.ReflectionService(DataSource.Current);
                    System.Type type = server.GetType(this.MappingName);
                    // An empty selection is only allowed for NullableInt32 properties. Any other
                    // type throws, which the catch below turns into a rollback and a false return.
                    if (selectedItem == null)
                    {
                        if (type == typeof(NullableInt32))
                        {
                            SetColumnValueAtRow (DataSource, RowNum, NullableInt32.Null);
                        }
                        else
                        {
                            throw new Exception("ZenvitiaDataGridComboBoxColumn.Commit() failed - unrecognized property type " + type.FullName);
                        }
                        return true;
                    }
                    Caldalix.Reflection.ReflectionService rs = new Caldalix.Reflection.ReflectionService(selectedItem);
                    SetColumnValueAtRow (DataSource, RowNum, rs.GetValue(this.Combo.ValueMember));
                }
                else
                {
                    SetColumnValueAtRow (DataSource, RowNum, selectedItem) ;
                }
            }
            catch (Exception e)
            {
                // On failure EndEdit is not called, so InEdit stays set and the grid keeps the
                // edit open.
                RollBack() ;
                MessageBox.Show (e.Message) ;
                return false ;
            }
            EndEdit() ;
            return true ;
        } // Commit

        /// <summary>
        /// Release the edit control
        /// </summary>
        protected override void ConcedeFocus()
        {
            Combo.Visible = false ;
        } // ConcedeFocus

        /// <summary>
        /// Prepare the edit control to be drawn
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Rownum"></param>
        /// <param name="Bounds"></param>
        /// <param name="ReadOnly"></param>
        /// <param name="InstantText"></param>
        /// <param name="CellIsVisible"></param>
        protected override void Edit(CurrencyManager Source, int Rownum, Rectangle Bounds, bool ReadOnly, string InstantText, bool CellIsVisible)
        {
            //---handles of begin edit actions
            Combo.Text = String.Empty;
            // The untouched cell rectangle is kept for invalidation, because Bounds is shrunk
            // below.
            Rectangle rectOriginal = Bounds;
            // Text was cleared just above, so OldVal is always empty here and RollBack restores an
            // empty text.
            OldVal = Combo.Text;
            if (CellIsVisible)
            {
                // part of the cell is visible, show it all
                Bounds.Offset(xMargin, yMargin);
                Bounds.Width -= xMargin * 2;
                Bounds.Height -= yMargin;
                this.Combo.Bounds = Bounds ;
                this.Combo.Visible = true ;
            }
            else
            {
                //---no part of the cell column is visible, hide it
                this.Combo.Bounds = rectOriginal;
                this.Combo.Visible = false ;
            }
            // With a bound list, an item is preselected only for a non-null NullableInt32 value
            // and an IList source. Otherwise the selection is left unchanged.
            if (Combo.DataSource != null)
            {
                object columnValue = GetColumnValueAtRow(Source, Rownum);
                if (columnValue != null && columnValue is NullableTypes.NullableInt32)
                {
                    if (
                        !((NullableInt32)columnValue).IsNull &&
                        Combo.DataSource is System.Collections.IList
                       )
                    {
                        // allow any values that are not null
                        foreach (object fitem in (System.Collections.IList)Combo.DataSource)
                        {
                            Caldalix.Reflection.ReflectionService rs = new Caldalix.Reflection.ReflectionService(fitem);
                            object fval = rs.GetValue(Combo.ValueMember);
                            // The item's value is compared with the NullableInt32 cell value
                            // through Equals, and the first match wins.
                            if (fval.Equals(columnValue))
                            {
                                Combo.SelectedItem = fitem;
                                break;
                            }
                        }
                    }
                }
            }
            else
            {
                // Without a data source, the items are the stored values themselves. Typed instant
                // text replaces the stored value as the selection.
                Combo.SelectedItem = GetColumnValueAtRow(Source, Rownum);
                if (InstantText != null)
                {
                    Combo.SelectedItem = InstantText ;
                }
            }
            Combo.RightToLeft = this.DataGridTableStyle.DataGrid.RightToLeft ;
            // Opening without typed text selects everything. Typing puts the caret after the text.
            if (InstantText == null)
            {
                Combo.SelectAll() ;
            }
            else
            {
                int l = Combo.Text.Length;
                Combo.Select (l, 0);
            }
            if (this.Combo.Visible == true)
            {
                this.DataGridTableStyle.DataGrid.Invalidate (rectOriginal);
            }
            // A read-only column shows the combo disabled on a scroll-bar-grey background.
            Combo.Enabled = !this.ReadOnly;
            Combo.BackColor = Combo.Enabled ? this.DataGridTableStyle.BackColor : SystemColors.ScrollBar;
            this.InEdit = true ;
            // Remembers the row so that Commit can ignore commits aimed at other rows.
            this.editingCell = Rownum ;
        } // Edit

        /// <summary>
        /// Retrieve the minimum height of a datagrid row.
        /// </summary>
        /// <returns></returns>
        protected override int GetMinimumHeight()
        {
            // The row must fit the combo's own preferred height plus the top inset.
            return Combo.PreferredHeight  + yMargin ;
        } // GetMinimumHeight

        /// <summary>
        /// Get the preferred height of the edit control
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        protected override int GetPreferredHeight(Graphics g, object Value)
        {
            // Counts the lines separated by CRLF. For example, "a\r\nb" gives Count 2 and a height
            // of 2 * FontHeight + 1. The search starts at Index + 1, so a break at position 0 is
            // not counted.
            int Index = 0 ;
            int Count = 0 ;
            string Data = GetText (Value);
            do
            {
                Index = Data.IndexOf ("\r\n", Index + 1);
                Count++ ;
            }
            while (Index != -1) ;
            return FontHeight * Count + yMargin ;
        } // GetPreferredHeight

        /// <summary>
        /// Get the preferred width of the edit control
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        protected override Size GetPreferredSize(Graphics g, object Value)
        {
            Size Size = Size.Ceiling(g.MeasureString(GetText(Value), DataGridTableStyle.DataGrid.Font));
            // For example, text measuring 50x13 with solid grid lines gives 50 + 4 + 1 = 55 wide
            // and 14 high.
            Size.Width += (xMargin * 2) + DataGridTableGridLineWidth;
            Size.Height += yMargin;
            return Size;
        } // GetPreferredSize

        /// <summary>
        /// Render the text in a given column based on the value
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Bounds"></param>
        /// <param name="Source"></param>
        /// <param name="RowNum"></param>
        protected override void Paint(Graphics g, System.Drawing.Rectangle Bounds, CurrencyManager Source, int RowNum)
        {
            Paint (g, Bounds, Source, RowNum, false) ;
        } // Paint

        protected override void Paint(Graphics g, System.Drawing.Rectangle Bounds, CurrencyManager Source, int RowNum, bool AlignToRight)
        {
            string Value = GetText (GetColumnValueAtRow(Source, RowNum)) ;
            PaintText (g, Bounds, Value, AlignToRight) ;
        } // Paint

        /// <summary>
        /// Render the text in a given column based on the value
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Bounds"></param>
        /// <param name="Source"></param>
        /// <param name="RowNum"></param>
        /// <param name="AlignToRight"></param>
        /// <param name="BackBrush"></param>
        /// <param name="ForeBrush"></param>
        protected override void Paint(Graphics g, Rectangle Bounds, CurrencyManager Source, int RowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
        {
            string Value = GetText(GetColumnValueAtRow(Source, RowNum)) ;
            PaintText (g, Bounds, Value, BackBrush, ForeBrush, AlignToRight) ;
        } // Paint

        /// <summary>
        /// Add the edit control to the data grid
        /// </summary>
        /// <param name="Value"></param>
        protected override void SetDataGridInColumn(DataGrid Value)
        {
            // Moves the hidden combo from any previous grid to the new one. A null grid leaves it
            // detached.
            base.SetDataGridInColumn (Value) ;
            if (Combo.Parent != Value && Combo.Parent != null)
            {
                Combo.Parent.Controls.Remove(Combo);
            }
            if (Value != null)
            {
                Value.Controls.Add (Combo) ;
            }
        } // SetDataGridInColumn

        /// <summary>
        /// Update in-editing UI with instant text
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="RowNum"></param>
        /// <param name="InstantText"></param>
        protected override void UpdateUI(CurrencyManager Source, int RowNum, string InstantText)
        {
            Combo.Text = GetText (GetColumnValueAtRow(Source, RowNum)) ;
            if (InstantText != null)
            {
                Combo.Text = InstantText ;
            }
        } // UpdateUI
        #endregion

        #region Private Methods
        /// <summary>
        /// Return the grid line width depending on whether the grid has or doesn't have grid lines
        /// </summary>
        int DataGridTableGridLineWidth
        {
            get
            {
                // Only solid grid lines take up a pixel of width.
                if (this.DataGridTableStyle.GridLineStyle == DataGridLineStyle.Solid)
                {
                    return 1;
                }
                return 0;
            }
        } // DataGridTableGridLineWidth

        /// <summary>
        /// Cleanup the editing state
        /// </summary>
        public void EndEdit()
        {
            // Resets the row marker and edit flag and repaints the cell.
            editingCell = -1;
            InEdit = false ;
            Invalidate() ;
        } // EndEdit

        /// <summary>
        /// Retrieve the text description of a given Database Value
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        private string GetText(object Value)
        {
            // DBNull and null INullable values show NullText; a plain null shows an empty string.
            if (Value == System.DBNull.Value)
            {
                return NullText;
            }
            if (Value != null)
            {
                // With a data source, the display text is looked up by ValueMember. If there is no
                // match or the source is not an IList, the result is an empty string.
                if (this.Combo.DataSource != null)
                {
                    if (this.Combo.DataSource is System.Collections.IList)
                    {
                        foreach (object Item in (System.Collections.IList)this.Combo.DataSource)
                        {
                            Caldalix.Reflection.ReflectionService rs = new Caldalix.Reflection.ReflectionService(Item);
                            if (rs.GetValue(this.Combo.ValueMember).Equals (Value))
                            {
                                object val = rs.GetValue(this.Combo.DisplayMember);
                                if (val != null)
                                {
                                    return val.ToString();
                                }
                                else
                                {
                                    return String.Empty;
                                }
                            }
                        }
                        return string.Empty;
                    }
                    return "";
                }
                else if (Value is NullableTypes.INullable)
                {
                    if (((NullableTypes.INullable)Value).IsNull)
                    {
                        return NullText;
                    }
                    else if (Value is NullableTypes.NullableString)
                    {
                        return ((NullableString)Value).Value;
                    }
                    else
                    {
                        // Among non-null nullable values, only NullableString is supported; any
                        // other type throws.
                        throw new Exception("Unsupported Nullable type " + Value.GetType().ToString() + " in ZenvitiaDataGridComboBoxColumn.GetText()");
                    }
                }
                return Value.ToString() ;
            }
            return String.Empty ;
        } // GetText

        /// <summary>
        /// Manage the state of the combo box.
        /// </summary>
        private void HideComboBox()
        {
            // Focus goes back to the grid before the combo is hidden, so it is not left on an
            // invisible control.
            if (Combo.Focused)
            {
                DataGridTableStyle.DataGrid.Focus() ;
            }
            Combo.Visible = false ;
        } // HideComboBox

        /// <summary>
        /// Undo any changes to the combo box
        /// </summary>
        private void RollBack()
        {
            Combo.Text = OldVal ;
        } // Rollback

        /// <summary>
        /// Paint some text with the given background using the default brushes
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Bounds"></param>
        /// <param name="Text"></param>
        /// <param name="AlignToRight"></param>
        private void PaintText (Graphics g, System.Drawing.Rectangle Bounds, string Text, bool AlignToRight)
        {
            // Default brushes come from the table style's colours.
            Brush BackBrush = new SolidBrush(DataGridTableStyle.BackColor);
            Brush ForeBrush = new SolidBrush(DataGridTableStyle.ForeColor);
            PaintText (g, Bounds, Text, BackBrush, ForeBrush, AlignToRight) ;
        } // PaintText

        /// <summary>
        /// Paint some text
        /// </summary>
        /// <param name="g"></param>
        /// <param name="TextBounds"></param>
        /// <param name="Text"></param>
        /// <param name="BackBrush"></param>
        /// <param name="ForeBrush"></param>
        /// <param name="AlignToRight"></param>
        private void PaintText (Graphics g, System.Drawing.Rectangle TextBounds, string Text, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
        {
            Rectangle Bounds = TextBounds ;
            RectangleF Rect = Bounds ;
            StringFormat Format = new StringFormat();

            if (AlignToRight)
            {
                Format.FormatFlags = StringFormatFlags.DirectionRightToLeft ;
            }

            switch (Alignment)
            {
                case System.Windows.Forms.HorizontalAlignment.Left:
                {
                    Format.Alignment = StringAlignment.Near ;
                    break ;
                }
                case System.Windows.Forms.HorizontalAlignment.Right:
                {
                    Format.Alignment = StringAlignment.Far ;
                    break ;
                }
                case System.Windows.Forms.HorizontalAlignment.Center:
                {
                    Format.Alignment = StringAlignment.Center ;
                    break ;
                }
            }
            Format.FormatFlags |= StringFormatFlags.NoWrap ;
            // A non-empty column BackColor overrides the background brush passed in.
            if (!this.backColor.IsEmpty)
            {
                BackBrush = new SolidBrush (this.backColor) ;
            }
            g.FillRectangle (BackBrush, Bounds) ;
            Bounds.Offset(0, yMargin) ;
            Bounds.Height -= yMargin ;

            g.DrawString (Text, DataGridTableStyle.DataGrid.Font, ForeBrush, Rect, Format) ;

            Format.Dispose() ;
        } // PaintText
        #endregion

        #region Event Triggers
        /// <summary>
        /// Re-raises the combo's SelectedIndexChanged to column subscribers, with the combo as
        /// sender.
        /// </summary>
        private void SelectionChanged (object sender, System.EventArgs e)
        {
            // raise the OnSelectionChanged
            if (Events[onSelectionChanged] != null)
            {
                ((System.EventHandler)this.Events[this.onSelectionChanged]) (Combo, System.EventArgs.Empty) ;
            }
        }
        #endregion
    }
}
