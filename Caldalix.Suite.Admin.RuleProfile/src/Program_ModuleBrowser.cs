/*
 * An admin page showing a two-level tree of programs and their modules, built from a list of rule
 * profiles, with a right-hand pane where listeners dock an editor for the selected module. Setting
 * RuleProfiles rebuilds the tree. It first seeds programs 1 and 2 when installed, then adds any
 * program or module from the list not already present under the same key, then expands every node.
 * Before the selection moves, SelectedModuleChanging lets listeners cancel the move. After it
 * moves, the panes are cleared and SelectedModuleChanged hands listeners the new module and the
 * panel to fill. A button asks the server to refresh its rule profile cache.
 */
using Caldalix.Suite.Data;
using NullableTypes;
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.RuleProfile
{
	public class Program_ModuleBrowser : AdminPage
	{	
		public event EventHandler<RefreshTabListEventArgs> SelectedModuleChanged;
		public event EventHandler<CheckForTabListChangesEventArgs> SelectedModuleChanging;
		private IContainer components;
		private ZenvitiaSplitContainer innerSplit;
		private ZenvitiaPanel rightPanel;
		private ZenvitiaPanel zenvitiaPanel2;
		private ZenvitiaTreeView tree;
		/// <summary>
		/// Elements are cast to Caldalix.Suite.Data.RuleProfile in BuildNodes, so any other element
		/// type throws there.
		/// </summary>
		private IList ruleProfiles;
		private ZenvitiaPanel zenvitiaPanel1;
		private ZenvitiaButton refreshCacheButton;
		

		public Program_ModuleBrowser() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			mainCaption = "Type Profiles";
			this.tree.Sorted = true;
			//Substitue the images on the first two levels with their icons
			this.tree.TreeViewNodeSubstituter = new ModuleForProgramTreeViewNodeSubstituter();
		}
		
		[System.ComponentModel.DesignerSerializationVisibilityAttribute
			(System.ComponentModel.DesignerSerializationVisibility.Hidden)]  
		[System.ComponentModel.Browsable(false)]  
		public IList RuleProfiles
		{    
			get {return ruleProfiles;}
			set 
			{	
				ruleProfiles = value;

				// Nodes are looked up by key before being added, so without this clear, stale
				// nodes would stay and matching new ones would be skipped.
				tree.Nodes.Clear();

				BuildNodes();

				// tree_BeforeCollapse cancels every collapse, so the tree stays fully expanded.
				tree.ExpandAll();
			}
		}

		public Module SelectedModule
		{
			get
			{
				// Null when nothing is selected or when the selected node's Tag is not a Module.
				if (tree.SelectedNode != null)
					return tree.SelectedNode.Tag as Module;
				return null;
			}
		}

		public Program SelectedProgram
		{
			get
			{
				// Reads the parent's Tag, so only a second-level selection can give a result; a
				// root selection yields null.
				if (tree.SelectedNode != null && tree.SelectedNode.Parent != null)
					return tree.SelectedNode.Parent.Tag as Program;
				return null;
			}
		}

		private void AddProgramAndModule(string programStr, int programID, int moduleID)
		{
			TreeNode program = null;
			DataFactory df = new DataFactory();
			// Fetches one module by an equality search on module_id; for moduleID 50 the condition
			// is "module_id$" + SearchCondition.equals + "$50".
			Module mod = (Module) df.GetItem(AdminTemplates.GetModuleTemplate(), "modulelist", null, "module_id$" + SearchCondition.equals + "$" + moduleID.ToString(), false);
			// The module's caption is its display key, falling back to its name when the caption
			// is null.
			string sprogram = mod.Caption.IsNull ? mod.Name.Value : mod.Caption.Value;
			program = this.tree.Nodes[programStr];
			if (program == null)
			{
				// Key and text are both programStr, so the loop in BuildNodes finds this node when
				// a profile's program name equals it.
				program = this.tree.Nodes.Add(programStr, programStr);
				program.Tag = mod.Program;
			}

			if (program.Nodes[sprogram] == null)
			{
				TreeNode module = program.Nodes.Add(sprogram, sprogram);
				module.Tag = mod;
			}
		}


		private void BuildNodes()
		{						
			if (ruleProfiles == null)
				return;

			string medPayApplicationName = SuiteUtil.GetApplicationName(1);
			string usageApplicationName = SuiteUtil.GetApplicationName(2);

			//The top most nodes are programs, although the DB might not have them in sorted order
			//So instead, we add them programatically since we know what they are (if they are installed)
			if (SuiteUtil.IsProgramInstalled(1))
			{
				// Program 1 is seeded with module 1, and program 2 with module 50.
				AddProgramAndModule(medPayApplicationName, 1, 1);
			} 
			if (SuiteUtil.IsProgramInstalled(2))
			{
				AddProgramAndModule(usageApplicationName, 2, 50);
			}

			TreeNode program;
			TreeNode module;
			string sprogram;
			//Add the remaining nodes that came from the DB (in RP), making sure they
			//don't conflict with the existing ones created already by us
			foreach (Caldalix.Suite.Data.RuleProfile ruleProfile in ruleProfiles)
			{
				program = null;
				// Reuses a root made earlier under the same name, so each program name appears
				// once.
				program = this.tree.Nodes[ruleProfile.Program.ProgramName.Value];
				if (program == null)
				{
					program = this.tree.Nodes.Add(ruleProfile.Program.ProgramName.Value, ruleProfile.Program.ProgramName.Value);
					program.Tag = ruleProfile.Program;
				}

				sprogram = ruleProfile.Module.Caption.IsNull ? ruleProfile.Module.Name.Value : ruleProfile.Module.Caption.Value;
				// Modules with the same display text under one program collapse into one node,
				// which keeps the first Tag.
				if (program.Nodes[sprogram] == null)
				{
					module = program.Nodes.Add(sprogram, sprogram);
					module.Tag = ruleProfile.Module;
				}
			}

			// Selecting the first root in sorted order raises BeforeSelect and AfterSelect, so
			// listeners are told about the new tree.
			if (tree.Nodes.Count > 0)
				tree.SelectedNode = tree.Nodes[0];
		}

		private void innerLowerPanel_ControlAdded(object sender, System.Windows.Forms.ControlEventArgs e)
		{
			this.innerSplit.Panel2Collapsed = false;
		}

		protected virtual void OnSelectedModuleChanged(RefreshTabListEventArgs e)
		{
			// Throws on a null argument instead of passing it to handlers.
			Exceptions.ThrowIfNull(e, "e");

            if (SelectedModuleChanged != null)
				SelectedModuleChanged(this, e);
		}

		protected virtual void OnSelectedModuleChanging(CheckForTabListChangesEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

            if (SelectedModuleChanging != null)
				SelectedModuleChanging(this, e);
		}

		private void tree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Both panes are emptied and the lower one collapsed before the event, so handlers
			// dock into a blank Panel1.
			this.innerSplit.Panel1.Controls.Clear();
			this.innerSplit.Panel2.Controls.Clear();
			this.innerSplit.Panel2Collapsed = true;

			RefreshTabListEventArgs refreshTabListEventArgs = new RefreshTabListEventArgs();
			refreshTabListEventArgs.CurrentModule       = SelectedModule;
			refreshTabListEventArgs.DockSite            = this.innerSplit.Panel1;
			OnSelectedModuleChanged(refreshTabListEventArgs);
		}

		private void tree_BeforeCollapse(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			e.Cancel = true;
		}

		private void refreshCacheButton_Click(object sender, EventArgs e)
		{
			Cursor savedCursor = this.Cursor;

			// The status is cleared before the call and set only after Execute returns.
			SetStatusText("", false);

			Caldalix.Suite.Net.ServerLogicExecutor exec 
				= new Caldalix.Suite.Net.ServerLogicExecutor();
			exec.ServerSideObject = "com.norlania.servlets.AdminServlet";
			exec.ServerCommand = "refreshcachecommand";
			// Asks the server-side admin object to refresh only its rule profile cache.
			exec.AddServerParam("refresh_type", "RULEPROFILE");
			exec.Execute();

			SetStatusText("Server refreshed", false);

			this.Cursor = savedCursor;
		}

		private void tree_BeforeSelect(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			CheckForTabListChangesEventArgs checkTabListChangesEventArgs = new CheckForTabListChangesEventArgs();
			// BeforeSelect runs before the selection changes, so this is still the module being
			// left.
			checkTabListChangesEventArgs.CurrentModule = SelectedModule;
			checkTabListChangesEventArgs.DockSite      = this.innerSplit.Panel1;

			OnSelectedModuleChanging(checkTabListChangesEventArgs);

			if (checkTabListChangesEventArgs.Cancel)
				ZenvitiaMessageBox.ShowDialog(
						"The editor contains unsaved changes. Please save your changes before proceeding.",
						"Warning",
						MessageBoxButtons.OK,
						MessageBoxDefaultButton.Button1);

			// Copying Cancel here stops the selection from moving, so the unsaved editor stays in
			// place.
			e.Cancel = checkTabListChangesEventArgs.Cancel;
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Program_ModuleBrowser));
			this.zenvitiaPanel2 = new ZenvitiaPanel();
			this.tree = new ZenvitiaTreeView();
			this.zenvitiaPanel1 = new ZenvitiaPanel();
			this.refreshCacheButton = new ZenvitiaButton();
			this.rightPanel = new ZenvitiaPanel();
			this.innerSplit = new ZenvitiaSplitContainer();
			var split = new ZenvitiaSplitContainer();
			var imagelist = new ImageList(this.components);
			this.ContentPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			split.Panel1.SuspendLayout();
			split.Panel2.SuspendLayout();
			split.SuspendLayout();
			this.zenvitiaPanel2.SuspendLayout();
			this.zenvitiaPanel1.SuspendLayout();
			this.rightPanel.SuspendLayout();
			this.innerSplit.SuspendLayout();
			this.SuspendLayout();
			// 
			// ContentPanel
			// 
			this.ContentPanel.Controls.Add(split);
			// 
			// split
			// 
			split.Dock = DockStyle.Fill;
			split.Location = new Point(0, 4);
			split.Name = "split";
			// 
			// split.Panel1
			// 
			split.Panel1.Controls.Add(this.zenvitiaPanel2);
			split.Panel1.Controls.Add(this.zenvitiaPanel1);
			// 
			// split.Panel2
			// 
			split.Panel2.Controls.Add(this.rightPanel);
			split.Size = new Size(456, 252);
			split.SplitterDistance = 139;
			split.TabIndex = 1;
			// 
			// zenvitiaPanel2
			// 
			this.zenvitiaPanel2.Controls.Add(this.tree);
			this.zenvitiaPanel2.Dock = DockStyle.Fill;
			this.zenvitiaPanel2.Location = new Point(0, 0);
			this.zenvitiaPanel2.Name = "zenvitiaPanel2";
			this.zenvitiaPanel2.Size = new Size(139, 225);
			this.zenvitiaPanel2.TabIndex = 4;
			// 
			// tree
			// 
			this.tree.AddNewItemVisible = false;
			this.tree.DeleteItemVisible = false;
			this.tree.Dock = DockStyle.Fill;
			this.tree.EditItemVisible = false;
			this.tree.ImageIndex = 0;
			this.tree.ImageList = imagelist;
			this.tree.Location = new Point(0, 0);
			this.tree.Name = "tree";
			this.tree.RefreshListVisible = false;
			this.tree.SelectedImageIndex = 1;
			this.tree.ShowRootLines = false;
			this.tree.Size = new Size(139, 225);
			this.tree.TabIndex = 1;
			this.tree.BeforeCollapse += new TreeViewCancelEventHandler(this.tree_BeforeCollapse);
			this.tree.AfterSelect += new TreeViewEventHandler(this.tree_AfterSelect);
			this.tree.BeforeSelect += new TreeViewCancelEventHandler(this.tree_BeforeSelect);
			// 
			// imageList
			// 
			imagelist.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			imagelist.TransparentColor = Color.White;
			imagelist.Images.SetKeyName(0, "bullet_white_small.bmp");
			imagelist.Images.SetKeyName(1, "bullet_blue_small.bmp");
			// 
			// zenvitiaPanel1
			// 
			this.zenvitiaPanel1.Controls.Add(this.refreshCacheButton);
			this.zenvitiaPanel1.Dock = DockStyle.Bottom;
			this.zenvitiaPanel1.Location = new Point(0, 225);
			this.zenvitiaPanel1.Name = "zenvitiaPanel1";
			this.zenvitiaPanel1.Size = new Size(139, 27);
			this.zenvitiaPanel1.TabIndex = 3;
			// 
			// refreshCacheButton
			// 
			this.refreshCacheButton.Dock = DockStyle.Bottom;
			this.refreshCacheButton.Location = new Point(0, 0);
			this.refreshCacheButton.Name = "refreshCacheButton";
			this.refreshCacheButton.Size = new Size(139, 27);
			this.refreshCacheButton.TabIndex = 2;
			this.refreshCacheButton.Text = "Refresh Server";
			this.refreshCacheButton.UseVisualStyleBackColor = true;
			this.refreshCacheButton.Click += new EventHandler(this.refreshCacheButton_Click);
			// 
			// rightPanel
			// 
			this.rightPanel.Controls.Add(this.innerSplit);
			this.rightPanel.Dock = DockStyle.Fill;
			this.rightPanel.Location = new Point(0, 0);
			this.rightPanel.Name = "rightPanel";
			this.rightPanel.Size = new Size(305, 252);
			this.rightPanel.TabIndex = 0;
			// 
			// innerSplit
			// 
			this.innerSplit.Dock = DockStyle.Fill;
			this.innerSplit.Location = new Point(0, 0);
			this.innerSplit.Name = "innerSplit";
			this.innerSplit.Orientation = Orientation.Horizontal;
			this.innerSplit.Size = new Size(305, 252);
			this.innerSplit.SplitterDistance = 118;
			this.innerSplit.TabIndex = 2;
			// 
			// Program_ModuleBrowser
			// 
			this.Name = "Program_ModuleBrowser";
			this.ContentPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			split.Panel1.ResumeLayout(false);
			split.Panel2.ResumeLayout(false);
			split.ResumeLayout(false);
			this.zenvitiaPanel2.ResumeLayout(false);
			this.zenvitiaPanel1.ResumeLayout(false);
			this.rightPanel.ResumeLayout(false);
			this.innerSplit.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit dispose, not from a finalizer.
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


	}
}
