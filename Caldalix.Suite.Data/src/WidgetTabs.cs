/*
 * Links a widget to a tab within a module, in the same way OutputTabs does for outputs. Init calls
 * the base step, reads the link IDs from the values dictionary and, when a WIDGET XML node is
 * present, loads it into the owned Widget through XmlTraverser. ToString shows that widget's name.
 */
using System;
using System.Collections;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using System.Xml;
using System.Collections.Generic; 
using NullableTypes;
 
namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for Widget_Tabs.
	/// </summary>
	public class WidgetTabs: DataItem
	{
		private NullableInt32 widget_Tabs_id;
		private NullableInt32 module_id;
		private NullableInt32 tab_id;
		private NullableInt32 widget_id; 
		private Widget widget;

		public NullableInt32 Widget_Tabs_id{get{return widget_Tabs_id;} set{widget_Tabs_id = value;}}
		public NullableInt32 Module_id { get { return module_id; } set { module_id = value; } }
		public NullableInt32 Tab_id{get{return tab_id;} set{tab_id = value;}}
		public NullableInt32 Widget_id{get{return widget_id;} set{widget_id = value;}}
	
		#region Constructor
		public WidgetTabs()
		{
			// Made in the constructor so that Init and ToString can use it without null checks;
			// Init fills this same instance rather than replacing it.
			widget = new Widget();
		}
		#endregion
   
		#region Initialization Methods
		/// <summary>
		/// Initialize the Class Values
		/// </summary>
		override public void Init()
		{
			base.Init();

			if (values.Contains("WIDGET_TABS_ID"))
				widget_Tabs_id = Convert.ToInt32((string) values["WIDGET_TABS_ID"]);
			if (values.Contains("MODULE_ID"))
				module_id = Convert.ToInt32((string) values["MODULE_ID"]);
			if (values.Contains("TAB_ID"))
				tab_id = Convert.ToInt32((string) values["TAB_ID"]);
			if (values.Contains("WIDGET_ID"))
				Widget_id = Convert.ToInt32((string) values["WIDGET_ID"]);
			// The traverser is given the node's owner document before the node itself is converted
			// into the dictionary that Widget.Init takes.
			if (values.Contains("WIDGET"))
			{
				XmlNode node = (XmlNode) values["WIDGET"];
				Caldalix.XmlTraverser xmlTraverser = new Caldalix.XmlTraverser();
				xmlTraverser.XDocument = node.OwnerDocument;
				IDictionary iDictionary = xmlTraverser.Get(node);
				widget.Init(iDictionary);
			}
		}
		#endregion

		public override string ToString()
		{
			// Returns an empty string if the widget never received a NAME.
			if (widget.Name.IsNull)
				return string.Empty;
			return widget.Name.Value;
		}
	}
}
