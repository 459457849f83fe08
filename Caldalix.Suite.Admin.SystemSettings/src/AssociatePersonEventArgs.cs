/*
 * Extends the edit event data with a nullable entity id and a nullable entity name, each exposed
 * as a plain get/set property.
 */
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
	public class AssociatePersonEventArgs : EditEventArgs
	{
		private NullableInt32 entity_eid;
        private NullableString entityName;

        public NullableString EntityName
        {
            get { return entityName; }
            set { entityName = value; }
        }

		public NullableInt32 Entity_eid
		{
			get { return entity_eid; }
			set { entity_eid = value; }
		}
	}
}
