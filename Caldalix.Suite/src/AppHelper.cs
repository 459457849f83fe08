/*
 * Keeps per-application helper objects keyed by HelperType, plus an optional status label. Its
 * static step fetches the user's settings from the server and installs their date and time
 * patterns as the current thread's culture. SetAppDateTimeFormat returns the parsed settings
 * document, from which callers can read further values such as the application version.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Caldalix.Suite;
using Caldalix.Suite.Net;
using System.Globalization;
using System.Threading;

namespace Caldalix.Suite
{
    public class AppHelper : IAppHelper
    {
        private System.Windows.Forms.Label statusDisplay;
        /// <summary>
        /// Starts empty, and entries are added only through the indexer setter.
        /// </summary>
        private IDictionary<HelperType, object> helpers;

        /// <summary>
        /// Sends the senduserdata command, then reads the SHORTDATEPATTERN and SHORTTIMEPATTERN
        /// entries. It falls back to MM/dd/yyyy and hh:mm a when an entry or its STRINGVALUE is
        /// missing. Only InvalidOperationException is caught: it is written to the console and the
        /// traverser is returned as it stands, which is null if the failure came before parsing.
        /// </summary>
        public static XmlTraverser SetAppDateTimeFormat()
        {
            XmlTraverser appSettingsTraverser = null;
            try
            {
                ServerLogicExecutor serverLogicExecutor = new ServerLogicExecutor();
                serverLogicExecutor.ServerSideObject = "com.norlania.servlets.AdminServlet";
                serverLogicExecutor.AddServerParam("cmd", "senduserdata");
                serverLogicExecutor.Execute();

                appSettingsTraverser = new XmlTraverser(serverLogicExecutor.ResponseAsXmlDocument());

                //Set Format for Date - there is no long date pattern so we will use the same one
                IDictionary dateTraverser = appSettingsTraverser.Get("SHORTDATEPATTERN");
                string dateFormat = null;
                if (dateTraverser != null && dateTraverser.Contains("STRINGVALUE"))
                {
                    dateFormat = (string)dateTraverser["STRINGVALUE"];
                }
                else
                {
                    dateFormat = "MM/dd/yyyy";  //default to mm/dd/yyyy if not found
                }

                //Set Format for time
                IDictionary timeTraverser = appSettingsTraverser.Get("SHORTTIMEPATTERN");
                string timeFormat = null;
                if (timeTraverser != null && timeTraverser.Contains("STRINGVALUE"))
                {
                    timeFormat = (string)timeTraverser["STRINGVALUE"];
                }
                else
                {
                    timeFormat = "hh:mm a"; //default to hh:mm a
                }
                // Rewrites a trailing a as tt, so the default hh:mm a becomes hh:mm tt.
                timeFormat = fixTimeFormat(timeFormat);

                //Get time zone - not being used
                IDictionary timeZoneTraverser = appSettingsTraverser.Get("TIMEZONE");
                string timeZone = null;
                if (timeZoneTraverser != null && timeZoneTraverser.Contains("STRINGVALUE"))
                {
                    timeZone = (string)timeZoneTraverser["STRINGVALUE"];
                }

                //Format and set
                if (dateFormat != null && timeFormat != null)
                {
                    // A STRINGVALUE entry holding null leaves its format null, which skips this
                    // block and leaves the culture unchanged.
                    CultureInfo culture = new CultureInfo("en-US");
                    // A new DateTimeFormatInfo starts from invariant defaults, so only the four
                    // patterns set here differ from them; both long patterns reuse the short ones.
                    DateTimeFormatInfo dateTimeFormat = new DateTimeFormatInfo();
                    dateTimeFormat.ShortDatePattern = dateFormat;
                    dateTimeFormat.LongDatePattern = dateFormat;
                    dateTimeFormat.ShortTimePattern = timeFormat;
                    dateTimeFormat.LongTimePattern = timeFormat;
                    // Once the format is attached, the culture becomes both the formatting culture
                    // and the UI culture of the calling thread.
                    culture.DateTimeFormat = dateTimeFormat;

                    //subsequent threads will use this new culture
                    Thread.CurrentThread.CurrentCulture = culture;
                    Thread.CurrentThread.CurrentUICulture = culture;
                }
            }
            catch (InvalidOperationException ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            return appSettingsTraverser;
        }

        /// <summary>
        /// Only a final a is rewritten; an a elsewhere, as in a hh:mm, comes back unchanged, and
        /// null passes through.
        /// </summary>
        private static string fixTimeFormat(string timeFormat)
        {
            if ((timeFormat != null) && timeFormat.EndsWith("a"))
            {
                //DateTimeFormatInfo doesn't use 'a' to Am/pm identifier.  Uses 'tt'
                timeFormat = timeFormat.Substring(0, timeFormat.Length - 1);
                timeFormat = timeFormat + "tt";
            }
            return timeFormat;
        }

        public AppHelper()
        {
            helpers = new Dictionary<HelperType, object>();
        }

        #region IAppHelper Members

        public System.Windows.Forms.Label AppStatusDisplay
        {
            get
            {
                return statusDisplay;
            }

            set
            {
                statusDisplay = value;
            }
        }
        #endregion

        #region IAppHelper Members


        /// <summary>
        /// Reading a type that was never assigned throws KeyNotFoundException, while assigning
        /// again replaces the stored object.
        /// </summary>
        public object this[HelperType helperType]
        {
            get
            {
                return helpers[helperType];
            }
            set
            {
                helpers[helperType] = value;
            }
        }

        #endregion
    }
}
