/*
 * Edits one lookup code record in an admin editor panel. SetData stores the record, and Bind links
 * the name box, historical check box, last-change labels and ID label to its properties.
 * Validation rejects a null or empty name, and the parent form's caption follows the name after
 * the name box is validated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NullableTypes;
using Caldalix.Suite;
using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Lookup
{
	public class LookupCodeEditor : AdminEditor
	{
		/// <summary>
		/// The lookup code cast from the object given to SetData, read by Bind, validation and the
		/// caption refresh.
		/// </summary>
		private LookupCode data;
		private System.ComponentModel.IContainer components;
		private ZenvitiaTextBox codeNameText;
		private ZenvitiaDataLabel lastChangedByData;
		private ZenvitiaDataLabel lastChangedOnData;
		private ZenvitiaLabel zenvitiaLabel1;
		private ZenvitiaLabel idText;
		private ZenvitiaCheckBox historicalCheck;

		public LookupCodeEditor() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.mainCaption = "Properties";
		}

		protected override void Bind()
		{
			base.Bind();

			this.codeNameText.DataBindings.Add("SafeStringBind", this.data, "CodeName");
			// The check box is bound to BoolHistorical, and the two data labels show who made the
			// last change and when.
			this.historicalCheck.DataBindings.Add("SafeBind", data, "BoolHistorical"); 
			this.lastChangedByData.DataBindings.Add("SafeStringBind", data, "ChangeBy"); 
			this.lastChangedOnData.DataBindings.Add("SafeDateTimeBind", data, "LastChange");
			this.idText.DataBindings.Add("Text", data, "LookupCode_ID");
		}

		protected override bool InternalValidateData()
		{
			if (this.data.CodeName.IsEmpty || this.data.CodeName.IsNull)
				return false;
			else
				return true;
		}

		private void RefreshFormText()
		{
			// Null or blank names give the default caption "Lookup Code"; a name of spaces passes
			// validation but still gets this caption.
			if (this.data.CodeName.IsNull || this.data.CodeName.Value.Trim().Length == 0)
			{
				this.ParentForm.Text = "Lookup Code";
				return;
			}
			else
				this.ParentForm.Text = this.data.CodeName.Value;
		}

		protected override void SetData(object data)
		{
			base.SetData (data);
			this.data = (LookupCode)data;
		}

		private void codeNameText_Validated(object sender, EventArgs e)
		{
			RefreshFormText();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Six rows: a fixed 28-pixel ID row, then name, historical, last changed by, last changed
		/// on, and a filler row.
		/// </summary>
		private void InitializeComponent()
		{
			this.codeNameText = new ZenvitiaTextBox();
			this.lastChangedOnData = new ZenvitiaDataLabel();
			this.historicalCheck = new ZenvitiaCheckBox();
			this.lastChangedByData = new ZenvitiaDataLabel();
			this.zenvitiaLabel1 = new ZenvitiaLabel();
			this.idText = new ZenvitiaLabel();
			ZenvitiaTableLayoutPanel table = new ZenvitiaTableLayoutPanel();
			ZenvitiaFieldLabel codeNameLabel = new ZenvitiaFieldLabel();
			ZenvitiaFieldLabel lastChangedOnLabel = new ZenvitiaFieldLabel();
			ZenvitiaFieldLabel historicalLabel = new ZenvitiaFieldLabel();
			ZenvitiaFieldLabel lastChangedByLabel = new ZenvitiaFieldLabel();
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
			this.ButtonPanel.Location = new Point(300, 4);
			this.ButtonPanel.Size = new Size(88, 192);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(table);
			this.ClientPanel.Size = new Size(300, 160);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new Size(300, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new Size(300, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new Size(388, 196);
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
			this.MainPanel.Size = new Size(388, 260);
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
			this.HeaderLabel.Text = "Type a name for the lookup code.";
			// 
			// table
			// 
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new ColumnStyle());
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			table.Controls.Add(codeNameLabel, 0, 1);
			table.Controls.Add(lastChangedOnLabel, 0, 4);
			table.Controls.Add(this.codeNameText, 1, 1);
			table.Controls.Add(this.lastChangedOnData, 1, 4);
			table.Controls.Add(historicalLabel, 0, 2);
			table.Controls.Add(this.historicalCheck, 1, 2);
			table.Controls.Add(lastChangedByLabel, 0, 3);
			table.Controls.Add(this.lastChangedByData, 1, 3);
			table.Controls.Add(this.zenvitiaLabel1, 0, 0);
			table.Controls.Add(this.idText, 1, 0);
			table.Dock = DockStyle.Fill;
			table.Location = new Point(0, 0);
			table.Name = "table";
			table.RowCount = 6;
			table.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			table.Size = new Size(300, 160);
			table.TabIndex = 0;
			// 
			// codeNameLabel
			// 
			codeNameLabel.AssociatedControl = this.codeNameText;
			codeNameLabel.Dock = DockStyle.Fill;
			codeNameLabel.Location = new Point(0, 28);
			codeNameLabel.Name = "codeNameLabel";
			codeNameLabel.Size = new Size(104, 32);
			codeNameLabel.TabIndex = 1;
			codeNameLabel.Text = "&Code name:";
			// 
			// codeNameText
			// 
			this.codeNameText.Dock = DockStyle.Fill;
			this.codeNameText.Location = new Point(112, 34);
			this.codeNameText.Name = "codeNameText";
			this.codeNameText.Size = new Size(188, 20);
			this.codeNameText.TabIndex = 1;
			this.codeNameText.Validated += new EventHandler(this.codeNameText_Validated);
			// 
			// lastChangedOnLabel
			// 
			lastChangedOnLabel.AssociatedControl = this.lastChangedOnData;
			lastChangedOnLabel.Dock = DockStyle.Fill;
			lastChangedOnLabel.Location = new Point(0, 124);
			lastChangedOnLabel.Name = "lastChangedOnLabel";
			lastChangedOnLabel.Size = new Size(104, 32);
			lastChangedOnLabel.TabIndex = 7;
			lastChangedOnLabel.Text = "Last changed &on:";
			// 
			// lastChangedOnData
			// 
			this.lastChangedOnData.Dock = DockStyle.Fill;
			this.lastChangedOnData.Location = new Point(112, 124);
			this.lastChangedOnData.Name = "lastChangedOnData";
			this.lastChangedOnData.Size = new Size(188, 32);
			this.lastChangedOnData.TabIndex = 7;
			// 
			// historicalLabel
			// 
			historicalLabel.AssociatedControl = this.historicalCheck;
			historicalLabel.Dock = DockStyle.Fill;
			historicalLabel.Location = new Point(0, 60);
			historicalLabel.Name = "historicalLabel";
			historicalLabel.Size = new Size(104, 32);
			historicalLabel.TabIndex = 3;
			historicalLabel.Text = "&Historical:";
			// 
			// historicalCheck
			// 
			this.historicalCheck.Location = new Point(112, 60);
			this.historicalCheck.Name = "historicalCheck";
			this.historicalCheck.Size = new Size(14, 32);
			this.historicalCheck.TabIndex = 3;
			// 
			// lastChangedByLabel
			// 
			lastChangedByLabel.AssociatedControl = this.lastChangedByData;
			lastChangedByLabel.Dock = DockStyle.Fill;
			lastChangedByLabel.Location = new Point(0, 92);
			lastChangedByLabel.Name = "lastChangedByLabel";
			lastChangedByLabel.Size = new Size(104, 32);
			lastChangedByLabel.TabIndex = 5;
			lastChangedByLabel.Text = "Last changed &by:";
			// 
			// lastChangedByData
			// 
			this.lastChangedByData.Dock = DockStyle.Fill;
			this.lastChangedByData.Location = new Point(112, 92);
			this.lastChangedByData.Name = "lastChangedByData";
			this.lastChangedByData.Size = new Size(188, 32);
			this.lastChangedByData.TabIndex = 5;
			// 
			// zenvitiaLabel1
			// 
			this.zenvitiaLabel1.Location = new Point(0, 0);
			this.zenvitiaLabel1.Name = "zenvitiaLabel1";
			this.zenvitiaLabel1.Size = new Size(104, 28);
			this.zenvitiaLabel1.TabIndex = 8;
			this.zenvitiaLabel1.Text = "Code ID:";
			this.zenvitiaLabel1.TextAlign = ContentAlignment.MiddleRight;
			// 
			// idText
			// 
			this.idText.Location = new Point(108, 0);
			this.idText.Name = "idText";
			this.idText.Size = new Size(192, 28);
			this.idText.TabIndex = 9;
			this.idText.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// LookupCodeEditor
			// 
			this.Name = "LookupCodeEditor";
			this.Size = new Size(388, 268);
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
