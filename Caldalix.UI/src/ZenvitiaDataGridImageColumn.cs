using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Caldalix.UI
{
    /// <summary>
    /// Data grid column style that displays images.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    public class ZenvitiaDataGridImageColumn : System.Windows.Forms.DataGridColumnStyle
    {
        #region Construction

        public ZenvitiaDataGridImageColumn()
        {
            ReadOnly = true;
        }

		/// <summary>
		/// The descriptor is ignored, and ReadOnly keeps the base default rather than the true set
		/// by the other constructor.
		/// </summary>
		public ZenvitiaDataGridImageColumn(System.ComponentModel.PropertyDescriptor pcol)
        {
        }
        #endregion

        bool fixedColumn;
        public bool FixedColumn
        {
            get { return fixedColumn; }
            set { fixedColumn = value; }
        }

        [System.ComponentModel.DefaultValue(true)]
        public override bool ReadOnly
        {
            get
            {
                return base.ReadOnly;
            }
            set
            {
                base.ReadOnly = value;
            }
        }

        #region Methods

        /// <summary>
        /// Aborts the editing initiated by DataGrid.BeginEdit. 
        /// </summary>
        /// <param name="RowNum"></param>
        protected override void Abort(int RowNum)
        {
        }

        /// <summary>
        /// Commits a pending edit. 
        /// </summary>
        /// <param name="DataSource"></param>
        /// <param name="RowNum"></param>
        /// <returns></returns>
        protected override bool Commit(CurrencyManager DataSource, int RowNum)
        {
            return true;
        }

        /// <summary>
        /// Initiates an edit. 
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Rownum"></param>
        /// <param name="Bounds"></param>
        /// <param name="ReadOnly"></param>
        /// <param name="InstantText"></param>
        /// <param name="CellIsVisible"></param>
        protected override void Edit(CurrencyManager Source, int Rownum, System.Drawing.Rectangle Bounds, bool ReadOnly, string InstantText, bool CellIsVisible)
        {
        }

        /// <summary>
        /// Gets the minimum height of a column. 
        /// </summary>
        /// <returns></returns>
        protected override int GetMinimumHeight()
        {
            return DataGridTableStyle.PreferredRowHeight;
        }

        /// <summary>
        /// Gets the height used when adjusting the column to fit its contents. 
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        protected override int GetPreferredHeight(Graphics g, object Value)
        {
            return DataGridTableStyle.PreferredRowHeight;
        }

        /// <summary>
        /// Gets the height and width of a specified value, when rendered with the specified Graphics and font. 
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Value"></param>
        /// <returns></returns>
        protected override Size GetPreferredSize(Graphics g, object Value)
        {
            // A fixed 100x60 regardless of the image.
            Size s = new Size(100, 60);
            return s;
        }

        protected override void Paint(Graphics g, System.Drawing.Rectangle Bounds, CurrencyManager Source, int RowNum)
        {
            // Paint a custom Image
            SolidBrush Backbrush = new SolidBrush(System.Drawing.Color.White);
            // These overloads, including the brush overload below, expect the cell to hold a byte
            // array.
            Bitmap image = ExtractImageFromOleContainer((Byte[])GetColumnValueAtRow(Source, RowNum));
            g.FillRectangle(Backbrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
            // Centred horizontally and drawn at its natural size. For example, a 60-wide image in
            // a 100-wide cell starts at X + 20.
            g.DrawImage(image, Bounds.X + ((Bounds.Width - image.Width) >> 1), Bounds.Y, image.Width, image.Height);
        }

        protected override void Paint(Graphics g, System.Drawing.Rectangle Bounds, CurrencyManager Source, int RowNum, bool AlignToRight)
        {
            // Paint a custom Image
            SolidBrush Backbrush = new SolidBrush(System.Drawing.Color.White);
            Bitmap image = ExtractImageFromOleContainer((Byte[])GetColumnValueAtRow(Source, RowNum));
            g.FillRectangle(Backbrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
            g.DrawImage(image, Bounds.X + ((Bounds.Width - image.Width) >> 1), Bounds.Y, image.Width, image.Height);
        }

        protected override void Paint(Graphics g, System.Drawing.Rectangle Bounds, CurrencyManager Source, int RowNum, Brush BackBrush, Brush ForeBrush, bool AlignToRight)
        {
            // Fixed columns paint on the grid's background colour instead of the row brush.
            if (this.fixedColumn)
            {
                BackBrush = new SolidBrush(DataGridTableStyle.DataGrid.BackgroundColor);
            }

            // Paint a custom Image
            Image image = ExtractImageFromOleContainer((Byte[])GetColumnValueAtRow(Source, RowNum));
            g.FillRectangle(BackBrush, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
            g.DrawImage(image, Bounds.X + ((Bounds.Width - image.Width) >> 1), Bounds.Y, image.Width, image.Height);
        }

        // Extract an image from a Byte array
        private Bitmap ExtractImageFromOleContainer(Byte[] Data)
        {
            // Get the placeholder bitmap for non-supported images
            ResourceManager RM = new ResourceManager("DataGridWithImages.Resource", this.GetType().Assembly);

            // Bitmaps are not produced correctly by the DataGrid, so lets look for their signature and strip it off.
            byte[] ImageData = new byte[Math.Max(Data.Length - 72, 0)];
            System.IO.MemoryStream MS = null;

            // Bitmap? => Remove first 72 bytes due to corrupt image container used in Access
            if (Data[0] == 21 && Data[1] == 28)
            {
                Bitmap Image;
                try
                {
                    Buffer.BlockCopy(Data, 72, ImageData, 0, Data.Length - 72);
                    MS = new System.IO.MemoryStream(ImageData);
                    Image = new Bitmap(MS);
                }
                catch
                {
                    Image = (Bitmap)RM.GetObject("Error");
                }
                return Image;
            }
            else
            {
                return ((Bitmap)RM.GetObject("Error"));
            }
        }

        #endregion
    }
}
