/*
 * Edits the full-text document indexing settings and runs index jobs on a server admin servlet
 * through ServerLogicExecutor. SetData stores the typed settings object, and Bind fills the
 * storage-location combo, binds four settings properties to controls, and asks for store info when
 * search is on. Indexing and MonitorIndex are coordinated only through bFinishedIndexing and
 * indexingError. Indexing runs the batch call and then sets the flag, while MonitorIndex polls
 * progress until the flag is set and then reports either Indexing's error or success. The Verify
 * and Index now buttons only raise public events, so any work for them is left to subscribers.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// Overrides SetData and Bind from AdminEditor and reports results through the base
	/// SetStatusText.
	/// </summary>
	public class SuiteDocumentIndexingSettingsEditor : AdminEditor
	{
		/// <summary>
		/// Raised with EventArgs.Empty and this editor as sender when Verify is clicked.
		/// </summary>
		public event EventHandler VerifyIndexStoragePath;
		/// <summary>
		/// Raised by the Index now button; the click itself sends nothing to the server.
		/// </summary>
		public event EventHandler IndexNow;

		/// <summary>
		/// Shared between Indexing and MonitorIndex. No shown code resets it to false once set.
		/// </summary>
		public bool bFinishedIndexing = false;
		/// <summary>
		/// Cleared at the start of Indexing and set to the exception message if the batch call
		/// fails. MonitorIndex reads it after its loop to choose between error and success text.
		/// </summary>
		private string indexingError = null;
        /// <summary>
        /// Null until SetData runs; Bind uses it as the data source for all four bindings.
        /// </summary>
        private SuiteDocumentIndexingSettings data;
        private System.ComponentModel.IContainer components;
        private ZenvitiaButton refreshAllSettingsButton;
        private ZenvitiaGroupBox enableSearchGroup;
        private ZenvitiaLabel enableSearchLabel;
        private ZenvitiaCheckBox enableSearchCheckBox;
        private ZenvitiaFieldLabel indexStorageLabel;
        private Caldalix.UI.ZenvitiaComboBox indexStorageLocationCombo;
        private Caldalix.UI.ZenvitiaFieldLabel indexStoragePathLabel;
        private Caldalix.UI.ZenvitiaTextBox indexStoragePathText;
        private Caldalix.UI.ZenvitiaButton indexStoragePathVerifyButton;
        private Caldalix.UI.ZenvitiaFieldLabel enableStoreIndexLabel;
        private ZenvitiaCheckBox enableStoreIndexCheckBox;
        private ZenvitiaLabel enableStoreIndexHelpLabel;
        private ZenvitiaButton indexNowButton;
        private ZenvitiaProgressBar indexProgressBar;
        private ZenvitiaLabel indexStatusLabel;
        private ZenvitiaLabel indexStoreInfoLabel;
        private ZenvitiaButton clearIndexButton;
        private ZenvitiaPanel indexSearchPanel;
        private ZenvitiaPanel indexStoragePathPanel;
        /// <summary>
        /// Overwritten by each InitIndexStorageLocationComboBox call; also replaceable through the
        /// public property.
        /// </summary>
        private IList registeredIndexSearchStorageLocations;

        /// <summary>
        /// The caption is set after InitializeComponent, once the base panels exist.
        /// </summary>
        public SuiteDocumentIndexingSettingsEditor()
        {
            InitializeComponent();
            mainCaption = "Document Indexing";
        }
        protected override void Bind()
        {
            // Pulls a fresh location list on every Bind, so the combo grows again if Bind runs
            // more than once.
            InitIndexStorageLocationComboBox();
            // The combo is filled before this binding is added, so the bound location can match an
            // existing entry. Binding the checkbox raises CheckedChanged, which enables or
            // disables the search panel.
            this.enableSearchCheckBox.DataBindings.Add("SafeBind", data, "EnableSearch");
            this.indexStorageLocationCombo.DataBindings.Add("SafeTextBind", data, "IndexStorageLocation");
            this.indexStoragePathText.DataBindings.Add("SafeStringBind", data, "IndexStoragePath");
            this.enableStoreIndexCheckBox.DataBindings.Add("SafeBind", data, "EnableStoreIndex");

            // This must follow the bindings, so Checked reflects the bound EnableSearch value
            // rather than the designer default.
            if (enableSearchCheckBox.Checked)
            {
                GetIndexStoreInfo();
            }

            // The base Bind runs last, after this editor's bindings and store-info request.
            base.Bind();
        }

        /// <summary>
        /// Only the components container is disposed here; the controls are left to the base
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The designer code never assigns components, so this check keeps Dispose from
                // failing on null.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.enableSearchGroup = new ZenvitiaGroupBox();
            this.enableSearchCheckBox = new ZenvitiaCheckBox();
            this.indexSearchPanel = new ZenvitiaPanel();
            this.indexStorageLabel = new ZenvitiaFieldLabel();
            this.indexStorageLocationCombo = new ZenvitiaComboBox();
            this.indexStoragePathPanel = new ZenvitiaPanel();
            this.indexStoragePathLabel = new ZenvitiaFieldLabel();
            this.indexStoragePathText = new ZenvitiaTextBox();
            this.indexStoragePathVerifyButton = new ZenvitiaButton();
            this.enableStoreIndexLabel = new ZenvitiaFieldLabel();
            this.enableStoreIndexCheckBox = new ZenvitiaCheckBox();
            this.enableStoreIndexHelpLabel = new ZenvitiaLabel();
            this.indexNowButton = new ZenvitiaButton();
            this.indexProgressBar = new ZenvitiaProgressBar();
            this.indexStatusLabel = new ZenvitiaLabel();
            this.indexStoreInfoLabel = new ZenvitiaLabel();
            this.clearIndexButton = new ZenvitiaButton();
            this.enableSearchLabel = new ZenvitiaLabel();
            this.refreshAllSettingsButton = new ZenvitiaButton();
            ZenvitiaTableLayoutPanel table = new ZenvitiaTableLayoutPanel();
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            table.SuspendLayout();
            this.enableSearchGroup.SuspendLayout();
            this.indexSearchPanel.SuspendLayout();
            this.indexStoragePathPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(368, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 334);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(table);
            this.ClientPanel.Size = new System.Drawing.Size(368, 302);
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(368, 32);
            // 
            // messageLabel
            // 
            this.messageLabel.Size = new System.Drawing.Size(368, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(456, 338);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(456, 426);
            // 
            // table
            // 
            table.ColumnCount = 3;
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            table.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            table.Controls.Add(this.enableSearchGroup, 0, 1);
            table.Dock = System.Windows.Forms.DockStyle.Fill;
            table.Location = new System.Drawing.Point(0, 0);
            table.Name = "table";
            table.RowCount = 4;
            table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            table.RowStyles.Add(new System.Windows.Forms.RowStyle());
            table.Size = new System.Drawing.Size(368, 302);
            table.TabIndex = 6;
            // 
            // enableSearchGroup
            // 
            this.enableSearchGroup.AutoSize = true;
            this.enableSearchGroup.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            table.SetColumnSpan(this.enableSearchGroup, 3);
            this.enableSearchGroup.Controls.Add(this.enableSearchCheckBox);
            this.enableSearchGroup.Controls.Add(this.indexSearchPanel);
            this.enableSearchGroup.Controls.Add(this.enableSearchLabel);
            this.enableSearchGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.enableSearchGroup.Location = new System.Drawing.Point(4, 6);
            this.enableSearchGroup.Margin = new System.Windows.Forms.Padding(4);
            this.enableSearchGroup.Name = "enableSearchGroup";
            this.enableSearchGroup.Size = new System.Drawing.Size(360, 299);
            this.enableSearchGroup.TabIndex = 11;
            this.enableSearchGroup.TabStop = false;
            // 
            // enableSearchCheckBox
            // 
            this.enableSearchCheckBox.Location = new System.Drawing.Point(15, 2);
            this.enableSearchCheckBox.Name = "enableSearchCheckBox";
            this.enableSearchCheckBox.Size = new System.Drawing.Size(14, 14);
            this.enableSearchCheckBox.TabIndex = 12;
            this.enableSearchCheckBox.CheckedChanged += new System.EventHandler(this.enableSearchCheckBox_CheckedChanged);
            // 
            // indexSearchPanel
            // 
            this.indexSearchPanel.AutoSize = true;
            this.indexSearchPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.indexSearchPanel.Controls.Add(this.indexStorageLabel);
            this.indexSearchPanel.Controls.Add(this.indexStorageLocationCombo);
            this.indexSearchPanel.Controls.Add(this.indexStoragePathPanel);
            this.indexSearchPanel.Controls.Add(this.enableStoreIndexLabel);
            this.indexSearchPanel.Controls.Add(this.enableStoreIndexCheckBox);
            this.indexSearchPanel.Controls.Add(this.enableStoreIndexHelpLabel);
            this.indexSearchPanel.Controls.Add(this.indexNowButton);
            this.indexSearchPanel.Controls.Add(this.indexProgressBar);
            this.indexSearchPanel.Controls.Add(this.indexStatusLabel);
            this.indexSearchPanel.Controls.Add(this.indexStoreInfoLabel);
            this.indexSearchPanel.Controls.Add(this.clearIndexButton);
            this.indexSearchPanel.Enabled = false;
            this.indexSearchPanel.Location = new System.Drawing.Point(2, 16);
            this.indexSearchPanel.Name = "indexSearchPanel";
            this.indexSearchPanel.Size = new System.Drawing.Size(362, 258);
            this.indexSearchPanel.TabIndex = 13;
            // 
            // indexStorageLabel
            // 
            this.indexStorageLabel.Location = new System.Drawing.Point(1, 4);
            this.indexStorageLabel.Name = "indexStorageLabel";
            this.indexStorageLabel.Size = new System.Drawing.Size(125, 21);
            this.indexStorageLabel.TabIndex = 14;
            this.indexStorageLabel.Text = "Index storage location:";
            // 
            // indexStorageLocationCombo
            // 
            this.indexStorageLocationCombo.Location = new System.Drawing.Point(134, 5);
            this.indexStorageLocationCombo.Name = "indexStorageLocationCombo";
            this.indexStorageLocationCombo.Size = new System.Drawing.Size(150, 21);
            this.indexStorageLocationCombo.TabIndex = 15;
            this.indexStorageLocationCombo.SelectedIndexChanged += new System.EventHandler(this.indexStorageLocationCombo_SelectedIndexChanged);
            // 
            // indexStoragePathPanel
            // 
            this.indexStoragePathPanel.AutoSize = true;
            this.indexStoragePathPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.indexStoragePathPanel.Controls.Add(this.indexStoragePathLabel);
            this.indexStoragePathPanel.Controls.Add(this.indexStoragePathText);
            this.indexStoragePathPanel.Controls.Add(this.indexStoragePathVerifyButton);
            this.indexStoragePathPanel.Enabled = false;
            this.indexStoragePathPanel.Location = new System.Drawing.Point(0, 27);
            this.indexStoragePathPanel.Name = "indexStoragePathPanel";
            this.indexStoragePathPanel.Size = new System.Drawing.Size(358, 24);
            this.indexStoragePathPanel.TabIndex = 16;
            this.indexStoragePathPanel.Visible = false;
            // 
            // indexStoragePathLabel
            // 
            this.indexStoragePathLabel.Location = new System.Drawing.Point(27, 2);
            this.indexStoragePathLabel.Name = "indexStoragePathLabel";
            this.indexStoragePathLabel.Size = new System.Drawing.Size(100, 20);
            this.indexStoragePathLabel.TabIndex = 17;
            this.indexStoragePathLabel.Text = "Path:";
            // 
            // indexStoragePathText
            // 
            this.indexStoragePathText.Location = new System.Drawing.Point(134, 1);
            this.indexStoragePathText.Name = "indexStoragePathText";
            this.indexStoragePathText.Size = new System.Drawing.Size(150, 20);
            this.indexStoragePathText.TabIndex = 18;
            // 
            // indexStoragePathVerifyButton
            // 
            this.indexStoragePathVerifyButton.Location = new System.Drawing.Point(289, 1);
            this.indexStoragePathVerifyButton.Name = "indexStoragePathVerifyButton";
            this.indexStoragePathVerifyButton.Size = new System.Drawing.Size(69, 23);
            this.indexStoragePathVerifyButton.TabIndex = 19;
            this.indexStoragePathVerifyButton.Text = "Verify";
            this.indexStoragePathVerifyButton.Click += new System.EventHandler(this.indexStoragePathVerifyButton_Click);
            // 
            // enableStoreIndexLabel
            // 
            this.enableStoreIndexLabel.Location = new System.Drawing.Point(-3, 48);
            this.enableStoreIndexLabel.Name = "enableStoreIndexLabel";
            this.enableStoreIndexLabel.Size = new System.Drawing.Size(135, 18);
            this.enableStoreIndexLabel.TabIndex = 20;
            this.enableStoreIndexLabel.Text = "Store document in index:";
            // 
            // enableStoreIndexCheckBox
            // 
            this.enableStoreIndexCheckBox.Location = new System.Drawing.Point(134, 51);
            this.enableStoreIndexCheckBox.Name = "enableStoreIndexCheckBox";
            this.enableStoreIndexCheckBox.Size = new System.Drawing.Size(14, 14);
            this.enableStoreIndexCheckBox.TabIndex = 21;
            // 
            // enableStoreIndexHelpLabel
            // 
            this.enableStoreIndexHelpLabel.Location = new System.Drawing.Point(13, 66);
            this.enableStoreIndexHelpLabel.Name = "enableStoreIndexHelpLabel";
            this.enableStoreIndexHelpLabel.Size = new System.Drawing.Size(349, 48);
            this.enableStoreIndexHelpLabel.TabIndex = 22;
            this.enableStoreIndexHelpLabel.Text = "(Turning this option on will allow the search module to display the best matched " +
                "fragment in the document, but will also increase the size of the index.)";
            // 
            // indexNowButton
            // 
            this.indexNowButton.Location = new System.Drawing.Point(51, 126);
            this.indexNowButton.Name = "indexNowButton";
            this.indexNowButton.Size = new System.Drawing.Size(75, 23);
            this.indexNowButton.TabIndex = 23;
            this.indexNowButton.Text = "Index now";
            this.indexNowButton.Click += new System.EventHandler(this.indexNowButton_Click);
            // 
            // indexProgressBar
            // 
            this.indexProgressBar.Location = new System.Drawing.Point(132, 126);
            this.indexProgressBar.Name = "indexProgressBar";
            this.indexProgressBar.Size = new System.Drawing.Size(222, 23);
            this.indexProgressBar.TabIndex = 24;
            // 
            // indexStatusLabel
            // 
            this.indexStatusLabel.Location = new System.Drawing.Point(136, 152);
            this.indexStatusLabel.Name = "indexStatusLabel";
            this.indexStatusLabel.Size = new System.Drawing.Size(222, 32);
            this.indexStatusLabel.TabIndex = 25;
            // 
            // indexStoreInfoLabel
            // 
            this.indexStoreInfoLabel.Location = new System.Drawing.Point(13, 210);
            this.indexStoreInfoLabel.Name = "indexStoreInfoLabel";
            this.indexStoreInfoLabel.Size = new System.Drawing.Size(349, 48);
            this.indexStoreInfoLabel.TabIndex = 26;
            // 
            // clearIndexButton
            // 
            this.clearIndexButton.Location = new System.Drawing.Point(51, 179);
            this.clearIndexButton.Name = "clearIndexButton";
            this.clearIndexButton.Size = new System.Drawing.Size(75, 23);
            this.clearIndexButton.TabIndex = 27;
            this.clearIndexButton.Text = "Clear index";
            this.clearIndexButton.Click += new System.EventHandler(this.clearIndexButton_Click);
            // 
            // enableSearchLabel
            // 
            this.enableSearchLabel.Location = new System.Drawing.Point(29, 2);
            this.enableSearchLabel.Name = "enableSearchLabel";
            this.enableSearchLabel.Size = new System.Drawing.Size(115, 18);
            this.enableSearchLabel.TabIndex = 11;
            this.enableSearchLabel.Text = "Enable full text search";
            // 
            // refreshAllSettingsButton
            // 
            this.refreshAllSettingsButton.Location = new System.Drawing.Point(0, 0);
            this.refreshAllSettingsButton.Name = "refreshAllSettingsButton";
            this.refreshAllSettingsButton.Size = new System.Drawing.Size(75, 23);
            this.refreshAllSettingsButton.TabIndex = 0;
            // 
            // SuiteDocumentIndexingSettingsEditor
            // 
            this.Name = "SuiteDocumentIndexingSettingsEditor";
            this.Size = new System.Drawing.Size(456, 434);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            table.ResumeLayout(false);
            table.PerformLayout();
            this.enableSearchGroup.ResumeLayout(false);
            this.enableSearchGroup.PerformLayout();
            this.indexSearchPanel.ResumeLayout(false);
            this.indexSearchPanel.PerformLayout();
            this.indexStoragePathPanel.ResumeLayout(false);
            this.indexStoragePathPanel.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

		/// <summary>
		/// Checks e with Exceptions.ThrowIfNull before raising; a subclass can override this to act
		/// on verification itself.
		/// </summary>
		protected virtual void OnVerifyIndexStoragePath(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// The handler does the actual check; with no subscriber, the button does nothing.
			if (VerifyIndexStoragePath != null)
			{
				VerifyIndexStoragePath(this, e);
			}
		}

		protected virtual void OnIndexNow(EventArgs e)
		{
			// Same pattern as OnVerifyIndexStoragePath, applied to the IndexNow event.
			Exceptions.ThrowIfNull(e, "e");

			if (IndexNow != null)
			{
				IndexNow(this, e);
			}
		}

		private void indexNowButton_Click(object sender, System.EventArgs e)
		{
			OnIndexNow(EventArgs.Empty);
		}

        protected override void SetData(object data)
        {
            // Assigned before the base call, so anything the base call triggers already sees the
            // typed settings. A wrong type throws InvalidCastException.
            this.data = (SuiteDocumentIndexingSettings)data;
            base.SetData(data);

        }

		private void indexStoragePathVerifyButton_Click(object sender, EventArgs e)
        {
            OnVerifyIndexStoragePath(EventArgs.Empty);
        }

        /// <summary>
        /// This handler is not attached to any Click event in InitializeComponent.
        /// </summary>
        private void refreshAllSettingsButton_Click(object sender, System.EventArgs e)
        {
            // An exception from Execute leaves the status text cleared, the success text unset and
            // SessionDataChanged unchanged.
            System.Windows.Forms.Cursor csr = this.Cursor;

            // Clear status text.
            base.SetStatusText("", false);

            // Communication with the server.
            ServerLogicExecutor executor = new ServerLogicExecutor();
            executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
            executor.ServerCommand = "refreshcachecommand";
            // Asks the servlet to refresh every cached setting type, not only indexing.
            executor.AddServerParam("refresh_type", "ALL");

            executor.Execute();

            // Mark the session as having no unsaved changes
            SessionState.GetInstance().SessionDataChanged = false;
            base.SetStatusText("Settings refreshed", false);
            this.Cursor = csr;
        }

        /// <summary>
        /// The panel starts disabled in the designer, so with search off every index control stays
        /// inactive.
        /// </summary>
        private void enableSearchCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            if (enableSearchCheckBox.Checked)
            {
                indexSearchPanel.Enabled = true;
            }
            else
            {
                indexSearchPanel.Enabled = false;
            }
        }

        private void indexStorageLocationCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // FindString returns the first item that starts with the text, or -1 if none does. If
            // no such entry exists and nothing is selected, both sides are -1 and the path panel
            // is shown.
            if (indexStorageLocationCombo.SelectedIndex == indexStorageLocationCombo.FindString("File system"))
            {
                // Visible and Enabled change together, so a hidden path box can never take focus
                // or input.
                indexStoragePathPanel.Visible = true;
                indexStoragePathPanel.Enabled = true;
            }
            else
            {
                indexStoragePathPanel.Visible = false;
                indexStoragePathPanel.Enabled = false;
            }
        }

        /// <summary>
        /// Sends the cleanindex command and, on success, shows zero counts without asking the
        /// server again.
        /// </summary>
        private void clearIndexButton_Click(object sender, System.EventArgs e)
        {
            Cursor csr = this.Cursor;
            try
            {
                ServerLogicExecutor executor = new ServerLogicExecutor();
                executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
                executor.ServerCommand = "cleanindex";

                executor.Execute();
                // Only ServerLogicException is caught below, so any other exception leaves the
                // method before the cursor line.
                executor.ProcessServerStatus();

                base.SetStatusText("The indexes are cleared.", false);
                // Shows zeros instead of asking the server again. This and the success text are
                // reached only if neither server call throws.
                UpdateIndexStoreInfoText("0", "0");  // Fake 0 docs and 0 size
            }
            catch (ServerLogicException ex)
            {
                base.SetStatusText("Error in cleaning index.", ex.Message, true);
            }
            this.Cursor = csr;
        }

        /// <summary>
        /// Setting this replaces the stored list but does not change the combo items. The next
        /// InitIndexStorageLocationComboBox call overwrites it.
        /// </summary>
        public IList RegisteredIndexSearchStorageLocations
        {
            get { return registeredIndexSearchStorageLocations; }
            set { registeredIndexSearchStorageLocations = value; }
        }

        /// <summary>
        /// Both strings are inserted as given. For example, "12" and "3 MB" produce three lines:
        /// "Index store info:", "  Total number of files: 12" and "  Total index size: 3 MB".
        /// </summary>
        public void UpdateIndexStoreInfoText(string totalDocs, string totalIndexSize)
        {
            indexStoreInfoLabel.Text = "Index store info: \r\n  Total number of files: " +
                totalDocs + "\r\n  Total index size: " + totalIndexSize;
        }

        /// <summary>
        /// Replaces the whole status text; MonitorIndex calls this once per poll.
        /// </summary>
        public void UpdateIndexStatusText(string value)
        {
            indexStatusLabel.Text = value;
        }

        /// <summary>
        /// With done set, only the cursors are reset, and the bar's minimum, maximum and value stay
        /// as they were.
        /// </summary>
        public void UpdateIndexProgressBar(int completed, int total, bool done)
        {
            if (done)
            {
                // Turn off both animated and progress mode.
                indexProgressBar.Cursor = Cursors.Default;
                this.Cursor = Cursors.Default;
                // ParentForm is dereferenced directly, so this path expects the editor to be
                // hosted in a form.
                this.ParentForm.Cursor = Cursors.Default;
            }
            else
            {
                // Minimum and Maximum are set before Value, because a Value outside that range
                // throws ArgumentOutOfRangeException. With a total of 0, any value above 0 throws
                // and is swallowed below.
                indexProgressBar.Minimum = 0;
                indexProgressBar.Maximum = total;
                // Continuous style draws a solid bar for each value set below.
                indexProgressBar.Style = ProgressBarStyle.Continuous;
                try
                {
                    indexProgressBar.Value = completed;
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    // This is occasionally caused by timing issue in monitor thread reading while it is still being written by indexing thread.
                    // It will get fixed the next cycle.
                }
            }
        }

        /// <summary>
        /// Fetches the list from DataUtil inside a TraceUtil.TraceMethod scope and returns it
        /// unchanged.
        /// </summary>
        private IList RefreshRegisteredIndexStorageLocationList()
        {
            IList storages = null;
            using (TraceUtil.TraceMethod())
            {
                storages = DataUtil.GetIndexSearchStorageLocationList();
            }
            return storages;
        }

        /// <summary>
        /// Reloads the registered locations into the combo and may reveal the storage label; Bind
        /// calls it before adding any bindings.
        /// </summary>
        protected void InitIndexStorageLocationComboBox()
        {
            registeredIndexSearchStorageLocations = RefreshRegisteredIndexStorageLocationList();
            // Items are appended without clearing, so each call adds the whole list again. Every
            // entry must be a string, or the foreach cast throws.
            foreach (string line in registeredIndexSearchStorageLocations)
            {
                indexStorageLocationCombo.Items.Add(line);
            }

            // At this point nothing has been bound yet. If "File system" is missing, the same -1
            // == -1 match makes the label visible.
            if (indexStorageLocationCombo.SelectedIndex == indexStorageLocationCombo.FindString("File system"))
            {
                // The label is only ever made visible here, never hidden again.
                indexStorageLabel.Visible = true;
            }

            // Sorting after the items are added reorders them, so indexes taken before this line
            // no longer match.
            indexStorageLocationCombo.Sorted = true;
        }

        /// <summary>
        /// Requests the document count and index size, and clears them on either of two failures: a
        /// thrown ServerLogicException or a SERVERSTATUS other than SUCCESS.
        /// </summary>
        public void GetIndexStoreInfo()
        {
            try
            {
                ServerLogicExecutor executor = new ServerLogicExecutor();
                executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
                executor.ServerCommand = "indexstoreinfo";
                executor.Execute();
                executor.ProcessServerStatus();

                // The response is read as XML, and each field is looked up by its element name.
                XmlTraverser xmlResponse = new XmlTraverser(executor.ResponseAsXmlDocument());
                string serverStatus = xmlResponse.GetSimpleStringValue("SERVERSTATUS");
                if (serverStatus == "SUCCESS")
                {
                    string totalDocs = xmlResponse.GetSimpleStringValue("TOTALDOCUMENTS");
                    string totalIndexSize = xmlResponse.GetSimpleStringValue("TOTALINDEXSIZE");
                    // The server's strings go straight to the label, with no parsing or units
                    // added.
                    UpdateIndexStoreInfoText(totalDocs, totalIndexSize);
                }
                else
                {
                    // Retrieve the error code for clearer error report.
                    string serverError = xmlResponse.GetSimpleStringValue("SERVERERROR");

                    // Display the error message.
                    base.SetStatusText("Error in getting index store info.", serverError, true);
                    // On failure the info label shows blank counts, not zeros, so it is not
                    // confused with an empty index.
                    UpdateIndexStoreInfoText("", "");
                }
            }
            catch (ServerLogicException ex)
            {
                base.SetStatusText("Error in getting index store info.", ex.Message, true);
                UpdateIndexStoreInfoText("", "");
            }
        }

        /// <summary>
        /// Runs the batch index command and returns only after the server call completes or throws.
        /// </summary>
        public void Indexing()
        {
            // Clearing the error first keeps a failure from an earlier run from being reported
            // again.
            indexingError = null;
            try
            {
                ServerLogicExecutor executor = new ServerLogicExecutor();
                executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
                executor.ServerCommand = "batchdocumentindex";
                executor.Execute();
                executor.ProcessServerStatus();
            }
            catch (ServerLogicException ex)
            {
                // Something wrong when it was running.
                indexingError = ex.Message;
            }
            // Set whether the batch call returned or threw, so MonitorIndex's loop ends in both
            // cases.
            bFinishedIndexing = true;
        }

        /// <summary>
        /// Polls batch progress, updating the status label and bar on each pass, and ends with an
        /// error or success message.
        /// </summary>
        public void MonitorIndex()
        {
            Cursor csr = this.Cursor;
            try
            {
                // Polls until bFinishedIndexing is true. Being a do-while, it makes at least one
                // request even when the flag is already set, so the flag must be false before this
                // starts or the loop ends after one pass.
                do
                {
                    // A new executor is built for every poll, and the polls are sent back to back
                    // with no pause.
                    ServerLogicExecutor executor = new ServerLogicExecutor();
                    executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
                    executor.ServerCommand = "batchindexmonitor";
                    executor.AddServerParam("fulltextsearchmonitor", "True");
                    executor.Execute();
                    executor.ProcessServerStatus();
                    XmlTraverser xmlResponse = new XmlTraverser(executor.ResponseAsXmlDocument());

                    string serverStatus = xmlResponse.GetSimpleStringValue("SERVERSTATUS");
                    if (serverStatus == "SUCCESS")
                    {
                        string totalRecords = xmlResponse.GetSimpleStringValue("TOTALRECORDS");
                        string completedRecords = xmlResponse.GetSimpleStringValue("COMPLETEDRECORDS");
                        string skippedRecords = xmlResponse.GetSimpleStringValue("SKIPPEDRECORDS");
                        string subStatus = xmlResponse.GetSimpleStringValue("SUBSTATUS");
                        // Two sub-status values get formatted counts; any other value is shown as
                        // the server sent it.
                        if (subStatus == "Adding documents to index")
                        {
                            UpdateIndexStatusText("indexed " + completedRecords + " of " + totalRecords
                                + " (skipped " + skippedRecords + ")");
                        }
                        else if (subStatus == "Indexing complete")
                        {
                            UpdateIndexStatusText("Indexing complete - indexed " + completedRecords + " of " + totalRecords
                                + " (skipped " + skippedRecords + ")");
                        }
                        else
                        {
                            UpdateIndexStatusText(subStatus);
                        }
                        // The bar counts completed plus skipped. For example, 40 completed and 10
                        // skipped of 100 sets the value to 50. The three counts must parse as
                        // integers; a FormatException from int.Parse is not caught below.
                        UpdateIndexProgressBar(int.Parse(completedRecords) + int.Parse(skippedRecords),
                            int.Parse(totalRecords), false);

                        // Skipped records never count as completed. For example, with 100 total,
                        // 95 completed and 5 skipped, the bar is full but this test stays false,
                        // so the loop then ends only when Indexing sets the flag. A total of 0
                        // never ends the loop here.
                        if (int.Parse(totalRecords) != 0 && int.Parse(completedRecords) == int.Parse(totalRecords))
                        {
                            // Done indexing
                            bFinishedIndexing = true;
                        }
                    }
                    else
                    {
                        // Retrieve and display the error code for clearer error report.
                        string serverError = xmlResponse.GetSimpleStringValue("SERVERERROR");
                        // A non-success poll ends monitoring at once. indexingError is not
                        // reported, the store info is not refreshed and bFinishedIndexing is left
                        // unchanged.
                        base.SetStatusText("Error in running batch indexing.", serverError, true);
                        // Called with done set, this only resets the cursors; the bar keeps its
                        // last value.
                        UpdateIndexProgressBar(0, 0, true);
                        this.Cursor = csr;
                        return;
                    }
                }
                while (bFinishedIndexing == false);

                // Done with indexing - do the following when 
                // a. all records are indexed
                // b. some record(s) are skipped
                if (indexingError != null)
                {
                    base.SetStatusText("Error in running batch indexing.", indexingError, true);
                }
                else
                {
                    // Success text appears only if Indexing recorded no error, even if some
                    // records were skipped.
                    base.SetStatusText("The indexing is complete.", false);
                    // Reached only after the loop ends normally, so the counts shown reflect the
                    // finished index. The error paths skip this refresh.
                    GetIndexStoreInfo();
                }
                // Resets the cursors on both the error and success paths after a normal loop exit.
                UpdateIndexProgressBar(0, 0, true);
            }
            catch (ServerLogicException ex)
            {
                // A ServerLogicException from any poll, including ProcessServerStatus, ends
                // monitoring with this message.
                base.SetStatusText("Error in running batch indexing.", ex.Message, true);
                UpdateIndexProgressBar(0, 0, true);
            }
            this.Cursor = csr;
        }
	}
}
