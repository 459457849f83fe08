using System.Windows.Forms;
using NullableTypes;
using Caldalix;

namespace Caldalix.UI {
	/// <summary>
	/// Services a form (or other UI element) can provide for use by its child controls and other
	/// elements.  This mainly allows the child controls to interact with its parent in a loosely
	/// coupled way.
	/// </summary>
	/// <remarks>
	/// Child controls can generally use the Root property to find a parent who exposes services,
	/// but any form can implement these services, so if you don't want a specific implementation
	/// but rather want to delegate the interface to children as well, then you can do that with the services.
	/// </remarks>
	public interface IStatusService {
		/// <summary>
		/// Sets the global status text.  If the status text field is not supported on the UI,
		/// then you might try setting the title bar so that the status is still informed.
		/// </summary>
		/// <param name="status">The simple status text.  Generally this should be a single
		/// whole statement.  It can be combined with the details in some circumstances, so
		/// be sure to compose the text so that if they are combined it still makes sense.</param>
		/// <param name="error">If true the status is an error type message, otherwise an
		/// information message.</param>
		/// <remarks>
		/// This function is non-blocking, meaning it will return immediately.
		/// </remarks>
		void SetStatusText(string status, bool error);
		/// <summary>
		/// Sets the global status text, with additional detail lines if available.
		/// </summary>
		/// <param name="status">See SetStatusText.</param>
		/// <param name="details">A string array containing one or more detail lines.  If
		/// the target doesn't support multiple lines, they are simply appended with
		/// a separator between.</param>
		/// <param name="error">See SetStatusText.</param>
		/// <remarks>
		/// This function is non-blocking, meaning it will return immediately.
		/// </remarks>
		void SetStatusText(string status, string[] details, bool error);
		/// <summary>
		/// Sets the global status text, with additional detail line.
		/// </summary>
		/// <param name="status">See SetStatusText.</param>
		/// <param name="details">A string containing a detail line.</param>
		/// <param name="error">See SetStatusText.</param>
		/// <remarks>
		/// This function is non-blocking, meaning it will return immediately.
		/// </remarks>
		void SetStatusText(string status, string details, bool error);
		/// <summary>
		/// Clears the status text.
		/// </summary>
		void ClearStatusText();
	}
}
