using System;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using Caldalix.UI;
using System.Drawing;

namespace Caldalix.Suite.Admin.Security
{
	public partial class ProgramAttributeBrowser : AdminGridBrowser
	{		
		#region Fields
		
		private bool suppressAccessCheck;
		
		#endregion 
		#region Settings

        // Define events 
        private object onShowProgramAccess = new object();		
		
		#endregion
		
		#region Bind Data

        protected IExtBindingList attributes;	

		private string currentGroup;
			
		#endregion
		#region Constructor

		public ProgramAttributeBrowser()
		{
			InitializeComponent();
			
			AdminGrid = ListView;						
		}
				
		#endregion		
		#region AdminGridBrowser Implementation


		/// <summary>
		/// Sets the grid to provide us with a data list.
		/// </summary>
		protected override void SetData( IExtBindingList dataList)
		{
			base.SetData(dataList);
			
			// Kept so SelectedAttribute can look up the list's current item.
			attributes = dataList;			
		}		
		
		#endregion		
		#region UI Event Handling


		private void ProgramAccessLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			// The entry is null when nobody has subscribed.
			if (Events[onShowProgramAccess] != null) 
			{
				((EventHandler)(Events[onShowProgramAccess])).Invoke(this, EventArgs.Empty);
			}						
		}
		
		#endregion		
		#region Display Public
	
        public event EventHandler OnShowProgramAccess
        {
            add { Events.AddHandler(onShowProgramAccess, value); }
            remove { Events.RemoveHandler(onShowProgramAccess, value); }
        }

		
		/// <summary>
		/// Make the panel at top that shows which group
		/// is being edited invisible
		/// </summary>
		public bool SuppressAccessCheck 
		{
			get { return this.suppressAccessCheck; }
			set 
			{ 
				this.suppressAccessCheck = value; 
				
				AccessCheckPanel.Visible = !this.suppressAccessCheck;

				// Hiding the panel alone would leave the header panel's 24 pixels as a blank
				// strip, so the header is collapsed as well.
				if (! AccessCheckPanel.Visible)
					HeaderPanel.Height = 0;
			}
		}
		
		/// <summary>
		/// The label for the current group that is being edited
		/// </summary>
		public string CurrentGroup
		{
			get {return currentGroup;}
			set 
			{
				currentGroup = value;
				// A null group leaves the link text as it was.
				if (currentGroup != null)
                    ProgramAccessLabel.Text = "Edit Access To " + currentGroup;
			}
		}

		/// <summary>
		/// Returns the security attribute selected by the user.
		/// </summary>
        public Caldalix.Suite.Data.SecurityAttribute SelectedAttribute
        {
            get
            {
                // Reads the current item of the list given to SetData from this control's binding
                // context, and the cast assumes every item is a SecurityAttribute.
                CurrencyManager cm = (CurrencyManager)BindingContext[attributes, ""];
                if (cm.Position < 0)
                    return null;
                return (SecurityAttribute)cm.Current;
            }
        }

		#endregion

		private void ProgramAttributeBrowser_Load(object sender, EventArgs e)
		{
			HeaderLabel.Font = new Font(HeaderLabel.Font,FontStyle.Regular);
		}
	}
	

}
