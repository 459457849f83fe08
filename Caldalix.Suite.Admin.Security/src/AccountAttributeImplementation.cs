using System;
using System.Drawing;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin.Security;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Enum describes the types of elements that can have access.  We have at least user and group
	/// access.  There are other possibilities in the future such as object or domain.
	/// </summary>
	public enum Account_Type 
	{
		/// <summary>Access is granted via a user</summary>
		at_user,
		/// <summary>Access is granted via a group</summary>
		at_group
	};

	/// <summary>
	/// Handler used by the Cumulative Access Calculator to ask for a user's override access level.
	/// </summary>
	public delegate void CumulativeAccessCalculatorEventHandler(int user_id, int attribute_id, string overrideAccessLevel,
		CumulativeAccessCalculatorEventArgs e);

	/// <summary>
	/// Handler used by the Cumulative Access Calculator to ask for the override access level of an
	/// account security attribute.
	/// </summary>
	public delegate void CumulativeAccessCalculatorEventHandler2(IAccountSecurityAttribute asAttribute, string overrideAccessLevel,
		CumulativeAccessCalculatorEventArgs e);
	

	/// <summary>
	/// Interface which must be provided by plug-in DLLs that are designed to support an account security
	/// attribute.
	/// </summary>
	public interface IAccountAttributeImplementation : IEventSink
	{
		// Properties

		string[] AccessLevelOptions {get;}

		/// <summary>
		/// Holds the attribute this plug-in serves. The remarks say the calculator falls back on
		/// this attribute's OverrideAccessLevel when no handler sets e.AccessLevel.
		/// </summary>
		IAccountSecurityAttribute AccountSecurityAttribute {get;set;}

		/// <summary>Only returns the icon used to display a view of a user account..</summary>
		/// <remarks><para>The icon should be 16x16 pixels.</para></remarks>
		System.Drawing.Image Image {get;}

		
		// Methods
		

		AdminEditor GetAccountAccessEditor();

		/// <summary>
		/// Works out the effective access level from the given override level. The existing remarks
		/// say a plug-in's UserOverrideAccessLevelChanged handler supplies the override level the
		/// calculator uses.
		/// </summary>
		string CalculateCumulativeAccessLevel(string overrideAccessLevel);

		/// <summary>
		/// Supplies the override access level for a user to the Cumulative Access Calculator.
		/// </summary>
		/// <param name="user_id">See remarks below.</param>
		/// <param name="attribute_id">See remarks below.</param>
		/// <param name="overrideAccessLevel">See remarks below.</param>
		/// <param name="e">See remarks below.</param>
		/// <remarks>
		/// <para>The service will attach to the Cumulative Access Calculator event.  Whenever the CAC is
		/// recalculating cumulative access, then it will raise the UserOverrideAccessLevelChanged event to
		/// determine the access level that the CAC will use.</para>
		/// <para>If, however, no one handles the event and sets the e.AccessLevel property, then the
		/// CAC will fall back on the account security attribute's <c>OverrideAccessLevel</c>.
		/// </para>
		/// <para>All of these plug-in objects MUST handle this event and get the access level from
		/// the database and set it in the event's AccessLevel property.</para></remarks>
		void UserOverrideAccessLevelChanged(int user_id, int attribute_id, string overrideAccessLevel,
			CumulativeAccessCalculatorEventArgs e);




		/// <summary>
		/// Builds the grid view that shows the details of the given security attribute.
		/// </summary>
		AdminGridBrowser GetAttributeDetailsUI(SecurityAttribute securityAttribute);

		// Methods
		

		bool AllowCarry(string overrideAccessLevel);
		/// <summary>
		/// Tells the caller whether picking this access level needs the editor from
		/// GetAccountAccessEditor to complete its settings.
		/// </summary>
		bool NeedInvokeEditor(string newAccessLevel);
		/// <summary>
		/// Returns the level that follows the current one when the user toggles access. The result
		/// should come from AccessLevelOptions so that the editor and the calculator see the same
		/// values.
		/// </summary>
		string ToggleAccess(string currentAccessLevel);
		/// <summary>
		/// Reports whether the plug-in holds all the settings it needs before its access levels can
		/// be relied on.
		/// </summary>
		bool IsConfigurationComplete();

	}
}
