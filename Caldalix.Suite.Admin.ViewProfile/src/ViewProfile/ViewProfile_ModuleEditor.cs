/*
 * Edits one module's entry of a view profile through a two-column table of labels and inputs.
 * SetData stores the ViewProfile_Modules object, and Bind then shows its default caption and
 * data-binds the caption, position, hidden and read-only controls to its properties.
 */
using System;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.ViewProfile
{
	/// <summary>
	/// Edits a view profile's settings of one module (ViewProfile_Modules): the caption shown
	/// for the module, its position, and whether it is hidden or read-only.
	/// </summary>
	public class ViewProfile_ModuleEditor : AdminEditor
	{
		#region controls
		private System.ComponentModel.IContainer components = null;
		private ZenvitiaTableLayoutPanel table;
		private ZenvitiaFieldLabel moduleLabel;
		private ZenvitiaDataLabel moduleValueLabel;
		private ZenvitiaFieldLabel captionLabel;
		private ZenvitiaTextBox captionText;
		private ZenvitiaFieldLabel positionLabel;
		private ZenvitiaTextBox positionText;
		private ZenvitiaCheckBox hiddenCheck;
		private ZenvitiaCheckBox readOnlyCheck;
		#endregion

		/// <summary>
		/// Set by SetData. Bind dereferences it, so SetData must run first.
		/// </summary>
		private ViewProfile_Modules moduleConfig;

		public ViewProfile_ModuleEditor()
		{
			InitializeComponent();
			this.mainCaption = "Module Configuration";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.table = new ZenvitiaTableLayoutPanel();
			this.moduleLabel = new ZenvitiaFieldLabel();
			this.moduleValueLabel = new ZenvitiaDataLabel();
			this.captionLabel = new ZenvitiaFieldLabel();
			this.captionText = new ZenvitiaTextBox();
			this.positionLabel = new ZenvitiaFieldLabel();
			this.positionText = new ZenvitiaTextBox();
			this.hiddenCheck = new ZenvitiaCheckBox();
			this.readOnlyCheck = new ZenvitiaCheckBox();
			this.ClientPanel.SuspendLayout();
			this.table.SuspendLayout();
			this.SuspendLayout();
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.table);
			// 
			// table
			// 
			this.table.ColumnCount = 2;
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.table.Controls.Add(this.moduleLabel, 0, 0);
			this.table.Controls.Add(this.moduleValueLabel, 1, 0);
			this.table.Controls.Add(this.captionLabel, 0, 1);
			this.table.Controls.Add(this.captionText, 1, 1);
			this.table.Controls.Add(this.positionLabel, 0, 2);
			this.table.Controls.Add(this.positionText, 1, 2);
			this.table.Controls.Add(this.hiddenCheck, 1, 3);
			this.table.Controls.Add(this.readOnlyCheck, 1, 4);
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.Name = "table";
			this.table.RowCount = 6;
			this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.table.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.table.TabIndex = 0;
			// 
			// moduleLabel
			// 
			this.moduleLabel.AssociatedControl = this.moduleValueLabel;
			this.moduleLabel.Name = "moduleLabel";
			this.moduleLabel.Size = new System.Drawing.Size(64, 21);
			this.moduleLabel.Text = "Module:";
			// 
			// moduleValueLabel
			// 
			this.moduleValueLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.moduleValueLabel.Name = "moduleValueLabel";
			// 
			// captionLabel
			// 
			this.captionLabel.AssociatedControl = this.captionText;
			this.captionLabel.Name = "captionLabel";
			this.captionLabel.Size = new System.Drawing.Size(64, 21);
			this.captionLabel.Text = "Caption:";
			// 
			// captionText
			// 
			this.captionText.Dock = System.Windows.Forms.DockStyle.Fill;
			this.captionText.Name = "captionText";
			this.captionText.TabIndex = 1;
			// 
			// positionLabel
			// 
			this.positionLabel.AssociatedControl = this.positionText;
			this.positionLabel.Name = "positionLabel";
			this.positionLabel.Size = new System.Drawing.Size(64, 21);
			this.positionLabel.Text = "Position:";
			// 
			// positionText
			// 
			this.positionText.Name = "positionText";
			this.positionText.Size = new System.Drawing.Size(60, 20);
			this.positionText.TabIndex = 2;
			// 
			// hiddenCheck
			// 
			this.hiddenCheck.AutoSize = true;
			this.hiddenCheck.Name = "hiddenCheck";
			this.hiddenCheck.TabIndex = 3;
			this.hiddenCheck.Text = "Hidden";
			// 
			// readOnlyCheck
			// 
			this.readOnlyCheck.AutoSize = true;
			this.readOnlyCheck.Name = "readOnlyCheck";
			this.readOnlyCheck.TabIndex = 4;
			this.readOnlyCheck.Text = "Read Only";
			// 
			// ViewProfile_ModuleEditor
			// 
			this.Name = "ViewProfile_ModuleEditor";
			this.ClientPanel.ResumeLayout(false);
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		protected override void SetData(object data)
		{
			base.SetData(data);
			moduleConfig = (ViewProfile_Modules)data;
		}

		protected override void Bind()
		{
			base.Bind();
			// The default caption is shown read-only. A null value shows as an empty label.
			this.moduleValueLabel.Text = moduleConfig.DefaultModuleCaption.IsNull ? "" : moduleConfig.DefaultModuleCaption.Value;
			this.captionText.DataBindings.Add("SafeStringBind", moduleConfig, "Caption");
			// Position is bound through the integer binding property, while the other three use
			// the string binding property.
			this.positionText.DataBindings.Add("SafeInt32Bind", moduleConfig, "Position");
			// Both check boxes are bound to their properties through SafeStringBind rather than a
			// boolean property.
			this.hiddenCheck.DataBindings.Add("SafeStringBind", moduleConfig, "Hidden");
			this.readOnlyCheck.DataBindings.Add("SafeStringBind", moduleConfig, "ReadOnly");
		}
	}
}
