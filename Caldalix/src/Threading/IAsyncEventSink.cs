/*
 * Callback delegates for asynchronous work, and a sink that receives completion, cancellation and
 * progress. Because the sink extends ISynchronizeInvoke, callers can marshal these calls onto the
 * sink's own thread, such as a UI thread.
 */
using System;
using System.ComponentModel;


namespace Caldalix.Threading
{
	public delegate void ReadyForAsyncOpEvent();
	public delegate void CompleteEvent();
	public delegate void CancelEvent();
	public delegate void ProgressEvent( object progressObject );
	public delegate void AsyncProgressEvent( object progressObject );


	public interface IAsyncEventSink : ISynchronizeInvoke
	{
		/// <summary>
		/// The callback slots are write-only, while CompleteSink and CancelSink take the sender and
		/// EventArgs shape so they can be attached directly to events.
		/// </summary>
		ReadyForAsyncOpEvent OnReadyForAsyncOp { set; }
		CompleteEvent OnComplete { set; }
		CancelEvent OnCancel { set; }
		ProgressEvent OnProgress { set; }

		void CompleteSink( object sender, EventArgs e );
		void CancelSink( object sender, EventArgs e );
		void ProgressSink( object progressObject );
	}
}
