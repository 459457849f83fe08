using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.UI;

namespace Caldalix.Admin
{
	/// <summary>
	/// The main window: a toolbar with one button for each module the user may use, the dock area
	/// the chosen module opens in, and the status line.
	/// </summary>
	public class MainForm : ZenvitiaForm, ISMToolBarDockSite
	{
		private SMToolBar toolBar;
		private Panel dockArea;
		private Label statusLabel;
		private StatusPanel statusPanel;

		private ISMToolBarObject openModule;

		public MainForm(IList<BaseAdminModule> modules)
		{
			InitializeComponent();
			// The module pages write their messages to the status service of the form they are in.
			this.ServiceContainer.AddService(typeof(IStatusService), this.statusPanel);

			this.toolBar.LaunchDockSite = this;
			foreach (BaseAdminModule module in modules)
			{
				ISMToolBarObject toolBarObject = module as ISMToolBarObject;
				if (toolBarObject != null && module.IsAvailable)
				{
					Button button = this.toolBar.AddButton(toolBarObject);
					button.Image = toolBarObject.Icon.ToBitmap();
				}
			}
		}

		private void InitializeComponent()
		{
			this.toolBar = new SMToolBar();
			this.dockArea = new Panel();
			this.statusLabel = new Label();
			this.statusPanel = new StatusPanel();
			this.BackPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// dockArea
			// 
			this.dockArea.Dock = DockStyle.Fill;
			// The toolbar scrolls when its module buttons are wider than the window.
			this.toolBar.AutoScroll = true;
			this.dockArea.Name = "dockArea";
			// 
			// statusLabel
			// 
			this.statusLabel.Dock = DockStyle.Bottom;
			this.statusLabel.Height = 22;
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
			this.statusLabel.UseMnemonic = false;
			// 
			// BackPanel: the toolbar and the status lines dock first, the dock area takes the rest.
			// 
			this.BackPanel.Controls.Add(this.dockArea);
			this.BackPanel.Controls.Add(this.toolBar);
			this.BackPanel.Controls.Add(this.statusLabel);
			this.BackPanel.Controls.Add(this.statusPanel);
			// 
			// MainForm
			// 
			this.ClientSize = new Size(1000, 700);
			this.Name = "MainForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = Program.ApplicationCaption;
			this.BackPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// The label HostManager.SetStatusDisplayer takes: AppManager.SetStatus writes to it.
		/// </summary>
		public Label StatusLabel
		{
			get { return this.statusLabel; }
		}

		public ISMToolBarObject OpenModule
		{
			get { return this.openModule; }
		}

		/// <summary>
		/// Opens the module of a toolbar button in the dock area, in place of the open one if that
		/// one agrees to close.
		/// </summary>
		public void Launch(ISMToolBarObject launchObj)
		{
			if (this.openModule != null)
			{
				if (!this.openModule.CanClose())
					return;
				this.openModule = null;
				while (this.dockArea.Controls.Count > 0)
					this.dockArea.Controls[0].Dispose();
			}

			AppManager.SetStatus("Opening " + launchObj.Caption + "...");
			if (launchObj.Launch(this.dockArea))
			{
				this.openModule = launchObj;
				AppManager.SetStatus(launchObj.Caption);
			}
			else
			{
				AppManager.SetStatus("");
			}
		}

		/// <summary>
		/// The window stays open while the open module does not agree to close.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (this.openModule != null && !this.openModule.CanClose())
				e.Cancel = true;
			base.OnFormClosing(e);
		}
	}
}
