/*
 * Holds one module record together with its related program and dynamic filters. InternalInit
 * reads the inherited values dictionary, converting numeric strings, and uses a traverser over
 * each node's owner document to turn the XmlNodes under PROGRAM and DYNAMICFILTERS into a nested
 * Program and DynamicFilter objects. The constructor creates the filter list once, and after that
 * it is only ever appended to. Equals treats two modules as equal by id and name alone.
 */
using System;
using System.Collections;
using System.Xml;

using NullableTypes;
using Caldalix;

namespace Caldalix.Suite.Data
{
	public class Module : DataItem
	{
		private NullableInt32  module_id;
		private NullableString name;
		private NullableString caption;
		private NullableInt32  program_id;
        private NullableInt32 position;

        private Program program;

        private IList dynamicFilters;

		public Module()
		{
            // Created here and exposed without a setter; InternalInit only adds to it, so running
            // it twice on one instance leaves duplicate filters.
            dynamicFilters = new ArrayList();
		}
        public NullableInt32 Program_id { get { return program_id; } }
        public NullableInt32 Position 
        {
            get { return position; }
            set { position = value; }
        
        }

		public NullableInt32 Module_id
		{
			get { return module_id; }
			set{ module_id = value; }
		}
        public NullableString Caption
		{
			get { return caption; }
			set{ caption = value;}
		}
        public NullableString Name
		{
			get { return name; }
			set { name = value; }
		}

        public Program Program
        {
            get { return program; }
            set { program = value; }
        }
        public IList DynamicFilters
        {
            get { return dynamicFilters; }
        }

        protected override void InternalInit()
        {
            base.InternalInit();

            // Numeric fields change only when their key is present; NAME and CAPTION are read
            // without that check.
            if(values.Contains("MODULE_ID")) module_id = (NullableInt32)Convert.ToInt32((string)values["MODULE_ID"]);
            name = (NullableString)(string)values["NAME"];
            caption = (NullableString)(string)values["CAPTION"];

            if(values.Contains("PROGRAM_ID")) program_id = (NullableInt32)Convert.ToInt32((string)values["PROGRAM_ID"]);
            if (values.Contains("POSITION")) position = (NullableInt32)Convert.ToInt32((string)values["POSITION"]);

            if (values.Contains("PROGRAM"))
            {
                XmlNode node = (XmlNode)values["PROGRAM"];
                XmlTraverser traverser = new XmlTraverser();
                traverser.XDocument = node.OwnerDocument;
                IDictionary values2 = traverser.Get(node);
                program = new Program();
                program.Init(values2);
            }

            if (values.Contains("DYNAMICFILTERS"))
            {
                XmlNode node = (XmlNode)values["DYNAMICFILTERS"];
                XmlTraverser traverser = new XmlTraverser();
                traverser.XDocument = node.OwnerDocument;
                
                IDictionary values2;
                DynamicFilter filter;

                // A node named ROW is one filter row by itself; the return ends InternalInit,
                // which has nothing left to do after this block.
                if (node.Name == "ROW")
                {
                    values2 = traverser.Get(node);
                    filter = new DynamicFilter();
                    filter.Init(values2);
                    dynamicFilters.Add(filter);
                    return;
                }

                // Otherwise GetAll yields a dictionary per child row. The cast needs the returned
                // collection to implement IList, and empty dictionaries are skipped.
                IList nodes = (IList)traverser.GetAll(node);
                IEnumerator cursor = nodes.GetEnumerator();

                while (cursor.MoveNext())
                {
                    values2 = (IDictionary)cursor.Current;
                    if (values2.Count == 0) continue;

                    filter = new DynamicFilter();
                    filter.Init(values2);
                    dynamicFilters.Add(filter);
                }

            }

        }

        public override bool Equals(object obj)
        {
            // Caption, Program_id, Position, Program and the filters play no part: two modules
            // with id 5 and name "Billing" are equal whatever else differs.
            if (!(obj is Module))
            {
                return false;
            }
            Module othrModule = (Module)obj;
            bool equal = true;

            // Comparing NullableInt32 gives a NullableBoolean, and that type's rules apply
            // when either side is null.
            if (module_id != othrModule.Module_id)
            {
                equal = false;
            }

            if (name != othrModule.Name)
            {
                equal = false;
            }
            return equal;
        }
    }
}
