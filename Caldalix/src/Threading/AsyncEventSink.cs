using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Caldalix.Threading 
{
    /// <summary>
    /// Hidden from the designer toolbox because it carries no visible content and only relays
    /// notifications.
    /// </summary>
    [ToolboxItem (false)]
    public class AsyncEventSink : Control, IAsyncEventSink
    {
        // ========================================================================
        // VARIABLES

        #region VARIABLES
        //-------------------------------------------------------------------------

        // VARIABLE: components
        // <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        // VARIABLE: onCancel
        // <summary>
        /// The handler to be fired when the thread cancels.
        /// </summary>
        private CancelEvent onCancel = null;

        // VARIABLE: onComplete
        // <summary>
        /// The handler to be fired when the thread is complete.
        /// </summary>
        private CompleteEvent onComplete = null;

        // VARIABLE: onProgress
        // <summary>
        /// The handler to be called when the thread reports progress.
        /// </summary>
        private ProgressEvent onProgress = null;

        // VARIABLE: onReadyForAsyncOp
        // <summary>
        /// The handler to be called when the thread is ready for an asynchronous
        /// operation.
        /// </summary>
        private ReadyForAsyncOpEvent onReadyForAsyncOp = null;

        //-------------------------------------------------------------------------
        #endregion

        // ========================================================================
        // CONSTRUCTORS

        #region CONSTRUCTORS
        //-------------------------------------------------------------------------

        // CONSTRUCTOR: AsyncEventSink
        // <summary>
        /// Constructs a new control for use as a 'sink' to handle cross-thread
        /// notifications on the UI thread.
        /// </summary>
        public AsyncEventSink()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        //-------------------------------------------------------------------------
        #endregion

        // ========================================================================
        // OPERATIONS

		#region OPERATIONS
		//-------------------------------------------------------------------------

		// OPERATION: Dispose
		// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// Indicates if the call is coming from Disposable.Dispose().
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// The container is disposed only on an explicit Dispose, never from the finalizer
			// path, and before the base control releases its handle.
			if (disposing && components != null) 
				components.Dispose();

			base.Dispose(disposing);
		}

		//-------------------------------------------------------------------------
		// OPERATION: InitializeComponent
		// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		//-------------------------------------------------------------------------
		#endregion

		//-------------------------------------------------------------------------
		// OPERATION: OnPaint
		// <summary>
		/// Paints the control using the default behaviour.
		/// </summary>
		/// <param name="pe">
		/// Paint event arguments.
		/// </param>
        protected override void OnPaint(PaintEventArgs pe)
        {
            // No drawing of its own; the base behaviour is kept so the control paints as a plain
            // Control.
            base.OnPaint (pe);
        }

        /// <summary>
        /// The handler properties are write-only, and each holds a single delegate, so assigning
        /// again replaces the earlier handler instead of adding to it.
        /// </summary>
        public CancelEvent OnCancel
        {
            set { onCancel = value; }
        }

        public CompleteEvent OnComplete
        {
            set { onComplete = value; }
        }

        public ProgressEvent OnProgress
        {
            set { onProgress = value; }
        }

        public ReadyForAsyncOpEvent OnReadyForAsyncOp
        {
            set { onReadyForAsyncOp = value; }
        }


        #region IAsyncEventSink Implementation
        //-------------------------------------------------------------------------

        public void CancelSink (object sender, EventArgs e)
        {
            // With no handler assigned, a cancel notification is silently dropped.
            if (onCancel != null) onCancel();
        }

        public void CompleteSink (object sender, EventArgs e)
        {
            // With no handler assigned, completion is silently dropped.
            if (onComplete != null) onComplete();
        }

        /// <summary>
        /// Called when the asynchronous operation reports progress.
        /// </summary>
        /// 
        /// <remarks>
        /// <para>
        /// This method is called on the UI thread, which allows the implementation to
        /// directly interact with the user interface to report the progress.
        /// </para>
        /// </remarks>
        /// 
        /// <param name="progressObject">
        /// Parameter object for progress reporting, defined by the asynchronous operation.
        /// </param>
        public void ProgressSink (object progressObject)
        {
            // The progress object is passed through unchanged, and its type is whatever the
            // operation chose to report.
            if (onProgress != null) 
				onProgress(progressObject);
        }
        //-------------------------------------------------------------------------
        #endregion
    }

    /// <summary>
    /// An exception raised when attempting to perform an asynchronous operation
    /// while another asynchronous operation on the same thread is already
    /// in progress.
    /// </summary>
    public class AlreadyRunningException : ApplicationException
    {
        /// <summary>
        /// The message is fixed; callers cannot supply their own text.
        /// </summary>
        public AlreadyRunningException () :
            base ("Asynchronous operation already running")
        { 
        }
    }
}
