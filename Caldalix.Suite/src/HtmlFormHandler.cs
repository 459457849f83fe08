/*
 * Scans HTML text for its first form and records the form's method, its action and its named input
 * fields, then rebuilds the field values as query or post data. Both constructors pass the text to
 * ReadContent, which applies LookForAttribute to the form's opening tag and to each input tag.
 * Inputs are stored in a dictionary keyed by upper-cased name. The indexer reads or changes stored
 * values, and Action and createPostData build their output from them, so edits must come before
 * those calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Text;

namespace Caldalix.Suite
{
    class HtmlFormHandler
    {
        public HtmlFormHandler(string content) 
        {
            ReadContent(content);
        }
        public HtmlFormHandler(Stream stream)
        {
            StreamReader reader = new StreamReader(stream);
            ReadContent(reader.ReadToEnd());
        }
        private class InputItem
        {
            public InputItem(string name, string type, string value)
            {
                this.name = name;
                this.type = type;
                this.value = value;
            }
            public string name;
            public string type;
            public string value;
        }

        Dictionary<string, InputItem> inputItems = new Dictionary<string, InputItem>();
        bool hasForm;
        string action;
        string method;

        private void ReadContent(string content)
        {
            // An upper-cased copy allows case-insensitive searching; both strings are cut by the
            // same offsets so that positions found in uContent also apply to content.
            string uContent = content.ToUpper();
            int iPos = uContent.IndexOf("<FORM");
            if (iPos == -1)
                return; // no form here
            content = content.Substring(iPos+5);
            uContent = uContent.Substring(iPos+5);

            // Text up to the next '<' holds the rest of the form tag, which is where METHOD and
            // ACTION are looked for.
            int iEnd = content.IndexOf('<');
            string temp = content.Substring(0, iEnd);
            method = LookForAttribute(temp, "METHOD=").ToUpper();
            // A form without METHOD counts as GET, which makes Action append the fields as a query
            // string.
            if (method == "")
            {
                method = "GET";
            }
            action = LookForAttribute(temp,"ACTION=");
            hasForm = true;

            // Each pass finds the next input tag, reads it up to '>', then cuts both strings past
            // that point so the search moves forward; for example, <input type=text name=user
            // value=a> is stored under USER as TEXT with value a.
            while ((iPos = uContent.IndexOf("<INPUT")) != -1)
            {
                iPos += 6;
                string currInput = content.Substring(iPos);
                iEnd = currInput.IndexOf(">");
                string item = currInput.Substring(0, iEnd);
                string sType = LookForAttribute(item, "TYPE=").ToUpper();
                string sName = LookForAttribute(item, "NAME=");
                // Submit buttons, plain buttons and inputs without a name are left out of the
                // stored fields, so they never reach the post data.
                if (!sType.Equals("SUBMIT") && !sType.Equals("BUTTON") && sName.Length!=0)
                {
                    string sValue = LookForAttribute(item, "VALUE=");
                    // A repeated name, compared case-insensitively, such as a radio button
                    // group, keeps the last input's value.
                    inputItems[sName.ToUpper()] = new InputItem(sName, sType, sValue);
                }
                content = content.Substring(iPos+iEnd);
                uContent = uContent.Substring(iPos + iEnd);
            }
        }

        /// <summary>
        /// Finds the attribute name case-insensitively and reads the text after it up to whitespace
        /// or the end of the tag. When the first character is a double quote, the value runs to the
        /// next double quote instead, so NAME="a b" gives a b. The result is HTML-decoded, and a
        /// missing attribute gives "".
        /// </summary>
        private string LookForAttribute(string tagContent, string attributeName)
        {
            string uTagContent = tagContent.ToUpper();
            int iPos = uTagContent.IndexOf(attributeName);
            if (iPos == -1)
                return "";

            iPos += attributeName.Length;

            string stopChars = " \n\r\t";
            StringBuilder result = new StringBuilder();
            // The counter i makes only the first character of the value able to switch to quoted
            // mode.
            for (int i = 0; iPos <tagContent.Length; iPos++, i++)
            {
                if (i == 0 && tagContent[iPos] == '"')
                {
                    stopChars = new string('"', 1);
                    continue;
                }

                if (stopChars.IndexOf(tagContent[iPos]) != -1)
                {
                    break;
                }
                else
                {
                    result.Append(tagContent[iPos]);
                }
            }

            return HttpUtility.HtmlDecode(result.ToString());
        }

        /// <summary>
        /// Escapes only '&amp;' as %26 (char code 38 in hex), so a value cannot split the
        /// name=value pairs; every other character, spaces included, passes through unchanged.
        /// </summary>
        public static string FormUrlEncode(string item)
        {
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < item.Length; i++)
            {
                char currChar = item[i];
                if (currChar == '&')
                {   // this is the only character we are going to change.
                    result.AppendFormat("%{0,2:X}", (int)item[i]);
                }
                else
                {
                    result.Append(item[i]);
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// Joins the fields as name=value pairs separated by '&amp;', in dictionary order. Names
        /// keep their original case and are not encoded. Values go through FormUrlEncode when
        /// formUrlEncode is true, or through HttpUtility.UrlPathEncode otherwise.
        /// </summary>
        public string createPostData(bool formUrlEncode)
        {
            StringBuilder result = new StringBuilder();
            foreach (var entry in inputItems)
            {
                InputItem data = entry.Value;

                if (result.Length != 0)
                {
                    result.Append('&');
                }
                result.AppendFormat("{0}={1}", data.name,
                    formUrlEncode ?
                        FormUrlEncode(data.value) :
                        HttpUtility.UrlPathEncode(data.value)
                );
            }
            return result.ToString();
        }

        public string Method { get { return method; } }
        /// <summary>
        /// The method was upper-cased when read, so a form written with method=post still matches.
        /// </summary>
        public bool IsPost { get { return method.Equals("POST"); } }

        /// <summary>
        /// For GET, the fields are appended as a query string, joined with '&amp;' when the action
        /// already has a '?'; for example, action login.jsp with user=a gives login.jsp?user=a. Any
        /// other method returns the action as read.
        /// </summary>
        public string Action
        {
            get
            {
                if (method.Equals("GET"))
                {
                    StringBuilder option = new StringBuilder();
                    option.Append(action);
                    string temp = createPostData(false);
                    if (temp.Length != 0)
                    {
                        if (action.Contains("?"))
                        {
                            option.Append('&');
                        }
                        else
                        {
                            option.Append('?');
                        }
                        option.Append(temp);
                    }
                    return option.ToString();
                }
                return action;
            }
        }
        public bool HasForm { get { return hasForm; } }

        /// <summary>
        /// Lookups are case-insensitive through ToUpper. An unknown name reads as "", and setting
        /// an unknown name is ignored, so this indexer cannot add new fields.
        /// </summary>
        public string this[string name]
        {
            get 
            {
                if (inputItems.ContainsKey(name.ToUpper()))
                {
                    InputItem item = inputItems[name.ToUpper()];
                    return item.value;
                }
                return "";
            }
            set 
            {
                if (inputItems.ContainsKey(name.ToUpper()))
                {
                    InputItem item = inputItems[name.ToUpper()];
                    item.value = value;
                }
            }
        }
        public bool HasValue(string name)
        {
            return inputItems.ContainsKey(name.ToUpper());
        }
    }
}
