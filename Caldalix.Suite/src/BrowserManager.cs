/*
 * Builds server URLs for the application's web pages and opens them in an embedded Internet
 * Explorer control that shares the desktop client's session. The two Get methods join the
 * configured base URL with a relative path and append the session's appstamp and forceXsl=true.
 * NavigateToNORLANIAWebUrl adds whichever of those parameters, or the CSRF token, a URL lacks,
 * copies the JSESSIONID cookie from SessionState into the WinInet cookie store, and navigates. It
 * then hooks the browser's new-window event so that pop-ups open in a BrowserContainer window.
 */
using Caldalix.Suite.Net;
using System;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using AxSHDocVw;
using Caldalix.UI;
using Caldalix.Utils;

namespace Caldalix.Suite
{
    public class BrowserManager
    {

        [DllImport("wininet.dll", SetLastError = true)]
        public static extern bool InternetGetCookie(
            string url, string cookieName, StringBuilder cookieData, ref int size);

        /// <summary>
        /// Writes a cookie into the WinInet store used by the hosted browser, so requests it makes
        /// for the given URL carry that cookie.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true)]
        public static extern bool InternetSetCookie(
       string url, string cookieName, string cookieData);

        /// <summary>
        /// In the code shown, this is read only to add a random query value when a navigation must
        /// bypass the cache.
        /// </summary>
        Random rng = new Random();

        public BrowserManager()
        {
        }

        public string GetNORLANIAWebUrl(string serverObject)
        {
            String url = SessionState.GetInstance().ConnectionSettings.Url;
            if (serverObject == null) serverObject = "";
            serverObject = serverObject.Trim();
            if (serverObject.StartsWith("/")) serverObject = serverObject.Substring(1);
        
            if (url.EndsWith("/")) url = url.Substring(0, url.Length - 1);

            String appstamp = SessionState.GetInstance().ServerSessionParams["APPSTAMP"];
            url = url+"/"+serverObject;
            String s = "?";
            if (url.IndexOf("?") > -1) s = "&";
            url = url + s + "appstamp=" + appstamp;
            url = url + "&forceXsl=true";
            
            return url;
        }

        /// <summary>
        /// Works like GetNORLANIAWebUrl, except that a trailing slash on the base URL is not
        /// removed here.
        /// </summary>
        public string GetNORLANIAWebStaticUrl(string partUrl)
        {
            String url = SessionState.GetInstance().ConnectionSettings.Url;
            if (partUrl == null) partUrl = "";
            partUrl = partUrl.Trim();
            if (partUrl.StartsWith("/")) partUrl = partUrl.Substring(1);

            String appstamp = SessionState.GetInstance().ServerSessionParams["APPSTAMP"];
            url = url + "/" + partUrl;
            String s = "?";
            if (url.IndexOf("?") > -1) s = "&";
            url = url + s + "appstamp=" + appstamp;
            url = url + "&forceXsl=true";

            return url;
        }

        public void NavigateToNORLANIAWebUrl(AxSHDocVw.AxWebBrowser webBrowser, String url)
        {
            NavigateToNORLANIAWebUrl(webBrowser, url, false);
        }

        public void NavigateToNORLANIAWebUrl(AxSHDocVw.AxWebBrowser webBrowser, String url, bool noCache)
        {
            // A null or empty URL returns at once without navigating or setting cookies.
            if (url==null || url == "") return;

            String sep = "&";
            bool containsParams = url.IndexOf("?") > -1;
            if (!containsParams) sep = "?";
            // Each presence check is a plain substring search over the whole URL, so the name
            // appearing anywhere, even inside a value, counts as present. After any addition, sep
            // becomes &.
            if (url.IndexOf("appstamp")<0)
            {
                String appstamp = Caldalix.Suite.Net.SessionState.GetInstance().ServerSessionParams["APPSTAMP"];
                url = url + sep + "appstamp=" + appstamp;
                sep = "&";
            }

            if (url.IndexOf("forceXsl")<0)
            {
                url = url + sep + "forceXsl=true";
                sep = "&";
            }

            if (url.IndexOf(Suite.Net.SessionState.GetInstance().TokenName) < 0)
            {
                // The token is looked up for the path of the URL built so far, matching the
                // per-path map that CsrfUtil.getToken reads.
                url = url + sep + Suite.Net.SessionState.GetInstance().TokenName + "=" + CsrfUtil.getToken(new Uri(url).AbsolutePath);
                sep = "&";
            }


            // The session cookie that the client's own server connection holds for this URL is
            // copied into WinInet under both name spellings, along with FORCEXSL, so the embedded
            // browser joins the same server session.
            Cookie c = Suite.Net.SessionState.GetInstance().SessionCookie.GetCookies(new Uri(url))["JSESSIONID"];
            String sessionId = c.Value;

            InternetSetCookie(url, "JSESSIONID", sessionId);
            InternetSetCookie(url, "jsessionid", sessionId);
            InternetSetCookie(url, "FORCEXSL", "true");

            // This runs after the token and cookies are set, so the random number does not change
            // the token path. A different number on each call makes the URL unique.
            if (noCache) url = url + "&" + rng.Next().ToString();
            
            object URL = url;
            object Missing = System.Reflection.Missing.Value;
            webBrowser.Navigate2(ref URL, ref Missing, ref Missing, ref Missing, ref Missing);
            // Any earlier subscription is removed first, so the same browser keeps a single
            // subscription however often it navigates.
            webBrowser.NewWindow2 -= new DWebBrowserEvents2_NewWindow2EventHandler(webBrowser_NewWindow2);
            webBrowser.NewWindow2 += new DWebBrowserEvents2_NewWindow2EventHandler(webBrowser_NewWindow2);
        }

        /// <summary>
        /// Passing the new container's browser Application back through ppDisp makes the pop-up
        /// open in that window rather than in a separate one. RegisterAsBrowser lets it take part
        /// in window name resolution.
        /// </summary>
        private void webBrowser_NewWindow2(object sender, DWebBrowserEvents2_NewWindow2Event e)
        {
            BrowserContainer bc = new BrowserContainer();
            bc.WBrowser.RegisterAsBrowser = true;
            e.ppDisp = bc.WBrowser.Application;
            bc.Show();
        }

    }
}
