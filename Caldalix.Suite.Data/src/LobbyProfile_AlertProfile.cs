/*
 * Represents one link row that pairs a lobby profile id with an alert profile id, and has its own
 * generated id. InternalInit copies each of the three numeric entries from the inherited values
 * collection when its key is present. Fields whose keys are absent keep their previous values.
 * Unlike LobbyProfile, it does not call a base InternalInit.
 */
using System;
using NullableTypes;


namespace Caldalix.Suite.Data {
	public class LobbyProfile_AlertProfile : DataItem {
	
		private NullableInt32	lobbyProfile_AlertProfile_id;	// auto generated field
		public NullableInt32 LobbyProfile_AlertProfile_id { 
				get { return lobbyProfile_AlertProfile_id;} 
				set { lobbyProfile_AlertProfile_id = value;}
		}

		private NullableInt32 lobbyProfile_id;
		private NullableInt32 alertProfile_id;

		public LobbyProfile_AlertProfile() {}

		#region get/set methods
		public NullableInt32 LobbyProfile_id {
			get { return lobbyProfile_id; }
			set { lobbyProfile_id = value; }
		}

		public NullableInt32 AlertProfile_id {
			get { return alertProfile_id;	}
			set { alertProfile_id = value; }
		}

		#endregion


		#region Init methods
		/*
		 * Used for coding if local data wants to be used
		 */
		protected override void InternalInit() {
			// A null collection leaves all three ids unchanged.
			if (values == null) {
				return;
			}
			if (values.Contains("LOBBYPROFILE_ALERTPROFILE_ID")) {
				// Convert.ToInt32 accepts a number or a numeric string; a null entry becomes 0,
				// and a non-numeric string throws a FormatException.
				lobbyProfile_AlertProfile_id =    Convert.ToInt32(values["LOBBYPROFILE_ALERTPROFILE_ID"]);
			}
			if (values.Contains("LOBBYPROFILE_ID")) {
				lobbyProfile_id = Convert.ToInt32(values["LOBBYPROFILE_ID"]);
			}
			if (values.Contains("ALERTPROFILE_ID")) {
				alertProfile_id = Convert.ToInt32(values["ALERTPROFILE_ID"]);
			}			
		}

		#endregion


	}
}
