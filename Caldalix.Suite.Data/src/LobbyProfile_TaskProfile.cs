/*
 * Represents one link row that pairs a lobby profile id with a task profile id, and has its own
 * generated id. InternalInit copies each of the three numeric entries from the inherited values
 * collection only when its key is present, so fields whose keys are missing keep their current
 * values. No base InternalInit is called.
 */
using System;
using NullableTypes;


namespace Caldalix.Suite.Data {
	public class LobbyProfile_TaskProfile : DataItem {
	
		private NullableInt32	lobbyProfile_TaskProfile_id;	// auto generated field
		public NullableInt32 LobbyProfile_TaskProfile_id { 
				get { return lobbyProfile_TaskProfile_id;} 
				set { lobbyProfile_TaskProfile_id = value;}
		}

		private NullableInt32 lobbyProfile_id;
		private NullableInt32 taskProfile_id;

		public LobbyProfile_TaskProfile() {}

		#region get/set methods
		public NullableInt32 LobbyProfile_id {
			get { return lobbyProfile_id; }
			set { lobbyProfile_id = value; }
		}

		public NullableInt32 TaskProfile_id {
			get { return taskProfile_id;	}
			set { taskProfile_id = value; }
		}

		#endregion


		#region Init methods
		/*
		 * Used for coding if local data wants to be used
		 */
		protected override void InternalInit() {
			// A null collection leaves every id unchanged.
			if (values == null) {
				return;
			}
			if (values.Contains("LOBBYPROFILE_TASKPROFILE_ID")) {
				// Convert.ToInt32 takes a number or a numeric string; a null entry becomes 0, and
				// text such as "abc" throws a FormatException.
				lobbyProfile_TaskProfile_id = Convert.ToInt32(values["LOBBYPROFILE_TASKPROFILE_ID"]);
			}
			if (values.Contains("LOBBYPROFILE_ID")) {
				lobbyProfile_id = Convert.ToInt32(values["LOBBYPROFILE_ID"]);
			}
			if (values.Contains("TASKPROFILE_ID")) {
				taskProfile_id = Convert.ToInt32(values["TASKPROFILE_ID"]);
			}
		}

		#endregion
	}
}
