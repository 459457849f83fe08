using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NullableTypes;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// Integration settings stored as system setting rows, kept in one dictionary keyed by setting
	/// name.
	/// </summary>
	public class SuiteBWLSettings
	{
		/// <summary>
		///  Constant to prevent mis-spellings later 
		/// </summary>
		private const string NAME = "NAME";

		/// <summary>
		///  Constant to prevent mis-spellings later 
		/// </summary>
		private const string ID = "ID";

		public const string EMPTY_STR = "";

		/// <summary>
		/// Delimiter used to separate the matter/business entity in E1CaldaLix_System_Setting table.
		/// </summary>
		public const char SPLIT_DELIMITER = '=';

		/// <summary>Id for the selected Matters Filter</summary>
		public NullableString MattersFilterID = null;

		/// <summary>Id for the selected Entities Filter</summary>
		public NullableString EntitiesFilterID = null;

		/// <summary>The dictionary class we use to store the setting values</summary>
		private readonly IDictionary<string, INullable> values;

		public SuiteBWLSettings()
		{
			// Getters cast the entry for their key, so reading a property before it is set or
			// before Get throws KeyNotFoundException.
			this.values = new Dictionary<string, INullable>();
		}

		/// <summary>
		/// Only an enabled integration needs a sender override, a matters filter name and an
		/// entities filter name; null or disabled always passes.
		/// </summary>
		public bool IsValid()
		{
			bool isValid = true;

			if(!BWLEnabled.IsNull)
			{
				if(this.BWLEnabled.IsTrue)
				{
					if(this.FromAddressOverride.IsNull || this.FromAddressOverride.IsEmpty)
					{
						isValid = false;
					}
					if(this.MattersFilterName.IsNull || this.MattersFilterName.IsEmpty)
					{
						isValid = false;
					}
					if(this.EntitiesFilterName.IsNull || this.EntitiesFilterName.IsEmpty)
					{
						isValid = false;
					}
			}
			}
			
			return isValid;
		}

		public NullableBoolean BWLEnabled
		{
			// The stored value is text; Get converts it with ZenvitiaUtil.ToBoolean and Put writes it
			// back through ToNullableString.
			get { return (NullableBoolean)this.values["BWL_ENABLED"]; }
			set { this.values["BWL_ENABLED"] = value; }
		}

		public NullableString FromAddressOverride
		{
			get { return (NullableString)this.values["BWL_FROM_ADDRESS_OVERRIDE"]; }
			set { this.values["BWL_FROM_ADDRESS_OVERRIDE"] = value; }
		}

		public NullableString MattersFilterName
		{
			get { return (NullableString)this.values["BWL_MATTERS_FILTERNAME"]; }
			set { this.values["BWL_MATTERS_FILTERNAME"] = value; }
		}

		public NullableString MattersFilter
		{
			get { return (NullableString)this.values["BWL_MATTERS_FILTER"]; }
			set { this.values["BWL_MATTERS_FILTER"] = value; }
		}

		public NullableString EntitiesFilterName
		{
			get { return (NullableString)this.values["BWL_ENTITIES_FILTERNAME"]; }
			set { this.values["BWL_ENTITIES_FILTERNAME"] = value; }
		}

		public NullableString EntitiesFilter
		{
			get { return (NullableString)this.values["BWL_ENTITIES_FILTER"]; }
			set { this.values["BWL_ENTITIES_FILTER"] = value; }
		}

		public NullableBoolean ReportsEnabled
		{
			get { return (NullableBoolean)this.values["BWL_REPORTS_ENABLED"]; }
			set { this.values["BWL_REPORTS_ENABLED"] = value; }
		}

		public NullableBoolean ReportsSubscription
		{
			get { return (NullableBoolean)this.values["BWL_SUBSCRIBES_TO_REPORTS"]; }
			set { this.values["BWL_SUBSCRIBES_TO_REPORTS"] = value; }
		}

		public NullableString ReportRepository
		{
			get { return (NullableString)this.values["BWL_REPORTS_REPOSITORY"]; }
			set { this.values["BWL_REPORTS_REPOSITORY"] = value; }
		}

		public void Get()
		{
			SystemSettingServer _serverSetting = new SystemSettingServer();
			this.BWLEnabled = ZenvitiaUtil.ToBoolean((NullableString)_serverSetting.Get("BWL_ENABLED"));
			this.FromAddressOverride = (NullableString)_serverSetting.Get("BWL_FROM_ADDRESS_OVERRIDE");
			this.MattersFilter = (NullableString)_serverSetting.Get("BWL_MATTERS_FILTER");
			this.EntitiesFilter = (NullableString)_serverSetting.Get("BWL_ENTITIES_FILTER");
			this.ReportsEnabled = ZenvitiaUtil.ToBoolean((NullableString)_serverSetting.Get("BWL_REPORTS_ENABLED"));
			this.ReportsSubscription = ZenvitiaUtil.ToBoolean((NullableString)_serverSetting.Get("BWL_SUBSCRIBES_TO_REPORTS"));
			this.ReportRepository = (NullableString)_serverSetting.Get("BWL_REPORTS_REPOSITORY");

			// Narrow the filter stored in E1CaldaLix_System_Setting to matter filter Id 
			// and display name. This value can be separated by '='.
			this.MattersFilterID = EMPTY_STR;
			this.MattersFilterName = EMPTY_STR;
			if(!this.MattersFilter.IsNull)
			{
				// "12=Open" gives ID "12" and name "Open"; text without "=" is taken as the name;
				// more than one "=" leaves both empty.
				string[] pieces = ((string)this.MattersFilter).Split(SPLIT_DELIMITER);
				// We found the setting to be blank or equal to '='.
				// Dropdown display will be empty; the Matter Filter
				// Id and Matter Filter Name will also be empty.
				if(pieces.Length==2)
				{
					this.MattersFilterID = pieces[0];
					this.MattersFilterName = pieces[1];
				}
				else if(pieces.Length==1)
				{
					this.MattersFilterName = pieces[0];
				}
			}

			// Narrow the filter stored in E1CaldaLix_System_Setting to business 
			// entity filter Id and display name. This value can be separated by '='.
			this.EntitiesFilterID = EMPTY_STR;
			this.EntitiesFilterName = EMPTY_STR;
			if(!this.EntitiesFilter.IsNull)
			{
				string[] pieces = ((string)this.EntitiesFilter).Split(SPLIT_DELIMITER);
				// We found the setting to be blank.
				// Dropdown display will be empty; the Entity Filter
				// Id and Entity Filter Name will also be empty.
				if(pieces.Length==2)
				{
					this.EntitiesFilterID = pieces[0];
					this.EntitiesFilterName = pieces[1];
				}
				else if(pieces.Length==1)
				{	
					this.EntitiesFilterName = pieces[0];
				}
			}
		}

		/// <summary>
		/// Writes every setting, nulls included; the split ID and name are not saved, only the
		/// combined MattersFilter and EntitiesFilter values.
		/// </summary>
		public void Put()
		{
			SystemSettingServer _serverSetting = new SystemSettingServer();
			// Throws if BWLEnabled was never set, because the getter reads a missing key.
			_serverSetting.Put("BWL_ENABLED", this.BWLEnabled.ToNullableString());
			_serverSetting.Put("BWL_FROM_ADDRESS_OVERRIDE", this.FromAddressOverride);
			_serverSetting.Put("BWL_MATTERS_FILTER", this.MattersFilter);
			_serverSetting.Put("BWL_ENTITIES_FILTER", this.EntitiesFilter);
			_serverSetting.Put("BWL_REPORTS_ENABLED", this.ReportsEnabled.ToNullableString());
			_serverSetting.Put("BWL_SUBSCRIBES_TO_REPORTS", this.ReportsSubscription.ToNullableString());
			_serverSetting.Put("BWL_REPORTS_REPOSITORY", this.ReportRepository);
		}
	}
}
