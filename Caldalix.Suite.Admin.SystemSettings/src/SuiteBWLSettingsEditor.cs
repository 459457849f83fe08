/*
 * Edits a SuiteBWLSettings object in an admin form: the enable flag, a from address, a matters
 * filter, an entities filter and a report subscription with its repository path. SetData stores
 * the object and turns the main group box on or off from its BWLEnabled flag. Bind then ties each
 * control to a settings property, fills the two filter combos from the lists set through the two
 * Available properties, and clears stored filters that no longer match those lists. Changing a
 * combo selection writes an "ID=Text" filter string back into the settings. The report group is
 * enabled only when the enable box is checked and the "BUSINESS OBJECTS ACTIVE" system setting is
 * true.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Caldalix.UI;
using Caldalix.Suite.Data;
using Caldalix.Suite;
using Caldalix.Suite.Net;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// Form for the SuiteBWLSettingsEditor.
	/// </summary>
	public class SuiteBWLSettingsEditor : AdminEditor
	{
		#region Data
		private ZenvitiaCheckBox enableBWLCheckBox;
		private ZenvitiaCheckBox reportsSubscriptionCheckBox;
		private ZenvitiaFieldLabel fromAddressOverrideLabel;
		private ZenvitiaFieldLabel mattersFilterLabel;
		private ZenvitiaFieldLabel entitiesFilterLabel;
		private ZenvitiaFieldLabel reportRepositoryLabel;
		private ZenvitiaTextBox fromAddressOverrideTextBox;
		private ZenvitiaComboBox mattersFilterCombo;
		private ZenvitiaComboBox entitiesFilterCombo;
		private ZenvitiaTextBox reportRepositoryTextBox;
		private ZenvitiaButton reportRepositoryVerifyButton;
		private ZenvitiaTableLayoutPanel mainTable;
		private ZenvitiaGroupBox mainGroupBox;
		private ZenvitiaTableLayoutPanel reportTable;
		private ZenvitiaGroupBox reportGroupBox;
		private ZenvitiaPanel reportPanel;
		#endregion Data
		#region Members
		/// <summary>
		/// The settings object handed to SetData; Bind, every handler and the validation read or
		/// write it, so SetData must run before any of them.
		/// </summary>
		SuiteBWLSettings data;
		#endregion Members
		#region Events
		/// <summary>
		/// Raised by the Verify button; this form does no checking of the repository path itself
		/// and leaves that to the subscriber.
		/// </summary>
		public event EventHandler VerifyReportRepositoryPath;
		#endregion
		#region Properties

		/// <summary>
		/// Used as the matters combo DataSource only inside Bind, so it must be assigned before
		/// Bind runs; assigning it later does not refresh the combo.
		/// </summary>
		public IExtBindingList AvailableMattersFilters
		{
			get { return availableMattersFilters; }
			set { availableMattersFilters = value; }
		}

		/// <summary>
		/// Entities counterpart of AvailableMattersFilters, with the same rule that it must be set
		/// before Bind.
		/// </summary>
		public IExtBindingList AvailableEntitiesFilters
		{
			get { return availableEntitiesFilters; }
			set { availableEntitiesFilters = value; }
		}

		#endregion
		#region Construction

		public SuiteBWLSettingsEditor()
		{
			InitializeComponent();
			mainCaption = "Caldalix E-mail Link";
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
		}

		#endregion

		#region Implementation
		private IExtBindingList availableMattersFilters;			//field
		private ZenvitiaLabel reportsRepositoryAddtlInfoLabel;			//field
		private IExtBindingList availableEntitiesFilters;			//field

		#region Windows Forms Designer Generated Code

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			//
			// Create the controls
			//
			this.mainTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.fromAddressOverrideLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.fromAddressOverrideTextBox = new Caldalix.UI.ZenvitiaTextBox();
			this.mattersFilterLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.mattersFilterCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.entitiesFilterLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.entitiesFilterCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.reportPanel = new Caldalix.UI.ZenvitiaPanel();
			this.reportGroupBox = new Caldalix.UI.ZenvitiaGroupBox();
			this.reportTable = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.reportsSubscriptionCheckBox = new Caldalix.UI.ZenvitiaCheckBox();
			this.reportRepositoryLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.reportRepositoryTextBox = new Caldalix.UI.ZenvitiaTextBox();
			this.reportRepositoryVerifyButton = new Caldalix.UI.ZenvitiaButton();
			reportsRepositoryAddtlInfoLabel = new Caldalix.UI.ZenvitiaLabel();
			mainGroupBox = new ZenvitiaGroupBox();
			enableBWLCheckBox = new ZenvitiaCheckBox();
			ButtonPanel.SuspendLayout();
			ClientPanel.SuspendLayout();
			messagePanel.SuspendLayout();
			ContentPanel.SuspendLayout();
			MainPanel.SuspendLayout();
			TopPanel.SuspendLayout();
			mainTable.SuspendLayout();
			reportPanel.SuspendLayout();
			reportGroupBox.SuspendLayout();
			reportTable.SuspendLayout();
			mainGroupBox.SuspendLayout();
			SuspendLayout();
			// 
			// ButtonPanel
			// 
			ButtonPanel.Size = new System.Drawing.Size(89, 260);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.enableBWLCheckBox);
			this.ClientPanel.Controls.Add(this.mainGroupBox);
			this.ClientPanel.Size = new System.Drawing.Size(367, 228);
			this.ClientPanel.TabIndex = 0;
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(456, 264);
			// 
			// mainTable
			// 
			this.mainTable.AutoSize = true;
			this.mainTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mainTable.ColumnCount = 2;
			this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.mainTable.Controls.Add(this.fromAddressOverrideLabel, 0, 0);
			this.mainTable.Controls.Add(this.fromAddressOverrideTextBox, 1, 0);
			this.mainTable.Controls.Add(this.mattersFilterLabel, 0, 1);
			this.mainTable.Controls.Add(this.mattersFilterCombo, 1, 1);
			this.mainTable.Controls.Add(this.entitiesFilterLabel, 0, 2);
			this.mainTable.Controls.Add(this.entitiesFilterCombo, 1, 2);
			this.mainTable.Controls.Add(this.reportPanel, 0, 3);
			this.mainTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainTable.Location = new System.Drawing.Point(12, 21);
			this.mainTable.Name = "mainTable";
			this.mainTable.RowCount = 4;
			this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.mainTable.Size = new System.Drawing.Size(343, 191);
			this.mainTable.TabIndex = 3;
			//
			//	Define some properties common to the Report Repository controls.
			//
			const int  R_p_Distance = 4;
			const int  R_p_Height = 22;
			const int  R_p_InsideIndent = 15;
			const int  R_p_VerticalPadding = 5;
			const bool R_p_True = true;


			// 
			// fromAddressOverrideLabel
			//
			this.fromAddressOverrideLabel.AssociatedControl = this.fromAddressOverrideTextBox;
			this.fromAddressOverrideLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.fromAddressOverrideLabel.Location = new System.Drawing.Point(4, 5);
			this.fromAddressOverrideLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.fromAddressOverrideLabel.Name = "fromAddressOverrideLabel";
			this.fromAddressOverrideLabel.Size = new System.Drawing.Size(95, 20);
			this.fromAddressOverrideLabel.TabIndex = 13;
			this.fromAddressOverrideLabel.Text = "From Address:";
			//
			// fromAddressOverrideTextBox
			//
			this.fromAddressOverrideTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.fromAddressOverrideTextBox.Location = new System.Drawing.Point(107, 5);
			this.fromAddressOverrideTextBox.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
			this.fromAddressOverrideTextBox.Name = "fromAddressOverrideTextBox";
			this.fromAddressOverrideTextBox.Size = new System.Drawing.Size(236, 20);
			this.fromAddressOverrideTextBox.TabIndex = 13;
			// 
			// mattersFilterLabel
			//
			this.mattersFilterLabel.AssociatedControl = this.mattersFilterCombo;
			this.mattersFilterLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.mattersFilterLabel.Location = new System.Drawing.Point(4, 35);
			this.mattersFilterLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.mattersFilterLabel.Name = "mattersFilterLabel";
			this.mattersFilterLabel.Size = new System.Drawing.Size(95, 21);
			this.mattersFilterLabel.TabIndex = 15;
			this.mattersFilterLabel.Text = "Matters Filter:";
			//
			// mattersFilterCombo
			//
			this.mattersFilterCombo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mattersFilterCombo.FormattingEnabled = true;
			this.mattersFilterCombo.Location = new System.Drawing.Point(107, 35);
			this.mattersFilterCombo.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
			this.mattersFilterCombo.Name = "mattersFilterCombo";
			this.mattersFilterCombo.Size = new System.Drawing.Size(236, 21);
			this.mattersFilterCombo.TabIndex = 15;
			// 
			// entitiesFilterLabel
			//
			this.entitiesFilterLabel.AssociatedControl = this.entitiesFilterCombo;
			this.entitiesFilterLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.entitiesFilterLabel.Location = new System.Drawing.Point(4, 66);
			this.entitiesFilterLabel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.entitiesFilterLabel.Name = "entitiesFilterLabel";
			this.entitiesFilterLabel.Size = new System.Drawing.Size(95, 21);
			this.entitiesFilterLabel.TabIndex = 17;
			this.entitiesFilterLabel.Text = "Entities Filter:";
			//
			// entitiesFilterCombo
			//
			this.entitiesFilterCombo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.entitiesFilterCombo.FormattingEnabled = true;
			this.entitiesFilterCombo.Location = new System.Drawing.Point(107, 66);
			this.entitiesFilterCombo.Margin = new System.Windows.Forms.Padding(4, 5, 0, 5);
			this.entitiesFilterCombo.Name = "entitiesFilterCombo";
			this.entitiesFilterCombo.Size = new System.Drawing.Size(236, 21);
			this.entitiesFilterCombo.TabIndex = 17;
			// 
			// reportPanel
			//
			this.reportPanel.AutoSize = true;
			this.reportPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.mainTable.SetColumnSpan(this.reportPanel, 2);
			this.reportPanel.Controls.Add(this.reportGroupBox);
			this.reportPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.reportPanel.Location = new System.Drawing.Point(0, 96);
			this.reportPanel.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
			this.reportPanel.Name = "reportPanel";
			this.reportPanel.Size = new System.Drawing.Size(343, 95);
			this.reportPanel.TabIndex = 51;
			// 
			// reportGroupBox
			// 
			this.reportGroupBox.AutoSize = true;
			this.reportGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.reportGroupBox.Controls.Add(this.reportTable);
			this.reportGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.reportGroupBox.Enabled = false;
			this.reportGroupBox.Location = new System.Drawing.Point(0, 0);
			this.reportGroupBox.Name = "reportGroupBox";
			this.reportGroupBox.Size = new System.Drawing.Size(343, 95);
			this.reportGroupBox.TabIndex = 52;
			this.reportGroupBox.TabStop = false;
			// 
			// reportTable
			// 
			this.reportTable.AutoSize = true;
			this.reportTable.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.reportTable.ColumnCount = 4;
			this.reportTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.reportTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.reportTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.reportTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.reportTable.Controls.Add(this.reportsSubscriptionCheckBox, 0, 0);
			this.reportTable.Controls.Add(this.reportRepositoryLabel, 0, 1);
			this.reportTable.Controls.Add(this.reportRepositoryTextBox, 1, 1);
			this.reportTable.Controls.Add(this.reportRepositoryVerifyButton, 3, 1);
			this.reportTable.Controls.Add(reportsRepositoryAddtlInfoLabel, 0, 2);
			this.reportTable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportTable.Location = new System.Drawing.Point(12, 21);
			this.reportTable.Name = "reportTable";
			this.reportTable.RowCount = 3;
			this.reportTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.reportTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.reportTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this.reportTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.reportTable.Size = new System.Drawing.Size(319, 62);
			this.reportTable.TabIndex = 53;
			// 
			// reportsSubscriptionCheckBox
			// 
			this.reportsSubscriptionCheckBox.AutoSize = true;
			this.reportTable.SetColumnSpan(this.reportsSubscriptionCheckBox, 2);
			this.reportsSubscriptionCheckBox.Location = new System.Drawing.Point(4, 0);
			this.reportsSubscriptionCheckBox.Name = "reportsSubscriptionCheckBox";
			this.reportsSubscriptionCheckBox.Size = new System.Drawing.Size(239, 17);
			this.reportsSubscriptionCheckBox.TabIndex = 56;
			this.reportsSubscriptionCheckBox.Text = "Subscribe to Reports (Business Objects Only)";
			this.reportsSubscriptionCheckBox.UseVisualStyleBackColor = true;
			this.reportsSubscriptionCheckBox.Click += new System.EventHandler(this.reportsSubscriptionCheckBox_Click);
			// 
			// reportRepositoryLabel
			//
			this.reportRepositoryLabel.AssociatedControl = this.reportRepositoryTextBox;
			this.reportRepositoryLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.reportRepositoryLabel.Location = new System.Drawing.Point(4, R_p_Height);
			this.reportRepositoryLabel.Margin = new System.Windows.Forms.Padding(R_p_Distance, R_p_VerticalPadding, R_p_Distance, R_p_VerticalPadding);
			this.reportRepositoryLabel.Name = "reportRepositoryLabel";
			this.reportRepositoryLabel.Size = new System.Drawing.Size(100, R_p_Height);
			this.reportRepositoryLabel.TabIndex = 57;
			this.reportRepositoryLabel.Text = "Report Repository:";
			this.reportRepositoryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// reportRepositoryTextBox
			//
			this.reportRepositoryTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.reportRepositoryTextBox.Location = new System.Drawing.Point(112, R_p_Height);
			this.reportRepositoryTextBox.Margin = new System.Windows.Forms.Padding(R_p_Distance, R_p_VerticalPadding, R_p_Distance, R_p_VerticalPadding);
			this.reportRepositoryTextBox.Name = "reportRepositoryTextBox";
			this.reportRepositoryTextBox.Size = new System.Drawing.Size(152, 20);
			this.reportRepositoryTextBox.TabIndex = 57;
			// 
			// reportRepositoryVerifyButton
			// 
			this.reportRepositoryVerifyButton.AutoSize = R_p_True;
			this.reportRepositoryVerifyButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.reportRepositoryVerifyButton.Location = new System.Drawing.Point(272, R_p_Height);
			this.reportRepositoryVerifyButton.Margin = new System.Windows.Forms.Padding(R_p_Distance, R_p_VerticalPadding, 0, R_p_VerticalPadding);
			this.reportRepositoryVerifyButton.Name = "reportRepositoryVerifyButton";
			this.reportRepositoryVerifyButton.Size = new System.Drawing.Size(47, 22);
			this.reportRepositoryVerifyButton.TabIndex = 59;
			this.reportRepositoryVerifyButton.Text = "Verify";
			this.reportRepositoryVerifyButton.UseVisualStyleBackColor = true;
			this.reportRepositoryVerifyButton.Click += new System.EventHandler(this.reportRepositoryVerifyButton_Click);
			//
			// reportsRepositoryAddtlInfoLabel
			//
			reportsRepositoryAddtlInfoLabel.AutoSize = R_p_True;
			this.reportTable.SetColumnSpan(reportsRepositoryAddtlInfoLabel, 3);
			reportsRepositoryAddtlInfoLabel.Font = new System.Drawing.Font("Microsoft Sans Serif",
				8.25F,
				System.Drawing.FontStyle.Italic,
				System.Drawing.GraphicsUnit.Point,
				( (byte)( 0 ) )
			);
			reportsRepositoryAddtlInfoLabel.Location = new System.Drawing.Point(0, R_p_VerticalPadding + R_p_Height * 2);
			reportsRepositoryAddtlInfoLabel.Name = "reportsRepositoryAddtlInfoLabel";
			reportsRepositoryAddtlInfoLabel.Padding = new System.Windows.Forms.Padding(R_p_InsideIndent, 0, 0, 0);
			reportsRepositoryAddtlInfoLabel.Size = new System.Drawing.Size(259, 13);
			reportsRepositoryAddtlInfoLabel.TabIndex = 60;
			reportsRepositoryAddtlInfoLabel.Text = "(Leave blank to use the dataroot as the repository)";
			reportsRepositoryAddtlInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// mainGroupBox
			// 
			this.mainGroupBox.AutoSize = true;
			this.mainGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.mainGroupBox.Controls.Add(this.mainTable);
			this.mainGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.mainGroupBox.Enabled = false;
			this.mainGroupBox.Location = new System.Drawing.Point(0, 0);
			this.mainGroupBox.Name = "mainGroupBox";
			this.mainGroupBox.Size = new System.Drawing.Size(367, 224);
			this.mainGroupBox.TabIndex = 2;
			this.mainGroupBox.TabStop = false;
			// 
			// enableBWLCheckBox
			// 
			this.enableBWLCheckBox.AutoSize = true;
			this.enableBWLCheckBox.Location = new System.Drawing.Point(8, 0);
			this.enableBWLCheckBox.Name = "enableBWLCheckBox";
			this.enableBWLCheckBox.Size = new System.Drawing.Size(134, 17);
			this.enableBWLCheckBox.TabIndex = 1;
			this.enableBWLCheckBox.Text = "Enable Caldalix Link";
			this.enableBWLCheckBox.UseVisualStyleBackColor = true;
			this.enableBWLCheckBox.CheckedChanged += new System.EventHandler(this.enableBWLCheckBox_CheckedChanged);
			//
			// SuiteBWLSettingsEditor
			//
			this.Name = "SuiteBWLSettingsEditor";
			ButtonPanel.ResumeLayout(false);
			ClientPanel.ResumeLayout(false);
			ClientPanel.PerformLayout();
			this.messagePanel.ResumeLayout(false);
			ContentPanel.ResumeLayout(false);
			MainPanel.ResumeLayout(false);
			TopPanel.ResumeLayout(false);
			mainTable.ResumeLayout(false);
			mainTable.PerformLayout();
			reportPanel.ResumeLayout(false);
			reportPanel.PerformLayout();
			reportGroupBox.ResumeLayout(false);
			reportGroupBox.PerformLayout();
			reportTable.ResumeLayout(false);
			reportTable.PerformLayout();
			mainGroupBox.ResumeLayout(false);
			mainGroupBox.PerformLayout();
			ResumeLayout(false);
		}

		#endregion


		#region Editor Behavior


		protected override void Bind()
		{
			// Bindings name settings properties by string, so renaming one in SuiteBWLSettings
			// fails only at run time, when the binding is added.
			enableBWLCheckBox.DataBindings.Add("SafeBind", data, "BWLEnabled");
			fromAddressOverrideTextBox.DataBindings.Add("SafeStringBind", data, "FromAddressOverride");

			// Display and value members are both DisplayValue, so the bound filter name picks the
			// list item whose display text matches it.
			mattersFilterCombo.DisplayMember = "DisplayValue";
			mattersFilterCombo.ValueMember = "DisplayValue";
			mattersFilterCombo.DataSource = availableMattersFilters;
			mattersFilterCombo.DataBindings.Add("SafeTextBind", data, "MattersFilterName");
			// The handler is attached after DataSource and the binding are set, so it does not run
			// while the combo is being filled.
			mattersFilterCombo.SelectedIndexChanged += new EventHandler(mattersFilterCombo_SelectedIndexChanged);

			entitiesFilterCombo.DisplayMember = "DisplayValue";
			entitiesFilterCombo.ValueMember = "DisplayValue";
			entitiesFilterCombo.DataSource = availableEntitiesFilters;
			entitiesFilterCombo.DataBindings.Add("SafeTextBind", data, "EntitiesFilterName");
			entitiesFilterCombo.SelectedIndexChanged += new EventHandler(entitiesFilterCombo_SelectedIndexChanged);

			reportsSubscriptionCheckBox.DataBindings.Add("SafeBind", data, "ReportsSubscription");
			reportRepositoryTextBox.DataBindings.Add("SafeStringBind", data, "ReportRepository");

			base.Bind();

			// Runs after every binding is in place, so each combo's SelectedItem already reflects
			// the stored filter name.
			checkForDefaultFilters();

			// Recomputed last because it reads the enable checkbox, which binding has just
			// updated.
			enableOrDisableReportGroup();
			
		}

		#endregion


		/// <summary>
		/// Builds the matters filter as the item ID, '=', and the combo text; ID 12 with text "My
		/// Matters" gives "12=My Matters". An empty selection, an item whose exact type is not
		/// DynamicFilterValue, or a null or non-positive ID all give "".
		/// </summary>
		private void mattersFilterCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			string newMattersFilterValue = "";

			//	Verify that the combo box's sselected item and/or selected text are valid.
			if (mattersFilterCombo.SelectedItem != null && typeof(DynamicFilterValue).Equals( mattersFilterCombo.SelectedItem.GetType() ))
			{
				DynamicFilterValue valueToExtractContentsFrom = 
					(DynamicFilterValue)mattersFilterCombo.SelectedItem;
				string selectedText = mattersFilterCombo.Text;
				NullableInt32 valueID = valueToExtractContentsFrom.DynamicFilterValue_ID;

				if (!valueID.IsNull && valueID > 0)
				{
					newMattersFilterValue = valueID.ToString() + '=' + selectedText;
				}
			}

			// Written on every change, so an unusable selection clears the filter, and
			// InternalValidateData then rejects it while the link is enabled.
			data.MattersFilter = newMattersFilterValue;
		}

		/// <summary>
		/// Same rules as the matters handler, applied to the entities combo and EntitiesFilter.
		/// </summary>
		private void entitiesFilterCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			string newEntitiesFilterValue = "";

			//	Verify that the combo box's sselected item and/or selected text are valid.
			if (entitiesFilterCombo.SelectedItem != null && typeof(DynamicFilterValue).Equals( entitiesFilterCombo.SelectedItem.GetType() ))
			{
				DynamicFilterValue valueToExtractContentsFrom =
					(DynamicFilterValue)entitiesFilterCombo.SelectedItem;
				string selectedText = entitiesFilterCombo.Text;
				NullableInt32 valueID = valueToExtractContentsFrom.DynamicFilterValue_ID;

				if (!valueID.IsNull && valueID > 0)
				{
					newEntitiesFilterValue = valueID.ToString() + '=' + selectedText;
				}
			}

			data.EntitiesFilter = newEntitiesFilterValue;
		}

		private bool isBusinessObjectsEnabled()
		{
			// A new server is created and the setting is read again on each call, and this runs
			// each time the enable box changes.
			SystemSettingServer systemSettingServer = new SystemSettingServer();
			NullableBoolean isBusinessObjectsEnabled = ZenvitiaUtil.ToBoolean(systemSettingServer.Get("BUSINESS OBJECTS ACTIVE"));

			// A null result from the conversion counts as disabled, so the report group stays off.
			if (isBusinessObjectsEnabled.IsNull)
			{
				isBusinessObjectsEnabled = false;
			}

			return (bool)isBusinessObjectsEnabled;

		}

		private bool isTheLoggedInUserTheSystemUser()
		{
			// Upper-casing the login name makes the comparison with "SYSTEM" ignore case.
			return SessionState.GetInstance().AppCredentials.LoginName.ToUpper() == "SYSTEM";
		}

		/// <summary>
		/// EventHandler for click on Verify button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void reportRepositoryVerifyButton_Click(object sender, EventArgs e)
		{
			// Fire "VerifyReportRepositoryPath" event
			this.OnVerifyReportRepositoryPath(EventArgs.Empty);
		}

		/// <summary>
		/// EventHandler for click on ReportsSubscription checkbox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void reportsSubscriptionCheckBox_Click(object sender, System.EventArgs e)
		{
			// if checked, ask if user is sure
			if (this.reportsSubscriptionCheckBox.Checked == true)
			{
				const string WARNING_MSG = "Checking this box means that all scheduled Business Objects reports will be delivered to Caldalix E-mail Link and will not be delivered to users' e-mail accounts. Make sure that all applicable users have created accounts in Caldalix E-mail Link or have unchecked the Subscribe to Reports checkbox on the Tools Preferences page in eCounsel/Secretariat to continue having reports e-mailed to them. Continue?";

				// Button2 is the default, so pressing Enter answers No and unchecks the box again;
				// the subscription stays on only after an explicit Yes.
				DialogResult userAction = ZenvitiaMessageBox.ShowDialog(WARNING_MSG, "Confirmation", MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2);

				if (userAction == DialogResult.No)
				{
					this.reportsSubscriptionCheckBox.Checked = false;
				}

			}

		}


		/// <summary>
		/// Runs its checks only when BWLEnabled is true, and a null or false flag passes. The first
		/// empty field shows a warning, focuses its control and returns false; the button pressed
		/// in the dialog is ignored.
		/// </summary>
		protected override bool InternalValidateData()
		{
			if (this.data.BWLEnabled.IsTrue)
			{
				// check FromAddressOverride
				if (this.data.FromAddressOverride.IsNull || this.data.FromAddressOverride.IsEmpty)
				{
					ZenvitiaMessageBox.ShowDialog("Please specify a From Address.", "Warning", MessageBoxButtons.OKCancel);

					if (this.fromAddressOverrideTextBox.CanFocus)
						this.fromAddressOverrideTextBox.Focus();

					return false; // ------------------------ EARLY METHOD EXIT ---------------------------------
				}

				// check MattersFilter
				if (this.data.MattersFilter.IsNull || this.data.MattersFilter.IsEmpty)
				{
					ZenvitiaMessageBox.ShowDialog("Please select a Matters filter.", "Warning", MessageBoxButtons.OKCancel);

					if (this.mattersFilterCombo.CanFocus)
						this.mattersFilterCombo.Focus();

					return false; // ------------------------ EARLY METHOD EXIT ---------------------------------
				}

				// check EntitiesFilter
				if (this.data.EntitiesFilter.IsNull || this.data.EntitiesFilter.IsEmpty)
				{
					ZenvitiaMessageBox.ShowDialog("Please select an Entities filter.", "Warning", MessageBoxButtons.OKCancel);

					if (this.entitiesFilterCombo.CanFocus)
						this.entitiesFilterCombo.Focus();

					return false; // ------------------------ EARLY METHOD EXIT ---------------------------------
				}


			}


			return true; // Data is valid.

		}

		/// <summary>
		/// Returns true when the stored filter equals the default name, or equals the "ID=Text"
		/// string of the current selection, both ignoring case. With stored "12=my matters" and
		/// selection "12=My Matters" the result is true, and a stored "My Matters" passes whatever
		/// is selected.
		/// </summary>
		private bool isValidDynamicFilter(string currentFilter, string actualFilter, string defaultFilter)
		{
			bool filterIsValid = false;
			//	Compare the filter against the "current" language used.
			if (currentFilter.Equals(defaultFilter, StringComparison.OrdinalIgnoreCase))
			{
				filterIsValid = true;
			}
			else if (actualFilter.Equals(currentFilter, StringComparison.OrdinalIgnoreCase))
			{
				filterIsValid = true;
			}
			return filterIsValid;
		}

		/// <summary>
		/// Disable the Report Group if Business Objects are not enabled.
		/// </summary>
		private void enableOrDisableReportGroup()
		{
			// check if business objects enabled
			data.ReportsEnabled = (this.isBusinessObjectsEnabled() && enableBWLCheckBox.Checked);

			//
			// Toggle display of the reports' groupbox.
			//
			this.reportGroupBox.Enabled = (bool)data.ReportsEnabled;

		}

		/// <summary>
		/// Does nothing for an empty stored filter. If the stored value selected no item, or the
		/// selection fails isValidDynamicFilter, it clears the filter, its ID and its name and
		/// selects the first item. A valid selection is written back in the canonical "ID=Text"
		/// form.
		/// </summary>
		private void checkForDefaultFilters()
		{
			string existingMattersFilterValue = "";
			if (!data.MattersFilter.IsNull)
			{
				existingMattersFilterValue = (string)data.MattersFilter;
			}

			if (existingMattersFilterValue.Length > 0 && mattersFilterCombo.SelectedItem == null)
			{
				//	Remove the stored selection, because it matches no item in the list.
				data.MattersFilter = "";
				data.MattersFilterID = "";
				data.MattersFilterName = "";
				// Setting the index fires mattersFilterCombo_SelectedIndexChanged, which at once
				// stores the first item's "ID=Text", or "" if that item has no positive ID.
				mattersFilterCombo.SelectedIndex = 0;
			}
			else if (existingMattersFilterValue.Length > 0 && typeof(DynamicFilterValue).Equals( mattersFilterCombo.SelectedItem.GetType() ))
			{
				//	Verify that the combo box's selected item and/or selected text are valid.
				DynamicFilterValue selectedMatterValue = (DynamicFilterValue)mattersFilterCombo.SelectedItem;
				string selectedText = mattersFilterCombo.Text;
				NullableInt32 valueID = selectedMatterValue.DynamicFilterValue_ID;
				string actualFilterValue = valueID.ToString() + '=' + selectedText;

				// "My Matters" is passed as the default name that counts as valid even though it
				// is not in "ID=Text" form.
				if (!valueID.IsNull && valueID > 0 && isValidDynamicFilter(existingMattersFilterValue, actualFilterValue, "My Matters"))
				{
					//	Save the current selection.
					data.MattersFilter = valueID.ToString() + '=' + selectedText;
					data.MattersFilterID = valueID.ToString();
					data.MattersFilterName = selectedText;
				}
				else
				{
					//	Remove the current selection, because it is not valid.
					data.MattersFilter = "";
					data.MattersFilterID = "";
					data.MattersFilterName = "";
					mattersFilterCombo.SelectedIndex = 0;
				}
			}


			string existingEntitiesFilterValue = "";
			if (!data.EntitiesFilter.IsNull)
			{
				existingEntitiesFilterValue = (string)data.EntitiesFilter;
			}

			// The entities block repeats the matters logic, with "Current Affiliate Entities" as
			// its default name.
			if (existingEntitiesFilterValue.Length > 0 && entitiesFilterCombo.SelectedItem == null)
			{
				//	Remove the stored selection, because it matches no item in the list.
				data.EntitiesFilter = "";
				data.EntitiesFilterID = "";
				data.EntitiesFilterName = "";
				entitiesFilterCombo.SelectedIndex = 0;
			}
			else if (existingEntitiesFilterValue.Length > 0 && typeof(DynamicFilterValue).Equals(entitiesFilterCombo.SelectedItem.GetType()))
			{
				//	Verify that the combo box's selected item and/or selected text are valid.
				DynamicFilterValue selectedEntityValue = (DynamicFilterValue)entitiesFilterCombo.SelectedItem;
				string selectedText = entitiesFilterCombo.Text;
				NullableInt32 valueID = selectedEntityValue.DynamicFilterValue_ID;
				var actualFilterValue = valueID.ToString() + '=' + selectedText;

				if (!valueID.IsNull && valueID > 0 && isValidDynamicFilter(existingEntitiesFilterValue, actualFilterValue, "Current Affiliate Entities"))
				{
					//	Save the current selection.
					data.EntitiesFilter = valueID.ToString() + '=' + selectedText;
					data.EntitiesFilterID = valueID.ToString();
					data.EntitiesFilterName = selectedText;
				}
				else
				{
					//	Remove the current selection, because it is not valid.
					data.EntitiesFilter = "";
					data.EntitiesFilterID = "";
					data.EntitiesFilterName = "";
					entitiesFilterCombo.SelectedIndex = 0;
				}
			}
		}


		#region Logic

		private void enableBWLCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			// Enabling or disabling the main group also recomputes the report group, so unchecking
			// the box disables reports as well.
			this.enableMainGroupBox(enableBWLCheckBox.Checked);
		}

		protected override void SetData(object data)
		{
			// The cast throws InvalidCastException for any other type, and the field is set before
			// base.SetData so later steps can use it.
			this.data = (SuiteBWLSettings)data;

			base.SetData(data);

			// Uses the stored flag, because the checkbox may not show the new data yet.
			this.enableMainGroupBox(this.data.BWLEnabled);
		}


		private void enableMainGroupBox(NullableBoolean isEnabled)
		{
			// A null flag is treated as disabled.
			if (isEnabled.IsNull)
				isEnabled = false;

			this.mainGroupBox.Enabled = (bool)isEnabled;

			// enableOrDisableReportGroup reads the checkbox rather than isEnabled, so the report
			// result follows the checkbox state at the moment of the call.
			enableOrDisableReportGroup();

		}


		#endregion


		#region Event Firing Handlers
		/// <summary>
		/// Fire "VerifyReportRepositoryPath" event
		/// </summary>
		protected virtual void OnVerifyReportRepositoryPath(EventArgs e)
		{
			//
			//	Validate  the arguments.
			//
			Exceptions.ThrowIfNull(e, "e");

			//
			//	Dispatch, only if there's a subscriber (not null).
			//
			if (this.VerifyReportRepositoryPath != null)
			{
				// The editor is passed as sender so a subscriber can find the form whose Verify
				// button was clicked.
				this.VerifyReportRepositoryPath(this, e);
			}
		}
		#endregion

		#endregion // Implementation
	}
}
