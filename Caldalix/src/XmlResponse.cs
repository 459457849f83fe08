using System;
using System.IO;
using System.Xml;


namespace Caldalix
{
    /// <summary>
    /// A wrapper for webresponse (mostly Xml) where it stores it in 
    /// a local buffer that can be read multiple times. 
    /// The alternative is to store it a variable that can read once
    /// </summary>
    public class XmlResponse
    {
        private Stream serverStream;
        private string xmlString;
        private bool deCompress;

        public XmlResponse(object serverResponse) : this(serverResponse, false)
        {
        }

        /// <summary>
        /// Xml Response constructor
        /// </summary>
        /// <param name="serverResponse">webresponse from a web request.</param>
        /// <param name="deCompress">Is response GZIP compressed?</param>
        public XmlResponse(object serverResponse, bool deCompress)
        {
            this.deCompress = deCompress;
            // The response object must be a Stream, or the cast throws here.
            this.serverStream = (Stream) serverResponse;
        }


        private string convertResponseToXmlString()
        {
            // Caches the text so the server stream, readable once, is consumed only on the first
            // call.
            if (xmlString != null && !xmlString.Equals(""))
                return xmlString;
            StreamUtil mStream = new StreamUtil(serverStream);

            try
            {
                xmlString = mStream.ConvertToString(deCompress);
            }
            catch (Exception e)
            {
                throw e;
            }
            return xmlString;
        }

        private XmlTextReader convertResponseToXmlReader()
        {
            string s = convertResponseToXmlString();
            StringReader sReader = new StringReader(s);
            XmlTextReader xTReader = new XmlTextReader(sReader);
            // A null resolver stops the reader from fetching external DTDs or entities.
            xTReader.XmlResolver = null;
            return xTReader;
        }

        private XmlDocument convertResponseToXmlDocument()
        {
            XmlTextReader xReader = convertResponseToXmlReader();

            XmlDocument xDocument = new XmlDocument();
            try
            {
                xDocument.Load(xReader);

            }
            catch (Exception e)
            {
                // need to parse to see if there is a server error
                
                    if (xmlString.Contains("<meta") || xmlString.Contains("<body") || xmlString.Contains("<script"))
                    {
                        // this is likely a display the user friendly error message page, we need to parse
                        System.Text.StringBuilder sb = new System.Text.StringBuilder();
                        sb.Append("Xml result actually contains HTML source");
                        // Takes the text between the element carrying class="notification" and its
                        // first closing div.
                        int x = xmlString.IndexOf("class=\"notification\""); // found in display.ashx.cs
                        if (x != -1)
                        {
                            string str = xmlString.Substring(x);
                            x = str.IndexOf(">");
                            if (x != -1)
                            {
                                str = str.Substring(x + 1);
                                x = str.IndexOf("</div>");
                                if (x != -1)
                                {
                                    str = str.Substring(0, x);
                                    // now remove html characters (&nbsp; etc) and tags
                                    System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("<[^>]*>");
                                    // Tags become spaces, then three passes each halve the runs of
                                    // double spaces, e.g. eight spaces become one.
                                    str = regex.Replace(str, " ");
                                    str = str.Replace("  ", " ");
                                    str = str.Replace("  ", " ");
                                    str = str.Replace("  ", " ");
                                    sb.Append(" containing the following notification: ");
                                    sb.Append(str);
                                    // Replaces the cached text with the message, so later
                                    // XmlString calls return it instead of the raw reply.
                                    xmlString = sb.ToString();
                                }
                            }
                        }
                    }
                
                // Failure is shown to the user and reported as a null document, not as an
                // exception.
                System.Windows.Forms.MessageBox.Show("Invalid response from server. " + e.Message + "- Server Response: \"" + xmlString + "\"");
                return null;
            }
            return xDocument;
        }

        public string XmlString
        {
            get { return convertResponseToXmlString(); }
        }

        public XmlTextReader XmlReader
        {
            get { return convertResponseToXmlReader(); }
        }

        public XmlDocument XmlDoc
        {
            // Each access reparses and builds a new document.
            get { return convertResponseToXmlDocument(); }
        }


    }


}
