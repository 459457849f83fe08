/*
 * Shows a header link above a wrapped block of content text, and reports clicks upward as panel
 * events. Clicks on the panel, the header label, the content panel or the content label all raise
 * the base class's PanelClicked. Following the header link raises HeaderLinkClicked. A Graphics
 * object made in the constructor is used on each resize to measure both texts and grow or shrink
 * the panel to fit them. It is released in Dispose.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;

namespace Caldalix.UI {
	/// <summary>
	/// Summary description for HeaderContentPanel.
	/// </summary>
	[ToolboxBitmap(typeof(System.Windows.Forms.DataGrid))]
	public class HeaderContentPanel : DataPanel {
		
		#region Components
		private ZenvitiaPanel PanelHeader;
		private string header;
		private string content;
		private ZenvitiaLinkLabel			LabelHeader;
		private ZenvitiaPanel 				PanelContent;
		private ZenvitiaLabel		 		LabelContent;
		#endregion
		
		private Graphics       graphics;
		/// <summary>
		/// Key of the HeaderLinkClicked event
		/// </summary>
		protected object m_headerLinkClicked = new object();

		private System.ComponentModel.Container components;
		/// <summary>
		/// Constructor.
		/// </summary>
		public HeaderContentPanel() {
			InitializeComponent();
			// Made after InitializeComponent and kept for the control's lifetime. The resize
			// handler measures text with it instead of making a new one each time.
			graphics = this.CreateGraphics();
		}
		/// <summary>
		/// Clean up any resources.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if( disposing) {
				if(components != null) {
					components.Dispose();
				}
				if(graphics != null) {
					graphics.Dispose();
					// Nulled so that a later Resize call returns early instead of using a disposed
					// object.
					graphics = null;
				}
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Initialize Component
		/// </summary>
		private void InitializeComponent() {
			PanelHeader=new ZenvitiaPanel();
			this.LabelHeader=new ZenvitiaLinkLabel();
			this.PanelContent=new ZenvitiaPanel();
			this.LabelContent=new ZenvitiaLabel();
			PanelHeader.SuspendLayout();
			this.PanelContent.SuspendLayout();
			this.SuspendLayout();
			// 
			// PanelHeader
			// 
			this.PanelHeader.Controls.Add(LabelHeader);
			this.PanelHeader.Dock = System.Windows.Forms.DockStyle.Top;
			this.PanelHeader.Location = new System.Drawing.Point(0, 0);
			this.PanelHeader.Name = "PanelHeader";
			this.PanelHeader.Size = new System.Drawing.Size(488, 28);
			this.PanelHeader.TabIndex = 0;
			// 
			// LabelHeader
			// 
			this.LabelHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LabelHeader.LinkColor = System.Drawing.Color.Black;
			this.LabelHeader.Location = new System.Drawing.Point(0, 0);
			this.LabelHeader.Name = "LabelHeader";
			this.LabelHeader.Size = new System.Drawing.Size(488, 28);
			this.LabelHeader.TabIndex = 2;
			this.LabelHeader.TabStop = true;
			this.LabelHeader.Text = "Header";
			this.LabelHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LabelHeader.Click += new System.EventHandler(this.DataPanel_Click);
			this.LabelHeader.LinkClicked += new LinkLabelLinkClickedEventHandler(this.LabelHeader_LinkClicked);
			
			// 
			// PanelContent
			// 
			this.PanelContent.Controls.Add(this.LabelContent);
			this.PanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PanelContent.Location = new System.Drawing.Point(0, 28);
			this.PanelContent.Name = "PanelContent";
			this.PanelContent.Size = new System.Drawing.Size(488, 28);
			this.PanelContent.TabIndex = 1;
			this.PanelContent.Click += new System.EventHandler(this.DataPanel_Click);
			// 
			// LabelContent
			// 
			this.LabelContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LabelContent.Location = new System.Drawing.Point(0, 0);
			this.LabelContent.Name = "LabelContent";
			this.LabelContent.Size = new System.Drawing.Size(488, 28);
			this.LabelContent.TabIndex = 2;
			this.LabelContent.Text = "Content";
			this.LabelContent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LabelContent.Click += new System.EventHandler(this.DataPanel_Click);
			// 
			// HeaderContentPanel
			// 
			this.Controls.Add(this.PanelContent);
			this.Controls.Add(this.PanelHeader);
			this.Name = "HeaderContentPanel";
			this.Size = new System.Drawing.Size(488, 56);
			this.Click += new System.EventHandler(this.DataPanel_Click);
			this.Resize += new System.EventHandler(this.HeaderContentPanel_Resize);
			PanelHeader.ResumeLayout(false);
			this.PanelContent.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		private void DataPanel_Click(object sender, EventArgs e) 
		{
			if( Events[m_panelSelected] != null)
			{
				EventHandler fnc = (EventHandler)Events[m_panelSelected];
				// Sender is this panel, not the clicked child control, so DataPanelHost can cast
				// the sender to DataPanel.
				fnc(this,null);
			}
		}
		
		
		private void LabelHeader_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			if( Events[m_headerLinkClicked] != null)
			{
				EventHandler fnc = (EventHandler)Events[m_headerLinkClicked];
				fnc(this,null);
			}
		}
		/// <summary>
		/// Event raised on click of Header link
		/// </summary>
		public event EventHandler HeaderLinkClicked
		{
			add    { Events.AddHandler   (m_headerLinkClicked, value); }
			remove { Events.RemoveHandler(m_headerLinkClicked, value); }
		}

		/// <summary>
		/// Text shown in the header link
		/// </summary>
		public string Header {
			get { return header;  }
			set { 
				header = value; 
				LabelHeader.Text = header;
			}
		}
		/// <summary>
		/// Text shown below the header
		/// </summary>
		public string Content {
			get { return content; }
			set { 
				content = value;
				LabelContent.Text = content;
			}
		}

		/// <summary>
		/// Returns the MINIMUM Padding between panels
		/// </summary>
		protected override System.Windows.Forms.Padding DefaultMargin {
			get { return new System.Windows.Forms.Padding(0,0,0,0); }
		}

		/// <summary>
		/// Sets the Fore Color for the internal controls
		/// </summary>
		protected override void SetForeColor(Color color) {
			base.SetForeColor (color);
			LabelHeader.ForeColor = color;
			// LinkColor is set as well, because a LinkLabel draws its link text in LinkColor, not
			// ForeColor.
			LabelHeader.LinkColor = color;
		}
		private void HeaderContentPanel_Resize(object sender, System.EventArgs e) 
		{
			if( graphics==null)
				return;

			int oldHeight = PanelContent.Height;
			// Each needed height is the measured text height plus 6, with wrapping at the label's
			// width. For example, a measured height of 15 gives 21. Against a 28-high PanelContent
			// that is a diff of -7, so the whole panel shrinks by 7 and the Fill-docked content
			// area absorbs it.
			int height = 2 + 4 + Convert.ToInt32( graphics.MeasureString( LabelContent.Text, LabelContent.Font, new SizeF(LabelContent.Width,1000)).Height);
			int diff = height-oldHeight;
			if( diff!=0)
			{
				this.Height += (diff);
			}

			int oldHeight2 = PanelHeader.Height;
			int height2 = 2 + 4 + Convert.ToInt32( graphics.MeasureString( LabelHeader.Text, LabelHeader.Font, new SizeF(LabelHeader.Width,1000)).Height);
			int diff2 = height2-oldHeight2;
			if( diff2!=0)
			{
				PanelHeader.Height += (diff2);
				// The header panel and the whole control grow by the same amount, so the content
				// area keeps its height.
				this.Height += (diff2);
			}
		}

		protected override void OnFontChanged(EventArgs e)
		{
			// Set before base.OnFontChanged, so the header shows a bold form of the new font by
			// the time listeners hear of the change.
			LabelHeader.Font = new Font( Font, FontStyle.Bold);
			base.OnFontChanged (e);
		}
	}
}
