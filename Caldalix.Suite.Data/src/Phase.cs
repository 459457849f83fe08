/*
 * Phase holds one phase row: id, name, an acca code, who changed it and when, and a required flag.
 * The flag is kept both as a "T"/"F" string and as a boolean. Init fills all of these from a
 * dictionary of strings, and ToString joins the acca code and the name into a display label.
 */
using System;
using System.Collections;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class Phase : DataItem
    {
        private NullableInt32  phase_ID       =null;
        private NullableString phaseName      =null;
        private NullableString acca           =null;   
        private NullableString required       =null;
        private NullableBoolean boolRequired   =null;
        private NullableString changeBy   =null;
        private NullableDateTime lastChange   =null;

        public Phase()
        {
        }

        //Accessors

        public NullableInt32 Phase_ID
        {
        set { phase_ID = value; }
        get { return phase_ID; }
        }

        public NullableString PhaseName
        {
            set { phaseName = value; }
            get { return phaseName; }
        }

        public NullableString Acca
        {
        set { acca = value; }
        get { return acca; }
        }

        public NullableString Required
        {
            set { required  = value; }
            get { return required; }
        }

        public NullableBoolean BoolRequired
        {
            // Setting the boolean also rewrites the string form: a value whose IsTrue is true
            // stores "T", anything else stores "F". Setting Required directly does not update
            // boolRequired.
            set 
            {
                boolRequired = value; 
                required = boolRequired.IsTrue?(NullableString)"T":(NullableString)"F";
            }
            get { return boolRequired; }
        }

        public NullableString ChangeBy
        {
            set { changeBy = value; }
            get { return changeBy; }
        }

        public NullableDateTime LastChange
        {
            set { lastChange = value; }
            get { return lastChange; }
        }

        public override void Init(IDictionary values)
        {
            base.Init(values);

            if (values == null || values.Count == 0)
            {
                return;
            }

            // A missing PHASE_ID becomes -1 rather than null.
            phase_ID = values.Contains("PHASE_ID") ? new NullableInt32(Convert.ToInt32((string)values["PHASE_ID"])) : new NullableInt32(-1);
            
            phaseName = (NullableString)(string)values["PHASENAME"];
            required = (NullableString)(string)values["REQUIRED"];
            // Only the exact string "T" counts as true, so "t", "Y" or an empty value give false.
            // A missing key gives NullableBoolean.False.
            boolRequired = values.Contains("REQUIRED") ? new NullableBoolean(((string)values["REQUIRED"]) == "T") : NullableBoolean.False;
            acca = (NullableString)(string)values["ACCA"];
            changeBy = values.Contains("CHANGEBY") ? (NullableString)(string)values["CHANGEBY"] : NullableString.Null;
            // LASTCHANGE is parsed by Convert.ToDateTime under the current culture. Absent
            // CHANGEBY and LASTCHANGE keys give explicit null values.
            lastChange = values.Contains("LASTCHANGE") ? new NullableDateTime(Convert.ToDateTime((string)values["LASTCHANGE"])) : NullableDateTime.Null;
        }

        public override string ToString()
        {
            string desc = String.Empty;

            // Each part is skipped when null or empty. For acca "A1" and name "Design" the label
            // is "A1 - Design". With only one part the label is that part alone, and with neither
            // it is an empty string.
            if (!acca.IsNull && !acca.IsEmpty)
            {
              desc = desc + acca.Value;
              if (!phaseName.IsNull && !phaseName.IsEmpty)
              { desc = desc + " - "; }
            }
            
            if (!phaseName.IsNull && !phaseName.IsEmpty)
            {
                desc = desc + phaseName.Value;
            }
            
            return desc;
        }
    }
}
