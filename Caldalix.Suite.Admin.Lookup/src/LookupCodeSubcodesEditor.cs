/*
 * Admin editor panel that shows candidate lookup subcodes as a checked list, with Select All and
 * Unselect All buttons and an optional bold caption above the list. Callers fill the list through
 * AvailableSubcodes. They then read or set each item's check state by object through
 * GetSubcodeChecked and SetSubcodeChecked, which locate the item with IndexOf. The Code property
 * is only stored and returned by this class. The caption starts hidden when the editor is built
 * for parent codes.
 */
using System.Collections;

namespace Caldalix.Suite.Admin.Lookup {
	public class LookupCodeSubcodesEditor : AdminEditor {
		#region Private fields
		private object code;
		private readonly bool isParentCodes;
		private System.ComponentModel.IContainer components;
		private Caldalix.UI.ZenvitiaButton selectAllButton;
		private Caldalix.UI.ZenvitiaButton unselectAllButton;
		private Caldalix.UI.ZenvitiaLabel subCategoryLabel;
		private Caldalix.UI.ZenvitiaCheckedListBox checkedList;

		#endregion

		#region Constructors
		public LookupCodeSubcodesEditor()
			: this(null, false) {
		}

		/// <summary>
		/// A null customCaption falls back to "Child Codes". isParentCodes is fixed here and also
		/// hides the caption label, though SubCategoryNameIsVisible can show it again later.
		/// </summary>
		public LookupCodeSubcodesEditor(string customCaption, bool isParentCodes) {
			InitializeComponent();
			if (customCaption == null) {
				this.mainCaption = "Child Codes";
			}
			else {
				this.mainCaption = customCaption;
			}
			this.isParentCodes = isParentCodes;
			this.subCategoryLabel.Visible = !isParentCodes;
		}
		#endregion

		#region Accessors

		/// <summary>
		/// A list of the possible subcodes.
		/// </summary>
		public IList AvailableSubcodes
		{
			get
			{
				return this.checkedList.Items;
			}
			set
			{
				// Setting replaces the whole list, so every newly added item starts unchecked, and
				// null leaves the list empty. ArrayList.Adapter wraps any IList so that ToArray
				// can feed AddRange.
				this.checkedList.Items.Clear();
				if (value != null) {
					this.checkedList.Items.AddRange((ArrayList.Adapter(value)).ToArray());
				}
			}
		}

		/// <summary>
		/// The code being viewed or modified
		/// </summary>
		public object Code
		{
			get
			{
				return code;
			}
			set
			{
				this.code = value;
			}
		}

		/// <summary>
		/// Whether we are showing parent codes or child codes
		/// </summary>
		public bool IsParentCodes
		{
			get { return isParentCodes; }
		}

		/// <summary>
		/// The caption shown in front of the subcodes.
		/// </summary>
		public string SubCategoryName
		{
			get
			{
				return subCategoryLabel.Text;
			}
			set
			{
				if (value == null) {
					subCategoryLabel.Text = "";
				}
				else {
					// Adds a trailing colon only when it is missing, so "Region" becomes "Region:"
					// and "Region:" stays as it is. A null value gives an empty caption.
					subCategoryLabel.Text = value.EndsWith(":") ? value : value + ":";
				}
			}
		}

		/// <summary>
		/// Whether or not the caption in front of the subcodes is visible.
		/// </summary>
		public bool SubCategoryNameIsVisible
		{
			get
			{
				return subCategoryLabel.Visible;
			}
			set
			{
				subCategoryLabel.Visible = value;
			}
		}

		/// <summary>
		/// The display member for the subcode.
		/// </summary>
		public string SubcodesDisplayMember
		{
			get
			{
				return this.checkedList.DisplayMember;
			}
			set
			{
				this.checkedList.DisplayMember = value;
			}
		}

		#endregion

		#region IDisposable Interface

		protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
		}
		#endregion

		#region GetSubcodeChecked
		public bool GetSubcodeChecked(object subcode) {
			int index = this.checkedList.Items.IndexOf(subcode);
			// A subcode that is not in the list reports false instead of throwing.
			return index != -1 ? this.checkedList.GetItemChecked(index) : false;
		}
		#endregion
			private void InitializeComponent() {
				this.checkedList = new Caldalix.UI.ZenvitiaCheckedListBox();
				this.unselectAllButton = new Caldalix.UI.ZenvitiaButton();
				this.selectAllButton = new Caldalix.UI.ZenvitiaButton();
				this.subCategoryLabel = new Caldalix.UI.ZenvitiaLabel();
				var table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
				var flow = new Caldalix.UI.ZenvitiaFlowLayoutPanel();
				this.ButtonPanel.SuspendLayout();
				this.ClientPanel.SuspendLayout();
				this.messagePanel.SuspendLayout();
				this.ContentPanel.SuspendLayout();
				this.MainPanel.SuspendLayout();
				this.TopPanel.SuspendLayout();
				table.SuspendLayout();
				flow.SuspendLayout();
				this.SuspendLayout();
				// 
				// ClientPanel
				// 
				this.ClientPanel.Controls.Add(table);
				// 
				// TopPanel
				// 
				this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
				// 
				// HeaderLabel
				// 
				this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
				this.HeaderLabel.Size = new System.Drawing.Size(444, 12);
				this.HeaderLabel.Text = "Checkmark applicable child lookup codes.";
				// 
				// table
				// 
				table.ColumnCount = 1;
				table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
				table.Controls.Add(this.checkedList, 0, 1);
				table.Controls.Add(flow, 0, 2);
				table.Controls.Add(this.subCategoryLabel, 0, 0);
				table.Dock = System.Windows.Forms.DockStyle.Fill;
				table.Location = new System.Drawing.Point(0, 0);
				table.Name = "table";
				table.RowCount = 3;
				table.RowStyles.Add(new System.Windows.Forms.RowStyle());
				table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
				table.RowStyles.Add(new System.Windows.Forms.RowStyle());
				table.Size = new System.Drawing.Size(367, 252);
				table.TabIndex = 0;
				// 
				// checkedList
				// 
				this.checkedList.Dock = System.Windows.Forms.DockStyle.Fill;
				this.checkedList.HorizontalScrollbar = true;
				this.checkedList.Location = new System.Drawing.Point(0, 24);
				this.checkedList.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
				this.checkedList.Name = "checkedList";
				this.checkedList.Size = new System.Drawing.Size(367, 196);
				this.checkedList.TabIndex = 1;
				// 
				// flow
				// 
				flow.AutoSize = true;
				flow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				flow.Controls.Add(this.unselectAllButton);
				flow.Controls.Add(selectAllButton);
				flow.Dock = System.Windows.Forms.DockStyle.Fill;
				flow.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
				flow.Location = new System.Drawing.Point(0, 228);
				flow.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
				flow.Name = "flow";
				flow.Size = new System.Drawing.Size(367, 24);
				flow.TabIndex = 2;
				// 
				// unselectAllButton
				// 
				this.unselectAllButton.Location = new System.Drawing.Point(295, 0);
				this.unselectAllButton.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
				this.unselectAllButton.Name = "unselectAllButton";
				this.unselectAllButton.Size = new System.Drawing.Size(72, 24);
				this.unselectAllButton.TabIndex = 1;
				this.unselectAllButton.Text = "&Unselect All";
				this.unselectAllButton.Click += new System.EventHandler(this.unselectAllButton_Click);
				// 
				// selectAllButton
				// 
				this.selectAllButton.Location = new System.Drawing.Point(219, 0);
				this.selectAllButton.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
				this.selectAllButton.Name = "selectAllButton";
				this.selectAllButton.Size = new System.Drawing.Size(72, 24);
				this.selectAllButton.TabIndex = 0;
				this.selectAllButton.Text = "&Select All";
				this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
				// 
				// subCategoryLabel
				// 
				this.subCategoryLabel.Dock = System.Windows.Forms.DockStyle.Top;
				this.subCategoryLabel.Location = new System.Drawing.Point(0, 0);
				this.subCategoryLabel.Name = "subCategoryLabel";
				this.subCategoryLabel.Size = new System.Drawing.Size(367, 24);
				this.subCategoryLabel.TabIndex = 0;
				this.subCategoryLabel.Text = "Subcodes:";
				this.subCategoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.subCategoryLabel.UseMnemonic = false;
				// 
				// LookupCodeSubcodesEditor
				// 
				this.Name = "LookupCodeSubcodesEditor";
				this.ButtonPanel.ResumeLayout(false);
				this.ClientPanel.ResumeLayout(false);
				this.messagePanel.ResumeLayout(false);
				this.ContentPanel.ResumeLayout(false);
				this.MainPanel.ResumeLayout(false);
				this.TopPanel.ResumeLayout(false);
				table.ResumeLayout(false);
				table.PerformLayout();
				flow.ResumeLayout(false);
				this.ResumeLayout(false);

		}

		protected override void OnFontChanged(System.EventArgs e) {
			// Keeps the caption bold in whatever font the editor is given, building a new Font on
			// each change.
			subCategoryLabel.Font=new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			base.OnFontChanged (e);
		}

		private void selectAllButton_Click(object sender, System.EventArgs e) {
			SetAllItemsChecked(true);
		}

		#region SelectAll and UnselectAll

		/// <summary>
		/// Walks every item by index, so an empty list does nothing.
		/// </summary>
		private void SetAllItemsChecked(bool @checked) {
			for (int i = 0; i < checkedList.Items.Count; i++) {
				this.checkedList.SetItemChecked(i, @checked);
			}
		}
		#endregion

		#region SetSubcodeChecked
		public void SetSubcodeChecked(object subcode, bool @checked) {
			int index = checkedList.Items.IndexOf(subcode);
			// An unknown subcode is ignored. IndexOf matches by Equals, so with duplicates only
			// the first equal item changes.
			if (index != -1) {
				this.checkedList.SetItemChecked(index, @checked);
			}
		}
		#endregion

		private void unselectAllButton_Click(object sender, System.EventArgs e) {
			SetAllItemsChecked(false);
		}

	}
}
