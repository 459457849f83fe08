using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Caldalix.UI {
	/// <summary>
	/// Summary description for DataPanel.
	/// </summary>
	[ToolboxBitmap(typeof(System.Windows.Forms.DataGrid))]
	public class DataPanel : ZenvitiaUserControl {
		private System.ComponentModel.Container components;
		/// <summary>
		/// Associated underlying data object
		/// </summary>
		protected object data;
		/// <summary>
		/// Key of the PanelClicked event
		/// </summary>
		protected object m_panelSelected = new object();
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public DataPanel() {
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Initialize Component
		/// </summary>
		private void InitializeComponent() {
			// 
			// DataPanel
			// 
			this.Name = "DataPanel";
			this.Size = new System.Drawing.Size(512, 32);
		}
		#endregion

		/// <summary>
		/// Gets or sets the underlying data object that associated with the DataPanel
		/// </summary>
		public object Data {
			get { return data; }
			set {
				data = value;
				// Init runs on every assignment, even with the same object, so subclasses rebuild
				// their display from it.
				Init();
			}
		}

		/// <summary>
		/// Returns the MINIMUM Padding between panels
		/// </summary>
		protected override System.Windows.Forms.Padding DefaultMargin {
			// Zero margin lets docked panels stack with no gap between them.
			get { return new System.Windows.Forms.Padding(0,0,0,0); }
		}

		/// <summary>
		/// This is ordinary ForeColor except that underlying panels are synchorized
		/// </summary>
		public override Color ForeColor
		{
			get { return base.ForeColor;}
			set { 
				base.ForeColor = value;
				// The base setter runs first, then the colour is forwarded to the child controls.
				SetForeColor( value);
			}
		}
		/// <summary>
		/// This is ordinary BackColor except that underlying panels are synchorized
		/// </summary>
		public override Color BackColor
		{
			get { return base.BackColor;}
			set { 
				base.BackColor = value;
				SetBackColor( value);
			}
		}
		/// <summary>
		/// Event raised on left-click of DataPanel
		/// </summary>
		public event EventHandler PanelClicked
		{
			add    { Events.AddHandler   (m_panelSelected, value); }
			remove { Events.RemoveHandler(m_panelSelected, value); }
		}

		/// <summary>
		/// Inheritors must use this method to raise the event
		/// </summary>
		protected void TriggerPanelClickedEvent()
		{
			// Events yields null when no handler is attached. Handlers receive null EventArgs, so
			// they must not use e.
			if( Events[m_panelSelected] != null)
			{
				EventHandler fnc = (EventHandler)Events[m_panelSelected];
				fnc(this,null);
			}
		}
	
		/// <summary>
		/// Called on change of data.
		/// </summary>
		protected virtual void Init() {}
		/// <summary>
		/// Sets the Fore Color for the internal controls
		/// </summary>
		protected virtual void SetForeColor( Color color) {}
		/// <summary>
		/// Sets the Back Color for the internal controls
		/// </summary>
		protected virtual void SetBackColor( Color color) {}
	}
}
