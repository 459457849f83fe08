/*
 * Shows a modal dialog that holds one wizard page at a time in its content panel and moves between
 * pages with Next and Previous buttons. Each page gets the wizard through its Wizard property. A
 * page is expected to set NextPage so that Next knows where to go, and it may read or fill
 * Properties. Previous goes back to the page shown before. Moving to a null page closes the dialog
 * with OK, which makes RunWizard return true.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;


namespace Caldalix
{

	public class SimpleWizard : System.Windows.Forms.Form, IWizard
	{
		private Caldalix.UI.ZenvitiaPanel TopPanel;
		private Caldalix.UI.ZenvitiaPanel ContentPanel;
		private Caldalix.UI.ZenvitiaPanel PanelBottom;
		private Caldalix.UI.ZenvitiaButton ButtonPrev;
		private Caldalix.UI.ZenvitiaButton ButtonNext;
		private System.ComponentModel.Container components = null;
		private IWizardPage currentPage;
		private IWizardPage nextPage;
		private IWizardPage previousPage;
		private IDictionary properties;

		public SimpleWizard()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			TopPanel = new Caldalix.UI.ZenvitiaPanel();
			ContentPanel = new Caldalix.UI.ZenvitiaPanel();
			PanelBottom = new Caldalix.UI.ZenvitiaPanel();
			ButtonNext = new Caldalix.UI.ZenvitiaButton();
			ButtonPrev = new Caldalix.UI.ZenvitiaButton();
			PanelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// TopPanel
			// 
			TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			TopPanel.Location = new System.Drawing.Point(0, 0);
			TopPanel.Name = "TopPanel";
			TopPanel.Size = new System.Drawing.Size(488, 24);
			TopPanel.TabIndex = 0;
			// 
			// ContentPanel
			// 
			ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			ContentPanel.Location = new System.Drawing.Point(0, 24);
			ContentPanel.Name = "ContentPanel";
			ContentPanel.Size = new System.Drawing.Size(488, 214);
			ContentPanel.TabIndex = 1;
			// 
			// PanelBottom
			// 
			PanelBottom.Controls.Add(ButtonNext);
			PanelBottom.Controls.Add(ButtonPrev);
			PanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			PanelBottom.Location = new System.Drawing.Point(0, 206);
			PanelBottom.Name = "PanelBottom";
			PanelBottom.Size = new System.Drawing.Size(488, 32);
			PanelBottom.TabIndex = 2;
			// 
			// ButtonNext
			// 
			ButtonNext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			ButtonNext.Location = new System.Drawing.Point(403, 5);
			ButtonNext.Name = "ButtonNext";
			ButtonNext.TabIndex = 1;
			ButtonNext.Text = "Next";
			ButtonNext.Click += new System.EventHandler(ButtonNext_Click);
			// 
			// ButtonPrev
			// 
			ButtonPrev.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			ButtonPrev.Location = new System.Drawing.Point(315, 5);
			ButtonPrev.Name = "ButtonPrev";
			ButtonPrev.TabIndex = 0;
			ButtonPrev.Text = "Previous";
			ButtonPrev.Visible = false;
			ButtonPrev.Click += new System.EventHandler(ButtonPrev_Click);
			// 
			// SimpleWizard
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(488, 238);
			Controls.Add(PanelBottom);
			Controls.Add(ContentPanel);
			Controls.Add(TopPanel);
			Name = "SimpleWizard";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			Text = "FormDataSourceServiceEditor";
			PanelBottom.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		private void ButtonNext_Click(object sender, System.EventArgs e)
		{
			NavigateTo(nextPage);
		}

		private void ButtonPrev_Click(object sender, System.EventArgs e)
		{
			NavigateTo(previousPage);
		}

		public void NavigateTo(IWizardPage newPage)
		{
			if (currentPage != null && currentPage.AllowChange == false)
			{
				// Clearing the button's DialogResult keeps a click from closing the modal dialog
				// while the current page refuses to be left.
				NextButton.DialogResult = DialogResult.None;
				return;
			}

			if (newPage == null)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
				return;
			}

			ContentPanel.Controls.Clear();
			newPage.Display.Dock = DockStyle.Fill;
			newPage.Wizard = this;
			ContentPanel.Controls.Add(newPage.Display);
			// This is captured before currentPage is overwritten, so Previous returns to the page
			// just left. It replaces any PreviousPage that a page set.
			previousPage = currentPage;
			currentPage = newPage;
		}

		public Button NextButton
		{
			get { return ButtonNext; }
		}


		public Button PreviousButton
		{
			get { return ButtonPrev; }
		}

		public IWizardPage NextPage
		{
			get { return nextPage; }
			set { nextPage = value; }
		}

 		public IWizardPage PreviousPage
		{
			get { return previousPage; }
			set { previousPage = value; }
		}

		public IDictionary Properties
		{
			get { return properties; }
			set { properties = value; }
		}

		public bool RunWizard()
		{
			return (ShowDialog() == DialogResult.OK);
		}

		public void AddProperty(Object prop, Object propValue)
		{
			if (properties == null)
			{
				properties = new Hashtable();
			}

			// Hashtable.Add throws on an existing key, so the old entry is removed first and the
			// new value replaces it.
			if (properties.Contains(prop))
			{
				properties.Remove(prop);
			}

			properties.Add(prop, propValue);
		}
	}
}
