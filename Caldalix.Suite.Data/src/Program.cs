/*
 * Program holds a program id, its name and a list of Module objects. The list is created once in
 * the constructor, and InternalInit appends modules read from a MODULES XML node. Because the list
 * is never cleared, a second initialization adds its modules after the first ones.
 */
using System;
using System.Collections;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class Program : DataItem
    {
        
        private NullableInt32  program_id       =null;
        private NullableString programName      =null;
        private IList modules;
        public Program()
        {
            modules = new ArrayList();                 
           }

        #region Accessors

        public NullableInt32 Program_id
        {
            set { program_id = value; }
            get { return program_id; }
        }
        
        public NullableString ProgramName
        {
            set { programName = value; }
            get { return programName; }
        }
        /// <summary>
        /// There is only a getter, but callers receive the live list itself and can add or remove
        /// modules through it.
        /// </summary>
        public IList Modules
        {
        get { return modules; }
        }
        #endregion

        protected override void InternalInit()
        {
            base.InternalInit();

            // PROGRAM_ID and PROGRAMNAME are read without a Contains check. Convert.ToInt32 throws
            // FormatException on a non-integer string.
            program_id =  (NullableInt32) Convert.ToInt32((string)values["PROGRAM_ID"]);
            programName =  (NullableString)(string)values["PROGRAMNAME"];

            if (values.Contains("MODULES"))
            {
                System.Xml.XmlNode elements;
                elements =(System.Xml.XmlNode) values["MODULES"];

                Caldalix.XmlTraverser xmlParser = new Caldalix.XmlTraverser();
                xmlParser.XDocument = elements.OwnerDocument;
                IDictionary dict;
                // A node named ROW is one module and is read directly. Any other node is treated
                // as a container whose children GetAll returns as a list of dictionaries; empty
                // dictionaries are skipped.
                if (elements.Name == "ROW")
                {
                    dict  = xmlParser.Get(elements);
                    Module module= new Module();
                    module.Init(dict);
                    modules.Add(module); 
                }
                else
                {

                    IList info = (IList)xmlParser.GetAll(elements);

                    IEnumerator enumerator = info.GetEnumerator();
                    while (enumerator.MoveNext())
                    {
                        IDictionary moduleValues = (IDictionary)enumerator.Current;
                        if (moduleValues.Count != 0)
                        {
                            Module module = new Module();
                            module.Init(moduleValues);
                            modules.Add(module);
                        }
                    }
                }
            }
        }
    }
}
