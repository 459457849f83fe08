/*
 * Represents one access entry that links a logical group profile to a logical group with an access
 * level. InternalInit reads the ids and ACCESSLEVEL from the inherited values. It then builds
 * nested LogicalGroup and LogicalGroupProfile objects from embedded XML nodes through XmlTraverser
 * and their own Init. Wrapper properties expose the nested descriptions and abbreviation for
 * binding, returning an empty string when the nested object is missing. ToggleImage loads a bitmap
 * embedded in the assembly.
 */
using System;
using System.Collections;
using System.Xml;
using System.Drawing;
using System.Reflection;
using NullableTypes;
using Caldalix.Suite;

namespace Caldalix.Suite.Data
{
	public class LogicalGroupAccess : DataItem
	{
		#region private attributes
		private NullableInt32 logicalGroupAccess_id;
		private NullableInt32 logicalGroupProfile_id;
		private NullableInt32 logicalGroup_id;
		private NullableString accessLevel;
		private LogicalGroup logicalGroup;
		private LogicalGroupProfile logicalGroupProfile;
		#endregion

		#region constructors

		public LogicalGroupAccess()
		{
		}

		#endregion

		#region public properties

		#region basic table fields

		public NullableInt32 LogicalGroupAccess_id
		{
			get
			{
				return logicalGroupAccess_id;
			}
			set
			{
				logicalGroupAccess_id = value;
			}
		}

		public NullableInt32 LogicalGroupProfile_id
		{
			get
			{
				return logicalGroupProfile_id;
			}
			set
			{
				logicalGroupProfile_id = value;
			}
		}

		public NullableInt32 LogicalGroup_id
		{
			get
			{
				return logicalGroup_id;
			}
			set
			{
				logicalGroup_id = value;
			}
		}

		public NullableString AccessLevel
		{
			get
			{
				// The stored level "Unknown" is shown as empty text: "Unknown" gives "", "Read"
				// gives "Read", and a Null level is returned as is.
				if (accessLevel != null && !accessLevel.IsNull && accessLevel.Value.Equals("Unknown"))
					return (NullableString)"";
				
				return accessLevel;
			}
			set
			{
				accessLevel = value;
			}
		}

		/// <summary>
		/// Unlike AccessLevel, this returns the raw text, "Unknown" included, and gives "" only
		/// when the level is Null.
		/// </summary>
		public string AccessLevelStr
		{
			get
			{
				if (!accessLevel.IsNull)
					return accessLevel.Value;
				else
					return "";
			}
		}
		#endregion
		#endregion
		#region additional stuff from other tables

		public LogicalGroup LogicalGroup
		{
			get
			{
				return logicalGroup;
			}
			set
			{
				logicalGroup = value;
			}
		}

		public LogicalGroupProfile LogicalGroupProfile
		{
			get
			{
				return logicalGroupProfile;
			}
			set
			{
				logicalGroupProfile = value;
			}
		}

		#endregion


		public NullableString LogicalGroupDescription
		{
			get
			{
				if (logicalGroup != null)
					return logicalGroup.Description;
				else
					return (NullableString)"";

			}
		}

		public NullableString LogicalGroupAbbreviation
		{
			get
			{
				if (logicalGroup != null)
					return logicalGroup.GroupAbbreviation;
				else
					return (NullableString)"";
			}
		}


		public NullableString LogicalGroupProfileDescription
		{
			get
			{
				if (logicalGroupProfile != null)
					return logicalGroupProfile.Description;
				else
					return (NullableString)"";

			}
		}

		/// <summary>
		/// Each read builds a new Bitmap from the manifest stream, so every caller gets its own
		/// Image. The resource name must match the embedded name exactly.
		/// </summary>
		public Image ToggleImage
		{
			get
			{
				//
				// get an embedded resource that should exist in this assembly
				//
                Image im = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Data.toggle.jpg"));
				return im;
			}
		}

		protected override void InternalInit()
		{
			base.InternalInit();

			// base fields
			if (values.Contains("LOGICALGROUPACCESS_ID"))
				this.logicalGroupAccess_id = (NullableInt32)Convert.ToInt32((string)values["LOGICALGROUPACCESS_ID"]);

			if (values.Contains("LOGICALGROUPPROFILE_ID"))
				this.logicalGroupProfile_id = (NullableInt32)Convert.ToInt32((string)values["LOGICALGROUPPROFILE_ID"]);

			if (values.Contains("LOGICALGROUP_ID"))
				this.logicalGroup_id = (NullableInt32)Convert.ToInt32((string)values["LOGICALGROUP_ID"]);
			
			this.accessLevel = (NullableString)(string)values["ACCESSLEVEL"];			// if not there, will wind up being null anyway

			if (values.Contains("LOGICALGROUP"))
			{
				// The key must hold an XmlNode; the cast fails for any other type.
				XmlNode xn = (XmlNode)values["LOGICALGROUP"];
				XmlTraverser x = new XmlTraverser();
				x.XDocument = xn.OwnerDocument;
				IDictionary res = x.Get(xn);

				logicalGroup = new LogicalGroup();
				// LogicalGroup.Init expects the long key names, so the nested node must use
				// LOGICALGROUP_ID and DESCRIPTION.
				logicalGroup.Init(res);
			}
			if (values.Contains("LOGICALGROUPPROFILE"))
			{
				XmlNode xn = (XmlNode)values["LOGICALGROUPPROFILE"];
				XmlTraverser x = new XmlTraverser();
				x.XDocument = xn.OwnerDocument;
				IDictionary res = x.Get(xn);

				logicalGroupProfile = new LogicalGroupProfile();
				// LogicalGroupProfile.Init reaches InternalInit through the base class, so the
				// profile and its nested SecurityAttribute are filled the same way as this object.
				logicalGroupProfile.Init(res);
			}
		}
	}
}
