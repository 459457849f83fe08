/*
 * Provides an admin panel where a user picks how matter numbers are generated, using one radio
 * button per ECMatterNumbersSettings.GenerationStyle value, with a link label below the buttons.
 * The GenerationStyle property converts between the enum and the radio states. Every radio's
 * CheckedChanged goes through style_CheckedChanged, which rewrites the link text and then raises
 * GenerationStyleChanged. Releasing the left button over any radio except the None radio, or
 * clicking the link, raises CustomizeMatterNumberGeneration so a host can show the detailed
 * options.
 */
#region -- Using Directives --

using System;
using System.Windows.Forms;
using Caldalix.UI;

#endregion

namespace Caldalix.Suite.Admin.SystemSettings
{
    /// <summary>
    /// Admin editor used to edit the <see cref="ECMatterNumbersSettings">matter number generation settings</see>
    /// for the system.
    /// </summary>
	public class ECMatterNumbersSettingsEditor : AdminEditor
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Maps to GenerationStyle.None; unlike the other radios, it has no MouseUp handler, so
		/// picking it never asks for customization.
		/// </summary>
		private Caldalix.UI.ZenvitiaRadioButton styleNoneRadio;
		private Caldalix.UI.ZenvitiaRadioButton styleByMatterTypeRadio;
		private Caldalix.UI.ZenvitiaRadioButton styleByLegalSectionRadio;
		private Caldalix.UI.ZenvitiaRadioButton styleByLogicalGroupRadio;
		private Caldalix.UI.ZenvitiaRadioButton styleForEntireSystemRadio;
		private Caldalix.UI.ZenvitiaLinkLabel customizeLink;

		#region => Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ECMatterNumbersSettingsEditor"></see> class.
		/// </summary>
		public ECMatterNumbersSettingsEditor()
			: base()
		{
			// Must run before anything touches the radios or the link, because the designer code
			// creates them and wires their events.
			InitializeComponent();

            // Caption field inherited from AdminEditor, set once the base layout exists.
            mainCaption = "Matter Number Generation";
		}
		#endregion

		#region => ECMatterNumbersSettings

        /// <summary>
        /// Occurs when the user clicks the <b>Customize</b> link on the editor,
        /// requesting to view/change the details of how matter numbers should
        /// be generated.
        /// </summary>
        public event EventHandler CustomizeMatterNumberGeneration;

        /// <summary>
        /// Occurs when the <see cref="GenerationStyle"></see> property value changes.
        /// </summary>
        public event EventHandler GenerationStyleChanged;

        /// <summary>
        /// Gets or sets the style in which matter numbers should be
        /// automatically generated.
        /// </summary>
        /// <value>A <see cref="ECMatterNumbersSettings.GenerationStyle"/> value
        /// specifying the style in which matter numbers should be
        /// automatically generated.</value>
        /// <seealso cref="GenerationStyleChanged"/>
        public ECMatterNumbersSettings.GenerationStyle GenerationStyle
        {
            get
            {
                // Radios are tested in a fixed order; if none is checked, the result falls through
                // to None.
                if (styleByMatterTypeRadio.Checked)
                    return ECMatterNumbersSettings.GenerationStyle.ByMatterType;
                else if (styleByLogicalGroupRadio.Checked)
                    return ECMatterNumbersSettings.GenerationStyle.ByLogicalGroup;
                else if (styleByLegalSectionRadio.Checked)
                    return ECMatterNumbersSettings.GenerationStyle.ByLegalSection;
                else if (styleForEntireSystemRadio.Checked)
                    return ECMatterNumbersSettings.GenerationStyle.ForEntireSystem;
                else
                    return ECMatterNumbersSettings.GenerationStyle.None;
            }
            set
            {
                // Rejects values outside the enum before any radio changes, so a bad value leaves
                // the current selection untouched.
                Exceptions.ThrowIfInvalidEnumValue((int)value, typeof(ECMatterNumbersSettings.GenerationStyle));

                // Each radio is set to whether it matches, so a valid value leaves exactly one
                // checked. Each radio whose state changes fires style_CheckedChanged, so one
                // assignment may raise GenerationStyleChanged more than once.
                styleNoneRadio.Checked = (value == ECMatterNumbersSettings.GenerationStyle.None);
                styleByMatterTypeRadio.Checked = (value == ECMatterNumbersSettings.GenerationStyle.ByMatterType);
                styleByLogicalGroupRadio.Checked = (value == ECMatterNumbersSettings.GenerationStyle.ByLogicalGroup);
                styleByLegalSectionRadio.Checked = (value == ECMatterNumbersSettings.GenerationStyle.ByLegalSection);
                styleForEntireSystemRadio.Checked = (value == ECMatterNumbersSettings.GenerationStyle.ForEntireSystem);
            }
        }

        /// <summary>
        /// Handles the <see cref="Control.MouseUp"/> event for the generation style radio buttons.
        /// </summary>
        /// <param name="sender">An object reference to the sender of the event.</param>
        /// <param name="e">A <see cref="MouseEventArgs"/> containing information
        /// about the event.</param>
        private void ZenvitiaRadioButton_MouseUp(object sender, MouseEventArgs e)
        {
            ZenvitiaRadioButton radioButton = (ZenvitiaRadioButton)sender;

            // Only react when the left button was released over the radio button.
            if (e.Button == MouseButtons.Left)
            {
                // e.Location is in the radio's own coordinates, so a press that is dragged off the
                // button before release does not open customization.
                if (radioButton.ClientRectangle.Contains(e.Location))
                    OnCustomizeMatterNumberGeneration(EventArgs.Empty);
            }
        }

        private void customizeLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OnCustomizeMatterNumberGeneration(EventArgs.Empty);
        }

        /// <summary>
        /// Called when a <see cref="CustomizeMatterNumberGeneration"/> event is raised.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> containing information about the event.</param>
        protected virtual void OnCustomizeMatterNumberGeneration(EventArgs e)
        {
            // The argument is checked even though both callers pass EventArgs.Empty, so overrides
            // can rely on it being non-null.
            Exceptions.ThrowIfNull(e, "e");

            // The handler list is null when nobody has subscribed, so invoking it without this
            // check would throw.
            if (CustomizeMatterNumberGeneration != null)
                CustomizeMatterNumberGeneration(this, e);
        }

        /// <summary>
        /// Called when a <see cref="GenerationStyleChanged"/> event is raised.
        /// </summary>
        /// <param name="e">A <see cref="EventArgs"/> containing information about the event.</param>
        protected virtual void OnGenerationStyleChanged(EventArgs e)
        {
            Exceptions.ThrowIfNull(e, "e");

            if (GenerationStyleChanged != null)
                GenerationStyleChanged(this, e);
        }


        private void style_CheckedChanged(object sender, EventArgs e)
        {
            // Runs for both the radio being unchecked and the one being checked, and reads current
            // state, so the order of those events does not matter.
            if (styleNoneRadio.Checked)
            {
                customizeLink.Text = "Matter numbers will not be automatically generated.";
                // A default LinkArea has length 0, so no part of the sentence is clickable while
                // generation is off.
                customizeLink.LinkArea = new System.Windows.Forms.LinkArea();
            }
            else
            {
                // For example, "customize" starts at index 8 in this sentence, giving LinkArea(8,
                // 9). Editing the text keeps the link correct only if the word still appears in
                // it.
                customizeLink.Text = "You may customize the way matter numbers are automatically generated.";
                
                // Make the word "customize" the hyperlink.
                customizeLink.LinkArea = new System.Windows.Forms.LinkArea(customizeLink.Text.IndexOf("customize"), "customize".Length);
            }

            // Raised after the link text is updated, so handlers see the label that matches the
            // new style.
            OnGenerationStyleChanged(e);
        }
		#endregion

		#region => Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Releases only the designer container, if one exists; the base class handles the
				// rest of the disposal.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region => Windows Designer Generated Code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.styleForEntireSystemRadio = new Caldalix.UI.ZenvitiaRadioButton();
			this.styleByLegalSectionRadio = new Caldalix.UI.ZenvitiaRadioButton();
			this.styleByLogicalGroupRadio = new Caldalix.UI.ZenvitiaRadioButton();
			this.styleByMatterTypeRadio = new Caldalix.UI.ZenvitiaRadioButton();
			this.styleNoneRadio = new Caldalix.UI.ZenvitiaRadioButton();
			this.customizeLink = new Caldalix.UI.ZenvitiaLinkLabel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(338, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(89, 183);
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.customizeLink);
			this.ClientPanel.Controls.Add(this.styleForEntireSystemRadio);
			this.ClientPanel.Controls.Add(this.styleByLegalSectionRadio);
			this.ClientPanel.Controls.Add(this.styleByLogicalGroupRadio);
			this.ClientPanel.Controls.Add(this.styleByMatterTypeRadio);
			this.ClientPanel.Controls.Add(this.styleNoneRadio);
			this.ClientPanel.Size = new System.Drawing.Size(338, 151);
			// 
			// messagePanel
			// 
			this.messagePanel.Size = new System.Drawing.Size(338, 32);
			// 
			// messageLabel
			// 
			this.messageLabel.Size = new System.Drawing.Size(338, 24);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Size = new System.Drawing.Size(427, 187);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Size = new System.Drawing.Size(427, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Size = new System.Drawing.Size(427, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Size = new System.Drawing.Size(427, 251);
			// 
			// TopPanel
			// 
			this.TopPanel.Size = new System.Drawing.Size(427, 24);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Size = new System.Drawing.Size(419, 16);
			// 
			// styleForEntireSystemRadio
			// 
			this.styleForEntireSystemRadio.Dock = System.Windows.Forms.DockStyle.Top;
			this.styleForEntireSystemRadio.Location = new System.Drawing.Point(0, 128);
			this.styleForEntireSystemRadio.Name = "styleForEntireSystemRadio";
			this.styleForEntireSystemRadio.Size = new System.Drawing.Size(321, 32);
			this.styleForEntireSystemRadio.TabIndex = 4;
			this.styleForEntireSystemRadio.TabStop = true;
			this.styleForEntireSystemRadio.Text = "Generate matter numbers for the entire system";
			this.styleForEntireSystemRadio.UseVisualStyleBackColor = true;
			this.styleForEntireSystemRadio.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			this.styleForEntireSystemRadio.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZenvitiaRadioButton_MouseUp);
			// 
			// styleByLegalSectionRadio
			// 
			this.styleByLegalSectionRadio.Dock = System.Windows.Forms.DockStyle.Top;
			this.styleByLegalSectionRadio.Location = new System.Drawing.Point(0, 96);
			this.styleByLegalSectionRadio.Name = "styleByLegalSectionRadio";
			this.styleByLegalSectionRadio.Size = new System.Drawing.Size(321, 32);
			this.styleByLegalSectionRadio.TabIndex = 3;
			this.styleByLegalSectionRadio.TabStop = true;
			this.styleByLegalSectionRadio.Text = "Generate matter numbers by legal section";
			this.styleByLegalSectionRadio.UseVisualStyleBackColor = true;
			this.styleByLegalSectionRadio.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			this.styleByLegalSectionRadio.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZenvitiaRadioButton_MouseUp);
			// 
			// styleByLogicalGroupRadio
			// 
			this.styleByLogicalGroupRadio.Dock = System.Windows.Forms.DockStyle.Top;
			this.styleByLogicalGroupRadio.Location = new System.Drawing.Point(0, 64);
			this.styleByLogicalGroupRadio.Name = "styleByLogicalGroupRadio";
			this.styleByLogicalGroupRadio.Size = new System.Drawing.Size(321, 32);
			this.styleByLogicalGroupRadio.TabIndex = 2;
			this.styleByLogicalGroupRadio.TabStop = true;
			this.styleByLogicalGroupRadio.Text = "Generate matter numbers by logical group";
			this.styleByLogicalGroupRadio.UseVisualStyleBackColor = true;
			this.styleByLogicalGroupRadio.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			this.styleByLogicalGroupRadio.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZenvitiaRadioButton_MouseUp);
			// 
			// styleByMatterTypeRadio
			// 
			this.styleByMatterTypeRadio.Dock = System.Windows.Forms.DockStyle.Top;
			this.styleByMatterTypeRadio.Location = new System.Drawing.Point(0, 32);
			this.styleByMatterTypeRadio.Name = "styleByMatterTypeRadio";
			this.styleByMatterTypeRadio.Size = new System.Drawing.Size(321, 32);
			this.styleByMatterTypeRadio.TabIndex = 1;
			this.styleByMatterTypeRadio.TabStop = true;
			this.styleByMatterTypeRadio.Text = "Generate matter numbers by matter type";
			this.styleByMatterTypeRadio.UseVisualStyleBackColor = true;
			this.styleByMatterTypeRadio.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			this.styleByMatterTypeRadio.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ZenvitiaRadioButton_MouseUp);
			// 
			// styleNoneRadio
			// 
			this.styleNoneRadio.Dock = System.Windows.Forms.DockStyle.Top;
			this.styleNoneRadio.Location = new System.Drawing.Point(0, 0);
			this.styleNoneRadio.Name = "styleNoneRadio";
			this.styleNoneRadio.Size = new System.Drawing.Size(321, 32);
			this.styleNoneRadio.TabIndex = 0;
			this.styleNoneRadio.TabStop = true;
			this.styleNoneRadio.Text = "Do not generate matter numbers";
			this.styleNoneRadio.UseVisualStyleBackColor = true;
			this.styleNoneRadio.CheckedChanged += new System.EventHandler(this.style_CheckedChanged);
			// 
			// customizeLink
			// 
			this.customizeLink.Dock = System.Windows.Forms.DockStyle.Fill;
			this.customizeLink.LinkArea = new System.Windows.Forms.LinkArea(66, 0);
			this.customizeLink.Location = new System.Drawing.Point(0, 160);
			this.customizeLink.Name = "customizeLink";
			this.customizeLink.Size = new System.Drawing.Size(321, 0);
			this.customizeLink.TabIndex = 5;
			this.customizeLink.Text = "Select a style of matter number generation from the options above.";
			this.customizeLink.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.customizeLink.UseCompatibleTextRendering = true;
			this.customizeLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.customizeLink_LinkClicked);
			// 
			// ECMatterNumbersSettingsEditor
			// 
			this.Name = "ECMatterNumbersSettingsEditor";
			this.Size = new System.Drawing.Size(427, 259);
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
    }
}
