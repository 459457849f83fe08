/*
 * Backs a three-state (Yes, No, Unspecified) account security attribute in the admin UI. Assigning
 * AccountSecurityAttribute picks the user or group data template that saves go through.
 * GetAccountAccessEditor builds a matching editor and wires its save back to SaveAttribute. User
 * editors also get an access-change handler that asks the database for the cumulative access
 * level. The attribute must be assigned before the editor or the calculation is used, because both
 * dereference it without a null check.
 */
namespace Caldalix.Suite.Admin.Security
{
	using System;
	using Caldalix.Suite.Data;
	using Caldalix;
	using System.Collections;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Reflection;

	public class BooleanAccountAttributeImplementation : IAccountAttributeImplementation, IEventSink
	{
		/// <summary>
		/// Stays null until the setter receives a value; the editor, calculation and save paths all
		/// read it.
		/// </summary>
		private IAccountSecurityAttribute accountAttribute;

		/// <summary>
		/// ToggleAccess cycles through this array in order and wraps around, so reordering it
		/// changes the toggle sequence.
		/// </summary>
		private string[] accessLevelOptions = new string[]{
															  "Yes",
															  "No",
															  "Unspecified"
														  };
		/// <summary>
		/// Chosen by the AccountSecurityAttribute setter and used only by SaveAttribute.
		/// </summary>
		private DataTemplate acctSecAttrsTemplate;

		public BooleanAccountAttributeImplementation()
		{
		}

		#region IAccountAttributeImplementation Members

		public Caldalix.Suite.Data.IAccountSecurityAttribute AccountSecurityAttribute
		{
			
			get { return accountAttribute;}
			set
			{
				accountAttribute = value;

				if (accountAttribute != null)
				{
					// Any attribute that is not SecurityAttribute_Users gets the groups template.
					// Assigning null skips this branch and leaves the previous template in place.
					this.acctSecAttrsTemplate = accountAttribute is SecurityAttribute_Users? AdminTemplates.GetSecurityAttribute_UsersTemplate() : AdminTemplates.GetSecurityAttribute_GroupsTemplate();
				}

			}
		}

		public string[] AccessLevelOptions
		{
			get{ return accessLevelOptions;}
		}
		
		public Image Image
		{
			get
			{
				// Builds a new Bitmap from the embedded resource on every read, so each caller
				// gets its own image.
				return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.Security.limitedaccess.jpg"));

			}
		}

		public AdminEditor GetAccountAccessEditor()
		{
			AdminEditor editor = null;
			
			// Uses the same user-or-other split as the setter, so non-user attributes always get
			// the group editor.
			if (accountAttribute is SecurityAttribute_Users)  
			{
				editor = new UserBooleanAttributeEditor();

				((UserBooleanAttributeEditor)editor).OnAccessLevelChanged += new CumulativeAccessCalculatorEventHandler(UserOverrideAccessLevelChanged);
							
				// Only these three descriptions switch the user editor to Yes/No; any other
				// description keeps the editor's default items.
				if (this.accountAttribute.SecurityAttribute.Description == "Limited Access Rights" 
					|| this.accountAttribute.SecurityAttribute.Description == "Entity Edits - Restricted" 
					|| this.accountAttribute.SecurityAttribute.Description == "Entity Edits - Approve" )
					((UserBooleanAttributeEditor)editor).ChangeItemsToYesNo();
			}
			else // Group
			{
                editor = new GroupBooleanAttributeEditor();

                // Set only when one of the three known descriptions matches, and it gates the
                // switch to Yes/No below.
                bool updateRadio = false;
            
                if (this.accountAttribute.SecurityAttribute.Description == "Limited Access Rights")
                {
                    ((GroupBooleanAttributeEditor)editor).ExplLabelText = "- By setting this option users in this group will only be able to see matters for which they are listed as an active player.\n- Their User Profile will control what information (tabs, fields and reports) they can access for each matter.  We recommend you give this group either the “Outside Counsel” or “Business Manager” View Profile (or a similar one). \n- In addition they will only be able to see matters in Logical Groups that they have the right to access. ";
                    updateRadio = true;
                }
                else if (this.accountAttribute.SecurityAttribute.Description == "Entity Edits - Restricted")
                {
                    ((GroupBooleanAttributeEditor)editor).ExplLabelText = "This option flags a user as having Restricted Entity Edits within the entity module.  All  edits and new entities added by the user will be flagged and  held, pending approval by a Restricted Entity Edits Approver.  The edits are not posted to the database until approved.";
                    updateRadio = true;
                }
                else if (this.accountAttribute.SecurityAttribute.Description == "Entity Edits - Approve")
                {
                    ((GroupBooleanAttributeEditor)editor).ExplLabelText = "This option designates a user as an approver for all edits made by a Restricted Entity Edits User.  Edits made by a Restricted Entity Edits User are flagged and held by the system until approved by a Restricted Entity Edits Approver.";
                    updateRadio = true;
                }
                    
                if (updateRadio)
                    ((GroupBooleanAttributeEditor)editor).ChangeItemsToYesNo();
					
			}
			// Data is assigned after the type-specific setup, and both editor kinds share it and
			// the save wiring.
			editor.Data = accountAttribute ;

			editor.OnSave += new EventHandler<Caldalix.SaveEventArgs>(this.SaveAttribute);
		
			return editor;
		}

		/// <summary>
		/// Queries the users template with the account, attribute, optional program and proposed
		/// override. It returns the first row's CumulativeAccessLevel, or an empty string after a
		/// message box when no rows come back.
		/// </summary>
		public string CalculateCumulativeAccessLevel( string overrideAccessLevel)  
		{
			// go to the DB and calculate the cumulative access level.
			DataFactory df = new DataFactory();
			IDictionary<string, string> args = new Dictionary<string, string>();
			// Account_id is read through .Value, so the attribute must be set and it must hold a
			// value before this is called. Program_id is passed only when it holds a value.
			args.Add("user_id", this.accountAttribute.Account_id.Value.ToString());
			args.Add("securityAttribute_id", this.accountAttribute.SecurityAttribute_id.ToString());
			if (this.accountAttribute.SecurityAttribute.Program_id.IsNull == false)
				args.Add("program_id", this.accountAttribute.SecurityAttribute.Program_id.Value.ToString());
			args.Add("overrideAccessLevel", overrideAccessLevel);
			// The users template is used here even when the attribute belongs to a group.
			IList items = df.GetItems(AdminTemplates.GetSecurityAttribute_UsersTemplate(), args);
			
			if (items == null || items.Count == 0)
			{
				
				MessageBox.Show("The system could not calculate the cumulative access level."
					+"  The server failed to return a valid result.");
				return "";
			}
			else
			{

				IEnumerator iEnum = items.GetEnumerator();
				// Only the first returned row is read; any further rows are ignored.
				iEnum.MoveNext();
				SecurityAttribute_Users sAttr = (SecurityAttribute_Users)iEnum.Current;
				return sAttr.CumulativeAccessLevel.Value;
			}
		}
        
		
		public void UserOverrideAccessLevelChanged(int user_id,
			                              int attribute_id,
			                              string overrideAccessLevel,
			                              CumulativeAccessCalculatorEventArgs e )
		{
	
			// The result goes back through the event args so the raising editor can display it.
			e.CumulativeAccessLevel = this.CalculateCumulativeAccessLevel( overrideAccessLevel);
		}
		
		/// <summary>
		/// Returns null; this attribute has no details UI.
		/// </summary>
		/// <param name="securityAttribute"></param>
		/// <returns></returns>
		public AdminGridBrowser GetAttributeDetailsUI(SecurityAttribute securityAttribute)
		{
			return null;
		}
		
		/// <summary>
		/// Can this account access value be carried down to the account's children.
		/// Returns true.
		/// </summary>
		/// <param name="overrideAccess"></param>
		/// <returns></returns>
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
			int i=0;
			// Finds the current value and moves to the next one with wraparound. For example, "No"
			// at index 1 gives 2, which is "Unspecified". "Unspecified" at index 2 gives 3 % 3 =
			// 0, which is "Yes". A value that matches nothing leaves i at 0, so it returns "Yes".
			for (int j=0; j<accessLevelOptions.Length; j++)
				if (this.accessLevelOptions[j] == currentAccessLevel)
				{
					i= ((j+1) % this.accessLevelOptions.Length);
					break;
				}

			return this.accessLevelOptions[i];
		}
		
		/// <summary>
		/// Always true.
		/// </summary>
		/// <returns></returns>
		public bool IsConfigurationComplete()
		{
			return true;
		}

		private void SaveAttribute(object sender, SaveEventArgs e)
		{
			object saveObj = e.Data;
			// Save data that is not an IAccountSecurityAttribute is ignored. Matching data must
			// also be a DataItem, or the cast below throws.
			if (saveObj is IAccountSecurityAttribute)
			{
				IAccountSecurityAttribute userSecAttr = (IAccountSecurityAttribute)saveObj;
				DataFactory df = new DataFactory();
				df.UpdateItem(this.acctSecAttrsTemplate, (DataItem)userSecAttr);
			}
		}

		#endregion

		#region IEventSink Members

		/// <summary>
		/// Notifications are accepted and ignored.
		/// </summary>
		public void Notify(object eventObj, object eventData)
		{
		}

		#endregion


	}
}
