/*
 * Holds one permanent relationship row: an id, an entity type code and category, and a
 * relationship class id, plus an optional nested RelationshipClass. Init fills the scalar fields
 * from a dictionary of strings. When the dictionary carries a RELATIONSHIPCLASS XML node, Init
 * also parses that node into a new RelationshipClass, whose description
 * RelationshipClassDescription then exposes.
 */
using System;
using System.Collections;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class PermanentRelationship : DataItem
    {
        private NullableInt32  permanentRelationship_id    = null;
        private NullableString entityType_cd               = null;
        private NullableInt32  relationshipClass_id        = null;
        private NullableInt32  entityType_cat              = null;

        private RelationshipClass relationshipClass=null;
        
        public PermanentRelationship()
        {
        } 

        #region Accessors

        public NullableInt32 PermanentRelationship_id
        {
            set { permanentRelationship_id = value; }
            get { return permanentRelationship_id; }
        }
        
        public NullableInt32 RelationshipClass_id
        {
            set { relationshipClass_id = value; }
            get { return relationshipClass_id; }
        }
                       
        public NullableString EntityType_cd
        {
            set { entityType_cd = value; }
            get { return entityType_cd; }
        }
       
        public NullableInt32  EntityType_cat
        {
            set { entityType_cat = value; }
            get { return entityType_cat; }
        }

        public RelationshipClass RelationshipClass
        {
            set    { relationshipClass = value; }
            get    { return relationshipClass; }
        }

        /// <summary>
        /// Returns an empty string rather than a null value when no relationship class has been
        /// loaded or assigned.
        /// </summary>
        public NullableString RelationshipClassDescription
        {
            get {
                    if (relationshipClass != null)
                    {
                        return relationshipClass.Description;
                    }
                    return "";
            }
        }

        #endregion

        #region DataItem Methods

        public override void Init(IDictionary values)
        {
            base.Init(values);

            // base.Init runs first; a null or empty dictionary returns here and leaves every field
            // as it was, which is null on a new object.
            if (values == null || values.Count == 0)
            {
                return;
            }

            // An absent numeric key yields -1 rather than null. A present value that is not an
            // integer string makes Convert.ToInt32 throw FormatException.
            permanentRelationship_id = values.Contains("PERMANENTRELATIONSHIP_ID") ? Convert.ToInt32((string)values["PERMANENTRELATIONSHIP_ID"]) : -1;
            entityType_cat = values.Contains("ENTITYTYPE_CAT") ? Convert.ToInt32((string)values["ENTITYTYPE_CAT"]) : -1;   
            entityType_cd = new NullableString((string)values["ENTITYTYPE_CD"]);
            relationshipClass_id = values.Contains("RELATIONSHIPCLASS_ID") ? Convert.ToInt32((string)values["RELATIONSHIPCLASS_ID"]) : -1;   

            // the rest is itmes that include additional xml, so we need to add some overrides.

            if (values.Contains("RELATIONSHIPCLASS"))
            {
                // The RELATIONSHIPCLASS entry is an XmlNode, not a string. A new traverser is
                // bound to the node's owning document and reads the node into its own dictionary.
                // That dictionary initializes a freshly created RelationshipClass, which replaces
                // any earlier one.
                System.Xml.XmlNode nodes= (System.Xml.XmlNode) values["RELATIONSHIPCLASS"];
                Caldalix.XmlTraverser xmlParser = new Caldalix.XmlTraverser();
                xmlParser.XDocument=nodes.OwnerDocument;
                IDictionary relationshipClassValues;
                relationshipClassValues  = xmlParser.Get(nodes);
                relationshipClass = new RelationshipClass();
                relationshipClass.Init(relationshipClassValues);

            }

        }
        #endregion

    }
}
