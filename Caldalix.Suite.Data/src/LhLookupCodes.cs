using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// A lookup code (matter type, people status or player role) as the legal hold sync screens
	/// list it: whether it is synced to legal hold and, for people statuses, the status it maps to.
	/// </summary>
	public class LhLookupCodes : DataItem
	{
		private NullableInt32 lookupCode_ID;
		private NullableString codeName;
		private NullableString status;
		private NullableString playerType;
		private bool syncToLH;
		private NullableString mapStatus;

		public LhLookupCodes()
		{
		}

		public NullableInt32 LookupCode_ID
		{
			get { return lookupCode_ID; }
			set { lookupCode_ID = value; }
		}

		public NullableString CodeName
		{
			get { return codeName; }
			set { codeName = value; }
		}

		public NullableString Status
		{
			get { return status; }
			set { status = value; }
		}

		public NullableString PlayerType
		{
			get { return playerType; }
			set { playerType = value; }
		}

		public bool SyncToLH
		{
			get { return syncToLH; }
			set { syncToLH = value; }
		}

		public NullableString MapStatus
		{
			get { return mapStatus; }
			set { mapStatus = value; }
		}

		protected override void InternalInit()
		{
			if (values == null)
				return;

			if (values.Contains("LOOKUPCODE_ID"))
				lookupCode_ID = Convert.ToInt32((string)values["LOOKUPCODE_ID"]);
			if (values.Contains("CODENAME"))
				codeName = (string)values["CODENAME"];
			if (values.Contains("STATUS"))
				status = (string)values["STATUS"];
			if (values.Contains("PLAYERTYPE"))
				playerType = (string)values["PLAYERTYPE"];
			// Only "TRUE" (in any case) marks the code as synced.
			syncToLH = values.Contains("SYNCTOLH") && ((string)values["SYNCTOLH"]).ToUpper() == "TRUE";
			if (values.Contains("MAPSTATUS"))
				mapStatus = (string)values["MAPSTATUS"];
		}
	}
}
