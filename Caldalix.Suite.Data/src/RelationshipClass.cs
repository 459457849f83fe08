/*
 * RelationshipClass holds a relationship class id and a description, which Init fills from a
 * dictionary of strings. PermanentRelationship builds one of these from a nested XML node.
 */
using System;
using System.Collections;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class RelationshipClass : DataItem
    {
        private NullableInt32 relationshipClass_id=null;
        private NullableString description=null;
        
        public RelationshipClass()
        {
        }


        #region Accessors

        public NullableInt32 RelationshipClass_id
        {
            set { relationshipClass_id = value; }
            get { return relationshipClass_id; }
        }

        public NullableString Description
        {
            set { description = value; }
            get { return description; }
        }
        #endregion

        #region DataItem Methods

        public override void Init(IDictionary values)
        {
            base.Init(values);

            // base.Init runs first; a null or empty dictionary returns here and leaves both fields
            // as they were.
            if (values == null || values.Count == 0)
            {
                return;
            }

            // A missing id becomes -1 instead of null. A present id must be an integer string.
            relationshipClass_id = values.Contains("RELATIONSHIPCLASS_ID") ? new NullableInt32(Convert.ToInt32((string)values["RELATIONSHIPCLASS_ID"])) : new NullableInt32(-1);       
            description = (NullableString)(string)values["DESCRIPTION"];
        }
        #endregion
    }
}
