/*
 * Edits one lookup code category in an admin editor panel. SetData receives the record, and Bind
 * connects the name box, subcategory combo and ID label to its properties. InternalValidateData
 * rejects a missing name, and the parent form's caption follows the name each time the name box is
 * validated. The caller supplies the subcategory list and its display and value members through
 * the three SubCategories properties. Item customization requests from the combo are passed
 * outward through CustomizeSubCategory.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using NullableTypes;
using Caldalix.Suite;
using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Lookup
{
	public class LookupCodeCategoryEditor : AdminEditor
	{
		/// <summary>
		/// The category record cast from the object given to SetData; Bind, validation and the
		/// caption refresh all read it.
		/// </summary>
		private LookupCodeCategory data;
		private System.ComponentModel.IContainer components;
		private ZenvitiaTextBox categoryNameText;
		private ZenvitiaFieldLabel subcategoryLabel;
		private ZenvitiaFieldLabel categoryNameLabel;
		private ZenvitiaLabel IDLabel;
		private ZenvitiaLabel idText;
		private ZenvitiaComboBox subCategoryCombo;

		#region Constructor
		public LookupCodeCategoryEditor() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.mainCaption = "Properties";
		}
		#endregion

		#region Properties
		#region SubCategories
		/// <summary>
		/// Passed straight through to the combo's DataSource; the getter returns null when the
		/// source is not an IList.
		/// </summary>
		public IList SubCategories
		{
			get { return this.subCategoryCombo.DataSource as IList; }
			set { this.subCategoryCombo.DataSource = value; }
		}
		#endregion

		#region SubCategoriesDisplayMember
		public string SubCategoriesDisplayMember
		{
			get { return this.subCategoryCombo.DisplayMember; }
			set { this.subCategoryCombo.DisplayMember = value; }
		}
		#endregion

		#region SubCategoriesValueMember
		public string SubCategoriesValueMember
		{
			get { return this.subCategoryCombo.ValueMember; }
			set { this.subCategoryCombo.ValueMember = value; }
		}
		#endregion
		#endregion

		#region Bind()
		protected override void Bind()
		{
			base.Bind();

			this.categoryNameText.DataBindings.Add("SafeStringBind", this.data, "CategoryName");
			this.subCategoryCombo.DataBindings.Add("SelectedValue", data, "SubCategory_ID"); 
			this.idText.DataBindings.Add("Text", data, "LookupCodeCategory_ID");
			// When the bound SubCategory_ID matches no item, the combo stays at index -1, so the
			// first item is selected instead.
			if (this.subCategoryCombo.SelectedIndex == -1)
			{
				this.subCategoryCombo.SelectedIndex = 0;
			}
		}
		#endregion

		#region InternalValidateData()
		protected override bool InternalValidateData()
		{
			// Only a null or empty name fails; a name of spaces passes here even though
			// RefreshFormText treats it as blank.
			if (this.data.CategoryName.IsEmpty || this.data.CategoryName.IsNull)
				return false;
			else
				return true;
		}
		#endregion

		#region RefreshFormText()
		private void RefreshFormText()
		{
			// A null or whitespace-only name falls back to the fixed caption; for example, "  "
			// gives "Lookup Category".
			if (this.data.CategoryName.IsNull || this.data.CategoryName.Value.Trim().Length == 0)
			{
				this.ParentForm.Text = "Lookup Category";
				return;
			}
			else
				this.ParentForm.Text = this.data.CategoryName.Value;
		}
		#endregion

		#region SetData()
		protected override void SetData(object data)
		{
			base.SetData (data);
			this.data = (LookupCodeCategory)data;
		}
		#endregion
		
		#region Event handlers
		private void categoryNameText_Validated(object sender, EventArgs e)
		{
			RefreshFormText();
		}
		#endregion

		#region CustomizeSubCategory
		public event EventHandler<ZenvitiaCustomizeItemEventArgs> CustomizeSubCategory;
		#endregion

		#region OnCustomizeSubCategory()
		protected virtual void OnCustomizeSubCategory(ZenvitiaCustomizeItemEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");
			// Forwards the combo's CustomizeItem with this editor as sender; when no handler is
			// attached, nothing happens.
			if (this.CustomizeSubCategory != null)
				this.CustomizeSubCategory(this, e);
		}
		#endregion

		#region subCategoryCombo_CustomizeItem()
		private void subCategoryCombo_CustomizeItem(object sender, ZenvitiaCustomizeItemEventArgs e)
		{
			this.OnCustomizeSubCategory(e);
		}
		#endregion

		#region Dispose()
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Rows 0 to 2 hold the ID, name and subcategory fields next to their labels; row 3 takes
		/// the remaining height.
		/// </summary>
		private void InitializeComponent()
		{
			this.subcategoryLabel = new ZenvitiaFieldLabel();
			this.subCategoryCombo = new ZenvitiaComboBox();
			this.categoryNameLabel = new ZenvitiaFieldLabel();
			this.categoryNameText = new ZenvitiaTextBox();
			this.IDLabel = new ZenvitiaLabel();
			this.idText = new ZenvitiaLabel();
			ZenvitiaTableLayoutPanel table = new ZenvitiaTableLayoutPanel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			table.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new Point(299, 4);
			this.ButtonPanel.Size = new Size(89, 137);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(table);
			this.ClientPanel.Size = new Size(299, 105);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new Size(299, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new Size(299, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new Size(388, 141);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new Size(388, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new Size(388, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new Size(388, 205);
			// 
			// TopPanel
			// 
			this.TopPanel.Padding = new Padding(6);
			this.TopPanel.Size = new Size(388, 24);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new Point(6, 6);
			this.HeaderLabel.Size = new Size(376, 12);
			// 
			// table
			// 
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle());
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			table.Controls.Add(this.subcategoryLabel, 0, 2);
			table.Controls.Add(this.subCategoryCombo, 1, 2);
			table.Controls.Add(this.categoryNameLabel, 0, 1);
			table.Controls.Add(this.categoryNameText, 1, 1);
			table.Controls.Add(this.IDLabel, 0, 0);
			table.Controls.Add(this.idText, 1, 0);
			table.Dock = DockStyle.Fill;
			table.Location = new Point(0, 0);
			table.Name = "table";
			table.RowCount = 4;
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			table.Size = new Size(299, 105);
			table.TabIndex = 0;
			// 
			// subcategoryLabel
			// 
			this.subcategoryLabel.AssociatedControl = this.subCategoryCombo;
			this.subcategoryLabel.Location = new Point(0, 62);
			this.subcategoryLabel.Name = "subcategoryLabel";
			this.subcategoryLabel.Size = new Size(88, 32);
			this.subcategoryLabel.TabIndex = 3;
			this.subcategoryLabel.Text = "&Subcategory:";
			// 
			// subCategoryCombo
			// 
			this.subCategoryCombo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.subCategoryCombo.Location = new Point(96, 68);
			this.subCategoryCombo.Name = "subCategoryCombo";
			this.subCategoryCombo.Size = new Size(203, 21);
			this.subCategoryCombo.TabIndex = 3;
			this.subCategoryCombo.CustomizeItem += new EventHandler<ZenvitiaCustomizeItemEventArgs>(this.subCategoryCombo_CustomizeItem);
			// 
			// categoryNameLabel
			// 
			this.categoryNameLabel.AssociatedControl = this.categoryNameText;
			this.categoryNameLabel.Location = new Point(0, 30);
			this.categoryNameLabel.Name = "categoryNameLabel";
			this.categoryNameLabel.Size = new Size(88, 32);
			this.categoryNameLabel.TabIndex = 1;
			this.categoryNameLabel.Text = "&Category name:";
			// 
			// categoryNameText
			// 
			this.categoryNameText.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.categoryNameText.Location = new Point(96, 36);
			this.categoryNameText.Name = "categoryNameText";
			this.categoryNameText.Size = new Size(203, 20);
			this.categoryNameText.TabIndex = 1;
			this.categoryNameText.Validated += new EventHandler(this.categoryNameText_Validated);
			// 
			// IDLabel
			// 
			this.IDLabel.Location = new Point(0, 0);
			this.IDLabel.Name = "IDLabel";
			this.IDLabel.Size = new Size(88, 30);
			this.IDLabel.TabIndex = 4;
			this.IDLabel.Text = "Category ID:";
			this.IDLabel.TextAlign = ContentAlignment.MiddleRight;
			// 
			// idText
			// 
			this.idText.Location = new Point(92, 0);
			this.idText.Name = "idText";
			this.idText.Padding = new Padding(3, 0, 0, 0);
			this.idText.Size = new Size(203, 30);
			this.idText.TabIndex = 5;
			this.idText.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// LookupCodeCategoryEditor
			// 
			this.Name = "LookupCodeCategoryEditor";
			this.Size = new Size(388, 213);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			table.ResumeLayout(false);
			table.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
