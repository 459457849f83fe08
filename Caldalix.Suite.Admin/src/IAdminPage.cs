using Caldalix;
using System;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin
{
	/// <summary>
	/// A page is hosted through its Display control, and its Dock setting governs how that control
	/// fills the host.
	/// </summary>
	public interface IAdminPage : IEventSink
	{
		string Caption { get; }
		Control Display { get; }
		/// <summary>
		/// Check CanClose before closing, and call PrepareForForcedClose when the close cannot be
		/// refused.
		/// </summary>
		bool CanClose { get; }
		/// <summary>
		/// Notify subscribers that this page should be brought to focus. 
		/// Call the method (BringToFocus) to actually perform the action.
		/// </summary>
		event EventHandler OnBringToFocus;
		/// <summary>
		/// A save will be forced on this page if there are any unsaved changes.
		/// </summary>
		void PrepareForForcedClose();
		/// <summary>
		/// Actually bring the page to focus. 
		/// </summary>
		void BringToFocus();
		/// <summary>
		/// Force the page to save.
		/// </summary>
		void ForceSave();
		/// <summary>
		/// Provide descriptive text about the object in readonly format
		/// This is needed in order to provide proper bookmarking functionality.
		/// Without it, a record could be closed, and reopened and the descriptive text would be blank.
		/// </summary>
		/// <param name="value">Value to display</param>
		void SetDescriptiveText(string value);
		DockStyle Dock { get; set; }
	}
}
