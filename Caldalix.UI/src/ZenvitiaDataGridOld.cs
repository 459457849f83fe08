using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

using Caldalix;
using NullableTypes;
using System.Reflection;

namespace Caldalix.UI
{
	/// <summary>
	/// Specialized DataGridTextBoxColumn
	/// that supports formatting of, and some special features of the cell value
	/// for display in grid.
	/// </summary>
	[Serializable()]
	[System.ComponentModel.ToolboxItem(false)]
	public class ZenvitiaDataGridTextBoxColumn : DataGridTextBoxColumn
	{
		public ZenvitiaDataGridTextBoxColumn()
		{
			NullText="";
			ReadOnly=true;
		}

		Formatter formatter;
		/// <summary>
		/// Returns or sets formatter of the column.
		/// </summary>
		[Browsable(false)]
		public Formatter Formatter { get { return formatter; } set { formatter=value; } }

		bool fixedColumn; // painted with a scroll bar colored background
		/// <summary>
		/// Gets or sets whether column is displayed as fixed in the grid.
		/// </summary>
		public bool FixedColumn { get { return fixedColumn; } set { fixedColumn=value; } }

		Color foreColor;
		/// <summary>
		/// Gets or sets foreColor of the column. Pass empty to leave to default.
		/// </summary>
		public Color ForeColor { get { return foreColor; } set { foreColor = value; } }

		bool boldFont; 
		/// <summary>
		/// Gets or sets whether column's font is bold.
		/// </summary>
		public bool BoldFont { get { return boldFont; } set { boldFont=value; } }

		/// <summary>
		/// A hack to prevent in-designer editing of HeaderText, which causes trouble when the mapping is changed.
		/// </summary>
		public override string HeaderText
		{
			get { return base.HeaderText; }

			set
			{
				if (DesignMode && base.HeaderText != null && !base.HeaderText.Equals("") && value == MappingName.ToUpper())
					return;
				base.HeaderText = value;
			}
		}

		/// <summary>
		/// Gets or sets whether this grid column is readonly; default is readonly.
		/// </summary>
		/// <returns>true if the cells in the column cannot be edited; otherwise, false.
		/// </returns>
		[DefaultValue(true)]
		public override bool ReadOnly
		{
			get {return base.ReadOnly;}
			set	{base.ReadOnly=value;}
		}

		/// <summary>
		/// Gets the column value.
		/// see <see cref="M:System.Windows.Forms.DataGridColumnStyle.GetColumnValueAtRow"></see>
		/// </summary>
		protected override object GetColumnValueAtRow(CurrencyManager source,int rowNum)
		{
			// NOTE: "e" can be a simple type such as string or int
			// or a nullable type.
			object e=base.GetColumnValueAtRow(source, rowNum);
			// When a formatter is set it alone decides the displayed value, including for null;
			// the IsNull blanking below is skipped.
			if(formatter!=null) return formatter.Format(e);
			if(e==null) return e;
			// Nullable wrappers are detected by reflection on an IsNull property rather than by
			// type, so any value exposing a bool IsNull that is true shows as an empty string.
			PropertyInfo pi=e.GetType().GetProperty("IsNull");
			if(pi!=null)
			{
				object v=pi.GetValue(e, null);
				if(v is bool && (bool)v) return "";
			}
			return e;
		}

		/// <summary>
		/// Sets the column value.
		/// </summary>
		protected override void SetColumnValueAtRow(CurrencyManager source,int rowNum,object value)
		{
			// The row object's property named by MappingName is written directly; only
			// NullableString and NullableInt32 properties are handled here, all other types fall
			// through to the base implementation.
			PropertyInfo pi=source.List[rowNum].GetType().GetProperty(MappingName);
			if(pi!=null)
			{
				if(pi.PropertyType==typeof(NullableString))
				{
					if(value==DBNull.Value)
					{
						pi.SetValue(source.List[rowNum], NullableString.Null, null);
						return;
					}
					pi.SetValue(source.List[rowNum], new NullableString((string)value), null);
					return;
				}
				if(pi.PropertyType==typeof(NullableInt32))
				{
					if(value==DBNull.Value)
					{
						pi.SetValue(source.List[rowNum], NullableInt32.Null, null);
						return;
					}
					// The edited value must be a string holding an integer; Convert.ToInt32 throws
					// on text that is not a number or is out of Int32 range.
					pi.SetValue(source.List[rowNum], new NullableInt32(Convert.ToInt32((string)value)), null);
					return;
				}
			}
			base.SetColumnValueAtRow(source, rowNum, value);
		}

		/// <summary>
		/// Commits the column value back to the datasource;
		/// see <see cref="M:System.Windows.Forms.DataGridColumnStyle.Commit"></see>
		/// </summary>
		protected override bool Commit(CurrencyManager dataSource,int rowNum)
		{
			// if custom-formatted, do not do anything.
			if(formatter==null)
				base.Commit(dataSource, rowNum);
			// Always reports success, even when a formatter is set and nothing is written back.
			return true;
		}

		/// <summary>
		/// Overriden to draw custom-formatted cell value.
		/// </summary>
		protected override void Paint(Graphics g,Rectangle bounds,CurrencyManager source,int rowNum)
		{
			Paint(g, bounds, source, rowNum, false);
		}
		protected override void Paint(Graphics g,Rectangle bounds,CurrencyManager source,int rowNum,bool alignToRight)
		{
			// These red and blue brushes are only placeholders that are never meant to show; every
			// paint path ends in the overload below, which fills with backBrush and draws with
			// foreBrush.
			Paint(g, bounds, source, rowNum, Brushes.Red, Brushes.Blue, alignToRight);
		}
		protected override void Paint(Graphics g,Rectangle bounds,CurrencyManager source,int rowNum,Brush backBrush,Brush foreBrush,bool alignToRight)
		{
			// The value may already be formatted or blanked by GetColumnValueAtRow; any other
			// non-null value paints as its ToString text.
			object val=GetColumnValueAtRow(source, rowNum);
			string text="";
			if(val is NullableString)
			{
				NullableString nsVal=(NullableString)val;
				text=nsVal.IsNull ? "" : nsVal.Value;
			}
			else if(val is NullableInt32)
			{
				NullableInt32 nsVal=(NullableInt32)val;
				text=nsVal.IsNull ? "" : nsVal.Value.ToString();
			}
			else if(val is string)
			{
				text=(string)val;
			}
			else if(val!=null && !(val is DBNull))
			{
				text=val.ToString();
			}
			Rectangle r=bounds;
			if(fixedColumn) backBrush=new SolidBrush(SystemColors.ScrollBar);
			if(!foreColor.IsEmpty) foreBrush=new SolidBrush(foreColor);
			Font font=DataGridTableStyle.DataGrid.Font;
			if(boldFont) font=new Font(font, FontStyle.Bold);
			// Text is moved down 2 pixels and the height shrunk to match, so the text never spills
			// below the cell.
			g.FillRectangle(backBrush, r); r.Offset(0, 2); r.Height-=2;
			// The original bounds are passed, so an image drawn by a subclass sits at the top-left
			// corner of the cell, not at the shifted text position.
			int drawOffset=BeforeDrawString(g, bounds, source, rowNum);
			r.Offset(drawOffset, 0);
			g.DrawString(text, font, foreBrush, r);
		}

		/// <summary>
		/// Override to be notified with a graphics object and a bounding rectangle just before
		/// drawing the string.
		/// </summary>
		/// <returns>Returns the offset for the text to be drawn.</returns>
		protected virtual int BeforeDrawString(Graphics g, Rectangle Bounds, CurrencyManager source, int rowNum)
		{
			return 0;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly)
		{
			base.Edit (source,rowNum,bounds,readOnly);
		}
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText)
		{
			base.Edit (source,rowNum,bounds,readOnly, instantText);
		}
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			base.Edit (source,rowNum,bounds,readOnly, instantText, cellIsVisible);
			// The edit box takes the selection background color so the cell being edited matches
			// the selected row.
			if(TextBox!=null)
				TextBox.BackColor=DataGridTableStyle.SelectionBackColor;
		}

	}


	/// <summary>
	/// DataGridTextBoxColumn with image.
	/// </summary>
	[System.ComponentModel.ToolboxItem(false)]
	public class ZenvitiaDataGridTextWithImageColumn : ZenvitiaDataGridTextBoxColumn
	{
		public ZenvitiaDataGridTextWithImageColumn()
		{
			ReadOnly=true;
		}

		string imageMapping;
		/// <summary>
		/// Gets or sets mapping of a data source property that returns an image.
		/// </summary>
		public string ImageMapping { get { return imageMapping; } set { imageMapping = value; } }

		/// <summary>
		/// Gets or sets whether this grid column is readonly; default is readonly.
		/// </summary>
		[DefaultValue(true)]
		public override bool ReadOnly
		{
			get{return base.ReadOnly;}
			set	{base.ReadOnly=value;}
		}

		/// <summary>
		/// Overriden to also draw the image and offset the text.
		/// </summary>
		protected override int BeforeDrawString(Graphics g, Rectangle Bounds, CurrencyManager source, int rowNum)
		{
			Image image=GetImage(source, rowNum);
			if(image==null) return 0;
			g.DrawImage(image, Bounds.X, Bounds.Y, image.Width, image.Height);
			// The 2 extra pixels leave a gap between image and text; a 16-pixel-wide image moves
			// the text 18 pixels right.
			return image.Width+2;
		}

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly)
		{
			base.Edit (source, rowNum, bounds, readOnly);
		}
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText)
		{
			base.Edit (source, rowNum, bounds, readOnly, instantText);
		}
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
		{
			Image image=GetImage(source, rowNum);
			if(image!=null)
			{
				// The edit box is shifted by the same image width plus 2 used when painting, so
				// edited text lines up with the painted text and the image stays visible.
				bounds.Offset(image.Width+2, 0);
				bounds.Width-=(image.Width+2);
			}
			base.Edit (source, rowNum, bounds, readOnly, instantText, cellIsVisible);
		}

		private Image GetImage(CurrencyManager source, int rowNum)
		{
			// With no ImageMapping the column behaves like its base column.
			if(imageMapping==null || imageMapping=="") return null;
			object item=source.List[rowNum];
			PropertyInfo pi=item.GetType().GetProperty(imageMapping);
			if(pi==null) return null;
			// The mapped property must return an Image or null; any other type throws an
			// InvalidCastException.
			Image image=(Image)pi.GetValue(item, null);
			return image;
		}
	}
}
