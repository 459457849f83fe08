/*
 * Describes a task profile: its id, name, service, description and script flag, together with
 * three nested objects, a Task, an AlertProfile and a WorkflowProfile. InternalInit copies the
 * scalar keys, then for each nested key takes the stored XmlNode, converts it to a dictionary with
 * an XmlTraverser and initializes a fresh object from it. The base class initialization runs last,
 * after these fields are set.
 */
using System;
using System.Collections;
using System.Xml;
using NullableTypes;
using Caldalix.Suite;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for TaskProfile.
	/// </summary>
	public class TaskProfile : Extension
	{
		NullableInt32 taskProfile_id;
		NullableString name;
		NullableString message;
		NullableString description;
		NullableString taskService;
		NullableString isScript;
		NullableBoolean boolIsScript;
		AlertProfile alertProfile;
		WorkflowProfile workflowProfile;
		Task taskObject;

		public TaskProfile()
		{
		}

		#region Public Properties
		public NullableInt32 TaskProfile_id 
		{
			get { return taskProfile_id;} 
			set { taskProfile_id = value;} 
		}

		public NullableString Name 
		{
			get { return name;} 
			set { name = value;} 
		}
		public NullableString TaskService 
		{
			get { return taskService;} 
			set { taskService = value;} 
		}
		public NullableString Description 
		{
			get { return description;} 
			set { description = value;} 
		}
		public NullableString IsScript 
		{
			get { return isScript; } 
			set { isScript = value;} 
		}
		public AlertProfile AlertProfile 
		{
			get { return alertProfile;} 
			set { alertProfile = value;} 
		}
		public WorkflowProfile WorkflowProfile 
		{
			get { return workflowProfile;} 
			set { workflowProfile = value;} 
		}
		public Task TaskObject 
		{
			get { return taskObject;} 
			set { taskObject = value;} 
		}
		public NullableBoolean BoolIsScript
		{
			get { return boolIsScript;}
			set 
			{ 
				boolIsScript = value;
				isScript = boolIsScript.IsTrue ? "T" : "F";
			}
		}	
		#endregion
		#region Overrides
		protected override void InternalInit()
		{
			if(values == null)
				return;

			if(values.Contains("TASKPROFILE_ID"))
				taskProfile_id = Convert.ToInt32(values["TASKPROFILE_ID"]);
			if(values.Contains("DESCRIPTION"))
				description = (string)values["DESCRIPTION"];
			if(values.Contains("NAME"))
				name = (string)values["NAME"];
			if(values.Contains("SERVICE"))
				taskService = (string)values["SERVICE"];
			// The setter makes boolIsScript true only for "T" and writes "T" or "F" to isScript;
			// the next line then replaces that string with the raw ISSCRIPT value.
			this.BoolIsScript = values.Contains("ISSCRIPT") ? new NullableBoolean(((string)values["ISSCRIPT"] == "T")) : new NullableBoolean(false);
			isScript = (string)values["ISSCRIPT"];
			
			if(values.Contains("TASKOBJECT"))
			{
				// Each nested section is read as an XmlNode, and the traverser is given the node's
				// owning document before Get reads the node into a dictionary.
				XmlNode node = (XmlNode)values["TASKOBJECT"];
				Caldalix.XmlTraverser xt = new Caldalix.XmlTraverser();
				xt.XDocument = node.OwnerDocument;
				IDictionary h = xt.Get(node);
				// A new Task is built each time, replacing any earlier TaskObject; when the key is
				// absent the earlier one stays in place.
				taskObject = new Task();
				taskObject.Init(h);
			}
			if(values.Contains("ALERTPROFILE"))
			{
				XmlNode node = (XmlNode)values["ALERTPROFILE"];
				Caldalix.XmlTraverser xt = new Caldalix.XmlTraverser();
				xt.XDocument = node.OwnerDocument;
				IDictionary h = xt.Get(node);
				alertProfile = new AlertProfile();
				alertProfile.Init(h);
			}
			if(values.Contains("WORKFLOWPROFILE"))
			{
				XmlNode node = (XmlNode)values["WORKFLOWPROFILE"];
				Caldalix.XmlTraverser xt = new Caldalix.XmlTraverser();
				xt.XDocument = node.OwnerDocument;
				IDictionary h = xt.Get(node);
				workflowProfile = new WorkflowProfile();
				workflowProfile.Init(h);
			}
			base.InternalInit ();
		}
		#endregion
	}
}
