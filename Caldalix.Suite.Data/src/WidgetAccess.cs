/*
 * Data item granting a widget an access level under a widget access profile. Besides the three IDs
 * and the access level, InternalInit can receive nested WIDGET and WIDGETACCESSPROFILE XML nodes;
 * XmlTraverser turns each one into a dictionary, which is loaded into a new Widget or
 * WidgetAccessProfile. The display properties read names from those objects and fall back to empty
 * text when they are absent.
 */
using System;
using System.Collections;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using System.Xml;
using System.Reflection;
using System.Collections.Generic; 
using NullableTypes;
 
using System.Drawing; 


namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for WidgetAccess.
	/// </summary>
	public class WidgetAccess: DataItem
	{
		private NullableInt32 widgetAccess_id;
		private NullableInt32 widgetAccessProfile_id;
		private NullableInt32 widget_id;
		private Widget widget;
		private WidgetAccessProfile widgetAccessProfile; 
		private NullableString accessLevel;

		#region Constructor
		public WidgetAccess()
		{

		}
		#endregion
   
		#region Properties
		public NullableInt32 WidgetAccess_id
		{
			get{ return widgetAccess_id;}
			set{ widgetAccess_id = value;}
		}
		
		public NullableInt32 WidgetAccessProfile_id
		{
			get
			{ return widgetAccessProfile_id;}
			set
			{ widgetAccessProfile_id = value;}
		}
		
		public NullableInt32 Widget_id
		{
			get
			{ return widget_id;}
			set
			{ widget_id = value;}
		}
		
		public NullableString AccessLevel
		{
			get
			{ return accessLevel;}
			set
			{ accessLevel = value;}
		}
  
		public string AccessLevelStr
		{
			get
			{
				// Gives an empty string instead of a null value, for display.
				return accessLevel.IsNull ? "" : accessLevel.Value;
			}
		}
  
		public Widget Widget
		{
			get{ return widget;}
			set{ widget = value;}
		}
		public WidgetAccessProfile WidgetAccessProfile
		{
			get{ return widgetAccessProfile;}
			set{ widgetAccessProfile = value;}
		}

		public NullableString WidgetName
		{
			get
			{
				// Gives empty text when no nested widget was loaded; the string converts
				// implicitly to NullableString.
				return widget==null? "" : widget.Name;
			}
		}
		public NullableString WidgetAccessProfileDescription
		{
			get
			{
				return widgetAccessProfile==null? "" : widgetAccessProfile.Description;
			}
		}
		public Image ToggleImage
		{
			get
			{
				// Each read loads the embedded toggle.jpg resource into a new Bitmap, so every
				// caller gets a separate image.
				Image image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Data.toggle.jpg"));
				return image;
			}
		}
		#endregion
        
		#region Initialization Methods
		/// <summary>
		/// Initialize the Class Values
		/// </summary>
		override protected void InternalInit()
		{
			// The base step runs first, ahead of the fields below.
			base.InternalInit();

			if (values.Contains("WIDGETACCESS_ID"))
				widgetAccess_id = Convert.ToInt32((string) values["WIDGETACCESS_ID"]);
			if (values.Contains("WIDGETACCESSPROFILE_ID"))
				widgetAccessProfile_id = Convert.ToInt32((string) values["WIDGETACCESSPROFILE_ID"]);
			if (values.Contains("WIDGET_ID"))
				widget_id = Convert.ToInt32((string) values["WIDGET_ID"]);
			// Read without a Contains check, so the field takes whatever the dictionary returns
			// for ACCESSLEVEL.
			accessLevel = (string) values["ACCESSLEVEL"];
			if (values.Contains("WIDGET"))
			{
				XmlNode node = (XmlNode) values["WIDGET"];
				Caldalix.XmlTraverser xmlTraverser = new Caldalix.XmlTraverser();
				xmlTraverser.XDocument = node.OwnerDocument;
				IDictionary iDictionary = xmlTraverser.Get(node);
				// A new Widget is made on each call and replaces any loaded before; without the
				// node, the existing one is kept.
				widget = new Widget();
				widget.Init(iDictionary);
			}
			if (values.Contains("WIDGETACCESSPROFILE"))
			{
				XmlNode node = (XmlNode) values["WIDGETACCESSPROFILE"];
				Caldalix.XmlTraverser xmlTraverser = new Caldalix.XmlTraverser();
				xmlTraverser.XDocument = node.OwnerDocument;
				IDictionary iDictionary = xmlTraverser.Get(node);
				widgetAccessProfile = new WidgetAccessProfile();
				widgetAccessProfile.Init(iDictionary);
			} 
		}
		#endregion
	}
}
