using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix;
using System.Drawing;
using System.Collections;

namespace Caldalix.UI {
	/// <summary>
	/// Summary description for DataPanelHost.
	/// </summary>
	public class DataPanelHost {
		/// <summary>
		/// Moves each channel four fifths of the way to 255, e.g. R 0 becomes 204 and R 100 becomes
		/// 100 + 155*4/5 = 224.
		/// </summary>
		static Color Lighten( Color color) { 
			return Color.FromArgb(color.A,
				((255 - color.R) * 4/5) + color.R,
				((255 - color.G) * 4/5) + color.G,
				((255 - color.B) * 4/5) + color.B);
		}		
		private ZenvitiaPanel      host;
		private IList<DataPanel>  dataPanels;
		private IDictionary<object, DataPanel>  dataMap;
		private bool	    isDirty;
		private DataPanel currentPanel;
		private Color	 cpPrevColor;
		private Control	 dockSite;

		private Color	alternateColor	= Lighten(SystemColors.Highlight);
		private Color	selectionColor	    = SystemColors.Highlight;
		private Color	selectedFontColor   = SystemColors.HighlightText;
		private Color	backColor	    = SystemColors.Window;

		/// <summary>
		/// Constructor.
		/// </summary>
		public DataPanelHost() {
			host = new ZenvitiaPanel();
			host.BackColor = backColor;
			host.AutoScroll= true;
			dataPanels = new List<DataPanel>();
			dataMap    = new Dictionary<object,DataPanel>();
		}

		/// <summary>
		/// Array operator returns selected DataPanel
		/// </summary>
		public DataPanel this[int index] {
			get { return dataPanels[index]; }
		}

		/// <summary>
		/// Color of back ground of the panels
		/// </summary>
		public Color BackColor {
			get { return backColor; }
			set { backColor = value;}
		}
		/// <summary>
		/// Panel's alternate color making alternate rows differnt color so that they can be easily distinguished
		/// </summary>
		public Color AlternateColor {
			get { return alternateColor; }
			set { alternateColor = value; }
		}
		/// <summary>
		/// Control on which the DataPanelHost is hosted.
		/// </summary>
		public Control DockSite {
			get { return dockSite; }
			set {
				dockSite = value;
				// The host is parented only on the first non-null assignment. Later assignments
				// update the field but never move the host.
				if( dockSite!=null && host.Parent==null)
				{
					host.Parent = dockSite;
					host.Dock = DockStyle.Fill;
					host.Name = "hostZenvitiaPanel_Docked_on_" + DockSite.Name;
				}
			}
		}
		/// <summary>
		/// Panel that has been selected.
		/// </summary>
		public DataPanel CurrentPanel {
			get { return currentPanel; }
		}
		/// <summary>
		/// Count of DataPanels
		/// </summary>
		public int Count {
			get { return dataPanels.Count; }
		}
		/// <summary>
		/// Adds a simplistic Panel with just Header and Text. 
		/// </summary>
		/// <param name="data">underlying data object</param>
		/// <returns>HeaderContentPanel</returns>
		public HeaderContentPanel Add( object data, string header, string content) {
			return Add( data, header, "", content);
		}
		/// <summary>
		/// Adds a simplistic Panel with just Header and Text. 
		/// </summary>
		/// <param name="data">underlying data object</param>
		/// <returns>HeaderContentPanel</returns>
		public HeaderContentPanel Add( object data, string header, string subHeader, string content) {
			HeaderContentPanel panel = new HeaderContentPanel();
			panel.Header		= header;
			panel.Content	   = content;
			panel.Data		= data;
			Add(panel);
			// A data object already in the map, or null data, throws here after the panel has
			// already been appended to dataPanels.
			dataMap.Add( data, panel);
			return panel;
		}
		public void Add( DataPanel panel) {
			// Tab order follows insertion order.
			panel.TabIndex = dataPanels.Count + 12;
			dataPanels.Add(panel);
			panel.PanelClicked += new EventHandler(panel_PanelClicked);
			// Changes stay invisible until Refresh calls Redraw.
			isDirty=true;
		}
		/// <summary>
		/// Removes the panel associated with "Data" element. 
		/// </summary>
		public void RemoveData( object data) {
			DataPanel panel = null;
			// Data that is not in the map is ignored, but the host is still marked dirty.
			if( dataMap.ContainsKey(data))
			{
				panel = dataMap[data];
				dataMap.Remove(data);
			}

			if( panel != null)
				dataPanels.Remove(panel);

			isDirty = true;
		}
		/// <summary>
		/// Removes the given panel without disturbing the other DataPanels
		/// </summary>
		public void RemovePanel( DataPanel panel) {
			dataPanels.Remove(panel);

			object matchKey = null;
			DataPanel p;
			// Reverse lookup by reference. The removal waits until after the loop so the key
			// collection is not changed during enumeration.
			foreach( object key in dataMap.Keys)
			{
				p = dataMap[key];
				if( p==panel) {
					matchKey = key;
					break;
				}
			}
			if( matchKey!=null)
				dataMap.Remove(matchKey);

			isDirty = true;
		}
		/// <summary>
		/// Removes all the DataPanels
		/// </summary>
		public void RemoveAll() {
			if( dataPanels==null)
				return;

			// Leaves dataMap and isDirty untouched. RemoveAllDataAndPanels clears both.
			dataPanels.Clear();
		}
		/// <summary>
		/// Removes all panels and also the data associated with the panels
		/// </summary>
		public void RemoveAllDataAndPanels() {
			if( dataMap==null)
				return;

			dataMap.Clear();
			RemoveAll();
			isDirty = true;
		}
		/// <summary>
		/// Re-Initializes the 'Host' control when DataPanels were added or 
		/// removed since it was last drawn.
		/// </summary>
		public void Refresh() {
			if( isDirty)
				Redraw();
		}
		/// <summary>
		/// Scrolls the panel into the [0]th DataPanel
		/// </summary>
		public void ScrollTop() {
			if( dataPanels.Count>0 && dataPanels[0].Controls.Count>0)
			{
				host.SuspendLayout();
				host.ScrollControlIntoView( dataPanels[0].Controls[0]);

				// For a HeaderContentPanel, Controls[1] is PanelHeader, so focus goes to its
				// header link.
				if( dataPanels[0].Controls.Count>1 && dataPanels[0].Controls[1].Controls.Count>0)
					dataPanels[0].Controls[1].Controls[0].Focus();
				host.ResumeLayout();
			}
		}
		void Redraw() {
			host.SuspendLayout();
			host.Controls.Clear();

			try {
				// Panels are added in reverse because WinForms docks the last control in the
				// collection first. This puts dataPanels[0] at the top.
				for( int i=dataPanels.Count-1; i>=0; --i)
				{
					DataPanel panel = dataPanels[i];
					
					// An ArgumentException from reparenting is ignored, and the panel is still
					// docked and coloured.
					try { panel.Parent = host;}
					catch( ArgumentException) { }

					panel.Dock	= DockStyle.Top;

					// Odd indices get alternateColor and index 0 gets backColor, so rows alternate
					// from the top.
					if( i%2!=0)
							panel.BackColor = alternateColor;
					else			panel.BackColor = backColor;
				}
				// The loop has already repainted every row, so the selection is dropped along with
				// its saved colour.
				currentPanel = null;
			} finally {
				host.ResumeLayout();
				host.Invalidate();
			}
		}
		private void panel_PanelClicked(object sender, EventArgs e) 
		{
			if( currentPanel != null)
			{
				currentPanel.BackColor = cpPrevColor;
				// A deselected panel gets ControlText back, not whatever fore colour it had
				// before.
				currentPanel.ForeColor = SystemColors.ControlText;
			}

			DataPanel dp = (DataPanel)sender;	
			// A panel already painted in selectionColor keeps the previously saved colour, so the
			// selection colour is never stored as a row colour.
			cpPrevColor = (dp.BackColor==selectionColor)? cpPrevColor: dp.BackColor;
			dp.BackColor = selectionColor;
			dp.ForeColor = selectedFontColor;
			currentPanel = dp;
		}
	}
}
