/*
 * Editor panel where the user picks a rule profile from a combo box. The combo lists RuleProfiles
 * by Description and binds its selected value to the RuleProfile_id member of Data. RuleProfiles
 * must be set before Bind runs, because Bind copies it into the combo only once. Every change of
 * the selected value is passed on to OnRuleProfileSelectionChanged subscribers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Types
{
	public class TypeRuleProfileDocklet : Caldalix.Suite.Admin.AdminEditor
	{
		private Caldalix.UI.ZenvitiaLabel RuleProfileLabel;
		private Caldalix.UI.ZenvitiaComboBox RuleProfileCombo;
		private System.ComponentModel.IContainer components = null;

		public TypeRuleProfileDocklet()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			mainCaption = "Associated Type Profile";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.RuleProfileLabel = new Caldalix.UI.ZenvitiaLabel();
			this.RuleProfileCombo = new Caldalix.UI.ZenvitiaComboBox();
			this.ButtonPanel.SuspendLayout();
			this.ClientPanel.SuspendLayout();
			this.MainPanel.SuspendLayout();
			this.TopPanel.SuspendLayout();
			this.ContentPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonPanel
			// 
			this.ButtonPanel.Location = new System.Drawing.Point(368, 4);
			this.ButtonPanel.Name = "ButtonPanel";
			this.ButtonPanel.Size = new System.Drawing.Size(88, 324);
			// 
			// SaveButton
			// 
			this.SaveButton.Name = "SaveButton";
			// 
			// ClientPanel
			// 
			this.ClientPanel.Controls.Add(this.RuleProfileCombo);
			this.ClientPanel.Controls.Add(this.RuleProfileLabel);
			this.ClientPanel.Location = new System.Drawing.Point(0, 4);
			this.ClientPanel.Name = "ClientPanel";
			this.ClientPanel.Size = new System.Drawing.Size(368, 324);
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.Name = "HeaderPanel";
			// 
			// MainPanel
			// 
			this.MainPanel.Name = "MainPanel";
			// 
			// TopPanel
			// 
			this.TopPanel.DockPadding.All = 4;
			this.TopPanel.Name = "TopPanel";
			// 
			// HeaderLabel
			// 
			this.HeaderLabel.Name = "HeaderLabel";
			// 
			// ContentPanel
			// 
			this.ContentPanel.DockPadding.Top = 4;
			this.ContentPanel.Name = "ContentPanel";
			// 
			// RuleProfileLabel
			// 
			this.RuleProfileLabel.Location = new System.Drawing.Point(8, 16);
			this.RuleProfileLabel.Name = "RuleProfileLabel";
			this.RuleProfileLabel.Size = new System.Drawing.Size(120, 16);
			this.RuleProfileLabel.TabIndex = 0;
			this.RuleProfileLabel.Text = "Select a Type Profile:";
			// 
			// RuleProfileCombo
			// 
			this.RuleProfileCombo.DisplayMember = "Description";
			this.RuleProfileCombo.Location = new System.Drawing.Point(136, 13);
			this.RuleProfileCombo.Name = "RuleProfileCombo";
			this.RuleProfileCombo.Size = new System.Drawing.Size(216, 21);
			this.RuleProfileCombo.TabIndex = 1;
			this.RuleProfileCombo.ValueMember = "RuleProfile_id";
			this.RuleProfileCombo.SelectedValueChanged += new System.EventHandler(this.RuleProfileCombo_SelectedValueChanged);
			// 
			// TypeRuleProfileDocklet
			// 
			this.Name = "TypeRuleProfileDocklet";
			this.ButtonPanel.ResumeLayout(false);
			this.ClientPanel.ResumeLayout(false);
			this.MainPanel.ResumeLayout(false);
			this.TopPanel.ResumeLayout(false);
			this.ContentPanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		Caldalix.IExtBindingList ruleProfiles;
		/// <summary>
		/// This object is the key under which this event's handlers are stored in the Events list.
		/// </summary>
		object onRuleProfileSelectionChanged = new object();
		/// <summary>
		/// This property only stores the list; setting it after Bind does not refresh the combo.
		/// </summary>
		public Caldalix.IExtBindingList RuleProfiles
		{
			get { return ruleProfiles; }
			set { ruleProfiles = value; }
		}

		public event EventHandler<Caldalix.SelectionChangedEventArgs> OnRuleProfileSelectionChanged
		{
			add { Events.AddHandler(onRuleProfileSelectionChanged, value); }
			remove { Events.RemoveHandler(onRuleProfileSelectionChanged, value); }
		}
		protected override void Bind()
		{
			base.Bind ();
			RuleProfileCombo.DataSource = ruleProfiles;
			// Two-way binding: picking an item writes its RuleProfile_id into Data, and a value in
			// Data selects the matching item.
			RuleProfileCombo.DataBindings.Add("SelectedValue", Data, "RuleProfile_id");

		}

		private void RuleProfileCombo_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// The event is raised only when a handler is attached. Selection changes from binding
			// count as well as user picks.
			if (Events[onRuleProfileSelectionChanged] != null)
			{
				EventHandler<Caldalix.SelectionChangedEventArgs> evenHandler = (EventHandler<Caldalix.SelectionChangedEventArgs>)Events[onRuleProfileSelectionChanged];
				Caldalix.SelectionChangedEventArgs args = new Caldalix.SelectionChangedEventArgs();
				// NewSelection holds the whole list item, not its id, and is null when nothing is
				// selected.
				args.NewSelection = RuleProfileCombo.SelectedItem;
				evenHandler(this, args);
			}


		}

	}
}
