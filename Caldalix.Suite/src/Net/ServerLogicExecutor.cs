/*
 * Builds and sends one request to a named server-side object, then reads and checks the server's
 * reply. Callers set the target, a command, parameters, headers, upload files and flags, then call
 * Execute. Execute raises BeforeExecute, stops if cancelled, and otherwise copies everything onto
 * the connector in InitConnector, including a per-path token that SetTokenToUrl obtains through
 * nested executors. It then runs the connector and raises AfterExecute. The Response* methods turn
 * the connector's reply into XML, HTML, a string or a stream. The Process*Status methods throw
 * ServerLogicException unless the XML reports SUCCESS.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Caldalix.Net;
using System.Windows.Forms;

namespace Caldalix.Suite.Net 
{
	/// <summary>
	/// Class is used to execute server-side commands.
	/// </summary>
	public class ServerLogicExecutor : IServerLogicExecutor 
	{
		// Use a dictionary to hold server-side parameters.
		private IDictionary<string, string> serverParams;
		/// <summary>
		/// Headers are copied to the connector as OriginalHeaders; AddServerHeader replaces any
		/// existing value under the same name.
		/// </summary>
		private IDictionary<string, string> serverHeaders;
		
		/// <summary>
		/// When this is "JavaScriptServlet", InitConnector skips the token step entirely.
		/// </summary>
		private string serverSideObject;
		
		/// <summary>
		/// When non-empty, InitConnector adds this as the "cmd" parameter, which replaces any "cmd"
		/// added earlier.
		/// </summary>
		private string serverCommand;
		
		// Use HttpConnector by default.
		protected IConnector connector;
		
		// The response object.
		private object response; // Whatever type the connector makes it
		
		// Set to true if run inside PD
		protected bool designMode = false;
		
		/// <summary>
		/// The same flag goes to the connector and to XmlResponse when the reply is read, so
		/// request and parsing use the same setting.
		/// </summary>
		protected bool compress = false; // Server app can return compressed responses.
		
		/// <summary>
		/// Handlers receive the connector as sender, not this executor, so they need their own
		/// reference to the executor to set CancelExecution.
		/// </summary>
		protected bool cancelExecution = false; // BeforeExecute event subscribers may set this
		// to cancel the request.
		
		protected Type connectorType;
		
		// The files to be uploaded.
		protected IList<string> uploadFiles;
		/// <summary>
		/// Copied to the connector as UniqueDatabaseId; null is passed through unchanged.
		/// </summary>
		protected string databaseId; // Used to be able to work with other databases.
		
		// If provided, use the connection settings values instead of SessionState.Instance().ConnectionSettings
		protected HttpConnectionSettings connectionSettings;
		
		// Filtering support for serverside sqlFilter Dynamic SQL fragments.
		private string filterSql;
		/// <summary>
		/// When non-empty, sent as the "condition" parameter.
		/// </summary>
		private string conditions;
		
		/// <summary>
		/// A Method handler to handle the BeforeExecute Event
		/// </summary>
		public event EventHandler BeforeExecute;
		
		/// <summary>
		/// A Method handler to handle the AfterExecute Event
		/// </summary>
		public event EventHandler AfterExecute;
		
		/// <summary>
		/// All constructors chain to the three-argument one with designMode false, no connector
		/// type and no explicit settings unless given.
		/// </summary>
		public ServerLogicExecutor()
			: this(false)
		{
		}
		
		/// <summary>
		/// Passes a null connector type, so the chain ends with null settings and Init falls back
		/// to the session's settings.
		/// </summary>
		public ServerLogicExecutor(bool designMode) : this(designMode, null)
		{
		}
		
		public ServerLogicExecutor(bool designMode, Type connectorType) : this(designMode,connectorType,null)
		{
		}
		
		/// <summary>
		/// Both flags start true, so every request sends these two parameters unless a caller
		/// clears them before Execute.
		/// </summary>
		protected bool overrideCheckStack = true;
		protected bool overrideTimestampValidation = true;

		/// <summary>
		/// Construction does not throw. A failure in Init is written to a log file along with
		/// assembly information, and the object is returned with whatever fields were set before
		/// the failure.
		/// </summary>
		public ServerLogicExecutor(bool designMode, Type connectorType, HttpConnectionSettings conSettings)
		{
			try{
				this.designMode = designMode;
				ConnectorType = connectorType;
				this.connectionSettings = conSettings;
				Init();
			}catch(Exception e){
				ZenvitiaType.WriteToZenvitiaFile("SrvLogicEx.txt", e.Message);
				ZenvitiaType.DumpAssemblyInfo(true);
			}
		} // constructor
		
		public Type ConnectorType{
			set{connectorType = value;}
			get{return connectorType;}
		}
		
		public string FilterSql{
			set{filterSql = value;}
			get{return filterSql;}
		}
		
		public string Conditions{
			set{conditions = value;}
			get{return conditions;}
		}
		
		public string ServerCommand{
			set{serverCommand = value;}
			get{return serverCommand;}
		}

		/// <summary>
		/// The dictionaries are created before the connector so they exist whatever CreateConnector
		/// does. Settings taken from SessionState are captured here once, so a later change to the
		/// session's settings is not seen unless ConnectionSettings is assigned.
		/// </summary>
		protected void Init()
		{
			serverParams = new Dictionary<string, string>();
			serverHeaders = new Dictionary<string, string>();

			CreateConnector();
			
			if(connectionSettings == null){
				//Get a reference to the current session.
				connectionSettings = SessionState.GetInstance().ConnectionSettings;
			}
			
		} // init method
		
		public IStatusUpdater StatusUpdater{
			get{return connector.StatusUpdater;}
			set{connector.StatusUpdater = value;}
		}

		// Is included to facilitate unit testing.
		protected virtual void CreateConnector()
		{
			// Subclasses override this to supply another IConnector; InitConnector later copies
			// every setting onto whichever connector was created.
			connector = new HttpConnector();
		} // createconnector
		
		// ----- More machinery.
		public void Execute()
		{
			// Call any BeforeExecute event handlers.
			if (BeforeExecute != null){
				// Handlers run before InitConnector, so a handler can still add parameters or set
				// CancelExecution and have it take effect on this call.
				BeforeExecute(connector, null);
			}
			
			// If cancelExecution is true at this point, don't make the request.
			if(cancelExecution)
				return;
			
			// Runs after the cancel check, so a cancelled call makes no token requests either.
			InitConnector();
			
			// Execute it through a connector.
			connector.Execute();
			// The Response field is only set here; the Response* methods read connector.Response
			// directly.
			response = connector.Response;
			
			// Call any AfterExecute event handlers.
			if (AfterExecute != null){
				AfterExecute(connector, null);
			}
			
		} //execute method
		
		/// <summary>
		/// Creates a fresh executor for each call. "cmd" is added before the caller's parameters,
		/// so a "cmd" key in parameters replaces it. ServerCommand stays null, so InitConnector
		/// leaves that value alone. Throws ServerLogicException if the reply is not valid XML.
		/// </summary>
		public static XmlTraverser ExecCommand(string serverSideObj, string cmd, IDictionary<string, string> parameters, bool shouldCompress)
		{
			ServerLogicExecutor serverLogicExec = new ServerLogicExecutor();
			serverLogicExec.ServerSideObject = serverSideObj;
			serverLogicExec.Compress = shouldCompress;
			serverLogicExec.AddServerParam("cmd", cmd);
			
			if(parameters != null){
				serverLogicExec.AddServerParams(parameters);
			}
			
			serverLogicExec.Execute();
			return new XmlTraverser(serverLogicExec.ResponseAsXmlDocument());
		}
		
		public static XmlTraverser ExecCommand(string serverSideObj, string cmd, IDictionary<string, string> parameters)
		{
			// Compression defaults to true for this overload.
			return ExecCommand(serverSideObj, cmd, parameters, true);
		}
		
		public static XmlTraverser ExecCommand(string serverSideObj, string cmd)
		{
			return ExecCommand(serverSideObj, cmd, new Dictionary<string, string>());
		}
		
		/// <summary>
		/// Runs on every Execute. serverParams is never cleared, so parameters from an earlier run,
		/// including the token, stay in the dictionary and are sent again.
		/// </summary>
		protected virtual void InitConnector()
		{
			// Handle setting up the connector.
			if(serverCommand != null && (!serverCommand.Equals(""))){
				AddServerParam("cmd", serverCommand);
			}
			
			// Filtering support for server side sqlFilter Dynamic SQL fragments.
			if(filterSql != null && (!filterSql.Equals(""))){
				// The SQL fragment is sent after a fixed prefix, joined as one string.
				AddServerParam("newDynamicSqlIdAndClause", "1#*****#" + filterSql);
			}
			
			// Filtering support for server side sqlFilter Dynamic SQL fragments.
			if(conditions != null && (!conditions.Equals(""))){
				AddServerParam("condition", conditions);
			}
			
			if(!designMode){
				// Outside design mode, the connector receives the singleton's shared
				// session-parameter dictionary.
				connector.SessionParams = SessionState.GetInstance().ServerSessionParams;
			}
			
			// The executors created by GetToken and SetTokenToUrl target "JavaScriptServlet", so
			// this check keeps those inner requests from fetching tokens again and recursing.
			if(!"JavaScriptServlet".Equals(serverSideObject)){
				SetTokenToUrl();
			}
			
			if(overrideCheckStack){
				AddServerParam("overrideCheckStack", "true");
			}
			
			if(overrideTimestampValidation){
				AddServerParam("overrideTimestampValidation", "true");
			}
						
			// Everything is copied last, so the parameters added above are included in the
			// request.
			connector.ConnectionSettings = connectionSettings;
			connector.UniqueDatabaseId = databaseId;
			connector.ServerSideObject = serverSideObject;
			connector.ServerParams = serverParams;
			connector.OriginalHeaders = serverHeaders;
			connector.Compress = compress;
			connector.DesignMode = designMode;
			connector.Files = uploadFiles;
		}
		
		private string[] GetToken()
		{
			// Requests the token with a header on a separate executor. A ServerLogicException from
			// the request is traced and swallowed, and the reply is read anyway. Element 0 of the
			// ':'-split reply is used as the token name and element 1 as a fallback value.
			ServerLogicExecutor he = new ServerLogicExecutor(false, null, connectionSettings);

			he.ServerSideObject = "JavaScriptServlet";
			he.AddServerHeader("FETCH-CSRF-TOKEN", "1"); // request a CSRF Token
			try{
				he.Execute();
			}catch(ServerLogicException e){
				TraceUtil.TraceException(e, true);
			}
			string responseStr = he.ResponseAsString();
			string[] tokenArr = responseStr.Split(':');
			return tokenArr;
		}
		
		private void SetTokenToUrl()
		{
			string path = "";
			// The token name is cached in the singleton, so the extra request for it happens only
			// while the name is null or empty.
			string tokenName = SessionState.GetInstance().TokenName;
			if(tokenName == null || "".Equals(tokenName))
			{
				String[] tokenArr = GetToken();
				SessionState.GetInstance().TokenName = tokenArr[0];
				tokenName = tokenArr[0];
			}

			string url = connectionSettings.Url;
			
			// A missing URL, or one marked as already complete, returns here without adding any
			// token parameter.
			if(url != null && url.Length > 0 && !connectionSettings.isURLAlreadyComplete){
				// Parse out the server name and path from the URL
				int i = url.IndexOf("://");
				string s = url.Substring(i + 3);
				int slash = s.IndexOf("/");
				string servletSuffix = slash < 0 ? "" : s.Substring(slash);
				path = servletSuffix.EndsWith("/") ? servletSuffix + "servlet/" : servletSuffix + "/servlet/";
				// We need to remove any existing Token in the hashtable.
				// Because we are re-adding a (possibly -same- old) value at the end, we must first delete it here.
				if(serverParams.ContainsKey(tokenName)) serverParams.Remove(tokenName);
			}else{
				return;
			}
			
			// Continuing the example with serverSideObject "Orders", path is
			// "/app/servlet/Orders"; this full string is the lookup key below.
			path += serverSideObject;
			
			// This inner request carries no token header, and its reply is read as a
			// comma-separated list of "path:token" pairs.
			ServerLogicExecutor he = new ServerLogicExecutor(false, null, this.connectionSettings);
			
			he.ServerSideObject = "JavaScriptServlet";
			try{
				he.Execute();
			}catch(ServerLogicException e){
				TraceUtil.TraceException(e, true);
			}
			string responseStr = he.ResponseAsString();
			if(!"".Equals(responseStr))
			{
				String[] responseArr;
				responseArr = responseStr.Split(',');
				IDictionary<string, string> urlTokenMap = new Dictionary<string, string>();
				for(int i = 0; i < responseArr.Length; i++)
				{
					// Only the text before the first ':' and the text after it are kept. A
					// repeated path makes Dictionary.Add throw, and an entry with no ':' throws an
					// index error.
					urlTokenMap.Add(responseArr[i].Split(':')[0], responseArr[i].Split(':')[1]);
				}
				if(urlTokenMap.ContainsKey(path))
				{
					serverParams.Add(tokenName, urlTokenMap[path]);
				}
			}
			// If the list had no entry for this path, a fresh GetToken request is made and its
			// second element is used when present. Otherwise the request goes out without a token.
			if(!serverParams.ContainsKey(tokenName)){
				String[] tokenArr = GetToken();
				if(tokenArr.Length > 1){
					serverParams.Add(tokenName, tokenArr[1]);
				}
			}
		}

		
		/// <summary>
		/// Replaces any existing value; a null key throws from the dictionary.
		/// </summary>
		public void AddServerParam(string param, string paramValue)
		{
			if(serverParams.ContainsKey(param)){
				serverParams.Remove(param);
			}
			serverParams.Add(param, paramValue);
		}
		
		/// <summary>
		/// A null dictionary is ignored; incoming keys overwrite existing ones.
		/// </summary>
		public void AddServerParams(IDictionary<string,string> sParams)
		{
			if(sParams == null) return;
			
			foreach(string key in sParams.Keys){
				if(serverParams.ContainsKey(key)){
					serverParams.Remove(key);
				}
				serverParams.Add(key, sParams[key]);
			}
		}

		public void AddServerHeader(string param, string paramValue)
		{
			if(serverHeaders.ContainsKey(param)){
				serverHeaders.Remove(param);
			}
			serverHeaders.Add(param, paramValue);
		}

		public void AddUploadFile(string fileName)
		{
			// The list is created on first use; the same file name added twice is kept twice.
			if(uploadFiles == null)
				uploadFiles = new List<string>();
			uploadFiles.Add(fileName);
		}
		
		/// <summary>
		/// On any parse failure, the reply is re-read as text. This needs connector.Response to be
		/// a Stream, or the cast throws instead. Only an IOException whose text exactly equals the
		/// compared string shows a dialog, exits the application and returns null. Every other
		/// failure becomes a ServerLogicException that contains the raw reply.
		/// </summary>
		public XmlDocument ResponseAsXmlDocument()
		{
			StreamUtil st;
			string response;
			try{
				return new XmlResponse(connector.Response, compress).XmlDoc;
			}catch(Exception e){
				// Retry, create XmlResponseObject again.
				st = new StreamUtil((Stream)connector.Response);
				response = st.ConvertToString(false);
				if(e is IOException && response.Equals("our session has expired due to inactivity.")){
					MessageBox.Show("Your session has expired due to inactivity.  The application will now close.");
					Application.Exit();
					return null;
				}
				else{
					throw new ServerLogicException("The server returned an invalid response.  " +
			      		"Server Response - " + response);
				}
			}
		}
		
		public string ResponseAsHtml()
		{
			return new HtmlResponse(connector.Response).Html;
		}
		
		public Stream ResponseAsStream()
		{
			// The cast throws if the connector produced something other than a Stream.
			return (Stream)connector.Response;
		}
		
		/// <summary>
		/// GetToken and SetTokenToUrl rely on this returning the reply text, which they split
		/// themselves.
		/// </summary>
		public string ResponseAsString()
		{
			return new XmlResponse(connector.Response, compress).XmlString;
		}

		public void ProcessServerStatus()
		{
			XmlTraverser x = new XmlTraverser();
			x.XDocument = ResponseAsXmlDocument();
			ProcessServerStatus(x);
		}
		
		/// <summary>
		/// The comparisons are case-sensitive. "SUCCESS" returns normally, "FAILURE" throws with
		/// the SERVERERROR text, and any other value or a missing SERVERSTATUS throws a generic
		/// error.
		/// </summary>
		protected void ProcessServerStatus(XmlTraverser xTrav)
		{
			IDictionary serverStatus = xTrav.Get("SERVERSTATUS");
			if(serverStatus == null || !serverStatus.Contains("STRINGVALUE")){
				throw new ServerLogicException("Error: Server did not return a status.");
			}
			
			string status = (string)serverStatus["STRINGVALUE"];
			if(status.Equals("FAILURE")){
				IDictionary serverStatusError = xTrav.Get("SERVERERROR");
				if(serverStatusError == null || !serverStatusError.Contains("STRINGVALUE")){
					throw new ServerLogicException("Server error: Server did not return an error value.");
				}
				string serverError = (string)serverStatusError["STRINGVALUE"];
				throw new ServerLogicException(serverError);
			}else if(!status.Equals("SUCCESS")){
				throw new ServerLogicException("Server error: Server did not return a valid status.");
			}
			// No else - If success, do nothing.
		}
		
		public void ProcessUpdateStatus()
		{
			XmlTraverser x = new XmlTraverser();
			x.XDocument = ResponseAsXmlDocument();
			ProcessUpdateStatus(x);
		}
		
		/// <summary>
		/// The raw XML only has to contain the substring "apilogin&gt;true", so an element such as
		/// &lt;apilogin&gt;true&lt;/apilogin&gt; passes.
		/// </summary>
		public void ProcessLegalHoldStatus()
		{
			bool isStatusFail = false;
			XmlDocument xmldoc = ResponseAsXmlDocument();
			string xmldata = xmldoc.InnerXml;
			if(xmldata == null){
				isStatusFail = true;
			}
			else if(!xmldata.Contains("apilogin>true")){
				isStatusFail = true;
			}			
			if(isStatusFail){
				throw new ServerLogicException("Invalid API User Name or password.");
			}
		}
		
		public void ProcessDeleteStatus()
		{
			XmlDocument x = ResponseAsXmlDocument();
			XmlTraverser xTrav = new XmlTraverser(x);
			ProcessDeleteStatus(xTrav);
		}
		
		/// <summary>
		/// On "FAILURE", the exception carries the UPDATEERROR text plus the ERRORMESSAGE value
		/// from each ALLUPDATEERRORS row, in the order returned.
		/// </summary>
		protected void ProcessUpdateStatus(XmlTraverser xTrav)
		{
			IDictionary updateStatus = xTrav.Get("UPDATESTATUS");
			if(updateStatus == null || !updateStatus.Contains("STRINGVALUE")){
				throw new ServerLogicException("Update error: Server did not return a status.");
			}
			
			string status = (string)updateStatus["STRINGVALUE"];
			if(status.Equals("FAILURE")){
				IDictionary updateStatusError = xTrav.Get("UPDATEERROR");
				if(updateStatusError == null || !updateStatusError.Contains("STRINGVALUE")){
					throw new ServerLogicException("Update error: Server did not return an error value.");
				}
				// We also want the allUpdateErrors, if they exist.
				ICollection<IDictionary> allUpdateErrors = xTrav.GetAll("ALLUPDATEERRORS");
				List<string> errorList = new List<string>();
				if(allUpdateErrors != null){
					foreach(IDictionary errorRow in allUpdateErrors){
						errorList.Add(errorRow["ERRORMESSAGE"].ToString());
					}
				}
				string updateError = (string)updateStatusError["STRINGVALUE"];
				throw new ServerLogicException(updateError, errorList.ToArray());
			}else if(!status.Equals("SUCCESS")){
      			throw new ServerLogicException("Update error: Server did not return a valid status.");
      		}
			// No else - If success, do nothing.
		}
		
		/// <summary>
		/// Same rules as the update check, but with DELETESTATUS and DELETEERROR and no list of row
		/// errors.
		/// </summary>
		protected void ProcessDeleteStatus(XmlTraverser xTrav)
		{
			IDictionary updateStatus = xTrav.Get("DELETESTATUS");
			if(updateStatus == null || !updateStatus.Contains("STRINGVALUE")){
				throw new ServerLogicException("Server did not return a status");
			}
			
			string status = (string)updateStatus["STRINGVALUE"];
			if(status.Equals("FAILURE")){
				IDictionary updateStatusError = xTrav.Get("DELETEERROR");
				if(updateStatusError == null || !updateStatusError.Contains("STRINGVALUE")){
					throw new ServerLogicException("Server did not return an error value.");
				}
				string updateError = (string)updateStatusError["STRINGVALUE"];
				throw new ServerLogicException(updateError);
			}
			else if(!status.Equals("SUCCESS")){
				throw new ServerLogicException("Server did not return a valid status.");
			}
			// No else - If success, do nothing.
		}

		public string ServerSideObject{
			set{serverSideObject = value;}
			get{return serverSideObject;}
		}

		//---------------- Accessors -----------------
		
		public IConnector Connector{get{return connector;}}
		
		public HttpConnectionSettings ConnectionSettings{
			set{connectionSettings = value;}
			get{return connectionSettings;}
		}
		
		public string DatabaseId{
			set{databaseId = value;}
			get{return databaseId;}
		}
		
		public object Response{
			get{return response;}
		}
		
		public bool Compress{
			set{compress = value;}
			get{return compress;}
		}
		
		public bool DesignMode{
			set{designMode = value;}
			get{return designMode;}
		}
		
		/// <summary>
		/// Nothing resets this flag, so once a handler sets it, every later Execute returns early
		/// until a caller clears it.
		/// </summary>
		public bool CancelExecution{
			set{cancelExecution = value;}
			get{return cancelExecution;}
		}
		
		public bool OverrideCheckStack{
			get{return overrideCheckStack;}
			set{overrideCheckStack = value;}
		}
		
		public bool OverrideTimestampValidation{
			get{return overrideTimestampValidation;}
			set{overrideTimestampValidation = value;}
		}
	}
}
