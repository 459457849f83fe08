using System;
using System.Collections;
using System.Xml;
using Caldalix;
using NullableTypes;
using System.Collections.Generic;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Lookup codes filtered out by a rule profile.
	/// </summary>
	public class RuleProfile_LookupCode : DataItem
	{

		private NullableInt32 ruleProfile_lookupCode_id;
		private NullableString type_cd;
		private NullableInt32 type_cat;
		private NullableInt32 ruleProfile_id;
		private RuleProfile ruleProfile;
		public RuleProfile_LookupCode()
		{
		}
		/// <summary>
		/// Unique ID
		/// </summary>
		public NullableInt32 RuleProfile_LookupCode_id
		{
			set { ruleProfile_lookupCode_id = value; }
			get { return ruleProfile_lookupCode_id; }
		}
		/// <summary>
		/// The Lookup Code to filter out.
		/// </summary>
		public NullableString Type_cd
		{
			set { type_cd = value; }
			get { return type_cd; }
		}
		/// <summary>
		/// The lookup category associated with the lookup code.
		/// </summary>
		public NullableInt32 Type_cat
		{
			set { type_cat = value; }
			get { return type_cat; }
		}
		/// <summary>
		/// The rule profile to associate the lookp codes with.
		/// </summary>
		public NullableInt32 RuleProfile_id
		{
			set {ruleProfile_id = value;}
			get {return ruleProfile_id;}
		}
		/// <summary>
		/// A Rule Profile Object.
		/// </summary>
		public RuleProfile RuleProfile
		{
			set {ruleProfile = value;}
			get {return ruleProfile;}
		}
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
		/// Initialize this object after data retrieval.
		/// </summary>
		protected override void InternalInit()
		{
			// The base class is initialized before any field is read from values.
			base.InternalInit();
			if (values.Contains("RULEPROFILE_LOOKUPCODE_ID"))
			{
				ruleProfile_lookupCode_id = System.Convert.ToInt32((string)values["RULEPROFILE_LOOKUPCODE_ID"]);
			}
			if (values.Contains("RULEPROFILE_ID"))
			{
				ruleProfile_id = System.Convert.ToInt32((string)values["RULEPROFILE_ID"]);
			}
			
			// TYPE_CD and TYPE_CAT are read without a Contains check. A missing TYPE_CAT converts
			// from a null string to 0 instead of staying null.
			type_cd = (string)values["TYPE_CD"];
			type_cat = System.Convert.ToInt32((string)values["TYPE_CAT"]);
			// The nested profile is rebuilt from its XML node, so Description reflects that copy
			// and not any profile already held elsewhere.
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
