/*
 * Edits document storage settings by binding a location combo and a path box to the
 * SuiteDocumentStorageSettings object handed to SetData, which stores it before calling the base
 * so Bind has it to bind to. Choosing the file-server location shows the path controls, and Verify
 * raises VerifyDocumentStoragePath for a subscriber to check the path.
 */
using System;
using System.Windows.Forms;
using Caldalix.UI;
using Caldalix.Suite.Admin;

namespace Caldalix.Suite.Admin.SystemSettings
	{
	public partial class SuiteDocumentStorageSettingsEditor : AdminEditor
		{
		#region Fields (2) 

		private bool binding = false;
		private SuiteDocumentStorageSettings data;
		#endregion Fields 

		#region Constructors (1) 

		public SuiteDocumentStorageSettingsEditor()
			{
			InitializeComponent();

			mainCaption = "Document Storage";
			}

		#endregion Constructors 

		#region Public Events (1) 

		public event EventHandler VerifyDocumentStoragePath;

		#endregion Public Events 

		#region Private Methods (6) 

		protected override void Bind()
			{
			this.binding = true;
			try
				{
				// DisplayMember and ValueMember are set before DataSource so the list is built
				// with them, and SelectedValue then matches the data's DocumentStorageLocation
				// against each item's ValueText.
				this.locationCombo.DisplayMember = "DisplayText";
				this.locationCombo.ValueMember = "ValueText";
				this.locationCombo.DataSource = SuiteDocumentStorageSettings.StorageLocation.GetAll();
				this.locationCombo.DataBindings.Add("SelectedValue", this.data, "DocumentStorageLocation");

				this.locationFileServerPathText.DataBindings.Add("SafeStringBind", this.data, "DocumentStoragePath");

				}
			finally
				{
				this.binding = false;
				}

			base.Bind();
			}

		private void documentStorageLocationCombo_SelectedIndexChanged(object sender, EventArgs e)
			{
			// SelectedItem is typed object, so this compares references; it is true only for the
			// same FileServer instance that GetAll put in the list.
			this.locationFileServerPathLabel.Visible =
				this.locationCombo.SelectedItem == SuiteDocumentStorageSettings.StorageLocation.FileServer;
			this.locationFileServerPathText.Visible = this.locationFileServerPathLabel.Visible;
			this.locationFileServerPathVerifyButton.Visible = this.locationFileServerPathLabel.Visible;
			this.locationFileServerPathHelpLabel.Visible = this.locationFileServerPathLabel.Visible;
			}

		private void locationFileServerPathVerifyButton_Click(object sender, EventArgs e)
			{
			this.OnVerifyDocumentStoragePath(EventArgs.Empty);
			}

		protected virtual void OnVerifyDocumentStoragePath(EventArgs e)
			{
			Exceptions.ThrowIfNull(e, "e");

			// With no subscriber, clicking Verify does nothing.
			if (this.VerifyDocumentStoragePath != null)
				this.VerifyDocumentStoragePath(this, e);
			}

		protected override void SaveData()
			{
			base.SaveData();
			}

		protected override void SetData(object data)
			{
			this.data = (SuiteDocumentStorageSettings)data;
			base.SetData(data);
			}

		#endregion Private Methods 
		}
	}
