/*
 * Holds one link between a matter type and a phase, read from a dictionary. Init converts the
 * string id fields to integers, uses -1 for any that are absent, and builds a nested Phase from
 * the XmlNode stored under PHASE. PhaseName and PhaseAcca then read through that Phase, falling
 * back to an empty string when none was loaded.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using NullableTypes;
using Caldalix;

namespace Caldalix.Suite.Data
{
    public class MatterTypePhase : DataItem
    {

        private NullableInt32 matterTypePhase_id;
        private NullableString matterType_cd;
        private NullableInt32 phase_id;
        private NullableInt32 matterType_cat;
        
        private Phase phase;
       

        public MatterTypePhase() : base()
        {
        }


        public NullableInt32 MatterTypePhase_id
        {
            get { return matterTypePhase_id; }
            set { matterTypePhase_id = value; }
        }
        public NullableString MatterType_cd
        {
            get { return matterType_cd; }
            set { matterType_cd = value; }
        }
        public NullableInt32 Phase_id
        {
            get { return phase_id; }
            set { phase_id = value; }
        }
        public NullableInt32 MatterType_cat
        {
            get { return matterType_cat; }
            set { matterType_cat = value; }
        }

        public Phase Phase 
        {
            get { return phase; }
            set { phase = value; }
        }

        public NullableString PhaseName
        {
            get
            {   
                    // Gives an empty string, not null, when no Phase has been loaded or assigned.
                    if(phase != null) return phase.PhaseName;
                return (NullableString)"";
            }
        
        }

        public NullableString PhaseAcca
        {
            get
            {
                if(phase != null) return phase.Acca;
                return (NullableString)"";
            }

        }
        public override void Init(IDictionary values)
        {
            base.Init(values);

            // base.Init runs even for null or empty input; the early return then leaves every
            // field here unchanged.
            if (values == null || values.Count == 0) return;

            // Example: "42" gives 42, a missing key gives -1, and a key holding a null string
            // gives 0, since Convert.ToInt32 maps a null string to zero.
            matterTypePhase_id = (values.Contains("MATTERTYPEPHASE_ID"))
                ? (NullableInt32)Convert.ToInt32((string)values["MATTERTYPEPHASE_ID"])
                : (NullableInt32)(-1);

            phase_id = (values.Contains("PHASE_ID"))
                ? (NullableInt32)Convert.ToInt32((string)values["PHASE_ID"])
                : (NullableInt32)(-1);

            matterType_cd = (NullableString)(string)values["MATTERTYPE_CD"];
            matterType_cat = (values.Contains("MATTERTYPE_CAT"))
                ?(NullableInt32)Convert.ToInt32((string)values["MATTERTYPE_CAT"])
                :(NullableInt32)(-1);

            // The PHASE value must be an XmlNode; a traverser over its owner document turns it
            // into the dictionary that Phase.Init expects.
            if (values.Contains("PHASE"))
            {
                XmlNode node = (XmlNode)values["PHASE"];
                XmlTraverser traverser = new XmlTraverser();
                traverser.XDocument = node.OwnerDocument;
                IDictionary values2 = traverser.Get(node);
                phase = new Phase();
                phase.Init(values2);    
            }
        }
    }
}
