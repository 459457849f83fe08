using System;
using System.Collections;
using System.Xml;
using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Field level customization for tabs(forms).
	/// </summary>
	public class RuleProfile_Tabs : DataItem
	{
		private NullableInt32 ruleProfile_tabs_id;
		private NullableInt32 tab_id;
		private NullableInt32 ruleProfile_id;
		private Tab tab;
		private RuleProfile ruleProfile;
		private NullableString hidden;
		private NullableString readOnly;
		private NullableString caption;
		private NullableInt32 position;
		private NullableString defaultTabCaption;

		public RuleProfile_Tabs()
		{

		}
		/// <summary>
		/// Unique ID.
		/// </summary>
		public NullableInt32 RuleProfile_Tabs_id
		{
			set {ruleProfile_tabs_id = value;}
			get {return ruleProfile_tabs_id;}
		}
		/// <summary>
		/// The Tab ID.
		/// </summary>
		public NullableInt32 Tab_id
		{
			set {tab_id = value;}
			get {return tab_id;}
		}
		/// <summary>
		/// The RuleProfile ID.
		/// </summary>
		public NullableInt32 RuleProfile_id
		{
			set {ruleProfile_id = value;}
			get {return ruleProfile_id;}
		}
		/// <summary>
		/// The caption for a tab(form).  This overrides the originally defined 
		/// caption (label) on a tab(form).
		/// </summary>
		public NullableString Caption
		{
			set { caption = value; }
			get { return caption; }
		}
		/// <summary>
		/// Whether (T or Y) or  not the tab should be displayed
		/// as readonly.  This overrides the tab value.
		/// </summary>
		public NullableString ReadOnly
		{
			set { readOnly = value; }
			get { return readOnly; }
		}
		/// <summary>
		/// Whether (T or Y) or not the tab should be hidden.  
		/// This overrides the tab value.
		/// </summary>
		public NullableString Hidden
		{
			set { hidden = value; }
			get { return hidden; }
		}
		/// <summary>
		/// Used by the order by statement to order the form sequentially.
		/// </summary>
		public NullableInt32 Position
		{
			set { position = value; }
			get { return position; }
		}
		/// <summary>
		/// A Tab(form) object.
		/// </summary>
		public Tab Tab
		{
			get { return tab; }
		}
		/// <summary>
		/// A RuleProfile object.
		/// </summary>
		public RuleProfile RuleProfile
		{
			get { return ruleProfile; }
		}
		/// <summary>
		/// The RuleProfile Description.
		/// </summary>
		public NullableString Description
		{
			get 
			{
                if (ruleProfile != null)
                    return ruleProfile.Description;
                else
                    return "";
			}
		}
		/// <summary>
		/// The Original Tab(Form) Caption.
		/// </summary>
		public NullableString OriginalTabCaption
		{
			get 
			{
				if (tab == null)
					return "";
				return tab.OriginalCaption;
			}
		}
		/// <summary>
		/// A tab(form) description.
		/// </summary>
		public NullableString TabDescription
		{
			get 
			{
				if (tab == null)
					return "";
				return tab.Description;
			}
		}
		/// <summary>
		/// The Original Tab (Form) Caption
		/// </summary>
		public NullableString DefaultTabCaption
		{
			get { 
				if (tab == null)
					return "";
				// An empty override is treated like null, so the tab's own caption shows until a
				// non-empty override is set.
				if ( defaultTabCaption.IsNull || defaultTabCaption.IsEmpty)
					return tab.Caption ;
				else 
					return defaultTabCaption;
			}
			set
			{
				// The setter also writes through to the nested tab's Caption. As a result,
				// clearing the override leaves the tab showing the last value written.
				if (tab != null)
					tab.Caption = value;
				defaultTabCaption = value;
			}
		}
		/// <summary>
		/// Initialize this object after data retrieval.
		/// </summary>
		protected override void InternalInit()
		{
			base.InternalInit();
			if (values.Contains("RULEPROFILE_TABS_ID"))
			{
				ruleProfile_tabs_id = System.Convert.ToInt32((string)values["RULEPROFILE_TABS_ID"]);
			}
			if (values.Contains("RULEPROFILE_ID"))
			{
				ruleProfile_id = System.Convert.ToInt32((string)values["RULEPROFILE_ID"]);
			}
			// A missing TAB_ID converts from a null string to 0 instead of staying null.
			tab_id = System.Convert.ToInt32((string)values["TAB_ID"]);
			caption = (string) values["CAPTION"];
			// Position stays null when absent, so ordering by position must allow for null
			// entries.
			if ( values.Contains("POSITION"))
			{
				position = System.Convert.ToInt32((string) values["POSITION"]);
			}
			hidden = (string)values["HIDDEN"];
			readOnly = (string)values["READONLY"];
			if (values.Contains("TAB"))
			{
				XmlNode node =(XmlNode)values["TAB"];
				XmlTraverser xmlTraverser = new XmlTraverser();
				xmlTraverser.XDocument = node.OwnerDocument;
				IDictionary tabValues = xmlTraverser.Get(node);
				tab = new Tab();
				tab.Init(tabValues);
			}
			if (values.Contains("RULEPROFILE"))
			{
				XmlNode node =(XmlNode)values["RULEPROFILE"];
				XmlTraverser xmlTraverser = new XmlTraverser();
				xmlTraverser.XDocument = node.OwnerDocument;
				IDictionary ruleProfileValues = xmlTraverser.Get(node);
				ruleProfile = new RuleProfile();
				ruleProfile.Init(ruleProfileValues);
			}
		}
	}
}
