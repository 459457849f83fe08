/*
 * Backs a security attribute whose access is one of three fixed levels, for either a user account
 * or a group account. Setting AccountSecurityAttribute also chooses the data template that
 * SaveAttribute later writes with, so it should be set before an editor saves.
 * GetAccountAccessEditor builds a user or group editor bound to that attribute and wires both
 * kinds to SaveAttribute. Only user editors ask the server, through
 * CalculateCumulativeAccessLevel, for the combined level whenever their override changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using Caldalix;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Security
{

	public class BooleanIntrinsicAttributeImplementation : IAccountAttributeImplementation, IEventSink
	{
		public BooleanIntrinsicAttributeImplementation()
		{
		}
		private IAccountSecurityAttribute accountAttribute;
		public IAccountSecurityAttribute AccountSecurityAttribute
		{
			get { return accountAttribute; }
			set
			{
				accountAttribute = value;

				if (accountAttribute != null)
				{
					// Assigning null leaves the previously chosen template in place.
					acctSecAttrsTemplate = accountAttribute is SecurityAttribute_Users ? AdminTemplates.GetSecurityAttribute_UsersTemplate() : AdminTemplates.GetSecurityAttribute_GroupsTemplate();					
				}
			}
		}
		public string[] AccessLevelOptions
		{
			get { return accessLevelOptions; }
		}
		public System.Drawing.Image Image
		{
			// Each read builds a new Bitmap from the embedded resource stream.
			get	{ return new System.Drawing.Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.Security.intrinsicaccess.jpg")); }
		}
		public AdminEditor GetAccountAccessEditor()
		{
			AdminEditor accessEditor = null;
			if (accountAttribute is SecurityAttribute_Users)
			{
				// Only user editors are hooked up so that an override change recomputes the
				// cumulative level.
				accessEditor = new UserBooleanAttributeEditor();
				((UserBooleanAttributeEditor)accessEditor).OnAccessLevelChanged += new CumulativeAccessCalculatorEventHandler(UserOverrideAccessLevelChanged);
			}
			else
			{
				accessEditor = new GroupBooleanAttributeEditor();
			}
			accessEditor.Data = accountAttribute;
			accessEditor.OnSave += new EventHandler<SaveEventArgs>(SaveAttribute);
			return accessEditor;
		}
		public string CalculateCumulativeAccessLevel(string overrideAccessLevel)
		{
			DataFactory factory = new DataFactory();
			IDictionary<string, string> param = new Dictionary<string, string>();
			param.Add("user_id", accountAttribute.Account_id.Value.ToString());
			param.Add("securityAttribute_id", accountAttribute.SecurityAttribute_id.ToString());
			// The program id is sent only when the attribute has one. The query always uses the
			// users template, whatever the attribute's type.
			if (accountAttribute.SecurityAttribute.Program_id.IsNull == false) { param.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString()); }
			param.Add("overrideAccessLevel", overrideAccessLevel);
			IList results = factory.GetItems(AdminTemplates.GetSecurityAttribute_UsersTemplate(), param);
			// On a null or empty reply the user sees a message, and the empty string becomes the
			// cumulative level passed back through the event args.
			if (results == null || results.Count == 0) 
			{ 
				MessageBox.Show("The system could not calculate the cumulative access level.  The server failed to return a valid result.");
				return ""; 
			}
			// Only the first returned row is read; any others are ignored.
			IEnumerator results_e = results.GetEnumerator();
			results_e.MoveNext();
			SecurityAttribute_Users result = (SecurityAttribute_Users)results_e.Current;
			return result.CumulativeAccessLevel.Value;
		}
		public void UserOverrideAccessLevelChanged(int user_id, int attribute_id, string overrideAccessLevel, CumulativeAccessCalculatorEventArgs e)
		{
			//get the cumulative access level for this user/attr
			e.CumulativeAccessLevel = CalculateCumulativeAccessLevel(overrideAccessLevel);
		}
		public AdminGridBrowser GetAttributeDetailsUI(SecurityAttribute securityAttribute)
		{
			return null;
		}
		public bool AllowCarry(string overrideAccess)
		{
			return true;
		}
		public bool NeedInvokeEditor(string newAccessLevel)
		{
			return false;
		}
		public string ToggleAccess(string currentAccessLevel)
		{
			//returns whatever the next leve is in the array of access levels
			int newIndex = 0;
			// An unmatched or null level leaves newIndex at 0, so "Allow" is returned.
			for (int i = 0; i < accessLevelOptions.Length; i++)
			{
				if (accessLevelOptions[i] == currentAccessLevel)
				{
					// For example, "Deny" at index 1 gives (1+1)%3 = 2, "Unspecified", and
					// "Unspecified" wraps to index 0, "Allow".
					newIndex = (i + 1) % accessLevelOptions.Length;
					break;
				}
			}
			return accessLevelOptions[newIndex];
		}
		public bool IsConfigurationComplete()
		{
			return true;
		}

		#region Attribute Persistence

		private void SaveAttribute(object sender, SaveEventArgs e)
		{
			object data = e.Data;
			// Save data of any other type is dropped without writing.
			if (data is IAccountSecurityAttribute)
			{
				IAccountSecurityAttribute s = (IAccountSecurityAttribute)data;
				DataFactory factory = new DataFactory();
				// The template chosen in the AccountSecurityAttribute setter decides whether this
				// writes as a user or a group attribute.
				factory.UpdateItem(acctSecAttrsTemplate, (DataItem)s);
			}
		}
		#endregion//Attribute Persistence

		#region IEventSink Members

		public void Notify(object eventObj, object eventData)
		{
		}

		#endregion//IEventSink Members

		/// <summary>
		/// This order sets the ToggleAccess cycle.
		/// </summary>
		private string[] accessLevelOptions = new string[] { "Allow", "Deny", "Unspecified" };
		private DataTemplate acctSecAttrsTemplate;

	}//end class BooleanIntrinsicAttributeImplementation

}//end namespace Caldalix.Suite.Admin.Security
