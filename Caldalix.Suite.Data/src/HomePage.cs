/*
 * Holds one home page design: its id, the owning user's id, the design data as text, and the
 * owner's user and login names. Init fills these from a server dictionary. DESIGNDATA may arrive
 * either as a string or as an XmlElement, and an element is written back out as indented text
 * without its wrapper tags. A USER element is scanned child by child for the name, id and login
 * fields.
 */
using System;
using System.IO;
using System.Collections;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Caldalix.Suite;
using System.Security.Policy;
using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    public class HomePage : DataItem
    {
        #region private attributes
        /// <summary>
        /// Plain ints, not nullable: an id whose key is absent stays 0.
        /// </summary>
        private int homePageDesign_id;
        private int user_id;
        private string designData;
        private string userName;
        private string loginName;
        #endregion

        public HomePage() { }

        public int HomePageDesign_id
        {
            get
            {
                return homePageDesign_id;
            }
            set
            {
                homePageDesign_id = value;
            }
        }

        public int User_id
        {
            get
            {
                return user_id;
            }
            set
            {
                user_id = value;
            }
        }

        public string DesignData
        {
            get
            {
                return designData;
            }
            set
            {
                designData = value;
            }
        }

        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        public string LoginName
        {
            get
            {
                return loginName;
            }
            set
            {
                loginName = value;
            }
        }
        
        /// <summary>
        /// serverData must not be null, since Contains is called on it at once; base.Init is not
        /// called here, so only the fields below are filled.
        /// </summary>
        public override void Init(IDictionary serverData)
        {
            if (serverData.Contains("HOMEPAGEDESIGN_ID"))
                homePageDesign_id = Convert.ToInt32(serverData["HOMEPAGEDESIGN_ID"]);
            if (serverData.Contains("USER_ID"))
                user_id = Convert.ToInt32(serverData["USER_ID"]);

            if (serverData.Contains("DESIGNDATA"))
            {
                if (serverData["DESIGNDATA"] is string)
                {
                    // A string value is taken exactly as received.
                    this.DesignData = (string)serverData["DESIGNDATA"];
                }
                else if (serverData["DESIGNDATA"] is System.Xml.XmlElement)
                {
                    // store this xml as a string, without the root <DESIGNDATA> </DESIGNDATA> tags.
                    // to the persistence mechanism "DESIGNDATA" is a string, and it can take apart and
                    // create this element if it is given a string with xml in it matching the expected
                    // format.

                    System.IO.StringWriter sw = new StringWriter();
                    // Writing through an XmlTextWriter into a StringWriter captures the element's
                    // markup as text, and Indented formatting adds line breaks and indentation
                    // between nested elements.
                    XmlTextWriter xw = new XmlTextWriter(sw);
                    xw.Formatting = Formatting.Indented;
                    ((XmlElement)serverData["DESIGNDATA"]).WriteTo(xw);
                    string designDataString = sw.ToString();
                    // Plain text replacement: "<DESIGNDATA>\n  <A />\n</DESIGNDATA>" becomes "\n
                    // <A />\n". Only the exact attribute-free tag text matches, and any same-named
                    // inner tags are removed as well.
                    designDataString = designDataString.Replace("<DESIGNDATA>", "");
                    designDataString = designDataString.Replace("</DESIGNDATA>", "");
                    this.DesignData = designDataString;
                    sw.Close();
                }
            }

            if (serverData.Contains("USER"))
            {
                // Any USER value that is not an XmlElement is ignored and leaves the name fields
                // unchanged.
                if (serverData["USER"] is System.Xml.XmlElement)
                {
                    XmlNode xn = (XmlNode)serverData["USER"];
                    for (int i = 0; i < xn.ChildNodes.Count; i++)
                    {
                        // A USER_ID child overwrites the top-level USER_ID read above. Each
                        // matched child is expected to hold its text as its first child node.
                        if (xn.ChildNodes[i].Name == "USERNAME")
                            this.UserName = xn.ChildNodes[i].FirstChild.Value;
                        else if (xn.ChildNodes[i].Name == "USER_ID")
                            this.User_id = Convert.ToInt32(xn.ChildNodes[i].FirstChild.Value);
                        else if (xn.ChildNodes[i].Name == "LOGINNAME")
                            this.LoginName = xn.ChildNodes[i].FirstChild.Value;
                    }
                }
            }
        }
    }
}
