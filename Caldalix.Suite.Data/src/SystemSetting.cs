/*
 * Holds one system setting: an item name, an optional module id, its own id and a string value. It
 * is filled either by the three-value constructor or from a values dictionary in InternalInit.
 */
using System;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	public class SystemSetting : DataItem
	{
		NullableString item;
		NullableInt32 module_id;
		NullableInt32 systemSetting_id;
		NullableString value;


		public SystemSetting(NullableString item, 
			NullableInt32 module_id,
			NullableString value
			)
		{
			this.item = item;
			this.module_id = module_id;
			this.value = value;
		}

		public SystemSetting(
			)
		{
	
		}




 
		public NullableString Item
		{
			get { return item; }
			set { item = value; }
		}  		
		public NullableInt32 Module_ID
		{
			get { return module_id; }
			set { module_id = value; }
		}  		
		public NullableInt32 SystemSetting_ID
		{
			get { return systemSetting_id; }
			set { systemSetting_id = value; }
		}  		
		public NullableString Value
		{
			get { return value; }
			set { this.value = value; }
		}  		


		/// <summary>
		/// MODULE_ID and SYSTEMSETTING_ID are parsed only when present and left unset otherwise;
		/// base.InternalInit runs after the fields are filled.
		/// </summary>
		protected override void InternalInit()
		{
			item = (string)values["ITEM"];
			if (values.Contains("MODULE_ID"))
				module_id = Convert.ToInt32((string)values["MODULE_ID"]);

			if (values.Contains("SYSTEMSETTING_ID"))
				systemSetting_id = Convert.ToInt32((string)values["SYSTEMSETTING_ID"]);

			value = (string)values["VALUE"];

			base.InternalInit();
		}
	}
}
