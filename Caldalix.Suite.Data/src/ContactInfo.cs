/*
 * Plain data holders for contact details. ContactInfo carries one entry with its owning entity id,
 * primary flag, kind, type code and description. Address extends it with postal fields and an
 * address type code. Every property is a simple get and set over a private field with no checks,
 * and most are virtual so a subclass can override them. Both classes derive from DataItem, so
 * AcceptChanges, IsDirty and CancelChanges find these public properties by reflection.
 */
using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class ContactInfo : DataItem
    {
        /// <summary>
        /// Id of the entity this contact entry belongs to. Nothing here checks it.
        /// </summary>
        private NullableInt32 entity_eid;
        /// <summary>
        /// A tri-state flag: it can be true, false or null.
        /// </summary>
        private NullableBoolean isPrimary;
        private NullableString info;
        private NullableString description;
        private NullableInt32 contactInfo_id;
        private NullableString infoType_cd; // possible values HOMEPHONE | HOMEPHONEEXT | BUSPHONE | BUSPHONEEXT | FAX | FAX2 | MOBILE | MOBILEEXT
        /// <summary>
        /// Works with infoType_cd: the kind gives the broad category and the type code narrows it.
        /// </summary>
        private NullableString infoKind;    // possible values: PHONE | EMAIL | ADDRESS

        public ContactInfo()
            : base()
		{
		}

        /// <summary>
        /// DataItem.PrepareSnapshot captures this property when its declared type implements
        /// INullable. CancelChanges can restore it because it has a public setter.
        /// </summary>
        public virtual NullableInt32 ContactInfo_id
        {
            get{ return this.contactInfo_id;}
            set{ this.contactInfo_id = value;}
        }

        public virtual NullableString Description
        {
            get{ return description;}
            set{ description = value;}
        }

        public virtual NullableString InfoType_cd
        {
            get{ return infoType_cd; }
            set{ infoType_cd = value; }
        }

        public virtual NullableString InfoKind
        {
            get{ return infoKind;}
            set{ infoKind = value;}
        }

        public NullableInt32 Entity_eid
        {
            get { return entity_eid; }
            set { entity_eid = value; }
        }

        public NullableBoolean IsPrimary
        {
            get { return isPrimary; }
            set { isPrimary = value; }
        }

        /// <summary>
        /// The contact text itself. The class does not check it against InfoKind or InfoType_cd.
        /// </summary>
        public virtual NullableString Info
        {
            get{ return info; }
            set{ this.info = value; }
        }
    }

    /// <summary>
    /// Adds postal fields to a contact entry. Setting these fields does not change the inherited
    /// Info or InfoKind.
    /// </summary>
    public class Address : ContactInfo
    {
        /// <summary>
        /// Kept apart from the inherited ContactInfo_id, so an address carries two ids that are
        /// assigned independently.
        /// </summary>
        private NullableInt32 address_id;
        private NullableString address1;
        private NullableString address2;
        private NullableString address3;
        private NullableString address4;
        private NullableString city;
        private NullableString stateProvince;
        private NullableString zip;
        private NullableString country;
        private NullableString county;
        private NullableString region;
        private NullableString defaultAddressType_cd; // possible values: HOME | BUSINESS | OTHER
        
        public Address()
            : base()
        {
        }
           
        public virtual NullableInt32 Address_id
        {
            get { return address_id; }
            set { address_id = value; }
        }

        public virtual NullableString Address1
        {
            get{ return address1; }
            set{ this.address1 = value; }
        }
	
        public virtual NullableString Address2
        {
            get{return address2;}
            set{ this.address2 = value; }
        }

        public virtual NullableString Address3
        {
            get{return address3;}
            set{ this.address3 = value;}
        }

        public virtual NullableString Address4
        {
            get{return address4;}
            set{ this.address4 = value;}
        }

        public virtual NullableString City
        {
            get{ return city;}
            set{ this.city = value;}
        }

        public virtual NullableString StateProvince
        {
            get{return stateProvince;}
            set{ this.stateProvince = value;}
        }

        public virtual NullableString Zip
        {
            get{ return zip;}
            set { zip = value;}
        }

        public virtual NullableString Country
        {
            get{ return country; }
            set { country = value; }
        }
     
        public virtual NullableString County
        {
            get{ return county; }
            set { county = value; }
        }

		public virtual NullableString Region
		{
			get{ return region; }
			set { region = value; }
		}

        /// <summary>
        /// Unlike most properties in these classes this one is not virtual, so subclasses cannot
        /// override it.
        /// </summary>
        public NullableString DefaultAddressType_cd
        {
            get{ return defaultAddressType_cd; }
            set{ defaultAddressType_cd = value; }
        }

    }
}
