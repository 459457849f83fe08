/*
 * Sends calendar server connection details to a server command and turns the reply into a message
 * to display. Each method builds an argument map, encrypts only the password, runs the command
 * through ServerLogicExecutor and reads the reply into a CalendarLinkOptions object at the
 * CALENDARLINKOPTIONS node. It then returns either a fixed success text or the server's error
 * text. Any exception inside the try block is caught and its message returned, so callers get a
 * string and no exception from these methods.
 */
using System;
using System.Collections.Generic;

using NullableTypes;

using Caldalix.Suite.Net;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin
{
    public class CalendarLinkHelper
    {

        /// <summary>
        /// Success and failure are both plain text, so a caller can tell success only by the fixed
        /// validation message.
        /// </summary>
        public static string testExchangeConnection(string calendarLinkUrl,
            string serverType,
            string exchangeServerUrl,
            string exchangeServerAutodiscoverUrlDomain,
            string exchangeServerUser,
            string exchangeServerPassword)
        {
            string returnMessage;
            try
            {
                IDictionary<string, string> args = new Dictionary<string, string>();
                args.Add("forceNoXsl", "true");
                args.Add("calendarLinkUrl", calendarLinkUrl);
                args.Add("serverType", serverType);
                args.Add("exchangeServerUrl", exchangeServerUrl);
                args.Add("exchangeServerAutodiscoverUrlDomain", exchangeServerAutodiscoverUrlDomain);
                args.Add("exchangeServerUser", exchangeServerUser);
                // The password is the only argument encrypted before sending; the user, URLs and
                // domain go as given.
                args.Add("exchangeServerPassword", NORLANIACryptRC4MD5.EncryptString(exchangeServerPassword, "CALENDAR_PASSWORD_KEY_PLACEHOLDER"));

                XmlTraverser queryTraverser =
                  ServerLogicExecutor.ExecCommand("com.norlania.servlets.CalendarServlet", "testcalendarlinkconnection",
                  args, true);
                
                CalendarLinkOptions calendarLinkOptionsInfo = new CalendarLinkOptions();
                calendarLinkOptionsInfo.XPath = "CALENDARLINKOPTIONS";
                calendarLinkOptionsInfo.Init(queryTraverser);
                // Any IsSuccessful value other than the string "true" leads to the error branch.
                if (calendarLinkOptionsInfo.IsSuccessful.Equals((NullableString)"true"))
                {
                    returnMessage = "Information was successfully validated.";
                }
                else
                {
                    // An exception thrown while reading Value here goes to the catch below, and
                    // its message is returned instead.
                    returnMessage = calendarLinkOptionsInfo.ErrorMessage.Value;
                }
            }
            catch (Exception ex)
            {
                // Failures while building arguments, calling the server or reading the reply
                // become the returned text, shown like a server error message.
                returnMessage = ex.Message;
            }

            return returnMessage;
        }

        /// <summary>
        /// Follows the same steps as testExchangeConnection, but sends Domino fields, including the
        /// mail file, and has no autodiscover domain.
        /// </summary>
        public static string testDominoConnection(string calendarLinkUrl,
            string serverType,
            string dominoServerUrl,
            string dominoServerUser,
            string dominoServerPassword,
            string dominoServerMailFile) 
        {
            string returnMessage;
            try
            {
                IDictionary<string, string> args = new Dictionary<string, string>();
                args.Add("forceNoXsl", "true");
                args.Add("calendarLinkUrl", calendarLinkUrl);
                args.Add("serverType", serverType);
                args.Add("dominoServerUrl", dominoServerUrl);
                args.Add("dominoServerUser", dominoServerUser);
                // Uses the same key as the Exchange test, so both passwords are encrypted the same
                // way.
                args.Add("dominoServerPassword", NORLANIACryptRC4MD5.EncryptString(dominoServerPassword, "CALENDAR_PASSWORD_KEY_PLACEHOLDER"));
                args.Add("dominoServerMailFile", dominoServerMailFile);

                XmlTraverser queryTraverser =
                  ServerLogicExecutor.ExecCommand("com.norlania.servlets.CalendarServlet", "testCalendarLinkConnection",
                  args, true);
                
                CalendarLinkOptions calendarLinkOptionsInfo = new CalendarLinkOptions();
                calendarLinkOptionsInfo.XPath = "CALENDARLINKOPTIONS";
                calendarLinkOptionsInfo.Init(queryTraverser);
                if (calendarLinkOptionsInfo.IsSuccessful.Equals((NullableString)"true"))
                {
                    returnMessage = "Information was successfully validated.";
                }
                else
                {
                    returnMessage = calendarLinkOptionsInfo.ErrorMessage.Value;
                }
            }
            catch (Exception ex)
            {
                returnMessage = ex.Message;
            }

            return returnMessage;
        }
    }
}
