/*
 * Contracts for sending requests to a server and watching their progress. An IServerLogicExecutor
 * exposes an IConnector: callers add parameters and upload files, call Execute, then read the
 * response as XML, HTML, a stream or a string. Progress, connection state and cancellation pass
 * through an IStatusUpdater, and an IProfiler can record a request through its connector together
 * with the server's response stream.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Xml;
using System.IO;
using System.Reflection.Emit;
using System.Threading;

namespace Caldalix.Net
{
    public enum PostContentType
    {
        /// <summary>
        /// MultiPartFormData matches the HTTP multipart/form-data encoding, the one used for file
        /// uploads.
        /// </summary>
        FormData, MultiPartFormData
    };

	#region Interfaces


	public interface IStatusUpdater
	{
		void ShowStatus(bool showHide, string status, int percentage, string error);
		void DataStatus(string type, int percentage);
		void ConnectionState(bool goodConnection);
        /// <summary>
        /// A WaitHandle lets a worker block on cancellation together with other handles through
        /// WaitHandle.WaitAny, while Canceled allows polling.
        /// </summary>
        WaitHandle CancelHandle { get; }
		bool Canceled { get; }
	}

	public interface IProfiler
	{
		bool Profile { get; set; }

		IRequestProfileList RequestProfiles { get; set; }

		void ProfileRequest(IConnector connector, IRequestProfile requestProfile);
		void ProfileResponse(Stream serverResponse);
		void SaveProfile(object sender, EventArgs e);
	}

	public interface IRequestProfile
	{
		void Init(IConnector connector, int Request_ID);
	}

	public interface IRequestProfileList
	{
		/// <summary>
		/// Both setters are write-only: the list is given its server and database but cannot report
		/// them back.
		/// </summary>
		string RequestServerUrl { set; }
		string RequestDatabase { set; }
		void Init(ICollection<IRequestProfile> profiles);
	}

	public interface IConnector
	{
		// Data that will be sent in the request
		IDictionary<string, string> ServerParams { get; set; } 

		// Data that is received in the response
		object Response { get; }

		/// <summary>
		/// OriginalParams can only be read and OriginalHeaders only written, so headers can be
		/// supplied but not inspected through this interface.
		/// </summary>
		IDictionary<string, string> OriginalParams { get; }

		IDictionary<string, string> OriginalHeaders { set; }

		IDictionary<string, string> SessionParams { get; set; }

		string ServerUrl { get; }

		HttpConnectionSettings ConnectionSettings { get; set; }

		string ServerSideObject { get; set; }

		bool DesignMode { set; }

		string UniqueDatabaseId { set; }

		bool Compress { get; set; }

		IList<string> Files { get; set; }

		IStatusUpdater StatusUpdater { get; set; }

		void Execute();

		/// <summary>
		/// A CookieContainer can carry this session's cookies into a later request.
		/// </summary>
		CookieContainer GetSessionCookie();
	}

	public interface IServerLogicExecutor
	{
		IConnector Connector { get; }

		object Response { get; }

		string ServerSideObject { get; set; }

		HttpConnectionSettings ConnectionSettings { get; set; }

		string DatabaseId { get; set; }


		bool Compress { get; set; }

		bool DesignMode { get; set; }

		/// <summary>
		/// A settable flag, so a BeforeExecute handler or another caller can request that execution
		/// be cancelled.
		/// </summary>
		bool CancelExecution { get; set; }

		string ServerCommand { get; set; }

		string FilterSql { get; set; }

		string Conditions { get; set; }

		//Server Events

		event EventHandler BeforeExecute;
		event EventHandler AfterExecute;

		IStatusUpdater StatusUpdater { get; set; }

		void Execute();

		void AddServerParam(string param, string paramValue);
		void AddServerParams(IDictionary<string, string> sParams);

		void AddUploadFile(string fileName);

		/// <summary>
		/// The four ResponseAs methods present the one Response in different forms, since Response
		/// itself is typed only as object.
		/// </summary>
		XmlDocument ResponseAsXmlDocument();

		string ResponseAsHtml();

		Stream ResponseAsStream();

		string ResponseAsString();

		/// <summary>
		/// None of the four status processors takes arguments or returns a value, so each must work
		/// from the executor's own state.
		/// </summary>
		void ProcessUpdateStatus();

		void ProcessDeleteStatus();

		void ProcessServerStatus();

		void ProcessLegalHoldStatus();
	}

	#endregion
}
