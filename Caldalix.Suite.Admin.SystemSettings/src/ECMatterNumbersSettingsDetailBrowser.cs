/*
 * Shows a two-column read-only grid, bound to each row's Key and Preview properties, so an admin
 * can see what matter numbers will look like. The constructor builds the designer controls, sets
 * the default style to ByMatterType, and gives the grid to the base browser through AdminGrid.
 * Setting GenerationStyle relabels the key column by asking ECSettingsManager.KeyCaption for the
 * header of that style.
 */
using Caldalix.UI;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// This is a grid browser showing how matter numbers will be generated.
	/// </summary>
	public class ECMatterNumbersSettingsDetailBrowser : AdminGridBrowser
	{
		ECMatterNumbersSettings.GenerationStyle generationStyle;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ZenvitiaDataGridView grid;
		/// <summary>
		/// Its header text is replaced each time GenerationStyle is set.
		/// </summary>
		private ZenvitiaDataGridViewTextBoxColumn keyColumn;
		private ZenvitiaDataGridViewTextBoxColumn previewColumn;

		public ECMatterNumbersSettingsDetailBrowser() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This must follow InitializeComponent, because the setter writes to keyColumn, which
			// is null until then.
			GenerationStyle = ECMatterNumbersSettings.GenerationStyle.ByMatterType;
			mainCaption = "Matter Number Generation";
			AdminGrid = grid;
		}

		public ECMatterNumbersSettings.GenerationStyle GenerationStyle
		{
			get
			{
				return generationStyle;
			}
			set
			{
				// Only these three styles are accepted. Any other value throws, leaving the stored
				// style and the column header unchanged.
				switch( value )
				{
					case ECMatterNumbersSettings.GenerationStyle.ByMatterType:
					case ECMatterNumbersSettings.GenerationStyle.ByLegalSection:
					case ECMatterNumbersSettings.GenerationStyle.ByLogicalGroup:
						generationStyle = value;
						keyColumn.HeaderText = ECSettingsManager.KeyCaption( generationStyle );
						break;
					default:
						throw new ArgumentException( "The argument is not a supported generation style." );
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grid = new Caldalix.UI.ZenvitiaDataGridView();
			this.keyColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.previewColumn = new Caldalix.UI.ZenvitiaDataGridViewTextBoxColumn();
			this.GridClientPanel.SuspendLayout();
			this.ButtonPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
			this.SuspendLayout();
			// 
			// GridClientPanel
			// 
			this.GridClientPanel.Controls.Add(this.grid);
			this.GridClientPanel.Size = new System.Drawing.Size(316, 183);
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(316, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 183);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(404, 187);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(404, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(404, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(404, 251);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(404, 24);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(396, 16);
			// 
			// grid
			// 
			this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.keyColumn,
            this.previewColumn});
			this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grid.Location = new System.Drawing.Point(0, 0);
			this.grid.Name = "grid";
			this.grid.Size = new System.Drawing.Size(316, 183);
			this.grid.TabIndex = 20;
			// 
			// keyColumn
			// 
			this.keyColumn.DataPropertyName = "Key";
			this.keyColumn.HeaderText = "Key";
			this.keyColumn.Name = "keyColumn";
			this.keyColumn.ReadOnly = true;
			this.keyColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.keyColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.keyColumn.Width = 50;
			// 
			// previewColumn
			// 
			this.previewColumn.DataPropertyName = "Preview";
			this.previewColumn.HeaderText = "Example Matter Number";
			this.previewColumn.Name = "previewColumn";
			this.previewColumn.ReadOnly = true;
			this.previewColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.previewColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
			this.previewColumn.ToolTipText = "This is what the matter number will look like";
			this.previewColumn.Width = 145;
			// 
			// ECMatterNumbersSettingsDetailBrowser
			// 
			this.Name = "ECMatterNumbersSettingsDetailBrowser";
			this.Size = new System.Drawing.Size(404, 259);
			this.GridClientPanel.ResumeLayout(false);
			this.ButtonPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
