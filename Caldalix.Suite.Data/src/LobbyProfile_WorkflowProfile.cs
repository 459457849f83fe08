/*
 * Represents one link row that pairs a lobby profile id with a workflow profile id, and carries
 * its own generated id. InternalInit fills the three ids from the inherited values collection,
 * reading each key only if it is present. Missing keys leave the matching field as it was, and a
 * null collection leaves everything untouched. No base InternalInit is called.
 */
using System;
using NullableTypes;


namespace Caldalix.Suite.Data {
	public class LobbyProfile_WorkflowProfile : DataItem {
	
		private NullableInt32	lobbyProfile_WorkflowProfile_id;	// auto generated field
		public NullableInt32 LobbyProfile_WorkflowProfile_id { 
				get { return lobbyProfile_WorkflowProfile_id;} 
				set { lobbyProfile_WorkflowProfile_id = value;}
		}

		private NullableInt32 lobbyProfile_id;
		private NullableInt32 workflowProfile_id;

		public LobbyProfile_WorkflowProfile() {}

		#region get/set methods
		public NullableInt32 LobbyProfile_id {
			get { return lobbyProfile_id; }
			set { lobbyProfile_id = value; }
		}

		public NullableInt32 WorkflowProfile_id {
			get { return workflowProfile_id;	}
			set { workflowProfile_id = value; }
		}

		#endregion


		#region Init methods
		/*
		 * Used for coding if local data wants to be used
		 */
		protected override void InternalInit() {
			if (values == null) {
				return;
			}
			if (values.Contains("LOBBYPROFILE_WORKFLOWPROFILE_ID")) {
				// Convert.ToInt32 accepts a number or a numeric string; a null entry yields 0, and
				// a non-numeric string throws a FormatException.
				lobbyProfile_WorkflowProfile_id =    Convert.ToInt32(values["LOBBYPROFILE_WORKFLOWPROFILE_ID"]);
			}
			if (values.Contains("LOBBYPROFILE_ID")) {
				lobbyProfile_id = Convert.ToInt32(values["LOBBYPROFILE_ID"]);
			}
			if (values.Contains("WORKFLOWPROFILE_ID")) {
				workflowProfile_id = Convert.ToInt32(values["WORKFLOWPROFILE_ID"]);
			}
			
		}

		#endregion
	}
}
