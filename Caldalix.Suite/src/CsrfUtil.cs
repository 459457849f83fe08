/*
 * Obtains the CSRF token for a URL path from the server's JavaScriptServlet. getToken fetches a
 * comma-separated list of path:token pairs and returns the entry for the path. When the response
 * is empty or lacks the path, getNewToken asks the same servlet for a fresh token by sending the
 * FETCH-CSRF-TOKEN header. A failed call is traced, and the code carries on with whatever response
 * the executor holds.
 */
using Caldalix.Suite.Net;
using System;
using System.Collections.Generic;
namespace Caldalix.Suite {
    class CsrfUtil {
        public static String getToken(String uri) {
            ServerLogicExecutor executor = new ServerLogicExecutor();
            executor.ServerSideObject = "JavaScriptServlet";
            try {
                executor.Execute();
            } catch (ServerLogicException sle) {
                TraceUtil.TraceException(sle, true);
            }
            String result = executor.ResponseAsString();
            if (!"".Equals(result)) {
                String[] tokens = result.Split(',');
                IDictionary<string, string> tokenMap = new Dictionary<string, string>();
                for (int i = 0; i < tokens.Length; i++) {
                    // Example: "/a:t1,/b:t2" maps /a to t1 and /b to t2. Each entry needs a colon,
                    // and a path repeated in the list makes Add throw.
                    tokenMap.Add(tokens[i].Split(':')[0],tokens[i].Split(':')[1]);
                }
                if (tokenMap.ContainsKey(uri))
                {
                    return tokenMap[uri];
                }
                else
                {
                    return getNewToken();
                }
            } else
            {
                return getNewToken();
            }

        }

        private static String getNewToken()
        {
            ServerLogicExecutor executor = new ServerLogicExecutor();
            executor.ServerSideObject = "JavaScriptServlet";
            executor.AddServerHeader("FETCH-CSRF-TOKEN", "1");
            try
            {
                executor.Execute();
            }
            catch (ServerLogicException sle)
            {
                TraceUtil.TraceException(sle, true);
            }
            string newToken = executor.ResponseAsString();
            // Returns the text between the first colon and any second one, so "name:abc" gives
            // abc. With no colon, the result is empty.
            string[] tokens = newToken.Split(':');
            if (tokens.Length > 1)
            {
                return tokens[1];
            } else
            {
                return "";
            }
        }
    }
}
