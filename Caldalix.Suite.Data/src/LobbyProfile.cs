/*
 * Holds one lobby profile record as nullable fields and fills them from the inherited values
 * collection in InternalInit, which then hands off to the base Extension initialization. The
 * script flag is kept twice, as a "T"/"F" string and as a boolean, and setting the boolean
 * rewrites the string. ProgramName is not stored: each read asks SuiteCommon for the name of the
 * current program_id.
 */
using System;

using Caldalix;
using Caldalix.Suite;
using NullableTypes;

namespace Caldalix.Suite.Data {
	/*
	 * Provides the lobby_profile object mirroring the lobby_profile Object in the Suite database
	 */
	public class LobbyProfile: Extension {
		private NullableInt32	lobbyProfile_id; 									// auto  generated field

		public static string param_sep = "%%%%%%";

			#region string 'constants to DataObject
			// none required

		#endregion string 'constants to DataObject

		#region variables
		private NullableString name;									// not required.
		private NullableString guidString;
		private NullableString description;					// not required.
		private NullableString processProvider;
		private NullableString isScript;						
		private NullableBoolean boolIsScript;
		private NullableInt32 program_id;
		private NullableString version;									// not required
		#endregion variables

		#region get/set methods
		public NullableInt32 LobbyProfile_id {
			get { return lobbyProfile_id; }
			set { lobbyProfile_id = value; }
		}
		public NullableString Name {
			get { return name;	}
			set { name = value;	}
		}
		public NullableString GuidString {
			get { return guidString; }
			set { guidString = value; }
		}
		public NullableString ProcessProvider {
			get { return processProvider; }
			set { processProvider = value; }
		}
		public NullableString Description {
			get { return description; }
			set { description = value; }
		}
		public NullableString IsScript {
			get {return isScript;}
			set { isScript = value; }
		}
		public NullableBoolean BoolIsScript {
			get { return boolIsScript; }
			set { 
				boolIsScript = value;
				// Any value whose IsTrue is false, a null boolean included, is stored as "F".
				isScript = boolIsScript.IsTrue?  "T" : "F";
			}
		}

		public NullableInt32 Program_id {
			get {return program_id;}
			set { program_id = value; }
		}
			
		public NullableString ProgramName {
			get {
				// A null program id is passed on as 0 rather than as null.
				return SuiteCommon.GetProgramName(program_id.IsNull?0:program_id.Value);
			}			
		}

		public NullableString Version {
			get {return version;}
			set { version = value; }
		}
		#endregion
	
	

		#region Init methods
		/*
		 * Used for coding if local data wants to be used
		 */
		protected override void InternalInit() {
			// With no values collection, all fields keep their current contents and the base init
			// is skipped as well.
			if (values == null) {
				return;
			}
			if (values.Contains("LOBBYPROFILE_ID")) {
				lobbyProfile_id = Convert.ToInt32(values["LOBBYPROFILE_ID"]);
			}
			if (values.Contains("DESCRIPTION")) {
				description = (String) values["DESCRIPTION"];
			}
			if (values.Contains("NAME")) {
				name = (String) values["NAME"];
			}
			if (values.Contains("GUIDSTRING")) {
				guidString = (String) values["GUIDSTRING"];
			}

			if (values.Contains("PROGRAM_ID")) {
				// Unlike the other id entries, this one is cast to string before conversion, so
				// the entry must hold a string such as "12".
				program_id = Convert.ToInt32((String) values["PROGRAM_ID"]);
			}
			// PROCESSPROVIDER wins when both keys exist; SERVICE is read only as a fallback.
			if (values.Contains("PROCESSPROVIDER")) {
				processProvider= (String) values["PROCESSPROVIDER"];
			} else if (values.Contains("SERVICE")) {
				processProvider= (String) values["SERVICE"];
			}
			// The boolean is true only for the exact, case-sensitive string "T"; "t", "Y" or a
			// missing key all give false.
			BoolIsScript = values.Contains("ISSCRIPT")? new NullableBoolean("T".Equals((String) values["ISSCRIPT"])): new NullableBoolean(false);
			// This runs after the BoolIsScript setter, so the string field ends up holding the raw
			// ISSCRIPT entry instead of the derived "T"/"F".
			isScript = (string) values["ISSCRIPT"];
			if (values.Contains("VERSION")) {
				version = (String) values["VERSION"];
			}
			// Base initialization runs last, after every field here has been filled.
			base.InternalInit();
		}

		#endregion

		#region supportive methods
		// none
		#endregion
	}
}
