/*
 * Holds one cost-management row as nullable typed fields plus an optional nested LkupEntity
 * record. InternalInit copies each recognized key from the base class's values dictionary into its
 * field, converting numbers and dates. When an ENTITY entry is present, it flattens that XML node
 * into a second dictionary through XmlTraverser and initializes a fresh LkupEntity from it.
 * VendorName and VendorFederalNumber read through to that nested record, and the VendorName setter
 * creates it on first use.
 */
using System;
using NullableTypes;
using Caldalix;
using System.Collections;
using System.Xml;

namespace Caldalix.Suite.Data
{
	public class CostManagement : DataItem
	{
		private NullableInt32 costManagement_id;
		private NullableInt32 entity_eid;
		private NullableString guidString;
		private NullableString temporaryId;
		/// <summary>
		/// Loaded from the BSISTATUS key by InternalInit, not from a key matching its own name.
		/// </summary>
		private NullableInt32 norlaniaStatus;
		private NullableDateTime lastCheck;
		private NullableString active;
		private NullableString password;
		private NullableString changeBy;
		private NullableDateTime lastChange;
		/// <summary>
		/// Null until an ENTITY value is loaded or VendorName is set; the vendor properties read
		/// from it.
		/// </summary>
		private LkupEntity entity;

		public CostManagement() { }

		public NullableInt32 CostManagement_id
		{
			get{ return costManagement_id; }
			set{ costManagement_id = value; }
		}
		public NullableInt32 Entity_eid
		{
			get{ return entity_eid; }
			set{ entity_eid = value; }
		}
		public NullableString GuidString
		{
			get{ return guidString; }
			set{ guidString = value; }
		}
		public NullableString TemporaryId
		{
			get{ return temporaryId; }
			set{ temporaryId = value; }
		}
		public NullableInt32 NorlaniaStatus
		{
			get{ return norlaniaStatus; }
			set{ norlaniaStatus = value; }
		}
		public NullableDateTime LastCheck
		{
			get{ return lastCheck; }
			set{ lastCheck = value; }
		}
		public NullableString Active
		{
			get{ return active; }
			set{ active = value; }
		}
		public NullableString Password
		{
			get{ return password; }
			set{ password = value; }
		}

		public NullableString VendorName
		{
			// Returns a null NullableString rather than throwing when no nested entity exists yet.
			get{ return entity == null ? (NullableString)(string)null : entity.getName(); }
			set 
			{  
				// Setting a name on an item with no entity creates an empty LkupEntity, so later
				// VendorFederalNumber reads go to that new record.
				if(entity == null)
				{
					entity = new LkupEntity();
				}
				entity.setName(value);
			}
		}
		
		public NullableString VendorFederalNumber
		{
			get{ return entity == null ? (NullableString)(string)null : entity.getFederalNumber(); }
		}

		protected override void InternalInit()
		{
			if(values == null)
				return;

			// Each key is optional: a missing key leaves the field at its current value, and a
			// present value that is not numeric makes Convert.ToInt32 throw.
			if(values.Contains("COSTMANAGEMENT_ID"))
				costManagement_id = Convert.ToInt32(values["COSTMANAGEMENT_ID"]);

			if(values.Contains("ENTITY_EID"))
				entity_eid = Convert.ToInt32(values["ENTITY_EID"]);

			// The string casts throw InvalidCastException when the stored value is not a string.
			if(values.Contains("GUIDSTRING"))
				guidString = (string)values["GUIDSTRING"];

			if(values.Contains("TEMPORARYID"))
				temporaryId = (string)values["TEMPORARYID"];

			if(values.Contains("BSISTATUS"))
				norlaniaStatus = Convert.ToInt32(values["BSISTATUS"]);

			// Convert.ToDateTime parses string values with the current culture, so the text must
			// match that culture's format.
			if(values.Contains("LASTCHECK"))
				lastCheck = Convert.ToDateTime(values["LASTCHECK"]);

			if(values.Contains("ACTIVE"))
				active = (string)values["ACTIVE"];

			if(values.Contains("PASSWORD"))
				password = (string)values["PASSWORD"];

			if(values.Contains("ENTITY"))
			{
				// The ENTITY entry must hold an XmlNode; the traverser is pointed at the node's
				// owner document before Get turns the node into the dictionary that LkupEntity is
				// initialized from.
				XmlNode entityNode = (XmlNode)values["ENTITY"];
				XmlTraverser trav = new XmlTraverser();
				trav.XDocument = entityNode.OwnerDocument;

				IDictionary entityValues = trav.Get(entityNode);
				
				// A new LkupEntity replaces any record created earlier, such as one made by the
				// VendorName setter.
				entity = new LkupEntity();
				entity.Init(entityValues);
			}
		}

		/// <summary>
		/// Nested vendor lookup record exposed through get and set methods instead of properties,
		/// filled here by CostManagement's ENTITY loading or its VendorName setter.
		/// </summary>
		public class LkupEntity : DataItem
		{
			private NullableInt32 entity_eid;
			private NullableString name;
			private NullableString shortName;
			private NullableString status_cd;
			private NullableString folder_cd;
			private NullableInt32 logicalGroup_id;
			private NullableString federalNumber;

			public NullableInt32 getEntity_eid()
			{
				return entity_eid;
			}

			public NullableString getFolder_cd()
			{
				return folder_cd;
			}

			public NullableInt32 getLogicalGroup_id()
			{
				return logicalGroup_id;
			}

			public NullableString getName()
			{
				return name;
			}

			public NullableString getShortName()
			{
				return shortName;
			}

			public NullableString getStatus_cd()
			{
				return status_cd;
			}

			public NullableString getFederalNumber()
			{
				return federalNumber;
			}

			public void setEntity_eid(NullableInt32 param1)
			{
			    entity_eid = param1;
			}

			public void setFolder_cd(NullableString param1)
			{
			    folder_cd = param1;
			}

			public void setLogicalGroup_id(NullableInt32 param1)
			{
			    logicalGroup_id = param1;
			}

			public void setName(NullableString param1)
			{
			    name = param1;
			}

			public void setShortName(NullableString param1)
			{
			    shortName = param1;
			}
			    
			public void setStatus_cd(NullableString param1)
			{
			    status_cd = param1;
			}
			public void setFederalNumber(NullableString param1)
			{
				federalNumber = param1;
			}

			/// <summary>
			/// Reads its keys the same way as the outer class: missing keys leave fields untouched,
			/// and non-numeric id values throw.
			/// </summary>
			protected override void InternalInit()
			{
				if(values == null)
					return;

				if(values.Contains("ENTITY_EID"))
					entity_eid = Convert.ToInt32(values["ENTITY_EID"]);

				if(values.Contains("LOGICALGROUP_ID"))
					logicalGroup_id = Convert.ToInt32(values["LOGICALGROUP_ID"]);

				if(values.Contains("NAME"))
					name = (string)values["NAME"];

				if(values.Contains("SHORTNAME"))
					shortName = (string)values["SHORTNAME"];

				if(values.Contains("FOLDER_CD"))
					folder_cd = (string)values["FOLDER_CD"];

				if(values.Contains("FEDERALNUMBER"))
					federalNumber = (string)values["FEDERALNUMBER"];
			}
		}
	}
}
