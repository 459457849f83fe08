/*
 * Links one task profile to one workflow profile by their ids, with its own row id; InternalInit
 * parses each id only when its key is present and returns early on a null dictionary.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for TaskProfile_WorkflowProfile.
	/// </summary>
	public class TaskProfile_WorkflowProfile : DataItem
	{
		NullableInt32 taskProfile_WorkflowProfile_id;
		NullableInt32 taskProfile_id;
		NullableInt32 workflowProfile_id;

		public TaskProfile_WorkflowProfile()
		{
		}

		public NullableInt32 TaskProfile_WorkflowProfile_id 
		{
			get { return taskProfile_WorkflowProfile_id;} 
			set { taskProfile_WorkflowProfile_id = value;} 
		}

		public NullableInt32 TaskProfile_id 
		{
			get { return taskProfile_id;} 
			set { taskProfile_id = value;} 
		}
		public NullableInt32 WorkflowProfile_id 
		{
			get { return workflowProfile_id;} 
			set { workflowProfile_id = value;} 
		}
		protected override void InternalInit()
		{
			if(values == null)
				return;

			// Any value that Convert.ToInt32 accepts will do; a missing key keeps whatever id was
			// set before.
			if(values.Contains("TASKPROFILE_WORKFLOWPROFILE_ID"))
				taskProfile_WorkflowProfile_id = Convert.ToInt32(values["TASKPROFILE_WORKFLOWPROFILE_ID"]);

			if(values.Contains("TASKPROFILE_ID"))
				taskProfile_id = Convert.ToInt32(values["TASKPROFILE_ID"]);

			if(values.Contains("WORKFLOWPROFILE_ID"))
				workflowProfile_id = Convert.ToInt32(values["WORKFLOWPROFILE_ID"]);

		}
	}
}
