/*
 * A docklet that reacts to a change of tree selection by clearing its right-hand split and raising
 * an event so subscribers can fill the upper panel: a tab list when a Module is selected, a module
 * list otherwise. Subscribers get the upper panel as the event's DockSite. They can also place a
 * control in LowerDockSite. The lower half stays collapsed until a control is added there.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Caldalix.Suite.Data;
using Caldalix.Suite;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Tab
{
	public class Program_ModuleBrowser : ProgramsModulesDocklet
	{
		private System.ComponentModel.IContainer components;
		#region Ctor
		public Program_ModuleBrowser()
		{
			// This call is required by the designer.
			InitializeComponent();
			// Add any initialization after the InitializeComponent() call.
			this.mainCaption = "Modules/Tabs";
		}
		#endregion
		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private Module currentModule;
		private Caldalix.UI.ZenvitiaSplitContainer innerSplit;
		private Caldalix.UI.ZenvitiaPanel innerUpperPanel;
		private Caldalix.UI.ZenvitiaPanel innerLowerPanel;
		private Program currentProgram;
		#region LowerDockSite
		/// <summary>
		/// Adding a control here fires innerLowerPanel_ControlAdded, which shows the lower half of
		/// innerSplit.
		/// </summary>
		public Control LowerDockSite
		{
			get { return this.innerLowerPanel; }
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			this.innerSplit = new Caldalix.UI.ZenvitiaSplitContainer();
			this.innerUpperPanel = new Caldalix.UI.ZenvitiaPanel();
			this.innerLowerPanel = new Caldalix.UI.ZenvitiaPanel();
			this.RightPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.innerSplit.Panel1.SuspendLayout();
			this.innerSplit.Panel2.SuspendLayout();
			this.innerSplit.SuspendLayout();
			this.SuspendLayout();
			// 
			// RightPanel
			// 
			this.RightPanel.Controls.Add(this.innerSplit);
			this.RightPanel.Size = new System.Drawing.Size(319, 306);
			// 
			// ContentPanel
			// 
			this.ContentPanel.Location = new System.Drawing.Point(0, 70);
			this.ContentPanel.Size = new System.Drawing.Size(476, 310);
			// 
			// NoDataLabel
			// 
			this.NoDataLabel.Location = new System.Drawing.Point(0, 30);
			this.NoDataLabel.Size = new System.Drawing.Size(476, 40);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Location = new System.Drawing.Point(2, 2);
			this.HeaderPanel.Size = new System.Drawing.Size(476, 8);
			// 
			// MainPanel
			// 
			this.MainPanel.Location = new System.Drawing.Point(2, 10);
			this.MainPanel.Size = new System.Drawing.Size(476, 380);
			// 
			// TopPanel
			// 
			this.TopPanel.Padding = new System.Windows.Forms.Padding(6);
			this.TopPanel.Size = new System.Drawing.Size(476, 30);
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Location = new System.Drawing.Point(6, 6);
			this.HeaderLabel.Size = new System.Drawing.Size(464, 18);
			this.HeaderLabel.Text = "Modules/Tabs";
			// 
			// innerSplit
			// 
			this.innerSplit.Dock = System.Windows.Forms.DockStyle.Fill;
			this.innerSplit.Location = new System.Drawing.Point(0, 0);
			this.innerSplit.Name = "innerSplit";
			this.innerSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// innerSplit.Panel1
			// 
			this.innerSplit.Panel1.Controls.Add(this.innerUpperPanel);
			// 
			// innerSplit.Panel2
			// 
			this.innerSplit.Panel2.Controls.Add(this.innerLowerPanel);
			this.innerSplit.Size = new System.Drawing.Size(319, 306);
			this.innerSplit.SplitterDistance = 146;
			this.innerSplit.TabIndex = 0;
			// 
			// innerUpperPanel
			// 
			this.innerUpperPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.innerUpperPanel.Location = new System.Drawing.Point(0, 0);
			this.innerUpperPanel.Name = "innerUpperPanel";
			this.innerUpperPanel.Size = new System.Drawing.Size(319, 146);
			this.innerUpperPanel.TabIndex = 0;
			// 
			// innerLowerPanel
			// 
			this.innerLowerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.innerLowerPanel.Location = new System.Drawing.Point(0, 0);
			this.innerLowerPanel.Name = "innerLowerPanel";
			this.innerLowerPanel.Size = new System.Drawing.Size(319, 148);
			this.innerLowerPanel.TabIndex = 0;
			this.innerLowerPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.innerLowerPanel_ControlAdded);
			// 
			// Program_ModuleBrowser
			// 
			this.Name = "Program_ModuleBrowser";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(480, 392);
			this.RightPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.innerSplit.Panel1.ResumeLayout(false);
			this.innerSplit.Panel2.ResumeLayout(false);
			this.innerSplit.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region RefreshModuleList
		public event EventHandler<RefreshModuleListEventArgs> RefreshModuleList;
		#endregion
		#region RefreshTabList
		public event EventHandler<RefreshTabListEventArgs> RefreshTabList;
		#endregion

		#region OnSelectedNodeObjectChanged
		protected override void OnSelectedNodeObjectChanged(DataItemEventArgs e)
		{
			Caldalix.Exceptions.ThrowIfNull(e, "e");

			// Clearing both panels and collapsing the lower half resets the view for every
			// selection, so leftovers from the previous node never remain.
			this.innerUpperPanel.Controls.Clear();
			this.innerLowerPanel.Controls.Clear();
			this.innerSplit.Panel2Collapsed = true;
			if (e.DataItem is Module)
			{
				this.currentModule = (Module)e.DataItem;
				RefreshTabListEventArgs ea = new RefreshTabListEventArgs();
				ea.CurrentProgram = this.currentModule.Program;
				ea.CurrentModule = this.currentModule;
				ea.DockSite = this.innerUpperPanel;
				this.OnRefreshTabList(ea);
			}
			else
			{
				// Any item that is not a Module is cast to Program, so other item types make this
				// cast throw.
				this.currentProgram = (Program)e.DataItem;
				RefreshModuleListEventArgs ea = new RefreshModuleListEventArgs();
				ea.CurrentProgram = this.currentProgram;
				ea.DockSite = this.innerUpperPanel;
				this.OnRefreshModuleList(ea);
			}
			// The base handler runs only after subscribers have filled the upper panel.
			base.OnSelectedNodeObjectChanged(e);
		}
		#endregion

		#region OnRefreshModuleList
		protected virtual void OnRefreshModuleList(RefreshModuleListEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// With no subscribers the upper panel simply stays empty.
			if (this.RefreshModuleList != null)
				this.RefreshModuleList(this, e);
		}
		#endregion
		#region OnRefreshTabList
		protected virtual void OnRefreshTabList(RefreshTabListEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			if (this.RefreshTabList != null)
				this.RefreshTabList(this, e);
		}
		#endregion
		#region innerLowerPanel_ControlAdded
		private void innerLowerPanel_ControlAdded(object sender, ControlEventArgs e)
		{
			// The lower half is shown only once something is docked into it.
			this.innerSplit.Panel2Collapsed = false;
		}
		#endregion

	}
}
