/*
 * Lets an admin edit a SuiteCurrencySettings object through data-bound controls: a base-currency
 * combo filled from a list the caller supplies, three text boxes for specifier strings and a
 * numeric box for decimal places. SetData casts and stores the settings object, and Bind then ties
 * each control to one of its properties before the base class finishes binding.
 * AvailableCurrencies must be set before Bind, because Bind reads that field for the combo's
 * items.
 */
using Caldalix;
using System;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.SystemSettings
{
	public class SuiteCurrencySettingsEditor : AdminEditor
	{
		private Caldalix.UI.ZenvitiaToolTip zenvitiaToolTip1;
		private Caldalix.UI.ZenvitiaLabel NumDecimalPlacesLabel;
		private Caldalix.UI.ZenvitiaLabel ThousandsSpecLabel;
		private Caldalix.UI.ZenvitiaLabel DecimalSpecLabel;
		private Caldalix.UI.ZenvitiaLabel SpecifierLabel;
		private Caldalix.UI.ZenvitiaLabel BaseCurrencyLabel;
		private Caldalix.UI.ZenvitiaTextBox DecimalSpecifierText;
		private Caldalix.UI.ZenvitiaTextBox SpecifierText;
		private Caldalix.UI.ZenvitiaComboBox BaseCurrencyCombo;
		private Caldalix.UI.ZenvitiaNumericUpDown NumDecimalPlacesText;
		private Caldalix.UI.ZenvitiaTextBox ThousandsSpecifierText;
		/// <summary>
		/// Write-only, and null until AvailableCurrencies is set.
		/// </summary>
		private Caldalix.IExtBindingList availableCurrencies;

		private SuiteCurrencySettings data;
		private System.ComponentModel.IContainer components;

		public SuiteCurrencySettingsEditor()
		{
			InitializeComponent();
			mainCaption="Currency";
		}

		public IExtBindingList AvailableCurrencies
		{
			set
			{
				availableCurrencies=value;
			}
		}

		protected override void Bind()
		{
			BaseCurrencyCombo.DataSource=availableCurrencies;
			// Items both show and hold their CodeName.
			BaseCurrencyCombo.ValueMember="CodeName";
			BaseCurrencyCombo.DisplayMember="CodeName";
			BaseCurrencyCombo.DataBindings.Add("SafeTextBind",data,"BaseCurrency");

			SpecifierText.DataBindings.Add("SafeStringBind",data,"Specifier");
			DecimalSpecifierText.DataBindings.Add("SafeStringBind",data,"DecimalSpecifier");
			ThousandsSpecifierText.DataBindings.Add("SafeStringBind",data,"ThousandsSpecifier");
			// The numeric box is limited to a maximum of 7 in InitializeComponent.
			NumDecimalPlacesText.DataBindings.Add("SafeInt32Bind",data,"NumberOfDecimalPlaces");

			base.Bind();
		}

		protected override void SetData( object data )
		{
			// Throws InvalidCastException if the object is not SuiteCurrencySettings.
			this.data=(SuiteCurrencySettings)data;
			base.SetData( data );
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

			}
			base.Dispose( disposing );
		}



		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.zenvitiaToolTip1 = new Caldalix.UI.ZenvitiaToolTip(this.components);
			this.BaseCurrencyLabel = new Caldalix.UI.ZenvitiaLabel();
			this.SpecifierLabel = new Caldalix.UI.ZenvitiaLabel();
			this.DecimalSpecLabel = new Caldalix.UI.ZenvitiaLabel();
			this.ThousandsSpecLabel = new Caldalix.UI.ZenvitiaLabel();
			this.NumDecimalPlacesLabel = new Caldalix.UI.ZenvitiaLabel();
			this.BaseCurrencyCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.SpecifierText = new Caldalix.UI.ZenvitiaTextBox();
			this.DecimalSpecifierText = new Caldalix.UI.ZenvitiaTextBox();
			this.ThousandsSpecifierText = new Caldalix.UI.ZenvitiaTextBox();
			this.NumDecimalPlacesText = new Caldalix.UI.ZenvitiaNumericUpDown();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.NumDecimalPlacesText)).BeginInit();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Size = new System.Drawing.Size(89, 284);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.NumDecimalPlacesText);
			this.ClientPanel.Controls.Add(this.ThousandsSpecifierText);
			this.ClientPanel.Controls.Add(this.DecimalSpecifierText);
			this.ClientPanel.Controls.Add(this.SpecifierText);
			this.ClientPanel.Controls.Add(this.BaseCurrencyCombo);
			this.ClientPanel.Controls.Add(this.NumDecimalPlacesLabel);
			this.ClientPanel.Controls.Add(this.ThousandsSpecLabel);
			this.ClientPanel.Controls.Add(this.DecimalSpecLabel);
			this.ClientPanel.Controls.Add(this.SpecifierLabel);
			this.ClientPanel.Controls.Add(this.BaseCurrencyLabel);
			this.ClientPanel.Size = new System.Drawing.Size(367, 252);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(456, 288);
			// 
			// BaseCurrencyLabel
			// 
			this.BaseCurrencyLabel.Location = new System.Drawing.Point(8, 8);
			this.BaseCurrencyLabel.Name = "BaseCurrencyLabel";
			this.BaseCurrencyLabel.Size = new System.Drawing.Size(112, 24);
			this.BaseCurrencyLabel.TabIndex = 0;
			this.BaseCurrencyLabel.Text = "Base Currency:";
			this.BaseCurrencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// SpecifierLabel
			// 
			this.SpecifierLabel.Location = new System.Drawing.Point(8, 40);
			this.SpecifierLabel.Name = "SpecifierLabel";
			this.SpecifierLabel.Size = new System.Drawing.Size(112, 24);
			this.SpecifierLabel.TabIndex = 1;
			this.SpecifierLabel.Text = "Specifier:";
			this.SpecifierLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// DecimalSpecLabel
			// 
			this.DecimalSpecLabel.Location = new System.Drawing.Point(8, 72);
			this.DecimalSpecLabel.Name = "DecimalSpecLabel";
			this.DecimalSpecLabel.Size = new System.Drawing.Size(112, 24);
			this.DecimalSpecLabel.TabIndex = 2;
			this.DecimalSpecLabel.Text = "Decimal Specifier:";
			this.DecimalSpecLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ThousandsSpecLabel
			// 
			this.ThousandsSpecLabel.Location = new System.Drawing.Point(8, 104);
			this.ThousandsSpecLabel.Name = "ThousandsSpecLabel";
			this.ThousandsSpecLabel.Size = new System.Drawing.Size(112, 24);
			this.ThousandsSpecLabel.TabIndex = 3;
			this.ThousandsSpecLabel.Text = "Thousands Specifier:";
			this.ThousandsSpecLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// NumDecimalPlacesLabel
			// 
			this.NumDecimalPlacesLabel.Location = new System.Drawing.Point(8, 136);
			this.NumDecimalPlacesLabel.Name = "NumDecimalPlacesLabel";
			this.NumDecimalPlacesLabel.Size = new System.Drawing.Size(112, 32);
			this.NumDecimalPlacesLabel.TabIndex = 4;
			this.NumDecimalPlacesLabel.Text = "Number of Decimal Places:";
			this.NumDecimalPlacesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// BaseCurrencyCombo
			// 
			this.BaseCurrencyCombo.FormattingEnabled = true;
			this.BaseCurrencyCombo.Location = new System.Drawing.Point(128, 9);
			this.BaseCurrencyCombo.Name = "BaseCurrencyCombo";
			this.BaseCurrencyCombo.Size = new System.Drawing.Size(216, 21);
			this.BaseCurrencyCombo.TabIndex = 0;
			// 
			// SpecifierText
			// 
			this.SpecifierText.Location = new System.Drawing.Point(128, 43);
			this.SpecifierText.Name = "SpecifierText";
			this.SpecifierText.Size = new System.Drawing.Size(136, 20);
			this.SpecifierText.TabIndex = 1;
			// 
			// DecimalSpecifierText
			// 
			this.DecimalSpecifierText.Location = new System.Drawing.Point(128, 75);
			this.DecimalSpecifierText.Name = "DecimalSpecifierText";
			this.DecimalSpecifierText.Size = new System.Drawing.Size(72, 20);
			this.DecimalSpecifierText.TabIndex = 2;
			// 
			// ThousandsSpecifierText
			// 
			this.ThousandsSpecifierText.Location = new System.Drawing.Point(128, 107);
			this.ThousandsSpecifierText.Name = "ThousandsSpecifierText";
			this.ThousandsSpecifierText.Size = new System.Drawing.Size(72, 20);
			this.ThousandsSpecifierText.TabIndex = 3;
			// 
			// NumDecimalPlacesText
			// 
			this.NumDecimalPlacesText.Location = new System.Drawing.Point(128, 142);
			this.NumDecimalPlacesText.Maximum = new decimal(new int[] {
            7,
            0,
            0,
            0});
			this.NumDecimalPlacesText.Name = "NumDecimalPlacesText";
			this.NumDecimalPlacesText.Size = new System.Drawing.Size(48, 20);
			this.NumDecimalPlacesText.TabIndex = 4;
			// 
			// SuiteCurrencySettingsEditor
			// 
			this.Name = "SuiteCurrencySettingsEditor";
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.ClientPanel.PerformLayout();
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.NumDecimalPlacesText)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
