/*
 * Links a corporate task to an access profile and records an access level. InternalInit reads the
 * three ids and the level. It then rebuilds any nested CORPTASK or CORPTASKACCESSPROFILE XML node
 * into a full child item: XmlTraverser flattens the node into a dictionary, which the child's Init
 * consumes. The read-only name, description and image properties draw on those children. When a
 * child is absent, the name and description fall back to an empty string rather than throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Xml;

using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	public class CorpTaskAccess : DataItem
	{
		private NullableInt32 corpTaskAccess_id;
		private NullableInt32 corpTaskAccessProfile_id;
		private NullableInt32 corpTask_id;
		private NullableString accessLevel;

		/// <summary>
		/// Built only by InternalInit from a nested CORPTASK node, or assigned through the CorpTask
		/// property; otherwise null.
		/// </summary>
		private CorpTask corpTask;
		private CorpTaskAccessProfile corpTaskAccessProfile;

		public CorpTaskAccess()
		{
		}

		public NullableInt32 CorpTaskAccess_id
		{
			set { corpTaskAccess_id = value; }
			get { return corpTaskAccess_id; }
		}

		public NullableInt32 CorpTaskAccessProfile_id
		{
			set { corpTaskAccessProfile_id = value; }
			get { return corpTaskAccessProfile_id; }
		}

		public NullableInt32 CorpTask_id
		{
			set { corpTask_id = value; }
			get { return corpTask_id; }
		}

		public NullableString AccessLevel
		{
			set { accessLevel = value; }
			get { return accessLevel; }
		}

		/// <summary>
		/// Turns a Null level into "" so callers get a plain string; a level of "RW" returns "RW".
		/// </summary>
		public string AccessLevelStr
		{
			get
			{
				if (!accessLevel.IsNull)
				{
					return accessLevel.Value;
				}
				else
				{
					return "";
				}
			}
		}

		public CorpTask CorpTask
		{
			set { corpTask = value; }
			get { return corpTask; }
		}

		public CorpTaskAccessProfile CorpTaskAccessProfile
		{
			set { corpTaskAccessProfile = value; }
			get { return corpTaskAccessProfile; }
		}
		
		/// <summary>
		/// Returns an empty NullableString, not Null, when no task is attached, so readers never
		/// see a null reference here.
		/// </summary>
		public NullableString CorpTaskName
		{
			get 
			{
				if(corpTask!=null)
				{
					return corpTask.CorpTaskName;
				}
				else
				{
					return (NullableString)"";		
				}
			}
		}

		public NullableString CorpTaskAccessProfileDescription
		{
			get 
			{
				if(corpTaskAccessProfile!=null)
				{
					return corpTaskAccessProfile.Description;
				}
				else
				{
					return (NullableString)"";
				}
			}
		}

		/// <summary>
		/// Each read opens the embedded toggle.jpg resource and builds a new Bitmap, so every call
		/// returns a separate image.
		/// </summary>
		public Image ToggleImage
		{
			get
			{
				Assembly assembly = Assembly.GetExecutingAssembly();

                return new Bitmap(assembly.GetManifestResourceStream("Caldalix.Suite.Data.toggle.jpg"));
			}
		}

		protected override void InternalInit()
		{
			base.InternalInit();

            if (values.Contains("CORPTASKACCESS_ID"))
            {
                corpTaskAccess_id = Convert.ToInt32((string)values["CORPTASKACCESS_ID"]);
            }

            if (values.Contains("CORPTASKACCESSPROFILE_ID"))
            {
                corpTaskAccessProfile_id = Convert.ToInt32((string)values["CORPTASKACCESSPROFILE_ID"]);
            }

            if (values.Contains("CORPTASK_ID"))
            {
                corpTask_id = Convert.ToInt32((string)values["CORPTASK_ID"]);
            }

            // Unlike the ids, the access level is read with no Contains check.
            accessLevel = (string)values["ACCESSLEVEL"];


			if(this.values.Contains("CORPTASK"))
			{
				XmlNode corpTaskNode = (XmlNode)this.values["CORPTASK"];
				XmlTraverser xmlTrav = new XmlTraverser();
				// The traverser must point at the node's owner document before Get can walk the
				// node.
				xmlTrav.XDocument=corpTaskNode.OwnerDocument;
				// Flattens the nested task node into a key/value dictionary in the same shape that
				// CorpTask.InternalInit reads.
				IDictionary dict = xmlTrav.Get(corpTaskNode);
				this.corpTask = new CorpTask();
				this.corpTask.Init(dict);
			}

			// Same pattern as the task: the nested profile node becomes a dictionary, and that
			// dictionary initialises a new profile.
			if(this.values.Contains("CORPTASKACCESSPROFILE"))
			{
				XmlNode catpNode = (XmlNode)this.values["CORPTASKACCESSPROFILE"];
				XmlTraverser xmlTrav = new XmlTraverser();
				xmlTrav.XDocument=catpNode.OwnerDocument;
				IDictionary dict = xmlTrav.Get(catpNode);
				this.corpTaskAccessProfile = new CorpTaskAccessProfile();
				this.corpTaskAccessProfile.Init(dict);
			}
		}
	}
}
