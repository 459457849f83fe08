/*
 * Edits one matter number rule on a single form of labelled rows ending in a preview. Bind shows
 * the key picker only for a new rule that has keys to choose from. It then binds the same controls
 * either to an AutoMatterNumber or to an ECMatterNumbersSettings, each through that type's own
 * property names. Each checkbox enables the text boxes of its part, and the sequence box is always
 * enabled. Clicking the preview link flushes pending edits and raises RefreshPreview so that a
 * handler can fill the rule's Preview, which is then shown. Validation refuses a shown key picker
 * with nothing chosen.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// Edits the details of one matter number rule: an <see cref="AutoMatterNumber"/> (a rule per
	/// matter type, logical group or legal section) or the system-wide
	/// <see cref="ECMatterNumbersSettings"/>. A new rule picks its key from <see cref="Keys"/>.
	/// </summary>
	public class ECMatterNumbersSettingsDetailEditor : AdminEditor
	{
		private System.ComponentModel.IContainer components = null;
		private ECMatterNumbersSettings.GenerationStyle generationStyle = ECMatterNumbersSettings.GenerationStyle.ForEntireSystem;
		private bool isNew;
		/// <summary>
		/// Keys and its two member names are read only in Bind, so they must be set before the
		/// editor binds; changing them later does not refill the combo.
		/// </summary>
		private IList keys;
		private string keysDisplayMember;
		private string keysValueMember;

		private Caldalix.UI.ZenvitiaTableLayoutPanel table;
		private Caldalix.UI.ZenvitiaFieldLabel keyLabel;
		private Caldalix.UI.ZenvitiaComboBox keyCombo;
		private Caldalix.UI.ZenvitiaCheckBox prefixCheck;
		private Caldalix.UI.ZenvitiaTextBox prefixText;
		private Caldalix.UI.ZenvitiaFieldLabel prefixSeparatorLabel;
		private Caldalix.UI.ZenvitiaTextBox prefixSeparatorText;
		private Caldalix.UI.ZenvitiaFieldLabel sequenceLabel;
		private Caldalix.UI.ZenvitiaTextBox sequenceText;
		private Caldalix.UI.ZenvitiaCheckBox zeroFillCheck;
		private Caldalix.UI.ZenvitiaTextBox zeroFillSizeText;
		private Caldalix.UI.ZenvitiaCheckBox suffixCheck;
		private Caldalix.UI.ZenvitiaTextBox suffixText;
		private Caldalix.UI.ZenvitiaFieldLabel suffixSeparatorLabel;
		private Caldalix.UI.ZenvitiaTextBox suffixSeparatorText;
		private Caldalix.UI.ZenvitiaLinkLabel previewLink;
		private Caldalix.UI.ZenvitiaLabel previewLabel;

		public ECMatterNumbersSettingsDetailEditor()
			: base()
		{
			InitializeComponent();

			mainCaption = "Matter Number Generation Details";
		}

		#region properties and events

		/// <summary>
		/// Occurs when the preview of the generated matter number is asked for; the event data
		/// carries the edited rule, whose Preview the handler fills.
		/// </summary>
		public event EventHandler<ObjectEventArgs> RefreshPreview;

		/// <summary>
		/// The value goes through Exceptions.ThrowIfInvalidEnumValue before it is stored, so a
		/// failing check leaves the previous style in place.
		/// </summary>
		public ECMatterNumbersSettings.GenerationStyle GenerationStyle
		{
			get { return generationStyle; }
			set
			{
				Exceptions.ThrowIfInvalidEnumValue((int)value, typeof(ECMatterNumbersSettings.GenerationStyle));
				generationStyle = value;
			}
		}

		/// <summary>
		/// A new rule chooses its key (matter type, logical group or legal section) from
		/// <see cref="Keys"/>; an existing rule keeps its key.
		/// </summary>
		public bool IsNew
		{
			get { return isNew; }
			set { isNew = value; }
		}

		public IList Keys
		{
			get { return keys; }
			set { keys = value; }
		}

		public string KeysDisplayMember
		{
			get { return keysDisplayMember; }
			set { keysDisplayMember = value; }
		}

		public string KeysValueMember
		{
			get { return keysValueMember; }
			set { keysValueMember = value; }
		}

		/// <summary>
		/// The value (by <see cref="KeysValueMember"/>) of the key chosen for a new rule, or null.
		/// </summary>
		public object SelectedKeyValue
		{
			// For an existing rule the combo never gets a data source, so this is null.
			get { return keyCombo.SelectedValue; }
		}

		#endregion

		#region overrides

		protected override void Bind()
		{
			// The key row shows only for a new rule that has keys to pick from.
			bool showKeys = isNew && keys != null;
			keyLabel.Visible = showKeys;
			keyCombo.Visible = showKeys;
			if (showKeys)
			{
				keyCombo.DisplayMember = keysDisplayMember;
				keyCombo.ValueMember = keysValueMember;
				// The display and value members are set before DataSource, so the list is filled
				// with the right text the first time.
				keyCombo.DataSource = keys;
			}

			// Data of neither type leaves every rule control unbound.
			if (this.Data is AutoMatterNumber)
			{
				AutoMatterNumber rule = (AutoMatterNumber)this.Data;
				prefixCheck.DataBindings.Add("SafeBind", rule, "BoolUsePrefix");
				prefixText.DataBindings.Add("SafeStringBind", rule, "Prefix");
				prefixSeparatorText.DataBindings.Add("SafeStringBind", rule, "PrefixSeparator");
				sequenceText.DataBindings.Add("SafeInt32Bind", rule, "Sequence");
				zeroFillCheck.DataBindings.Add("SafeBind", rule, "BoolZeroFill");
				zeroFillSizeText.DataBindings.Add("SafeInt32Bind", rule, "ZeroFillSize");
				suffixCheck.DataBindings.Add("SafeBind", rule, "BoolUseSuffix");
				suffixText.DataBindings.Add("SafeStringBind", rule, "Suffix");
				suffixSeparatorText.DataBindings.Add("SafeStringBind", rule, "SuffixSeparator");
			}
			else if (this.Data is ECMatterNumbersSettings)
			{
				ECMatterNumbersSettings settings = (ECMatterNumbersSettings)this.Data;
				prefixCheck.DataBindings.Add("SafeBind", settings, "MatterNumberGenerationHasPrefix");
				prefixText.DataBindings.Add("SafeStringBind", settings, "MatterNumberGenerationPrefix");
				prefixSeparatorText.DataBindings.Add("SafeStringBind", settings, "MatterNumberGenerationPrefixSeparator");
				sequenceText.DataBindings.Add("SafeInt32Bind", settings, "MatterNumberGenerationSequence");
				zeroFillCheck.DataBindings.Add("SafeBind", settings, "MatterNumberGenerationZeroPadding");
				zeroFillSizeText.DataBindings.Add("SafeInt32Bind", settings, "MatterNumberGenerationFillWithDigits");
				suffixCheck.DataBindings.Add("SafeBind", settings, "MatterNumberGenerationHasSuffix");
				suffixText.DataBindings.Add("SafeStringBind", settings, "MatterNumberGenerationSuffix");
				suffixSeparatorText.DataBindings.Add("SafeStringBind", settings, "MatterNumberGenerationSuffixSeparator");
			}

			// This runs after the bindings so that the checkboxes already hold the rule's values
			// when the boxes are enabled from them.
			EnableParts();
			// On open this shows the Preview already stored on the rule, without raising
			// RefreshPreview.
			ShowPreview();
			base.Bind();
		}

		/// <summary>
		/// A new rule must have a key chosen before it can be saved.
		/// </summary>
		protected override bool InternalValidateData()
		{
			// The key picker is visible only for a new rule with keys, so an existing rule goes
			// straight to the base checks.
			if (keyCombo.Visible && keyCombo.SelectedValue == null)
			{
				// With the label "Key:", TrimEnd gives "Key" and ToLower gives "key", so the
				// message reads "Please select a key."; a label of "Matter type:" gives "Please
				// select a matter type.".
				SetStatusText("Please select a " + keyLabel.Text.TrimEnd(':').ToLower() + ".", true);
				return false;
			}
			return base.InternalValidateData();
		}

		#endregion

		#region implementation

		/// <summary>
		/// Raises <see cref="RefreshPreview"/> with the edited rule and shows the Preview the
		/// handler filled in.
		/// </summary>
		protected virtual void OnRefreshPreview(ObjectEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// With no handler attached, nothing fills Preview, and ShowPreview shows the old value
			// again.
			if (RefreshPreview != null)
				RefreshPreview(this, e);
		}

		private void ShowPreview()
		{
			// Data of neither type leaves preview null, which shows as an empty label.
			string preview = null;
			if (this.Data is AutoMatterNumber)
				preview = ((AutoMatterNumber)this.Data).Preview;
			else if (this.Data is ECMatterNumbersSettings)
				preview = ((ECMatterNumbersSettings)this.Data).Preview;

			previewLabel.Text = preview;
		}

		private void EnableParts()
		{
			// The prefix box governs the prefix text and its separator, zero fill governs the
			// width, and the suffix box governs the suffix text and its separator.
			prefixText.Enabled = prefixCheck.Checked;
			prefixSeparatorText.Enabled = prefixCheck.Checked;
			zeroFillSizeText.Enabled = zeroFillCheck.Checked;
			suffixText.Enabled = suffixCheck.Checked;
			suffixSeparatorText.Enabled = suffixCheck.Checked;
		}

		private void check_CheckedChanged(object sender, EventArgs e)
		{
			EnableParts();
		}

		private void previewLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// Pending edits of the focused box are written to the rule before the preview is made.
			this.ValidateChildren();
			// Data itself is passed, so the handler writes Preview into the edited rule, and
			// ShowPreview then reads it back.
			OnRefreshPreview(new ObjectEventArgs(this.Data));
			ShowPreview();
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The layout is two columns, a fixed 130-pixel label column and a text column that takes
		/// the rest, across eight rows. Row 0 is the key row that Bind hides for existing rules,
		/// and tab order runs from the key combo (0) to the preview link (10).
		/// </summary>
		private void InitializeComponent()
		{
			this.table = new Caldalix.UI.ZenvitiaTableLayoutPanel();
			this.keyLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.keyCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.prefixCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.prefixText = new Caldalix.UI.ZenvitiaTextBox();
			this.prefixSeparatorLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.prefixSeparatorText = new Caldalix.UI.ZenvitiaTextBox();
			this.sequenceLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.sequenceText = new Caldalix.UI.ZenvitiaTextBox();
			this.zeroFillCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.zeroFillSizeText = new Caldalix.UI.ZenvitiaTextBox();
			this.suffixCheck = new Caldalix.UI.ZenvitiaCheckBox();
			this.suffixText = new Caldalix.UI.ZenvitiaTextBox();
			this.suffixSeparatorLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			this.suffixSeparatorText = new Caldalix.UI.ZenvitiaTextBox();
			this.previewLink = new Caldalix.UI.ZenvitiaLinkLabel();
			this.previewLabel = new Caldalix.UI.ZenvitiaLabel();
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
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 130F));
			this.table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.table.Controls.Add(this.keyLabel, 0, 0);
			this.table.Controls.Add(this.keyCombo, 1, 0);
			this.table.Controls.Add(this.prefixCheck, 0, 1);
			this.table.Controls.Add(this.prefixText, 1, 1);
			this.table.Controls.Add(this.prefixSeparatorLabel, 0, 2);
			this.table.Controls.Add(this.prefixSeparatorText, 1, 2);
			this.table.Controls.Add(this.sequenceLabel, 0, 3);
			this.table.Controls.Add(this.sequenceText, 1, 3);
			this.table.Controls.Add(this.zeroFillCheck, 0, 4);
			this.table.Controls.Add(this.zeroFillSizeText, 1, 4);
			this.table.Controls.Add(this.suffixCheck, 0, 5);
			this.table.Controls.Add(this.suffixText, 1, 5);
			this.table.Controls.Add(this.suffixSeparatorLabel, 0, 6);
			this.table.Controls.Add(this.suffixSeparatorText, 1, 6);
			this.table.Controls.Add(this.previewLink, 0, 7);
			this.table.Controls.Add(this.previewLabel, 1, 7);
			this.table.Dock = System.Windows.Forms.DockStyle.Fill;
			this.table.Name = "table";
			this.table.RowCount = 8;
			// 
			// keyLabel
			// 
			this.keyLabel.AssociatedControl = this.keyCombo;
			this.keyLabel.Name = "keyLabel";
			this.keyLabel.Text = "Key:";
			this.keyLabel.Size = new System.Drawing.Size(126, 24);
			// 
			// keyCombo
			// 
			this.keyCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.keyCombo.Name = "keyCombo";
			this.keyCombo.Size = new System.Drawing.Size(200, 21);
			this.keyCombo.TabIndex = 0;
			// 
			// prefixCheck
			// 
			this.prefixCheck.Name = "prefixCheck";
			this.prefixCheck.Size = new System.Drawing.Size(126, 24);
			this.prefixCheck.TabIndex = 1;
			this.prefixCheck.Text = "Prefix:";
			this.prefixCheck.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
			// 
			// prefixText
			// 
			this.prefixText.Name = "prefixText";
			this.prefixText.Size = new System.Drawing.Size(120, 20);
			this.prefixText.TabIndex = 2;
			// 
			// prefixSeparatorLabel
			// 
			this.prefixSeparatorLabel.AssociatedControl = this.prefixSeparatorText;
			this.prefixSeparatorLabel.Name = "prefixSeparatorLabel";
			this.prefixSeparatorLabel.Size = new System.Drawing.Size(126, 24);
			this.prefixSeparatorLabel.Text = "Prefix separator:";
			// 
			// prefixSeparatorText
			// 
			this.prefixSeparatorText.Name = "prefixSeparatorText";
			this.prefixSeparatorText.Size = new System.Drawing.Size(40, 20);
			this.prefixSeparatorText.TabIndex = 3;
			// 
			// sequenceLabel
			// 
			this.sequenceLabel.AssociatedControl = this.sequenceText;
			this.sequenceLabel.Name = "sequenceLabel";
			this.sequenceLabel.Size = new System.Drawing.Size(126, 24);
			this.sequenceLabel.Text = "Sequence:";
			// 
			// sequenceText
			// 
			this.sequenceText.Name = "sequenceText";
			this.sequenceText.Size = new System.Drawing.Size(80, 20);
			this.sequenceText.TabIndex = 4;
			// 
			// zeroFillCheck
			// 
			this.zeroFillCheck.Name = "zeroFillCheck";
			this.zeroFillCheck.Size = new System.Drawing.Size(126, 24);
			this.zeroFillCheck.TabIndex = 5;
			this.zeroFillCheck.Text = "Fill with zeros to:";
			this.zeroFillCheck.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
			// 
			// zeroFillSizeText
			// 
			this.zeroFillSizeText.Name = "zeroFillSizeText";
			this.zeroFillSizeText.Size = new System.Drawing.Size(40, 20);
			this.zeroFillSizeText.TabIndex = 6;
			// 
			// suffixCheck
			// 
			this.suffixCheck.Name = "suffixCheck";
			this.suffixCheck.Size = new System.Drawing.Size(126, 24);
			this.suffixCheck.TabIndex = 7;
			this.suffixCheck.Text = "Suffix:";
			this.suffixCheck.CheckedChanged += new System.EventHandler(this.check_CheckedChanged);
			// 
			// suffixText
			// 
			this.suffixText.Name = "suffixText";
			this.suffixText.Size = new System.Drawing.Size(120, 20);
			this.suffixText.TabIndex = 8;
			// 
			// suffixSeparatorLabel
			// 
			this.suffixSeparatorLabel.AssociatedControl = this.suffixSeparatorText;
			this.suffixSeparatorLabel.Name = "suffixSeparatorLabel";
			this.suffixSeparatorLabel.Size = new System.Drawing.Size(126, 24);
			this.suffixSeparatorLabel.Text = "Suffix separator:";
			// 
			// suffixSeparatorText
			// 
			this.suffixSeparatorText.Name = "suffixSeparatorText";
			this.suffixSeparatorText.Size = new System.Drawing.Size(40, 20);
			this.suffixSeparatorText.TabIndex = 9;
			// 
			// previewLink
			// 
			this.previewLink.Name = "previewLink";
			this.previewLink.Size = new System.Drawing.Size(126, 24);
			this.previewLink.TabIndex = 10;
			this.previewLink.Text = "Preview:";
			this.previewLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.previewLink_LinkClicked);
			// 
			// previewLabel
			// 
			this.previewLabel.Name = "previewLabel";
			this.previewLabel.Size = new System.Drawing.Size(200, 24);
			// 
			// ECMatterNumbersSettingsDetailEditor
			// 
			this.Name = "ECMatterNumbersSettingsDetailEditor";
			this.Size = new System.Drawing.Size(427, 300);
			this.table.ResumeLayout(false);
			this.table.PerformLayout();
			this.ClientPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
