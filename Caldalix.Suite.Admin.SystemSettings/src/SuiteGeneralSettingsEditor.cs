/*
 * Provides the admin editor for general suite settings. It has a data-root text box bound to the
 * settings object's CustomFolderRoot, a Verify button that raises an event for listeners, a button
 * that asks the application server to refresh all cached settings, and two buttons that edit the
 * default HTTP and HTTPS proxy settings in a dialog. SetData stores the cast settings object in
 * the data field, and Bind binds against that field, so Bind depends on SetData having run first.
 * Validation only requires the data root text to be non-empty.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.SystemSettings
{
	public class SuiteGeneralSettingsEditor : AdminEditor
	{
	
		/// <summary>
		/// Raised by the Verify button through OnVerify. The editor performs no check itself, so
		/// any verification comes from subscribers.
		/// </summary>
		public event EventHandler Verify;
	
		public SuiteGeneralSettingsEditor()
			: base()
		{
			InitializeComponent();
			mainCaption = "General";
		}

		protected override void Bind()
		{
			// Binds the text box's SafeStringBind property to CustomFolderRoot on the object
			// stored by SetData, so edits flow into that settings object.
			dataRootText.DataBindings.Add("SafeStringBind", data, "CustomFolderRoot");
			base.Bind();
		}

	#region Protected

	#region Protected Methods
		protected override	void		Dispose (bool disposing)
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
			dataRootLabel = new Caldalix.UI.ZenvitiaFieldLabel();
			dataRootText = new Caldalix.UI.ZenvitiaTextBox();
			verifyButton = new Caldalix.UI.ZenvitiaButton();
			googleMapKeyLabel = new ZenvitiaFieldLabel();
			googleMapKeyText = new ZenvitiaTextBox();
			refreshAllSettingsButton = new ZenvitiaButton();
			proxyHttp = new ZenvitiaButton();
			proxyHTTPS = new ZenvitiaButton();
			ZenvitiaTableLayoutPanel table = new ZenvitiaTableLayoutPanel();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.messagePanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			table.SuspendLayout();
			this.SuspendLayout();
			table.ColumnCount = 4;
			table.ColumnStyles.Add(new ColumnStyle());
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
			table.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 76));
			table.Controls.Add(dataRootLabel, 0, 0);
			table.Controls.Add(refreshAllSettingsButton, 1, 3);
			table.Controls.Add(proxyHttp, 1, 5);
			table.Controls.Add(verifyButton, 3, 0);
			table.Controls.Add(proxyHTTPS, 2, 5);
			table.Controls.Add(dataRootText, 1, 0);
			table.Dock = DockStyle.Fill;
			table.Location = new Point(0, 0);
			table.Name = "table";
			table.RowCount = 4;
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
			table.RowStyles.Add(new RowStyle());
			table.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
			table.RowStyles.Add(new RowStyle(SizeType.Absolute, 20));
			table.Size = new System.Drawing.Size(368, 228);
			table.TabIndex = 6;

			this.ButtonPanel.Location = new System.Drawing.Point(368, 4);
			this.ButtonPanel.Size = new System.Drawing.Size(88, 260);
			this.ClientPanel.Controls.Add(table);
			this.ClientPanel.Size = new System.Drawing.Size(368, 228);
			this.messagePanel.Size = new System.Drawing.Size(368, 32);
			this.messageLabel.Size = new System.Drawing.Size(368, 24);
			this.ContentPanel.Size = new System.Drawing.Size(456, 264);
			// 
			// dataRootLabel
			// 
			this.dataRootLabel.AssociatedControl = this.dataRootText;
			this.dataRootLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dataRootLabel.Location = new System.Drawing.Point(0, 0);
			this.dataRootLabel.Name = "dataRootLabel";
			this.dataRootLabel.Size = new System.Drawing.Size(64, 24);
			this.dataRootLabel.TabIndex = 4;
			this.dataRootLabel.Text = "Data root:";
			// 
			// dataRootText
			// 
			this.dataRootText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			table.SetColumnSpan(dataRootText, 2);
			this.dataRootText.Location = new System.Drawing.Point(72, 2);
			this.dataRootText.Margin = new System.Windows.Forms.Padding(4, 2, 4, 0);
			this.dataRootText.Name = "dataRootText";
			this.dataRootText.Size = new System.Drawing.Size(216, 20);
			this.dataRootText.TabIndex = 4;
			// 
			// verifyButton
			// 
			this.verifyButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.verifyButton.Location = new System.Drawing.Point(296, 0);
			this.verifyButton.Margin = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.verifyButton.Name = "verifyButton";
			this.verifyButton.Size = new System.Drawing.Size(72, 24);
			this.verifyButton.TabIndex = 5;
			this.verifyButton.Text = "&Verify";
			this.verifyButton.Click += new System.EventHandler(this.verifyButton_Click);
			// 
			// googleMapKeyLabel
			// 
			this.googleMapKeyLabel.Location = new System.Drawing.Point(0, 0);
			this.googleMapKeyLabel.Name = "googleMapKeyLabel";
			this.googleMapKeyLabel.Size = new System.Drawing.Size(100, 32);
			this.googleMapKeyLabel.TabIndex = 0;
			// 
			// googleMapKeyText
			// 
			this.googleMapKeyText.Location = new System.Drawing.Point(0, 0);
			this.googleMapKeyText.Name = "googleMapKeyText";
			this.googleMapKeyText.Size = new System.Drawing.Size(100, 20);
			this.googleMapKeyText.TabIndex = 0;
			// 
			// refreshAllSettingsButton
			// 
      table.SetColumnSpan(refreshAllSettingsButton, 2);
		  this.refreshAllSettingsButton.Location = new System.Drawing.Point(68, 44);
		  this.refreshAllSettingsButton.Name = "refreshAllSettingsButton";
		  this.refreshAllSettingsButton.Size = new System.Drawing.Size(220, 23);
		  this.refreshAllSettingsButton.TabIndex = 33;
		  this.refreshAllSettingsButton.Text = "Refresh All Application Server Settings";
		  this.refreshAllSettingsButton.UseVisualStyleBackColor = true;
      this.refreshAllSettingsButton.Click += new System.EventHandler(this.refreshAllSettingsButton_Click);
      // 
      // proxyHttp
      // 
		  this.proxyHttp.Location = new System.Drawing.Point(68, 87);
		  this.proxyHttp.Name = "proxyHttp";
		  this.proxyHttp.Size = new System.Drawing.Size(104, 23);
		  this.proxyHttp.TabIndex = 34;
		  this.proxyHttp.Text = "HTTP Proxy...";
		  this.proxyHttp.UseVisualStyleBackColor = true;
      this.proxyHttp.Click += new System.EventHandler(this.proxyHttp_Click);
	  // 
	  // proxyHTTPS
	  // 
	   this.proxyHTTPS.Location = new System.Drawing.Point(180, 87);
	   this.proxyHTTPS.Name = "proxyHTTPS";
	   this.proxyHTTPS.Size = new System.Drawing.Size(108, 23);
	   this.proxyHTTPS.TabIndex = 35;
	   this.proxyHTTPS.Text = "HTTPS Proxy...";
	   this.proxyHTTPS.UseVisualStyleBackColor = true;
       this.proxyHTTPS.Click += new System.EventHandler(this.proxyHTTPS_Click);
			// 
			// SuiteGeneralSettingsEditor
			// 
			this.Name = "SuiteGeneralSettingsEditor";
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.messagePanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			table.ResumeLayout(false);
			table.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion
	#endregion
		/// <summary>
		/// Passes only when the data root text is not empty; whitespace-only text such as "  "
		/// still passes.
		/// </summary>
		protected override bool InternalValidateData ()
		{
			bool rv;

			rv = dataRootText.Text != "";

			return rv;
		}

		protected virtual void OnVerify(EventArgs e)
		{

			// Null arguments are rejected before any subscriber runs. With no subscribers, the
			// method does nothing after this check.
			Exceptions.ThrowIfNull(e, "e");

			if(Verify != null)
			{
				Verify(this, e);
			}
		}

		protected override void SetData(object data)
		{
			// The cast throws InvalidCastException for any object that is not a
			// SuiteGeneralSettings; a null passes the cast and is stored as null.
			this.data = (SuiteGeneralSettings)data;
			base.SetData (data);
		}

	#endregion

	#region Private

	#region Private Methods
		private void verifyButton_Click(object sender, System.EventArgs e)
		{
		  OnVerify(EventArgs.Empty);
		}

        private void googleMapKeySaveButton_Click(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Clears the status text, then sends the refresh command with refresh_type=ALL and waits
        /// for Execute to return on the UI thread. Only after that does it clear the session's
        /// changed flag and report success.
        /// </summary>
        private void refreshAllSettingsButton_Click(object sender, System.EventArgs e)
        {
          System.Windows.Forms.Cursor oldCursor = Cursor;
          SetStatusText("", false);
          ServerLogicExecutor serverLogicExecutor = new ServerLogicExecutor();
          serverLogicExecutor.ServerSideObject = "com.norlania.servlets.AdminServlet";
          serverLogicExecutor.ServerCommand = "refreshcachecommand";
          serverLogicExecutor.AddServerParam("refresh_type", "ALL");
          serverLogicExecutor.Execute();
          // If Execute throws, this line and the success message are skipped, so the flag keeps
          // its previous value.
          SessionState.GetInstance().SessionDataChanged = false;
          SetStatusText("Settings refreshed", false);
          Cursor = oldCursor;
        }

        /// <summary>
        /// Reads the current HTTPS proxy settings, shows them in the dialog and saves the dialog's
        /// result only on OK; cancelling discards the edits. The key must match the one used for
        /// reading, including its trailing space.
        /// </summary>
        private void proxyHTTPS_Click(object sender, EventArgs e)
        {
            ProxySettings preferenceData = new Caldalix.Suite.Data.ProxySettings();
            preferenceData.readFromSettingsServer("DEFAULT HTTPS PROXY ");
            ProxyConfiguration dlg = new ProxyConfiguration(preferenceData);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                preferenceData = dlg.CurrentSettings;
                preferenceData.saveToSettingsServer("DEFAULT HTTPS PROXY ");
            }
        }

        /// <summary>
        /// Same flow as the HTTPS handler but under the HTTP proxy key; reads and saves share one
        /// key string.
        /// </summary>
        private void proxyHttp_Click(object sender, EventArgs e)
        {
            ProxySettings preferenceData = new Caldalix.Suite.Data.ProxySettings();
            preferenceData.readFromSettingsServer("DEFAULT HTTP PROXY ");
            ProxyConfiguration dlg = new ProxyConfiguration(preferenceData);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                preferenceData = dlg.CurrentSettings;
                preferenceData.saveToSettingsServer("DEFAULT HTTP PROXY ");
            }
        }
    #endregion

	#region Private Members

	#endregion

	#endregion
		private SuiteGeneralSettings	data;
        private IList registeredIndexSearchStorageLocations;
        private System.ComponentModel.IContainer components;
        private ZenvitiaFieldLabel dataRootLabel;
        private ZenvitiaButton verifyButton;
        private ZenvitiaTextBox dataRootText;
        private ZenvitiaFieldLabel googleMapKeyLabel;
        private ZenvitiaTextBox googleMapKeyText;
        private ZenvitiaButton refreshAllSettingsButton;
      private ZenvitiaButton proxyHTTPS;
      private ZenvitiaButton proxyHttp;
	}
}
