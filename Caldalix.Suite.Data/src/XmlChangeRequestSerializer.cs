/*
 * Builds a change request as XML text by appending to one StringBuilder. StartObject and
 * StartProperty write opening tags, Value writes content, and the End methods write closing tags.
 * Nothing checks nesting or resets the builder, so callers must balance the calls, and DataString
 * returns everything appended so far.
 */
#region Using directives

using System;
using System.Xml.Schema;
using System.Text;
using NullableTypes;

using Caldalix.Suite;



#endregion Using directives

namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Serialize data object to the ChangeRequest xml string.
    /// </summary>
    public class XmlChangeRequestSerializer : IDataChangeRequestSerializer
    {
        public XmlChangeRequestSerializer()
        {
            this.objectTag = "Object" ;
            this.xmlBuilder = new StringBuilder();
        }

        #region Methods
        #region IDataChangeRequestSerializer Members

        public string DataString
        {
            get
            {
                return xmlBuilder.ToString();
            }
        }

        public void StartObject(string name, string svrName, int recordId, string op)
        {
            // Opens an element named by objectTag with Name, ServerName, Id and Op attributes,
            // taking the arguments as given; recordId is written with ToString.
            this.xmlBuilder.Append("<" + this.objectTag + "  Name=\"" + name + "\"" + " ServerName=\"" + svrName + "\"" + " Id=\"" + recordId.ToString() + "\"" + " Op=\"" + op + "\"" + " >");
        }

        public void EndObject()
        {
            this.xmlBuilder.Append("</" + this.objectTag + ">");

        }

        public void StartProperty(string name, string svrName)
        {
            // The two-argument form passes null keys, so neither foreign key attribute is written.
            this.StartProperty(name, svrName, null, null);
        }

        public void StartProperty(string name, string svrName, string fkToMaster, string fkInMaster)
        {
            // Dollar signs in the property name are replaced with ZenvitiaUtil.DollarReplacer
            // before the name is written.
            name = Caldalix.ZenvitiaUtil.ReplaceAll(name, "$", Caldalix.ZenvitiaUtil.DollarReplacer);
            this.xmlBuilder.Append("<Property Name=\"" + name + "\" ServerName= \"" + svrName + "\" ");
            if (fkToMaster != null)
            {
                this.xmlBuilder.Append(" ForeignKeyToMaster=\"" + fkToMaster + "\" ");
            }
            if (fkInMaster != null)
            {
                this.xmlBuilder.Append(" ForeignKeyInMaster=\"" + fkInMaster + "\" ");
            }
            this.xmlBuilder.Append(">");
        }

        public void Value(string value, bool encode)
        {
            // A null value writes nothing, leaving the property empty; with encode true, the text
            // goes through XmlUtil.XmlEncode first.
            if (value == null) return;
            value = encode ? Caldalix.XmlUtil.XmlEncode(value) : value;
            this.xmlBuilder.Append(value);
        }

        public void EndProperty()
        {
            this.xmlBuilder.Append("</Property>");
        }
        #endregion

        #endregion Methods

        #region Data Members
        StringBuilder xmlBuilder;
        string objectTag;
        #endregion Data Members

    }
}
