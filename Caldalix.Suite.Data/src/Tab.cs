/*
 * Holds one tab record: its ids, caption, type, position, parent link and two "T"/"F" flags,
 * filled from a values dictionary by InternalInit and exposed through plain properties. Two
 * read-only properties turn the flags into "Yes", "No" or "N/A" display text. Equals treats two
 * tabs as the same when their tab id, module id and caption match, ignoring the rest. Clone and
 * CloneFromProperties produce a copy that shares the parent tab object but gets its own
 * DataItemManager pointing at the same data template.
 */
using System;
using NullableTypes;
using Caldalix.Suite;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for Tab.
	/// </summary>
	public class Tab : DataItem
	{
		private NullableString type_cd;
		private NullableInt32 module_id;
		private NullableInt32 tab_id;
		private NullableString guidString;
		private NullableString caption;
		/// <summary>
		/// Keeps the caption as it was loaded, since InternalInit copies it here, so the loaded
		/// value survives later edits to Caption.
		/// </summary>
		private NullableString originalCaption;
		private NullableInt32 position;
		private NullableInt32 parentTab_id;
		/// <summary>
		/// Object reference to the parent, separate from parentTab_id; loading clears it and Clone
		/// copies the reference, so a clone and its source share one parent object.
		/// </summary>
		private Tab parentTab;
		private NullableString allowMultipleRecords;
		private NullableString description;
		private NullableString isAdhocTab;
        private NullableString captiondescriptiondisplay;

		public Tab()
		{
			// Defaults to "F" because InternalInit only ever writes "T" to this field; a record
			// without ADHOCTAB, or with any other value, keeps the default.
			isAdhocTab = "F";
		}

        public NullableString CaptionDescriptionDisplay
        {
            get { return captiondescriptiondisplay; }
            set { captiondescriptiondisplay = value; }
        }

		public NullableString Type_cd
		{
			get { return type_cd; }
			set{type_cd = value;}
		}
		public NullableInt32 Module_id
		{
			get { return module_id; }
			set{module_id = value;}
		}
		public NullableInt32 Tab_id
		{
			get { return tab_id; }
			set{tab_id = value;}
		}
		public NullableString GuidString
		{
			get { return guidString; }
			set{guidString = value;}
		}
		public NullableString Caption
		{
			get { return caption; }
			set{caption = value;}
		}
		public NullableString OriginalCaption
		{
			get { return originalCaption; }
			set{originalCaption = value;}
		}
		public NullableInt32 Position
		{
			get { return position; }
			set{position = value;}
		}
		public NullableInt32 ParentTab_id
		{
			get { return parentTab_id; }
			set{parentTab_id = value;}
		}
		public Tab ParentTab
		{
			get { return parentTab; }
			set{parentTab = value;}
		}
		public NullableString AllowMultipleRecords
		{
			get { return allowMultipleRecords; }
			set{allowMultipleRecords = value;}
		}		
		public NullableString Description
		{
			get { return description; }
			set{description = value;}
		}	
		public NullableString IsAdhocTab
		{
			get { return isAdhocTab; }
			set{isAdhocTab = value;}
		}
		/// <summary>
		/// Multiple records only matter for ad hoc tabs: isAdhocTab "T" with allowMultipleRecords
		/// "T" gives "Yes", "T" with anything else or null gives "No", and a non-ad hoc tab gives
		/// "N/A" whatever allowMultipleRecords holds.
		/// </summary>
		public NullableString AllowMultipleRecordsStr
		{
			get
			{
				if (!isAdhocTab.IsNull && isAdhocTab.Value == "T")
				{
					if (!allowMultipleRecords.IsNull && allowMultipleRecords.Value == "T")
					{
						return "Yes";
					}
					else
					{
						return "No";
					}
				}
				else
				{
					return "N/A";
				}
			}
		}	
		public NullableString IsAdhocTabStr
		{
			get
			{
				if (!isAdhocTab.IsNull && isAdhocTab.Value == "T")
				{
					return "Yes";
				}
				else
				{
					return "No";
				}
			}
		}	
		protected override void InternalInit()
		{
			base.InternalInit();			
			// With no values supplied nothing is loaded and every field keeps its current state.
			if(values==null)
				return;
			// Numeric columns arrive as strings and are parsed; MODULE_ID, POSITION and
			// PARENTTAB_ID are parsed only when present, while TAB_ID is read without a presence
			// check.
			tab_id = Convert.ToInt32((string)values["TAB_ID"]);
			caption = (string)values["CAPTION"];
			originalCaption = caption;
			if(values.Contains("MODULE_ID"))
				module_id = Convert.ToInt32((string)values["MODULE_ID"]);
			type_cd = (string)values["TYPE_CD"];
			guidString = (string)values["GUIDSTRING"];
			if(values.Contains("POSITION"))
				position = Convert.ToInt32((string)values["POSITION"]);
			if(values.Contains("PARENTTAB_ID"))
				parentTab_id = Convert.ToInt32((string)values["PARENTTAB_ID"]);
			// Only the parent id is loaded; the parent object is not resolved here and has to be
			// set through ParentTab.
			parentTab = null;
			allowMultipleRecords = (string)values["ALLOWMULTIPLERECORDS"];
			description = (string)values["DESCRIPTION"];
			if(values.Contains("ADHOCTAB"))
			{
				string flag = (string)values["ADHOCTAB"];
				// Only an exact "T" changes the flag, so "F", other text or a missing key leave
				// its current value, which is "F" on a new instance.
				if(flag == "T")
				{
					isAdhocTab = "T";
				}
			}			
		}
		/// <summary>
		/// Position, type, description and the flags play no part in equality.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(!(obj is Tab))
				return false;

			Tab tab = (Tab)obj;
			bool equals = true;
			if(tab_id!=tab.Tab_id)
				equals = false;
			if(module_id!=tab.Module_id)
				equals = false;
			if(caption!=tab.Caption)
				equals= false;

			return equals;
		}
		public override object Clone()
		{			
			Tab tab = (Tab)base.Clone();
			tab.parentTab = this.parentTab;
			// The copy gets a fresh manager carrying the same data template, so it does not share
			// the original's manager object.
			tab.Manager = new DataItemManager();
			tab.manager.DataTemplate = this.manager.DataTemplate;			
			return tab;
		}
		public Tab CloneFromProperties()
		{
			// Whatever Clone carries over, these five fields are then written explicitly so the
			// copy matches this instance for module, GUID, type, ad hoc flag and parent id.
			Tab tab = (Tab)(this.Clone());

			tab.module_id = module_id;
			tab.guidString = guidString;
			tab.type_cd = type_cd;
			tab.isAdhocTab = isAdhocTab;
			tab.parentTab_id = parentTab_id;

			return tab;
		}
		
	}
}
