using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Net;
using System.Windows.Forms;
using Caldalix.Net;
using System.Xml;
using System.Threading;

namespace Caldalix.Suite.Net
{
    internal class HttpConnector : IConnector
    {
        public System.IO.Stream ServerResponse
        {
            get { return serverResponse; }
        }
        /// <summary>
        /// Holds the status updating object.
        /// </summary>
        private IStatusUpdater statusUpdater;

        /// <summary>
        /// Property implementation.
        /// </summary>
        public IStatusUpdater StatusUpdater
        {
            get { return statusUpdater; }
            set { statusUpdater = value; }
        }

        /// <summary>
        /// Holds the flag to compress the Xml data.
        /// </summary>
        private bool compress;

        /// <summary>
        /// Property implementation.
        /// </summary>
        public bool Compress
        {
            get { return compress; }
            set { compress = value; }
        }

        /// <summary>
        /// Holds the list of files to post.
        /// </summary>
        private IList<string> files;

        /// <summary>
        /// Property implementation.
        /// </summary>
        public IList<string> Files
        {
            get { return files; }
            set 
            { 
                files = value;
                // Any non-empty file list switches the post to multipart; clearing the list does
                // not switch it back.
                if (files != null && files.Count > 0)
                    contentType = PostContentType.MultiPartFormData;
            }
        }

        /// <summary>
        /// Holds the server url.
        /// </summary>
        private string serverUrl;

        /// <summary>
        /// Property implementation.
        /// </summary>
        public string ServerUrl
        {
            get { return serverUrl; }
        }

        /// <summary>
        /// Holds the connection settings.
        /// </summary>
        private HttpConnectionSettings connectionSettings;

        /// <summary>
        /// Property implementation.
        /// </summary>
        public Caldalix.Net.HttpConnectionSettings ConnectionSettings
        {
            get { return connectionSettings; }
            set { connectionSettings = value; }
        }

        /// <summary>
        /// Holds the server reponse.
        /// </summary>
        public object Response
        {
            get { return serverResponse; }
        }

        /// <summary>
        /// Holds the boundary for text and file fields.
        /// </summary>
        private const string boundary = "xyz73jfas7r32jlkdfSDFS0102";

        /// <summary>
        /// Holds the server post parameters.
        /// </summary>
        private IDictionary<String, String> serverParams;

        /// <summary>
        /// Property implementation to save off orginal parameters.
        /// </summary>
        public IDictionary<string, string> ServerParams
        {
            get { return serverParams; }
            set { 
                serverParams = value;
                // Parameters are also copied into originalParams, so values survive later rewrites
                // of serverParams; a null value throws here.
                foreach (String key in serverParams.Keys)
                {
                    if (originalParams.ContainsKey(key))
                        originalParams.Remove(key);
                    originalParams.Add(key, serverParams[key]);
                }
            }
        }

        /// <summary>
        /// Property to save off original http headers
        /// </summary>
        public IDictionary<string, string> OriginalHeaders
        {
            set
            {
                // Headers are merged, not replaced: a key given again overwrites the earlier
                // value, and all collected headers go on every request.
                foreach (String key in value.Keys)
                {
                    if (originalHeaders.ContainsKey(key))
                        originalHeaders.Remove(key);
                    originalHeaders.Add(key, value[key]);
                }
            }
        }

        /// <summary>
        /// Property implementation.
        /// </summary>
        public IDictionary<string, string> OriginalParams
        {
            get { return originalParams; }
        }

        /// <summary>
        /// Holds the server side servlet/object.
        /// </summary>
        private string serverSideObject;

        /// <summary>
        /// Property implementation to hold the name of the server side servlet/object.
        /// </summary>
        public string ServerSideObject
        {
            get { return serverSideObject; }
            set { serverSideObject = value; }
        }

        private bool designMode = false;

        public bool DesignMode
        {
            set { designMode = value; }
        }

        /// <summary>
        /// Holds the server response.
        /// </summary>
        private Stream serverResponse;

        /// <summary>
        /// Holds the server params that are put in the session cookie. 
        /// </summary>
        private IDictionary<String, String> sessionParams;

        /// <summary>
        /// Property implementation.
        /// </summary>
        public IDictionary<string, string> SessionParams
        {
            get { return sessionParams; }
            set { sessionParams = value; }
        }

        private IDictionary<String, String> originalParams;
        private IDictionary<String, String> originalHeaders;
        private String appStamp = "";

        // jsession Id is the session cookie for java.
        private String jSessionId = "";

        private bool isServlet = true;

        // Holds the post data.
        private String postData;

        // Holds the web request.
        private HttpWebRequest webRequest;

        private String uniqueDatabaseId;


        private bool formsAuthentication = false;
        private bool formsAuthenticating = false;
        private String formsUrl;

        // Holds the internal cookie container.
        private static CookieContainer internalCookie;

        private PostContentType contentType = PostContentType.FormData;
        private String multiPartDataBoundary = "--" + boundary;

        private String lastUri = "";

        /// <summary>
        /// Constructor.
        /// </summary>
        public HttpConnector()
        {
            using (TraceUtil.TraceMethod())
            {
                // initialize global cookie.
                if (internalCookie == null)
                    internalCookie = new CookieContainer();

                originalParams = new Dictionary<string, string>();
                originalHeaders = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// Executes the http connection to the server.
        /// </summary>
        public void Execute()
        {
            using (TraceUtil.TraceMethod())
            {
                if (designMode)
                    FixServerParams();

                // A null connectionSettings only passes this check for JavaScriptServlet; the Url
                // check below then throws the ServerLogicException that token fetches catch.
                if (connectionSettings == null && !"JavaScriptServlet".Equals(serverSideObject))
                    throw new Exception("HttpConnector.Execute() failed.  Connection settings are not defined.");

                if (connectionSettings == null || connectionSettings.Url == null || connectionSettings.Url.Equals(""))
                    throw new ServerLogicException("HttpConnector.Execute() failed.  Server Url not defined.");

                serverUrl = connectionSettings.Url;
                // A trailing slash is ensured so the servlet path can be appended directly.
                if (!serverUrl.EndsWith("/"))
                    serverUrl += "/";

                InitSessionParams();

                MakePostData();
                InitRequest();
                try
                {
                    serverResponse = getResponse();
                }
                catch (Exception e)
                {
                    throw new ServerLogicException("The application is unable to communicate with the Java server. Server Url: " + serverUrl +
                          ". Error - " + e.Message);
                }
            }
        }

        /// <summary>
        /// This method modifies the serval params.
        /// </summary>
        private void FixServerParams()
        {
            // In design mode the requested servlet and its parameters are wrapped as numbered
            // dispatch parameters for a silent guest login, for example two params become
            // dispatchUrlParamName1/Value1 and Name2/Value2 with count 2.
            IDictionary<String, String> tmp = new Dictionary<String, String>();
            if (designMode)
            {
                tmp.Add("cmd", "silentguestlogindispatch");
                tmp.Add("p4", uniqueDatabaseId);
                tmp.Add("forcenoxslthissession", "true");
                tmp.Add("dispatchUrl", "../servlet/" + serverSideObject);
                serverSideObject = "com.norlania.servlets.AdminServlet";

                if (serverParams != null)
                {
                    if (serverParams.Count > 0)
                        tmp.Add("dispatchUrlParamCount", Convert.ToString(serverParams.Count));
                    int count = 1;
                    String val;
                    foreach (String key in serverParams.Keys)
                    {
                        val = serverParams[key];
                        tmp.Add("dispatchUrlParamName" + Convert.ToString(count), key);
                        tmp.Add("dispatchUrlParamValue" + Convert.ToString(count++), val);
                    }
                    serverParams.Clear();
                }
                serverParams = tmp;
            }
        }

        /// <summary>
        /// Method creates the post parameters string for the post request.
        /// </summary>
        private void MakePostData()
        {
            if (serverParams == null)
                serverParams = new Dictionary<string, string>();

            // appstamp and compressXml are removed first because Add throws on a duplicate key,
            // which would break a repeated Execute.
            if (serverParams.ContainsKey("appstamp"))
                serverParams.Remove("appstamp");

            serverParams.Add("appstamp", appStamp);

            if (serverParams.ContainsKey("compressXml"))
                serverParams.Remove("compressXml");

            if (compress)
                serverParams.Add("compressXml", "true");

            postData = "";
            int count = 0;

            if (contentType == PostContentType.MultiPartFormData)
                postData = multiPartDataBoundary + "\r\n";

            String val;
            foreach (String key in serverParams.Keys)
            {
                // get value and encode it.
                val = serverParams[key];
                if (key == "cmd")
                    TraceUtil.TraceMessage(key + ": " + val);
                if (contentType == PostContentType.FormData)
                {
                    // Pairs are joined with "&" and only the values are url-encoded; keys are sent
                    // as given.
                    if (count++ > 0)
                        postData += "&";
                    postData += key + "=" + System.Web.HttpUtility.UrlEncode(val);
                }
                else if (contentType == PostContentType.MultiPartFormData)
                {
                    // Each multipart text field is followed by the boundary; the closing boundary
                    // with "--" comes after the file parts that AppendFileData adds.
                    postData += "Content-Disposition: form-data; name=\"" + key + "\"\r\n\r\n" + val + "\r\n" + multiPartDataBoundary + "\r\n";
                }
            }
            TraceUtil.TraceMessage(postData);
        }

        /// <summary>
        /// Method appends the file types to the post request.
        /// </summary>
        /// <param name="webStream">Request stream.</param>
        private void AppendFileData(Stream webStream)
        {
            if (files == null)
                return;
            int count = 1;
            byte[] postArray;
            StringBuilder fileData;
            String tmp;

            foreach (String file in files)
            {
                fileData = new StringBuilder();
                fileData.Append("Content-Disposition: form-data; name=\"File" + count.ToString() + "\"; filename=\"" + file + "\"\r\n");
                fileData.Append("Content-Type: application/octet-stream" + "\r\n" + "\r\n");

                tmp = fileData.ToString();
                postArray = Encoding.ASCII.GetBytes(tmp);
                webStream.Write(postArray, 0, postArray.Length);

                // read in file data and append to form data stream.
                byte[] bytes = ZenvitiaUtil.FileToBytes(file);
                // A file that gives no bytes still gets its part header written, and the File
                // counter is not advanced for it.
                if (bytes != null)
                {
                    webStream.Write(bytes, 0, bytes.Length);
                    tmp = "\r\n" + multiPartDataBoundary + "\r\n";
                    postArray = Encoding.ASCII.GetBytes(tmp);
                    webStream.Write(postArray, 0, postArray.Length);
                    count++;
                }
            }

            // add Submit button
            tmp = "Content-Disposition: form-data; name=\"Submit1\"" + "\r\n\r\n";
            tmp += "Upload" + "\r\n" + multiPartDataBoundary + "--\r\n";
            postArray = Encoding.ASCII.GetBytes(tmp);
            webStream.Write(postArray, 0, postArray.Length);
        }

        /// <summary>
        /// Inits the session params.
        /// </summary>
        private void InitSessionParams()
        {
            if (sessionParams == null)
                return;
            // The session cookie values are only read when present; otherwise earlier values are
            // kept.
            if (sessionParams.ContainsKey("APPSTAMP"))
                appStamp = sessionParams["APPSTAMP"];

            if (sessionParams.ContainsKey("JSESSIONID"))
                jSessionId = sessionParams["JSESSIONID"];
        }

        /// <summary>
        /// Raises the request timeout to one day in debug builds.
        /// </summary>
        [System.Diagnostics.Conditional("DEBUG")]
        public void IncreaseTimeout()
        {
            webRequest.Timeout = 24 * 60 * 60 * 1000;
        }

        /// <summary>
        /// Inits the http request before sending it.
        /// </summary>
        /// <param name="url">Url to server.</param>
        /// <param name="method">Http method of type "GET" or "POST".</param>
        /// <param name="contentType">Must be "application/x-www-form-urlencoded" or
        /// "multipart/form-data; boundary=" + boundary.</param>
        private void InitRequest(String url, String method, String contentType)
        {
            webRequest = (HttpWebRequest)WebRequest.Create(url);

            webRequest.CookieContainer = internalCookie;

            webRequest.ContentType = contentType;
            webRequest.Method = method;
            webRequest.UserAgent = "Mozilla/4.0 (compatible; MSIE 7.0; XmlClient; " + SessionState.GetInstance().ApplicationName + ")";

            // install necessary http headers.
            webRequest.AllowAutoRedirect = true;
            // Requests are sent as HTTP/1.0.
            webRequest.ProtocolVersion = new Version(1, 0);
            webRequest.Accept = "*/*";
            webRequest.Headers.Add(HttpRequestHeader.AcceptLanguage, "en-us");
            foreach (String header in originalHeaders.Keys)
                webRequest.Headers.Add(header, originalHeaders[header]);

            // Set Referer header
            if (lastUri != "")
                webRequest.Referer = lastUri;
            lastUri = url;

            webRequest.PreAuthenticate = false;
            // Clearing the default proxy means only an explicitly configured proxy is used.
            WebRequest.DefaultWebProxy = null;

            WebPermission wp = new WebPermission(System.Security.Permissions.PermissionState.Unrestricted);

            // Determine if connection is proxied.
            if (connectionSettings != null)
            {
                webRequest.UseDefaultCredentials = false;
                webRequest.Credentials = null;
                // HTTP credentials are attached for every auth type except FORM, which is instead
                // handled by posting the login form in getResponse.
                if (connectionSettings.NeedHttpAuth && !connectionSettings.HttpAuthType.ToUpper().Equals("FORM"))
                    webRequest.Credentials = new NetworkCredential(connectionSettings.HttpUser, connectionSettings.HttpPassword, connectionSettings.HttpDomain);

                if (connectionSettings.UseProxy && connectionSettings.ProxyServer != null && !connectionSettings.ProxyServer.Equals(""))
                {
                    // ProxyPort is converted with Convert.ToInt32, so a non-numeric port throws
                    // here.
                    WebProxy proxy = new WebProxy(connectionSettings.ProxyServer, Convert.ToInt32(connectionSettings.ProxyPort));
                    proxy.BypassProxyOnLocal = false;
                    proxy.UseDefaultCredentials = false;
                    if (connectionSettings.NeedProxyAuth)
                        proxy.Credentials = new NetworkCredential(connectionSettings.ProxyUser, connectionSettings.ProxyPassword, connectionSettings.ProxyDomain);

                    webRequest.Proxy = proxy;
                }
            }
            TraceUtil.TraceMessage(url);
        }

        /// <summary>
        /// Inits the http request before sending it.
        /// </summary>
        private void InitRequest()
        {
            // Design mode always targets the admin servlet, since FixServerParams moved the real
            // servlet name into the dispatch parameters.
            if (designMode)
                completeUrl = serverUrl + "servlet/com.norlania.servlets.AdminServlet";
            else if (!"JavaScriptServlet".Equals(serverSideObject))
            {
                if (connectionSettings != null)
                {
                    if (!connectionSettings.isURLAlreadyComplete)
                        completeUrl = serverUrl + (isServlet ? "servlet/" : "") + serverSideObject;
                    else
                        completeUrl = serverUrl + serverSideObject;
                }
                else
                    completeUrl = serverUrl + (isServlet ? "servlet/" : "") + serverSideObject;
            }
            else
                completeUrl = serverUrl + serverSideObject;
            InitRequest(completeUrl, "POST", (contentType == PostContentType.FormData ?
                "application/x-www-form-urlencoded" : "multipart/form-data; boundary=" + HttpConnector.boundary));
        }

        private string completeUrl = "";

        /// <summary>
        /// Invoked when the response to the http request has been received.
        /// </summary>
        /// <param name="result">The AsyncState property is set to the original web request.</param>
        private void GetResponseDone(IAsyncResult result)
        {
            // The callback runs on a pool thread; the result and any exception are stored under
            // the lock and getDone is set last, so the waiting thread sees them once it wakes.
            lock (this)
            {
                try
                {
                    webRes = (HttpWebResponse)((WebRequest)result.AsyncState).EndGetResponse(result);
                }
                catch (Exception e)
                {
                    lock (this)
                    {
                        getException = e;
                    }
                }
                lock (this)
                {
                    getDone.Set();
                }
            }
        }

        /// <summary>
        /// Updates the status bar with a percentage complete for the transfering of data in either direction.
        /// This method must be called within a lock (this) { } construct.
        /// </summary>
        /// <param name="work">Description of the type of work.</param>
        private void UpdateStatus(string work)
        {
            if (statusUpdater != null)
            {
                int completed;
                lock (this)
                {
                    // Percentage is bytes sent plus bytes received over their total, for example
                    // 500 of 1000 posted with nothing received gives 50; getLength must be set
                    // before a zero total could reach this division.
                    completed = (int)(((postInputStream.Position) +
                    (receiveStream != null ? receiveStream.Position : 0)) * 100 / (getLength + postLength));
                }
                statusUpdater.DataStatus(work, completed);
            }
        }

        /// <summary>
        /// Reads the next chunk from the input stream and begins writing it
        /// asynchronously.  Returns false when there is no more data to send
        /// or the write could not be started.
        /// </summary>
        private bool WriteSome()
        {
            // A fresh 8192-byte buffer is made on every call because the previous buffer may still
            // be in use by the pending BeginWrite.
            byte[] buffer = new byte[8192];
            if (postInputStream.Position < postInputStream.Length)
            {
                int bytesToRead = postInputStream.Read(buffer, 0, 8192);
                if (postSendStream.BeginWrite(buffer, 0, bytesToRead, new AsyncCallback(WriteDone), postSendStream) == null)
                {
                    postException = new Exception("Unable to send data");
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Called when the current write operation is completed.  Signals that a write
        /// has finished and starts writing the next chunk.  When all data has been sent,
        /// or the write failed, the streams are closed and the post is signalled as done.
        /// </summary>
        /// <param name="writeResponse">The AsyncState property is set to the corresponding Stream.</param>
        private void WriteDone(IAsyncResult writeResponse)
        {
            try
            {
                UpdateStatus("Writing data");
                ((Stream)writeResponse.AsyncState).EndWrite(writeResponse);
                firstWriteDone.Set();
            }
            catch (Exception e)
            {
                lock (this)
                {
                    postSendStream.Close();
                    postInputStream.Close();
                    postException = e;
                    postDone.Set();
                    firstWriteDone.Set();
                }
                return;
            }
            // Each completed write starts the next chunk from this callback, so the upload runs as
            // a chain of callbacks; when the input stream is exhausted both streams are closed and
            // postDone releases the waiting loop.
            if (!WriteSome())
            {
                // close both connectons.
                lock (this)
                {
                    postSendStream.Close();
                    postInputStream.Close();
                    // Clearing postSendStream tells the postDone wait in getResponse that the
                    // upload finished normally, so an expired deadline there breaks out instead of
                    // throwing.
                    postSendStream = null;
                    postDone.Set();
                }
            }
        }

        /// <summary>
        /// Holds the maximum amount of minutes to wait for an http servlet
        /// to respond to the request.
        /// </summary>
        private static int MINUTES_TO_WAIT = 10;

        /// <summary>
        /// Holds the length in bytes of the http post data.
        /// </summary>
        private long postLength;

        /// <summary>
        /// Holds the length in bytes of the http response.
        /// </summary>
        private long getLength;

        /// <summary>
        /// Holds reference to the incoming data stream.  This member is returned to the caller.
        /// </summary>
        private Stream receiveStream = null;

        /// <summary>
        /// Holds stream to buffer writes to.
        /// </summary>
        private MemoryStream postInputStream = new MemoryStream();
        /// <summary>
        /// Holds the handle to wait on before sending the request.
        /// </summary>
        private EventWaitHandle postDone = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Holds the handle to wait on before checking the results of the response.
        /// </summary>
        private EventWaitHandle getDone = new EventWaitHandle(false, EventResetMode.ManualReset);
        /// <summary>
        /// Holds the internal stream to write outgoing data to.
        /// </summary>
        private Stream postSendStream;

        /// <summary>
        /// Holds the exception if one occurs while writing.
        /// </summary>
        private Exception postException = null;

        /// <summary>
        /// Holds the exception if one occurs while reading the response.
        /// </summary>
        private Exception getException = null;
        
        /// <summary>
        /// Holds the response object.
        /// </summary>
        private HttpWebResponse webRes;

        /// <summary>
        /// Holds the handle to the first write done call so that
        /// we can block until a write starts.
        /// </summary>
        private EventWaitHandle firstWriteDone = new EventWaitHandle(false, EventResetMode.ManualReset);

        /// <summary>
        /// Sends the request to the server 
        /// </summary>
        private System.IO.Stream getResponse()
        {
            IRequestProfileList allProfiles;
            HttpRequestProfile profile;

            PropertyRollback wait = new PropertyRollback(typeof(Application), "UseWaitCursor", true, new MethodInvoker(Application.DoEvents));
            try
            {
                if (HttpConnector.profiler == null)
                {
                    HttpConnector.profiler = Profiler.GetInstance();
                    allProfiles = new HttpRequestProfileList();
                    allProfiles.RequestDatabase = uniqueDatabaseId;
                    allProfiles.RequestServerUrl = serverUrl;
                    HttpConnector.profiler.RequestProfiles = allProfiles;
                }

                receiveStream = null;

                profile = new HttpRequestProfile();

                String tmpPostData = postData;

                profiler.ProfileRequest(this, profile);

                if (statusUpdater != null && SessionState.GetInstance().AppCredentials == null)
                    statusUpdater.ShowStatus(true, "Starting connection process", 0, null);

                String errorBody = null;

                try
                {
                    // One deadline covers every attempt, including retries and form-login round
                    // trips, so the whole exchange is limited to MINUTES_TO_WAIT minutes.
                    DateTime dateToStop = DateTime.Now.AddMinutes(MINUTES_TO_WAIT);
                    int tries = 1;
                    lastUri = "";
                    while (true)
                    {
                        errorBody = null;
                        try
                        {
                            // The body is rebuilt on every pass because a forms login replaces
                            // tmpPostData and each new request needs its own stream and
                            // ContentLength.
                            byte[] postArray = Encoding.ASCII.GetBytes(tmpPostData);

                            postInputStream = new MemoryStream();
                            postInputStream.Write(postArray, 0, postArray.Length);
                            // append file data to form to send if any.
                            if (contentType == PostContentType.MultiPartFormData)
                                AppendFileData(postInputStream);

                            postLength = postInputStream.Length;

                            postInputStream.Seek(0, SeekOrigin.Begin);
                            // ContentLength must be set before GetRequestStream; it counts the
                            // text fields plus any appended file parts.
                            webRequest.ContentLength = postLength;

                            // Get the request stream object.
                            postSendStream = webRequest.GetRequestStream();
                            // put a 10 minute out on IO operations.  This is the overriding
                            // factor of how long it can take before the connection times out.
                            postSendStream.WriteTimeout = MINUTES_TO_WAIT * 60 * 1000;
                            postSendStream.ReadTimeout = MINUTES_TO_WAIT * 60 * 1000;
                            // Initialize the Exception and event object associated with reading the input data.
                            postException = null;
                            postDone.Reset();
                            firstWriteDone.Reset();

                            WriteSome();

                            try
                            {
                                // we have to block until the write has begun, there is a race condition 
                                // where the request can be sent to the server and the response can be
                                // received before the we finish streaming the post data.  Another side effect
                                // is that our monitoring of progress in the postInputStream.Position never registers.
                                while (!firstWriteDone.WaitOne(250, true))
                                {
                                    if (DateTime.Now > dateToStop)
                                        break;

                                    try
                                    {
                                        Application.DoEvents();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                if (!firstWriteDone.WaitOne(0, true))
                                    throw new Exception("Unable to write data to server");

                                lock (this)
                                {
                                    receiveStream = null;
                                }
                                getException = null;
                                // The response is only started after the first chunk of the body
                                // has been written, so the reply cannot overtake the upload and
                                // progress reporting sees the input stream move.
                                getDone.Reset();
                                // Start the asynchronous request.
                                webRequest.BeginGetResponse(new AsyncCallback(GetResponseDone), webRequest);

                                WaitHandle[] evt;
                                if (statusUpdater != null)
                                    evt = new WaitHandle[] { getDone, statusUpdater.CancelHandle };
                                else
                                    evt = new WaitHandle[] { getDone };
                                // The wait is split into 250 ms slices so Application.DoEvents
                                // keeps the window responsive and the cancel handle and the
                                // overall deadline are checked between slices.
                                while (WaitHandle.WaitAny(evt, 250, false) == WaitHandle.WaitTimeout)
                                {
                                    if (DateTime.Now > dateToStop)
                                        break;

                                    try
                                    {
                                        Application.DoEvents();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                                // An unset getDone here means the wait ended on cancel or on the
                                // deadline; the request is aborted and the cancel message takes
                                // priority over the timeout message.
                                if (!getDone.WaitOne(0, false))
                                {
                                    webRequest.Abort();
                                    if (statusUpdater != null)
                                    {
                                        if (statusUpdater.Canceled)
                                        {
                                            statusUpdater.ShowStatus(false, "User canceled operation", 100, "User canceled operation");
                                            throw new Exception("User canceled operation");
                                        }

                                        statusUpdater.ShowStatus(false, "Operation timed out", 100, "Operation timed out");
                                    }

                                    throw new Exception("Operation timed out");
                                }
                                lock (this)
                                {
                                    if (getException != null)
                                        throw getException;
                                    receiveStream = webRes.GetResponseStream();
                                    getLength = webRes.ContentLength;
                                }
                            }
                            finally
                            {
                                // The finally block waits for the upload chain to finish even when
                                // the response wait threw, so the streams are not left mid-write
                                // when the next attempt or caller runs; it throws on timeout only
                                // if the send stream is still open.
                                while (!postDone.WaitOne(250, false))
                                {
                                    if (DateTime.Now > dateToStop)
                                    {
                                        lock (this)
                                        {
                                            if (postSendStream != null)
                                            {
                                                postSendStream.Close();
                                                postSendStream = null;
                                                throw new Exception("Operation timed out");
                                            }
                                            else
                                                break;
                                        }
                                    }

                                    try
                                    {
                                        Application.DoEvents();
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }

                            // Get the exception obtained while writing data.
                            lock (this)
                            {
                                if (postException != null)
                                    throw postException;
                            }

                            // Only a pending forms login continues the loop; a normal response
                            // ends it here with receiveStream holding the reply.
                            if (!formsAuthentication)
                            {
                                break;
                            }

                            if (statusUpdater != null)
                                statusUpdater.ShowStatus(true, "Sending user credentials to server", 50, null);

                            // Parse form to login to site.
                            HtmlFormHandler formHandler = new HtmlFormHandler(receiveStream);
                            if (formHandler["SMLOCALE"].Length == 0)
                                formHandler["SMLOCALE"] = "US-EN";

                            // split http username field, which may also
                            // contain the Policy Server Context Id fields
                            if (connectionSettings.HttpUser.Contains("|"))
                            {
                                string[] values = connectionSettings.HttpUser.Split('|');
                                for(int i = 0; i < values.Length; i++)
                                {
                                    if (values[i].Length != 0)
                                    {
                                        string[] keyValue = values[i].Split('=');
                                        if (keyValue.Length > 1)
                                            formHandler[keyValue[0]] = keyValue[1];
                                    }
                                }
                            } 
                            else 
                                formHandler["USER"] = connectionSettings.HttpUser;

                            formHandler["PASSWORD"] = connectionSettings.HttpPassword;
                            formHandler["DOMAIN"] = connectionSettings.HttpDomain;

                            InitRequest(formHandler.Action.Length == 0 ? formsUrl : formHandler.Action, formHandler.Method, 
                                "application/x-www-form-urlencoded");
                            tmpPostData = formHandler.createPostData(true);

                            lock (this)
                            {
                                receiveStream = null;
                            }
                            // Clearing formsAuthentication and setting formsAuthenticating makes
                            // the next Forbidden login form count as rejected credentials instead
                            // of starting another login.
                            formsAuthentication = false;
                            formsAuthenticating = true;
                            // try again using posted form values.
                        }
                        catch (Exception e)
                        {
                            if (e is WebException)
                            {
                                WebException we = (WebException)e;
                                if (we.Status == WebExceptionStatus.ConnectionClosed
                                    || we.Status == WebExceptionStatus.KeepAliveFailure
                                    || we.Status == WebExceptionStatus.PipelineFailure
                                    || we.Status == WebExceptionStatus.ReceiveFailure
                                    || we.Status == WebExceptionStatus.SecureChannelFailure
                                    || we.Status == WebExceptionStatus.SendFailure)
                                {
                                    // Tries starts at 1, so a dropped connection, a keep-alive
                                    // failure or a send or receive failure is retried exactly once
                                    // with a rebuilt request; the second such failure is rethrown.
                                    if (tries-- > 0)
                                    {
                                        // A fresh request is needed because a HttpWebRequest
                                        // cannot be sent twice; InitRequest also resets the
                                        // Referer chain to this url.
                                        InitRequest();
                                        continue;
                                    }
                                }
                                if (we.Response != null && ((HttpWebResponse)we.Response).StatusCode == HttpStatusCode.Forbidden)
                                {
                                    StreamReader sr = new StreamReader(we.Response.GetResponseStream());
                                    errorBody = sr.ReadToEnd();

                                    if (errorBody.Contains("<FORM"))
                                    {
                                        // try to login to site by making 2 more connects and passing form data
                                        if (connectionSettings.NeedHttpAuth && connectionSettings.HttpAuthType.ToUpper().Equals("FORM"))
                                        {
                                            HtmlFormHandler formHandler = new HtmlFormHandler(errorBody);

                                            // If the server doesn't have the right login he just sends back the form again
                                            // without an error posted, must check for this condition.
                                            if (formHandler.Action.CompareTo(completeUrl) == 0)
                                            {
                                                if (statusUpdater != null)
                                                    statusUpdater.ShowStatus(true, "Login succeeded redirecting to server", 25, null);
                                                InitRequest();
                                                tmpPostData = formHandler.createPostData(true);
                                                continue;
                                            }
                                            else if (formsAuthenticating)
                                            {
                                                if (statusUpdater != null)
                                                    statusUpdater.ShowStatus(true, "Login failed due to invalid credentials", 100, "Invalid web login credentials");
                                                throw new WebException("Invalid form based username and/or password.", e);
                                            }
 
                                            // The form's action becomes formsUrl, so a later form
                                            // with an empty action still posts to the last login
                                            // server.
                                            InitRequest(formsUrl = formHandler.Action, formHandler.Method, "application/x-www-form-urlencoded");
                                            tmpPostData = formHandler.createPostData(true);

                                            lock (this)
                                            {
                                                receiveStream = null;
                                            }

                                            // An action on the application's own server is posted
                                            // directly; an action on another host sets
                                            // formsAuthentication so the next response is parsed
                                            // as the login page and filled in with the user's
                                            // credentials.
                                            if (formsUrl.StartsWith(connectionSettings.Url))
                                            {
                                                if (statusUpdater != null)
                                                    statusUpdater.ShowStatus(true, "Login succeeded redirecting to server", 100, "Successful web login");
                                                continue;
                                            }
                                            else
                                            {
                                                if (statusUpdater != null)
                                                    statusUpdater.ShowStatus(true, "Redirecting to form login server", 25, null);
                                                formsAuthentication = true;
                                                continue;
                                            }
                                        }
                                        else
                                        {
                                            if (statusUpdater != null)
                                                statusUpdater.ShowStatus(true, "Login failed due to missing web site credentials", 100, "Missing web login credentials");
                                            throw new WebException("Site requires form based authentication.", e);
                                        }
                                    }
                                    else if (statusUpdater != null && ((HttpWebResponse)we.Response).StatusCode == HttpStatusCode.Forbidden)
                                        statusUpdater.ShowStatus(true, "Login failed due to missing web site credentials", 
                                            100, "Missing web login credentials");
                                }
                                else if (statusUpdater != null)
                                    statusUpdater.ShowStatus(true, "Login failed " + e.Message, 100, "Error: " + e.Message);
                            }
                            // Anything not retried or handled above, including a WebException,
                            // ends the loop and is reported by the outer handler.
                            throw e;
                        }
                    }
                }
                catch (Exception e)
                {
                    if (statusUpdater != null)
                        statusUpdater.ConnectionState(false);
                    if (e is WebException)
                    {
                        WebException we = (WebException)e;
                        // The error body is read only if the Forbidden branch has not already
                        // consumed the response stream.
                        if (errorBody == null && we.Response != null)
                        {
                            StreamReader sr = new StreamReader(we.Response.GetResponseStream());
                            errorBody = sr.ReadToEnd();
                        }
                        TraceUtil.TraceMessage(errorBody);
                        TraceUtil.TraceException(e, false);
                    }

                    throw e;
                }
                if (statusUpdater != null)
                {
                    statusUpdater.ShowStatus(false, null, 100, "Successful connection to server");
                    statusUpdater.ConnectionState(true);
                }
                try
                {
                    StreamUtil util = new StreamUtil();
                    lock (this)
                    {
                        util.MyStream = this.receiveStream;
                    }
                    int completed = 0;
                    // Progress for the download starts at the share already spent on the upload,
                    // for example 200 bytes posted and 800 expected back gives 20; an unknown
                    // length (-1) starts at 98.
                    if (getLength + postLength != 0)
                    {
                        if (getLength < 0)
                            completed = 98;
                        else
                            completed = (int)((100 * postLength) / (getLength + postLength));
                    }
                    MemoryStream rtnStream = util.GetMemoryStream(statusUpdater, getLength, completed);

                    // log how many bytes were read from the receive stream
                    profiler.ProfileResponse(rtnStream);
                    profile.ResponseLength = rtnStream.Length;

                    return rtnStream;
                }
                catch (Exception s)
                {
                    TraceUtil.TraceException(s, true);
                    // If buffering the reply fails, the raw response stream is returned instead,
                    // positioned wherever the failed read stopped.
                    return receiveStream;
                }
            }
            finally
            {
                // Disposing wait puts back the previous wait cursor on every exit path.
                if (wait != null)
                    ((IDisposable)wait).Dispose();
            }
        }

        /// <summary>
        /// Clear the internally maintained session cookie.
        /// </summary>
        public static void ClearCookies()
        {
            internalCookie = new System.Net.CookieContainer();
        }

        /// <summary>
        /// Return the internally maintained session cookie.
        /// </summary>
        public CookieContainer GetSessionCookie()
        {
            return internalCookie;
        }

        /// <summary>
        /// Property implementation.  Allows design enviornment to override
        /// the database id being used when making connection.
        /// </summary>
        public string UniqueDatabaseId
        {
            set { uniqueDatabaseId = value; }
        }

        private static Caldalix.Net.IProfiler profiler;
    }
}
