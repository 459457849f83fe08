/*
 * Shows a single check box for the securities setting that disables transaction history
 * auto-calculation. SetData stores the SecrSecuritiesSettings object, and Bind attaches the check
 * box to that object's property, so the data must be set before Bind runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using Caldalix.UI;
using Caldalix;

namespace Caldalix.Suite.Admin.SystemSettings
{
	public class SecrSecuritiesSettingsEditor : AdminEditor
	{
		private SecrSecuritiesSettings data ;
		private IContainer components ;
		private ZenvitiaFieldLabel disableTransactionHistoryCalculatorLabel;
		private ZenvitiaCheckBox disableTransactionHistoryCalculatorCheck;

		public SecrSecuritiesSettingsEditor ()
		{
			InitializeComponent();
			mainCaption = "Securities";
		}

		protected override void Bind ()
		{
			// The check box's SafeBind property takes a NullableBoolean value, which may be null
			// when the setting is unset.
			disableTransactionHistoryCalculatorCheck.DataBindings.Add ("SafeBind", data, "DisableTransactionHistoryCalculator") ;
			base.Bind();
		}

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it stays null here unless it is set
			// elsewhere.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.disableTransactionHistoryCalculatorLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.disableTransactionHistoryCalculatorCheck = new Caldalix.UI.ZenvitiaCheckBox();
			Caldalix.UI.ZenvitiaTableLayoutPanel table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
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
			this.ButtonPanel.Size = new System.Drawing.Size(89, 260);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(table);
			this.ClientPanel.Size = new System.Drawing.Size(367, 228);
			//
			// ContentPanel
			//
			this.ContentPanel.Size = new System.Drawing.Size(456, 264);
			//
			// table
			//
			table.AutoSize = true;
			table.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			table.ColumnCount = 2;
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			table.Controls.Add(this.disableTransactionHistoryCalculatorLabel, 0, 1);
			table.Controls.Add(this.disableTransactionHistoryCalculatorCheck, 1, 1);
			table.Dock = System.Windows.Forms.DockStyle.Top;
			table.Location = new System.Drawing.Point(0, 0);
			table.Name = "table";
			table.RowCount = 2;
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			table.Size = new System.Drawing.Size(367, 40);
			table.TabIndex = 0;
			//
			// disableTransactionHistoryCalculatorLabel
			//
			this.disableTransactionHistoryCalculatorLabel.AssociatedControl = this.disableTransactionHistoryCalculatorCheck;
			this.disableTransactionHistoryCalculatorLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.disableTransactionHistoryCalculatorLabel.Location = new System.Drawing.Point(0, 0);
			this.disableTransactionHistoryCalculatorLabel.Name = "disableTransactionHistoryCalculatorLabel";
			this.disableTransactionHistoryCalculatorLabel.Size = new System.Drawing.Size(152, 40);
			this.disableTransactionHistoryCalculatorLabel.TabIndex = 0;
			this.disableTransactionHistoryCalculatorLabel.Text = "Disable securities transaction history auto-calculation:";
			// 
			// disableTransactionHistoryCalculatorCheck
			// 
			this.disableTransactionHistoryCalculatorCheck.Dock = System.Windows.Forms.DockStyle.Left;
			this.disableTransactionHistoryCalculatorCheck.Location = new System.Drawing.Point(160, 0);
			this.disableTransactionHistoryCalculatorCheck.Name = "disableTransactionHistoryCalculatorCheck";
			this.disableTransactionHistoryCalculatorCheck.Size = new System.Drawing.Size(14, 40);
			this.disableTransactionHistoryCalculatorCheck.TabIndex = 1;
			//
			// SecrSecuritiesSettingsEditor
			//
			this.Name = "SecrSecuritiesSettingsEditor";
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.ClientPanel.PerformLayout();
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			table.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		protected override void SetData (object data)
		{
			this.data = (SecrSecuritiesSettings) data ;
		}
	}
}
