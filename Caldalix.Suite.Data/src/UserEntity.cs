/*
 * Represents the link between a user id and an entity id, with an optional nested Entity object.
 * InternalInit reads the inherited values dictionary, converting the id strings and building the
 * Entity from an ENTITY XML node through an XmlTraverser. User.Init creates one of these from its
 * USERENTITY node and keeps it only when both ids end up non-null.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using NullableTypes;
using Caldalix;

namespace Caldalix.Suite.Data
{
    public class UserEntity : DataItem
    {
        NullableInt32 user_entity_id = new NullableInt32();
        NullableInt32 user_id = new NullableInt32();
        NullableInt32 entity_eid = new NullableInt32();
        Entity entity = null;

        public NullableInt32 User_Entity_id
        {
            get { return user_entity_id; }
            set { user_entity_id = value; }
        }

        public NullableInt32 User_id
        {
            get { return user_id; }
            set { user_id = value; }
        }

        public NullableInt32 Entity_eid
        {
            get { return entity_eid; }
            set { entity_eid = value; }
        }

        public Entity Entity
        {
            get { return entity; }
            set { entity = value; }
        }

        /// <summary>
        /// Returns an empty string when no ENTITY node was loaded.
        /// </summary>
        public NullableString EntityName
        {
            get 
            {
                if (entity != null)
                    return entity.Name;
                return "";
            }
        }
                                                

        #region Init
        protected override void InternalInit()
        {
            // The base class runs first, and then the id fields are read from its values
            // dictionary; any key that is absent leaves its field null.
            base.InternalInit();

            // Load internal values
            if (values.Contains("USER_ENTITY_ID"))
            {
                user_entity_id = Convert.ToInt32((string)values["USER_ENTITY_ID"]);
            }
            if (values.Contains("USER_ID"))
            {
                user_id = Convert.ToInt32((string)values["USER_ID"]);
            }
            if (values.Contains("ENTITY_EID"))
            {
                entity_eid = Convert.ToInt32((string)values["ENTITY_EID"]);
            }
            // The node's owner document is given to the traverser before Get, and the resulting
            // dictionary fills a new Entity through its own Init.
            if (values.Contains("ENTITY"))
            {
                XmlNode xmlEntity = (XmlNode)values["ENTITY"];
                XmlTraverser tr = new XmlTraverser();
                tr.XDocument = xmlEntity.OwnerDocument;
                IDictionary valuesEntity = tr.Get(xmlEntity);

                entity = new Entity();
                entity.Init(valuesEntity);
            }
        }
        #endregion

    }
}
