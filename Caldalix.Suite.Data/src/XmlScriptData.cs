/*
 * Carries one script definition's class name, name, type and support-scripts element, copied from
 * a parsed dictionary, together with the path of the file it came from.
 */
#region Using directives
using System;
using System.Collections;
using System.Xml;
using System.Xml.Schema;
using System.Security.Cryptography;

using Caldalix.Classes;
using Caldalix.Suite;
using NullableTypes;
using System.Collections.Generic;

#endregion Using directives

#pragma warning disable 0618

namespace Caldalix.Suite.Data
{
    /// <summary>
    /// The Data Helper class for definitions for each of several script types in the xml script file, such as
    /// Workflows (rules), Validations, Update methods...
    /// </summary>
    public class XmlScriptData 
    {
        public XmlScriptData(IDictionary dataHash, string xmlfile)
        {
            // A null dictionary or any missing key leaves the matching field null; only xmlFile is
            // always set.
            if (dataHash != null)
            {
                if (dataHash.Contains("CLASSNAME"))
                {
                    this.classname = (string)dataHash["CLASSNAME"];
                }
                if (dataHash.Contains("NAME"))
                {
                    this.name = (string)dataHash["NAME"];
                }
                if (dataHash.Contains("TYPE"))
                {
                    this.type = (string)dataHash["TYPE"];
                }
                if (dataHash.Contains("SUPPORTSCRIPTS"))
                {
                    // The SUPPORTSCRIPTS entry must be an XmlElement, since it is cast rather than
                    // read as text.
                    this.supportScriptsElement = (XmlElement)dataHash["SUPPORTSCRIPTS"];
                }
                
            }
            this.xmlFile = xmlfile;
        }
        #region Data Members
        /// <summary>
        /// Fields are public and stay writable after construction; type keeps the string exactly as
        /// received.
        /// </summary>
        public string type; // rule/validation/update.
        public string classname;
        public string name;
        public  XmlElement  supportScriptsElement;
        public string xmlFile;
        #endregion Data Member

    }
}
