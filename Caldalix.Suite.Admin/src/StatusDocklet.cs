/*
 * Shows a one-line status message, drawn in red bold with a hand cursor when flagged as an error,
 * and opens more detail when clicked. Each SetStatusText overload routes through the two-argument
 * form, which clears details, so the overloads that take details assign them afterwards. A click
 * opens the error dialog when details exist and a plain message box otherwise.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using Caldalix;
using Caldalix.UI;

namespace Caldalix.Suite.Admin {
    public class StatusDocklet : ZenvitiaUserControl, IStatusService {
        private ZenvitiaLabel StatusLabel;
        private ZenvitiaPanel StatusPanel;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.StatusPanel = new Caldalix.UI.ZenvitiaPanel();
            this.StatusLabel = new Caldalix.UI.ZenvitiaLabel();
            this.StatusPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // StatusPanel
            // 
            this.StatusPanel.Controls.Add(this.StatusLabel);
            this.StatusPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StatusPanel.Location = new System.Drawing.Point(0, 0);
            this.StatusPanel.Name = "StatusPanel";
            this.StatusPanel.Size = new System.Drawing.Size(472, 24);
            this.StatusPanel.TabIndex = 0;
            // 
            // StatusLabel
            // 
            this.StatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.StatusLabel.AutoEllipsis = true;
            this.StatusLabel.Location = new System.Drawing.Point(0, 1);
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Size = new System.Drawing.Size(452, 21);
            this.StatusLabel.TabIndex = 1;
            this.StatusLabel.UseMnemonic = false;
            this.StatusLabel.Click += new System.EventHandler(this.StatusLabel_Click);
            // 
            // StatusDocklet
            // 
            this.Controls.Add(this.StatusPanel);
            this.Name = "StatusDocklet";
            this.Size = new System.Drawing.Size(472, 24);
            this.StatusPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// Constructor.
        /// </summary>
        public StatusDocklet() {
            InitializeComponent();
        }

        #region IStatusService Members
        /// <summary>
        /// Extra lines for the error dialog; null unless set by one of the overloads that take
        /// details.
        /// </summary>
        string[] details;
        bool error;
        string status;

        public void SetStatusText(string text, bool error) {
            this.status = text;
            this.error = error;
            // Colour and cursor follow the error flag, which is stored just above because
            // RefreshStatusLabelFont reads it too.
            this.StatusLabel.ForeColor = error ? Color.Red : SystemColors.ControlText;
            this.StatusLabel.Cursor = error ? Cursors.Hand : Cursors.Default;

            RefreshStatusLabelFont();
            if( status == null) {
                StatusLabel.Text = null;
            }
            else {
                // Only one trailing period is stripped, and only for display, so "Saved." shows as
                // "Saved" while status keeps the full text.
                StatusLabel.Text = status.EndsWith(".") ? status.Substring(0, status.Length - 1) : status;
            }
            details = null;
        }

        public void SetStatusText(string text, string[] details, bool error) {
            // Must run before details is assigned, because the two-argument overload resets
            // details to null.
            this.SetStatusText( text, error );
            this.details = details;
        }
        public void SetStatusText(string text, string details, bool error) {
            // A single detail string becomes a one-element array, even when that string is null.
            this.SetStatusText(text, new string[] { details}, error);
        }


        /// <summary>
        /// Resets text, state and cursor; the label's colour and font are left as they are until
        /// the next SetStatusText.
        /// </summary>
        public void ClearStatusText() {
            status = null;
            error = false;
            details = null;
            this.StatusLabel.Text = null;
            this.StatusLabel.Cursor = Cursors.Default;
        }
        #endregion

        private void StatusLabel_Click(object sender, EventArgs e) {
            // A blank status with no details does nothing, but a blank status that has details
            // still opens the error dialog.
            if( ZenvitiaUtil.NullToEmptyString( status ).Trim() == "" ) {
                if( details == null || details.Length == 0 ) {
                    return;
                }
            }
            if( details != null ) {
                UpdateErrorForm.ShowErrorDialog( status, details );
            }
            else {
                ZenvitiaMessageBox.ShowDialog(status, MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Keeps the label's font in step with the control's font and reapplies bold while in
        /// error.
        /// </summary>
        protected override void OnFontChanged(EventArgs e) {
            RefreshStatusLabelFont();
            base.OnFontChanged(e);
        }

        private void RefreshStatusLabelFont() {
            // A new bold font is derived from the control's current font each time this runs in
            // error.
            this.StatusLabel.Font = error ? new Font( Font, FontStyle.Bold ) : Font;
        }

    }
}
