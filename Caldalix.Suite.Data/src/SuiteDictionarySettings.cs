/*
 * Data item holding a list of custom dictionary words. InternalInit clears the found flag; only
 * when the values dictionary has a STRINGVALUE entry does it split that entry on spaces into
 * CustomWords and set the flag again. CustomWordsToString joins the list back with single spaces
 * and falls back to the special word.
 */
using System;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    /// <summary>
    /// Summary description for SuiteDictionarySettings.
    /// </summary>
    public class SuiteDictionarySettings : DataItem
    {
        System.Collections.ArrayList customWords;
        /// <summary>
        /// True until InternalInit runs; after that it reports whether STRINGVALUE was present.
        /// </summary>
        bool customDictionaryFound = true;

        private string specialWord = "Caldalix";

        # region Initialization Methods
        /// <summary>
        /// Initialize the Class Values
        /// </summary>
        protected override void InternalInit()
        {
            // Cleared first, so a null dictionary and a missing key both report that no custom
            // dictionary was found.
            customDictionaryFound = false;

            if (values == null)
                return;

            if (values.Contains("STRINGVALUE"))
            {
                customWords = GetCustomWords();
                customDictionaryFound = true;
            }
        }

        # endregion

        #region Constructors
        public SuiteDictionarySettings()
        {
        }
        #endregion

        #region DataSource Properties

        public System.Collections.ArrayList CustomWords
        {
            get { return customWords; }
            set { customWords = value; }
        }

        public bool CustomDictionaryFound
        {
            get { return customDictionaryFound; }
        }

        public string CustomWordsToString
        {
            get
            {
                // An unset or empty list yields the special word alone, not an empty string.
                if (customWords == null || customWords.Count == 0)
                    return specialWord;

                string strReturn = "";

                // Example: [red, blue] builds " red blue", which Trim then turns into "red blue".
                for (int i = 0; i < customWords.Count; i++)
                {
                    strReturn = strReturn + " " + (string)customWords[i];
                }

                strReturn = strReturn.Trim();

                return strReturn;
            }
        }

        #endregion

        System.Collections.ArrayList GetCustomWords()
        {
            string words = "";

            if (values.Contains("STRINGVALUE"))
            {
                words = (string)values["STRINGVALUE"];
            }

            string str = words;

            // Splitting on single spaces keeps empty entries: "red  blue" with two spaces gives
            // red, an empty string and blue.
            string[] s = str.Split(' ');

            System.Collections.ArrayList arrayList = new System.Collections.ArrayList();

            foreach (string str1 in s)
            {
                arrayList.Add(str1);
            }

            if (arrayList.Count == 0)
                arrayList.Add(specialWord);

            return arrayList;
        }
    }
}
