/*
 * Provides an admin page that edits one data object and saves it through subscriber events.
 * Callers assign Data, which is stored and passed to the SetData hook, and Bind runs when the
 * control loads. Derived classes place their editing controls in EditDockSite. Saving runs
 * InternalValidateData, then OnValidate, then OnSave, then InternalAfterSave and OnSaveComplete,
 * and reports the result in the status text. On a single-tab DetailsForm it instead sets the
 * form's DialogResult to OK, which closes the form when it is shown modally. Close handling checks
 * and cancels pending changes only when Data is a DataItem.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.UI;
using Caldalix.Suite;

namespace Caldalix.Suite.Admin {
    public class AdminEditor : AdminPage {
        protected Caldalix.UI.ZenvitiaPanel ButtonPanel;
        protected Caldalix.UI.ZenvitiaButton SaveButton;
        protected Caldalix.UI.ZenvitiaPanel ClientPanel;
        protected Caldalix.UI.ZenvitiaPanel messagePanel;
        protected Caldalix.UI.ZenvitiaLabel messageLabel;
        protected Caldalix.UI.ZenvitiaButton SummaryButton;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Keys into the component's Events list for the three save-related events;
        /// OnDisplaySummary keeps its handlers in the displaySummary field instead.
        /// </summary>
        private object onSave = new object();
        private object onSaveComplete = new object();
        private object onValidate = new object();

        private object data;
        /// <summary>
        /// Holds args.Id from the last save that no handler cancelled; a cancelled or failed save
        /// leaves the previous value.
        /// </summary>
        protected int savedId;

        // Display summary internal properties
        private EventHandler<DataItemEventArgs> displaySummary = null;

        public AdminEditor() {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if( disposing ) {
                if(components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Designer generated code
        private void InitializeComponent() {
            this.ButtonPanel = new Caldalix.UI.ZenvitiaPanel();
            this.SummaryButton = new Caldalix.UI.ZenvitiaButton();
            this.SaveButton = new Caldalix.UI.ZenvitiaButton();
            this.ClientPanel = new Caldalix.UI.ZenvitiaPanel();
            this.messagePanel = new Caldalix.UI.ZenvitiaPanel();
            this.messageLabel = new Caldalix.UI.ZenvitiaLabel();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.ClientPanel);
            this.ContentPanel.Controls.Add(this.messagePanel);
            this.ContentPanel.Controls.Add(this.ButtonPanel);
            this.ContentPanel.Size = new System.Drawing.Size(456, 288);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(456, 352);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.UseMnemonic = false;
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.SummaryButton);
            this.ButtonPanel.Controls.Add(this.SaveButton);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonPanel.Location = new System.Drawing.Point(367, 4);
            this.ButtonPanel.Name = "ButtonPanel";
            this.ButtonPanel.Size = new System.Drawing.Size(89, 284);
            this.ButtonPanel.TabIndex = 2;
            // 
            // SummaryButton
            // 
            this.SummaryButton.Location = new System.Drawing.Point(8, 40);
            this.SummaryButton.Name = "SummaryButton";
            this.SummaryButton.Size = new System.Drawing.Size(75, 23);
            this.SummaryButton.TabIndex = 1;
            this.SummaryButton.Text = "Summary";
            this.SummaryButton.UseVisualStyleBackColor = true;
            this.SummaryButton.Visible = false;
            this.SummaryButton.Click += new System.EventHandler(this.SummaryButton_Click);
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(8, 0);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(75, 23);
            this.SaveButton.TabIndex = 0;
            this.SaveButton.Text = "Save";
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // ClientPanel
            // 
            this.ClientPanel.AutoScroll = true;
            this.ClientPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ClientPanel.Location = new System.Drawing.Point(0, 36);
            this.ClientPanel.Name = "ClientPanel";
            this.ClientPanel.Size = new System.Drawing.Size(367, 252);
            this.ClientPanel.TabIndex = 1;
            // 
            // messagePanel
            // 
            this.messagePanel.Controls.Add(this.messageLabel);
            this.messagePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.messagePanel.Location = new System.Drawing.Point(0, 4);
            this.messagePanel.Name = "messagePanel";
            this.messagePanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 8);
            this.messagePanel.Size = new System.Drawing.Size(367, 32);
            this.messagePanel.TabIndex = 3;
            this.messagePanel.Visible = false;
            // 
            // messageLabel
            // 
            this.messageLabel.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.messageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.messageLabel.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.messageLabel.Location = new System.Drawing.Point(0, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Padding = new System.Windows.Forms.Padding(5, 2, 5, 2);
            this.messageLabel.Size = new System.Drawing.Size(367, 24);
            this.messageLabel.TabIndex = 1;
            this.messageLabel.Text = "messageLabel";
            this.messageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.messageLabel.UseMnemonic = false;
            // 
            // AdminEditor
            // 
            this.Name = "AdminEditor";
            this.Size = new System.Drawing.Size(456, 360);
            this.Load += new System.EventHandler(this.AdminEditor_Load);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        #region properties
        public object Data {
            set {
                this.data = value;
                SetData(value);
            }
            get {
                return data;
            }
        }
        public int SavedId {
            get {
                return savedId;
            }
        }
        #endregion
        #region events
        public event System.EventHandler<SaveEventArgs> OnSave {
            add { Events.AddHandler(onSave, value); }
            remove { Events.RemoveHandler(onSave, value); }
        }
        public event System.EventHandler<SaveEventArgs> OnSaveComplete {
            add { Events.AddHandler(onSaveComplete, value); }
            remove { Events.RemoveHandler(onSaveComplete, value); }
        }
        public event System.EventHandler<ValidateEventArgs> OnValidate {
            add { Events.AddHandler(onValidate, value); }
            remove { Events.RemoveHandler(onValidate, value); }
        }
        /// <summary>
        /// Combine and Remove each build a new delegate that replaces the field. A null field means
        /// no handler is attached, which RaiseOnDisplaySummary checks.
        /// </summary>
        public event System.EventHandler<DataItemEventArgs> OnDisplaySummary {
            add { displaySummary = (System.EventHandler<DataItemEventArgs>)System.Delegate.Combine(displaySummary, value); }
            remove { displaySummary = (System.EventHandler<DataItemEventArgs>)System.Delegate.Remove(displaySummary, value); }
        }
        #endregion
        #region hooks
        protected void SaveButton_Click(object sender, System.EventArgs e) {
            SaveData();
        }
        private void AdminEditor_Load(object sender, System.EventArgs e) {
            Bind();
        }
        #endregion
        #region overrideable methods
        protected virtual void Bind() {
        }
        protected virtual void SetData(object data) {
        }
        protected virtual bool InternalValidateData() {
            return true;
        }
        /// <summary>
        /// Runs after a save that no OnSave handler cancelled, once savedId holds the new id and
        /// before any status text is set or the form result is chosen.
        /// </summary>
        protected virtual void InternalAfterSave() {
        }
        #endregion

        /// <summary>
        /// Derived editors can override this to return another control. By default it returns
        /// ClientPanel, which fills the space left of the buttons and scrolls its contents.
        /// </summary>
        public virtual Control EditDockSite {
            get {
                return ClientPanel;
            }
        }
        /// <summary>
        /// Write-only: true hides the Summary button, while false leaves its visibility as it is.
        /// The designer starts the button hidden.
        /// </summary>
        public bool IsNewItem {
            set {
                if (value) {
                    this.SummaryButton.Visible = false;
                }
            }
        }
        protected override void OnFontChanged(EventArgs e) {
            HeaderLabel.Font = new Font(this.Font, FontStyle.Bold);
            base.OnFontChanged(e);
        }

        #region save internals
        /// <summary>
        /// A false from InternalValidateData, or a Cancel from the OnValidate handlers, shows
        /// "Validation failed!" and returns before OnSave and OnSaveComplete run.
        /// </summary>
        protected virtual void SaveData() {
            Cursor saveCursor = this.Cursor;
            SetStatusText("", false);
            if (!InternalValidateData()) {
                SetStatusText("Validation failed!", true);
                return;
            }

            if (Events[onValidate] != null) {
                System.EventHandler<ValidateEventArgs> onValidateDelegate = (System.EventHandler<ValidateEventArgs>)(Events[onValidate]);
                ValidateEventArgs args = new ValidateEventArgs();
                args.Data = data;
                onValidateDelegate(this, args);
                if (args.Cancel) {
                    SetStatusText("Validation failed!", true);
                    return;
                }
            }
            if (Events[onSave] != null) {
                System.EventHandler<SaveEventArgs> onSaveDelegate = (System.EventHandler<SaveEventArgs>)(Events[onSave]);
                SaveEventArgs args = new SaveEventArgs();
                args.Data = data;
                try {
                    onSaveDelegate(this, args);
                    if (!args.Cancel) {
                        // Save/Store the id in case we need it after the save
                        savedId = args.Id;
                        InternalAfterSave();

                        // The OK result is set instead of a status text only when this editor sits
                        // on a DetailsForm with exactly one tab. A missing form or any other tab
                        // count falls through to the status message, which is taken from
                        // args.Status when that is not empty.
                        DetailsForm form = this.FindForm() as DetailsForm;
                        if (form == null || form.TabCount != 1) {
                            if (args.Status != null && args.Status != "")
                                SetStatusText(args.Status, false);
                            else
                                SetStatusText("Data saved", false);
                        } else {
                            form.DialogResult = DialogResult.OK;
                        }
                    } else {
                        // A cancelled save shows the handler's Status as an error, or a generic
                        // message when Status is null or empty. In that case savedId is not
                        // updated and InternalAfterSave is skipped.
                        if (args.Status != null && args.Status != "")
                            SetStatusText(args.Status, true);
                        else
                            SetStatusText("Problem saving data", true);
                    }
                } catch (Caldalix.Suite.ServerLogicException exception) {
                    TraceUtil.TraceException(exception, true);
                    // Only ServerLogicException is caught, and its details go into the status as
                    // well. Any other exception type leaves this method without running
                    // OnSaveComplete.
                    SetStatusText("Problem saving data: " + exception.Message, exception.ExceptionDetails, true);
                }
            }
            // Save is complete
            if (Events[onSaveComplete] != null) {
                // Raised after every save attempt that passed validation, whether it was
                // cancelled, failed with a ServerLogicException or had no OnSave handlers. The
                // fresh args carry only Data, not the Id or Status set during the save.
                System.EventHandler<SaveEventArgs> onSaveCompleteDelegate = (System.EventHandler<SaveEventArgs>)(Events[onSaveComplete]);
                SaveEventArgs args = new SaveEventArgs();
                args.Data = data;
                onSaveCompleteDelegate(this, args);
            }
            this.Cursor = saveCursor;
        }
        public override bool CanClose {
            get {
                // Any value that is not a DataItem, including null, allows closing; a DataItem
                // allows it only when IsDirty returns false.
                return ((data is DataItem && !((DataItem)data).IsDirty())
                    || !(data is DataItem)
                    );
            }
        }
        public override void ForceSave() {
            base.ForceSave();
            SaveData();
        }
        public override void PrepareForForcedClose() {
            // Drops pending edits on a dirty DataItem so the page can close without saving; data
            // of any other kind is left as it is.
            if (data is DataItem && ((DataItem)data).IsDirty()) {
                ((DataItem)data).CancelChanges();
            }
        }

        #endregion

        #region save summary methods
        protected void SummaryButton_Click(object sender, System.EventArgs e) {
            // The explicit cast throws InvalidCastException if Data holds something other than a
            // DataItem; a null Data is passed on as null.
            RaiseOnDisplaySummary(new DataItemEventArgs((DataItem)this.Data));
        }
        protected override void OnVisibleChanged(EventArgs e) {
            DetailsForm detailsForm = this.FindForm() as DetailsForm;
            // On a one-tab DetailsForm the Save button is relabelled and made taller. With a
            // Summary height of 23, Math.Round(23 * 1.75) = Math.Round(40.25) gives 40.
            if (detailsForm != null && detailsForm.TabCount == 1) {
                SaveButton.Text = "Save and Close";
                SaveButton.Height = (int)Math.Round(SummaryButton.Height * 1.75f);
            } else {
                SaveButton.Height = SummaryButton.Height;
            }
            base.OnVisibleChanged(e);
        }
        #endregion

        /// <summary>
        /// Derived editors can override this; by default it calls the handlers only when at least
        /// one is attached.
        /// </summary>
        protected virtual void RaiseOnDisplaySummary(DataItemEventArgs e) {
            if(displaySummary!=null)
                displaySummary(this, e);
        }
    }
}
