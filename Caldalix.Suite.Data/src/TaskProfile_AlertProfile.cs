/*
 * Links one task profile to one alert profile by their ids, with its own row id; InternalInit
 * parses each id only when its key is present.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Summary description for TaskProfile_AlertProfile.
	/// </summary>
	public class TaskProfile_AlertProfile : DataItem
	{
		NullableInt32 taskProfile_AlertProfile_id;
		NullableInt32 taskProfile_id;
		NullableInt32 alertProfile_id;

		public NullableInt32 TaskProfile_AlertProfile_id 
		{
			get { return taskProfile_AlertProfile_id;} 
			set { taskProfile_AlertProfile_id = value;} 
		}

		public TaskProfile_AlertProfile()
		{
		}
		public NullableInt32 TaskProfile_id 
		{
			get { return taskProfile_id;} 
			set { taskProfile_id = value;} 
		}
		public NullableInt32 AlertProfile_id 
		{
			get { return alertProfile_id;} 
			set { alertProfile_id = value;} 
		}
		protected override void InternalInit()
		{
			if(values == null)
				return;

			// Convert.ToInt32 takes the raw value, so both strings and numeric types convert; a
			// missing key leaves the previous id.
			if(values.Contains("TASKPROFILE_ALERTPROFILE_ID"))
				taskProfile_AlertProfile_id = Convert.ToInt32(values["TASKPROFILE_ALERTPROFILE_ID"]);

			if(values.Contains("TASKPROFILE_ID"))
				taskProfile_id = Convert.ToInt32(values["TASKPROFILE_ID"]);

			if(values.Contains("ALERTPROFILE_ID"))
				alertProfile_id = Convert.ToInt32(values["ALERTPROFILE_ID"]);
		}
	}
}
