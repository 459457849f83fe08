/*
 * Edits one SuiteDocumentAssemblySettings record in an AdminEditor-based Windows Forms editor.
 * SetData stores the record in the data field, and Bind links five text boxes to its string
 * properties, so edits reach the record through data binding rather than explicit copying. Proxy
 * details for the two wired connections live outside the record. Each proxy button handler reads a
 * ProxySettings entry by a fixed key, shows it in a ProxyConfiguration dialog and writes it back
 * under that same key only on OK. InitializeComponent builds the layout: two group boxes stacked
 * with a spacer between them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NullableTypes;
using Caldalix.UI;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.SystemSettings
{
    /// <summary>
    /// Edits one SuiteDocumentAssemblySettings record; proxy details are stored separately through
    /// the proxy buttons.
    /// </summary>
    public class SuiteDocumentAssemblySettingsEditor : AdminEditor
    {
        /// <summary>
        /// Holds the record passed to SetData and is null until then. Bind uses it as the data
        /// source for every text box binding.
        /// </summary>
        SuiteDocumentAssemblySettings data;

        #region Window Controls
        private System.ComponentModel.IContainer components;
        private ZenvitiaGroupBox hotDocsGroup;
        private ZenvitiaSpacer spacer;
        private ZenvitiaGroupBox javaGroup;
        private ZenvitiaTextBox hotDocsDocumentAssemblyApplicationUrlText;
        private ZenvitiaTextBox hotDocsServerUrlText;
        private ZenvitiaToolTip toolTip;
        private ZenvitiaFieldLabel hotDocsServerUrlLabel;
        private ZenvitiaFieldLabel hotDocsTemplatesPathLabel;
        private ZenvitiaTextBox hotDocsTemplatesPathText;
        private ZenvitiaFieldLabel hotDocsDocumentsPathLabel;
        private ZenvitiaTextBox hotDocsDocumentsPathText;
        private ZenvitiaFieldLabel javaHotDocsVariablesFolderLabel;
        private ZenvitiaTextBox javaHotDocsVariablesFolderText;
        private ZenvitiaButton hotDocsProxy;
        private ZenvitiaButton docAsmProxy;
        private ZenvitiaFieldLabel hotDocsDocumentAssemblyApplicationUrlLabel;
        #endregion

        /// <summary>
        /// Controls are created here but not bound. Binding waits for a record to arrive through
        /// SetData.
        /// </summary>
        public SuiteDocumentAssemblySettingsEditor()
        {
            InitializeComponent();
            mainCaption = "Document Assembly";
        }

        #region Data Synchronization
        protected override void Bind()
        {
            // Data member names are plain strings, so renaming a property on
            // SuiteDocumentAssemblySettings breaks these bindings at run time, not at compile
            // time.
            hotDocsDocumentAssemblyApplicationUrlText.DataBindings.Add("SafeStringBind", data, "CaldalixDocumentAssemblyApplicationUrl");
            hotDocsServerUrlText.DataBindings.Add("SafeStringBind", data, "HotDocsServerUrl");
            hotDocsTemplatesPathText.DataBindings.Add("SafeStringBind", data, "TemplatesFilePath");
            hotDocsDocumentsPathText.DataBindings.Add("SafeStringBind", data, "DocumentsFilePath");
            javaHotDocsVariablesFolderText.DataBindings.Add("SafeStringBind", data, "VariableDefinitionsFolder");
            // The five field bindings are added before the base call, so whatever base.Bind does
            // finds them already attached.
            base.Bind();
        }
        #endregion

        #region Window Resource Release
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Also disposes the tool tip, which was created inside this container.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Forms Designer generated code
        /// <summary>
        /// Each panel suspends layout while controls are added and resumes at the end, so positions
        /// are worked out once. ClientPanel gets its three Top-docked children in reverse order
        /// because the last one added docks first. hotDocsGroup therefore sits at y 0, the spacer
        /// at 208 (the group's 208 height) and javaGroup at 216 (208 plus the spacer's 8).
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.hotDocsGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.docAsmProxy = new Caldalix.UI.ZenvitiaButton();
            this.hotDocsProxy = new Caldalix.UI.ZenvitiaButton();
            this.hotDocsDocumentsPathLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.hotDocsDocumentsPathText = new Caldalix.UI.ZenvitiaTextBox();
            this.hotDocsTemplatesPathLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.hotDocsTemplatesPathText = new Caldalix.UI.ZenvitiaTextBox();
            this.hotDocsServerUrlLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.hotDocsServerUrlText = new Caldalix.UI.ZenvitiaTextBox();
            this.hotDocsDocumentAssemblyApplicationUrlLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.hotDocsDocumentAssemblyApplicationUrlText = new Caldalix.UI.ZenvitiaTextBox();
            this.spacer = new Caldalix.UI.ZenvitiaSpacer();
            this.javaGroup = new Caldalix.UI.ZenvitiaGroupBox();
            this.javaHotDocsVariablesFolderLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.javaHotDocsVariablesFolderText = new Caldalix.UI.ZenvitiaTextBox();
            this.toolTip = new Caldalix.UI.ZenvitiaToolTip(this.components);
            this.ButtonPanel.SuspendLayout();
            this.ClientPanel.SuspendLayout();
            this.messagePanel.SuspendLayout();
            this.ContentPanel.SuspendLayout();
            this.MainPanel.SuspendLayout();
            this.TopPanel.SuspendLayout();
            this.hotDocsGroup.SuspendLayout();
            this.javaGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Location = new System.Drawing.Point(380, 4);
            this.ButtonPanel.Size = new System.Drawing.Size(88, 477);
            // 
            // ClientPanel
            // 
            this.ClientPanel.Controls.Add(this.javaGroup);
            this.ClientPanel.Controls.Add(this.spacer);
            this.ClientPanel.Controls.Add(this.hotDocsGroup);
            this.ClientPanel.Size = new System.Drawing.Size(380, 445);
            this.ClientPanel.TabIndex = 0;
            // 
            // messagePanel
            // 
            this.messagePanel.Size = new System.Drawing.Size(380, 32);
            this.messageLabel.Size = new System.Drawing.Size(380, 24);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Size = new System.Drawing.Size(468, 481);
            this.NoDataLabel.Size = new System.Drawing.Size(468, 40);
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.Size = new System.Drawing.Size(468, 8);
            // 
            // MainPanel
            // 
            this.MainPanel.Size = new System.Drawing.Size(468, 569);
            // 
            // TopPanel
            // 
            this.TopPanel.Size = new System.Drawing.Size(468, 48);
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.Size = new System.Drawing.Size(460, 16);
            // 
            // hotDocsGroup
            // 
            this.hotDocsGroup.Controls.Add(this.docAsmProxy);
            this.hotDocsGroup.Controls.Add(this.hotDocsProxy);
            this.hotDocsGroup.Controls.Add(this.hotDocsDocumentsPathLabel);
            this.hotDocsGroup.Controls.Add(this.hotDocsDocumentsPathText);
            this.hotDocsGroup.Controls.Add(this.hotDocsTemplatesPathLabel);
            this.hotDocsGroup.Controls.Add(this.hotDocsTemplatesPathText);
            this.hotDocsGroup.Controls.Add(this.hotDocsServerUrlLabel);
            this.hotDocsGroup.Controls.Add(this.hotDocsServerUrlText);
            this.hotDocsGroup.Controls.Add(this.hotDocsDocumentAssemblyApplicationUrlLabel);
            this.hotDocsGroup.Controls.Add(this.hotDocsDocumentAssemblyApplicationUrlText);
            this.hotDocsGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.hotDocsGroup.Location = new System.Drawing.Point(0, 0);
            this.hotDocsGroup.Name = "hotDocsGroup";
            this.hotDocsGroup.Size = new System.Drawing.Size(380, 208);
            this.hotDocsGroup.TabIndex = 0;
            this.hotDocsGroup.TabStop = false;
            this.hotDocsGroup.Text = "HotDocs Server Settings";
            // 
            // docAsmProxy
            // 
            this.docAsmProxy.Location = new System.Drawing.Point(196, 48);
            this.docAsmProxy.Name = "docAsmProxy";
            this.docAsmProxy.Size = new System.Drawing.Size(168, 23);
            this.docAsmProxy.TabIndex = 10;
            this.docAsmProxy.Text = "DocAsm HTTP Proxy...";
            this.docAsmProxy.UseVisualStyleBackColor = true;
            this.docAsmProxy.Click += new System.EventHandler(this.docAsmProxy_Click);
            // 
            // hotDocsProxy
            // 
            this.hotDocsProxy.Location = new System.Drawing.Point(196, 105);
            this.hotDocsProxy.Name = "hotDocsProxy";
            this.hotDocsProxy.Size = new System.Drawing.Size(168, 23);
            this.hotDocsProxy.TabIndex = 9;
            this.hotDocsProxy.Text = "HotDocs HTTP Proxy...";
            this.hotDocsProxy.UseVisualStyleBackColor = true;
            this.hotDocsProxy.Click += new System.EventHandler(this.hotDocsProxy_Click);
            // 
            // hotDocsDocumentsPathLabel
            // 
            this.hotDocsDocumentsPathLabel.AssociatedControl = this.hotDocsDocumentsPathText;
            this.hotDocsDocumentsPathLabel.Location = new System.Drawing.Point(8, 164);
            this.hotDocsDocumentsPathLabel.Name = "hotDocsDocumentsPathLabel";
            this.hotDocsDocumentsPathLabel.Size = new System.Drawing.Size(184, 32);
            this.hotDocsDocumentsPathLabel.TabIndex = 7;
            this.hotDocsDocumentsPathLabel.Text = "Physical file path for &documents on the HotDocs server:";
            // 
            // hotDocsDocumentsPathText
            // 
            this.hotDocsDocumentsPathText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.hotDocsDocumentsPathText.Location = new System.Drawing.Point(200, 170);
            this.hotDocsDocumentsPathText.Name = "hotDocsDocumentsPathText";
            this.hotDocsDocumentsPathText.Size = new System.Drawing.Size(164, 20);
            this.hotDocsDocumentsPathText.TabIndex = 7;
            this.toolTip.SetToolTip(this.hotDocsDocumentsPathText, "Example: “C:\\HDSFiles2006\\Documents”");
            // 
            // hotDocsTemplatesPathLabel
            // 
            this.hotDocsTemplatesPathLabel.AssociatedControl = this.hotDocsTemplatesPathText;
            this.hotDocsTemplatesPathLabel.Location = new System.Drawing.Point(8, 132);
            this.hotDocsTemplatesPathLabel.Name = "hotDocsTemplatesPathLabel";
            this.hotDocsTemplatesPathLabel.Size = new System.Drawing.Size(184, 32);
            this.hotDocsTemplatesPathLabel.TabIndex = 5;
            this.hotDocsTemplatesPathLabel.Text = "Physical file path for &templates on the HotDocs server:";
            // 
            // hotDocsTemplatesPathText
            // 
            this.hotDocsTemplatesPathText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.hotDocsTemplatesPathText.Location = new System.Drawing.Point(200, 138);
            this.hotDocsTemplatesPathText.Name = "hotDocsTemplatesPathText";
            this.hotDocsTemplatesPathText.Size = new System.Drawing.Size(164, 20);
            this.hotDocsTemplatesPathText.TabIndex = 5;
            this.toolTip.SetToolTip(this.hotDocsTemplatesPathText, "Example: “C:\\HDSFiles2006\\Templates”");
            // 
            // hotDocsServerUrlLabel
            // 
            this.hotDocsServerUrlLabel.AssociatedControl = this.hotDocsServerUrlText;
            this.hotDocsServerUrlLabel.Location = new System.Drawing.Point(8, 73);
            this.hotDocsServerUrlLabel.Name = "hotDocsServerUrlLabel";
            this.hotDocsServerUrlLabel.Size = new System.Drawing.Size(184, 32);
            this.hotDocsServerUrlLabel.TabIndex = 3;
            this.hotDocsServerUrlLabel.Text = "HotDocs &server URL:";
            // 
            // hotDocsServerUrlText
            // 
            this.hotDocsServerUrlText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.hotDocsServerUrlText.Location = new System.Drawing.Point(200, 79);
            this.hotDocsServerUrlText.Name = "hotDocsServerUrlText";
            this.hotDocsServerUrlText.Size = new System.Drawing.Size(164, 20);
            this.hotDocsServerUrlText.TabIndex = 3;
            this.toolTip.SetToolTip(this.hotDocsServerUrlText, "Example: “http://ServerName/HDSFiles2006”");
            // 
            // hotDocsDocumentAssemblyApplicationUrlLabel
            // 
            this.hotDocsDocumentAssemblyApplicationUrlLabel.AssociatedControl = this.hotDocsDocumentAssemblyApplicationUrlText;
            this.hotDocsDocumentAssemblyApplicationUrlLabel.Location = new System.Drawing.Point(8, 16);
            this.hotDocsDocumentAssemblyApplicationUrlLabel.Name = "hotDocsDocumentAssemblyApplicationUrlLabel";
            this.hotDocsDocumentAssemblyApplicationUrlLabel.Size = new System.Drawing.Size(184, 32);
            this.hotDocsDocumentAssemblyApplicationUrlLabel.TabIndex = 1;
            this.hotDocsDocumentAssemblyApplicationUrlLabel.Text = "&Galsator document assembly application URL:";
            // 
            // hotDocsDocumentAssemblyApplicationUrlText
            // 
            this.hotDocsDocumentAssemblyApplicationUrlText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.hotDocsDocumentAssemblyApplicationUrlText.Location = new System.Drawing.Point(200, 22);
            this.hotDocsDocumentAssemblyApplicationUrlText.Name = "hotDocsDocumentAssemblyApplicationUrlText";
            this.hotDocsDocumentAssemblyApplicationUrlText.Size = new System.Drawing.Size(164, 20);
            this.hotDocsDocumentAssemblyApplicationUrlText.TabIndex = 1;
            this.toolTip.SetToolTip(this.hotDocsDocumentAssemblyApplicationUrlText, "Example: “http://ServerName/DocumentAssembly”");
            // 
            // spacer
            // 
            this.spacer.Dock = System.Windows.Forms.DockStyle.Top;
            this.spacer.Location = new System.Drawing.Point(0, 208);
            this.spacer.Name = "spacer";
            this.spacer.Size = new System.Drawing.Size(380, 8);
            this.spacer.TabIndex = 1;
            // 
            // javaGroup
            // 
            this.javaGroup.Controls.Add(this.javaHotDocsVariablesFolderLabel);
            this.javaGroup.Controls.Add(this.javaHotDocsVariablesFolderText);
            this.javaGroup.Dock = System.Windows.Forms.DockStyle.Top;
            this.javaGroup.Location = new System.Drawing.Point(0, 216);
            this.javaGroup.Name = "javaGroup";
            this.javaGroup.Size = new System.Drawing.Size(380, 110);
            this.javaGroup.TabIndex = 2;
            this.javaGroup.TabStop = false;
            this.javaGroup.Text = "Local Settings";
            // 
            // javaHotDocsVariablesFolderLabel
            // 
            this.javaHotDocsVariablesFolderLabel.AssociatedControl = this.javaHotDocsVariablesFolderText;
            this.javaHotDocsVariablesFolderLabel.Location = new System.Drawing.Point(8, 25);
            this.javaHotDocsVariablesFolderLabel.Name = "javaHotDocsVariablesFolderLabel";
            this.javaHotDocsVariablesFolderLabel.Size = new System.Drawing.Size(184, 40);
            this.javaHotDocsVariablesFolderLabel.TabIndex = 7;
            this.javaHotDocsVariablesFolderLabel.Text = "Physical folder for custom &variables/scripts within the HotDocs application path" +
    " (optional):";
            // 
            // javaHotDocsVariablesFolderText
            // 
            this.javaHotDocsVariablesFolderText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.javaHotDocsVariablesFolderText.Location = new System.Drawing.Point(200, 36);
            this.javaHotDocsVariablesFolderText.Name = "javaHotDocsVariablesFolderText";
            this.javaHotDocsVariablesFolderText.Size = new System.Drawing.Size(164, 20);
            this.javaHotDocsVariablesFolderText.TabIndex = 7;
            this.toolTip.SetToolTip(this.javaHotDocsVariablesFolderText, "Optional. This is where customvariables.xml and custom scripts are stored. Examp" +
        "le: “variables”");
            // 
            // SuiteDocumentAssemblySettingsEditor
            // 
            this.Name = "SuiteDocumentAssemblySettingsEditor";
            this.Size = new System.Drawing.Size(468, 577);
            this.ButtonPanel.ResumeLayout(false);
            this.ClientPanel.ResumeLayout(false);
            this.messagePanel.ResumeLayout(false);
            this.ContentPanel.ResumeLayout(false);
            this.MainPanel.ResumeLayout(false);
            this.TopPanel.ResumeLayout(false);
            this.hotDocsGroup.ResumeLayout(false);
            this.hotDocsGroup.PerformLayout();
            this.javaGroup.ResumeLayout(false);
            this.javaGroup.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
        #region Support code
        protected override void SetData(object data)
        {
            // Throws InvalidCastException for anything other than SuiteDocumentAssemblySettings.
            // The field is set before the base call because Bind binds against it.
            this.data = (SuiteDocumentAssemblySettings)data;
            base.SetData(data);
        }
        #endregion
        private void hotDocsProxy_Click(object sender, EventArgs e)
        {
            // A new ProxySettings is made on every click, so the dialog always opens on the stored
            // entry and never on values left from an earlier click.
            Caldalix.Suite.Data.ProxySettings settings = new Caldalix.Suite.Data.ProxySettings();
            // Read and save must use the same key string, trailing space included, or the dialog
            // opens on one entry and saves to another.
            settings.readFromSettingsServer("WEB DOCASM - HOTDOCS SERVER PROXY ");
            // ShowDialog is modal and blocks until the dialog closes, so the save below only runs
            // after the user has finished editing.
            ProxyConfiguration dlg = new ProxyConfiguration(settings);
            if(dlg.ShowDialog() == DialogResult.OK)
            {
                // Only an OK result stores anything; a cancelled dialog leaves the stored proxy
                // settings as they were.
                settings = dlg.CurrentSettings;
                settings.saveToSettingsServer("WEB DOCASM - HOTDOCS SERVER PROXY ");
            }
        }

        private void javaProxy_Click(object sender, EventArgs e)
        {
            Caldalix.Suite.Data.ProxySettings settings = new Caldalix.Suite.Data.ProxySettings();
            settings.readFromSettingsServer("WEB DOCASM - JAVASERVER HOTDOCS APPLICATION PROXY ");
            ProxyConfiguration dlg = new ProxyConfiguration(settings);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                settings = dlg.CurrentSettings;
                settings.saveToSettingsServer("WEB DOCASM - JAVASERVER HOTDOCS APPLICATION PROXY ");
            }
        }

        private void docAsmProxy_Click(object sender, EventArgs e)
        {
            Caldalix.Suite.Data.ProxySettings settings = new Caldalix.Suite.Data.ProxySettings();
            // Same read-edit-save pattern as the HotDocs button, under its own key, so each
            // connection keeps separate proxy details.
            settings.readFromSettingsServer("WEB DOCASM - CALDALIX DOCUMENT ASSEMBLY APPLICATION PROXY ");
            ProxyConfiguration dlg = new ProxyConfiguration(settings);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The object returned by the dialog replaces the local one, and that returned
                // object is what gets saved under the key read above.
                settings = dlg.CurrentSettings;
                settings.saveToSettingsServer("WEB DOCASM - CALDALIX DOCUMENT ASSEMBLY APPLICATION PROXY ");
            }
        }
    }
}
