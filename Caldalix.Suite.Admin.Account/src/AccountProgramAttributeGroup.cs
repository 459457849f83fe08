/*
 * Shows one program's security attributes for a single user or group account inside a host
 * control, and saves edits back to the server. The constructor picks the user or group templates
 * and the change-event name from the account type. InitAttributes must run before ShowAttributes,
 * so that the cached program access and its level exist. ShowAttributes builds a browser and wires
 * its events to the handlers here. Those handlers open modal editors, toggle access levels through
 * each attribute's implementation, and batch-save updates. After saving they reload the browser's
 * data and publish change events.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin.Security;
using Caldalix;
using Caldalix.UI;

namespace Caldalix.Suite.Admin.Account
{
	/// <summary>
	/// A program is viewed as an attribute group from this panel.
	/// </summary>
	public class AccountProgramAttributeGroup : IAttributeGroup, IEventSink
	{
		Program program;
		int account_id;
		int program_id;
		private string accountDescription;
		Account_Type accountType;
		string accessLevel; // outer most access level
		bool inited;
		/// <summary>
		/// Set by the program-access save handlers and read after the access-level dialog closes,
		/// to decide whether to refetch the access level.
		/// </summary>
		bool refreshList;
		private DataTemplate accountProgramTemplate;
		private DataTemplate acctSecAttrsTemplate;
		AccountProgramAttributeBrowser paDocklet;
		string accountIdField;
		DataItem accountProgramAccess;
		string eventConst;
		
		public AccountProgramAttributeGroup(Account_Type accountType, int account_id, string accountDescription, Program program)
		{
			this.accountType = accountType;
			this.account_id = account_id;
			this.accountDescription = accountDescription;
			this.program = program;

			// A null program maps to id 0 and to the fixed suite-level name used by GroupName and
			// ShowAttributes.
			program_id = program == null ? 0 : program.Program_id.Value;
			accountProgramTemplate = this.accountType == Account_Type.at_user ? AdminTemplates.GetUserProgramTemplate() : AdminTemplates.GetGroupProgramTemplate();
			acctSecAttrsTemplate = this.accountType == Account_Type.at_user ? AdminTemplates.GetSecurityAttribute_UsersTemplate() : AdminTemplates.GetSecurityAttribute_GroupsTemplate();
			accountIdField = this.accountType == Account_Type.at_user ? "user_id" : "groups_id";
			// Only at_group gets the group event; any other account type publishes the user event
			// from SaveAllAttributes.
			eventConst = this.accountType == Account_Type.at_group ? "group_securityattributes_changed" : "user_securityattributes_changed";
			// EditProgramAttribute polls this event with GetAndClearEventData after its dialog
			// closes, while Notify does nothing.
			UIObject.GetInstance().EventService.Subscribe("account_attribute_association_changed", this, false);
		}

		/// <summary>
		/// Undoes the bookmark made by ShowAttributes and the subscription made by the constructor.
		/// </summary>
		~AccountProgramAttributeGroup()
		{
			UIObject.GetInstance().RemoveBookmark(this);
			UIObject.GetInstance().EventService.Unsubscribe("account_attribute_association_changed", this);
		}

		#region IAttributeGroup Members

		public string GroupName
		{
			get 
			{ 
				if(program != null) return program.ProgramName.Value;
				return "Galsator Suite";
			}
		}

		public bool CanUnload
		{
			get
			{
				// With no browser shown yet there is nothing pending, so unloading is allowed.
				if(paDocklet == null) return true;
				return paDocklet.CanClose;
			}
		}

		public void InitAttributes()
		{
			// Loads the program access only once; EditProgramAccessLevel refreshes these fields
			// itself after a save.
			if(inited) return;

			accountProgramAccess = SecurityUtil.GetProgramAccess(accountType, account_id, program_id);
			accessLevel = SecurityUtil.GetProgramAccessLevel(accountProgramAccess);
			inited = true;
		}
		
		public void ShowAttributes(Control home)
		{
			// Each call clears the host and builds a new browser, so the handlers attach to the
			// new instance only.
			home.Controls.Clear();

			paDocklet = accountType == Account_Type.at_user ? (AccountProgramAttributeBrowser)new UserProgramAttributeBrowser() : (AccountProgramAttributeBrowser)new GroupProgramAttributeBrowser();
			paDocklet.OnEdit += EditProgramAttribute;
			paDocklet.OnEditProgramAccessLevel += EditProgramAccessLevel;
			paDocklet.OnSaveAll += SaveAllAttributes;
			if(accountType == Account_Type.at_user)
			{
				// Only user browsers get the cumulative-access calculation.
				paDocklet.CalculateCumulativeAccess += SecurityUtil.CalculateCumulativeAttributeAccess;
			}
			paDocklet.ToggleAccessLevel += paDocklet_OnToggleAccessLevel;
			paDocklet.QueryConfigComplete += paDocklet_OnQueryConfigComplete;
			// Without a program there is no program-level access to check attributes against.
			if(program == null) paDocklet.SuppressAccessCheck = true;

			paDocklet.Data = SecurityUtil.GetAccountAttributes(accountType, account_id, program_id);
			// accessLevel comes from InitAttributes; without that call it is still null here.
			paDocklet.ProgramAccessLevel = accessLevel;
			paDocklet.CurrentGroup = program == null ? "Galsator Suite" : program.ProgramName.Value;
			paDocklet.Parent = home;
			paDocklet.Dock = DockStyle.Fill;
			paDocklet.PrepareForDisplay();
			
			// The bookmark lets the edit handlers rebuild the breadcrumb trail from this group.
			UIObject.GetInstance().BookmarkTrail(this);
		}

		void paDocklet_OnQueryConfigComplete(object sender, QueryConfigCompleteEventArgs e)
		{
			Exceptions.ThrowIfIncompatibleType(e.Data, typeof(IAccountSecurityAttribute));
			IAccountSecurityAttribute attrib = (IAccountSecurityAttribute)e.Data;
			IAccountAttributeImplementation impl = GetAttributeImplementation(attrib);
			// An attribute with no implementation counts as complete, so it never blocks saving,
			// though the lookup still shows its message box.
			e.ConfigComplete = impl == null || impl.IsConfigurationComplete();
		}

		void paDocklet_OnToggleAccessLevel(object sender, EditEventArgs e)
		{
			DataItem item = (DataItem)e.Data;
			if(item is IAccountSecurityAttribute)
			{
				IAccountAttributeImplementation impl = GetAttributeImplementation((IAccountSecurityAttribute)item);
				if(impl == null) return;
								
				IAccountSecurityAttribute attribute = (IAccountSecurityAttribute)item;
				// A null level is passed as an empty string, and the implementation chooses the
				// next level; items whose implementation can't be found keep their level.
				string newLevel = impl.ToggleAccess(attribute.AccessLevel.IsNull ? "" : attribute.AccessLevel.Value);
				attribute.AccessLevel = newLevel;
			}
		}
		
		/// <summary>
		/// Returns false only when SaveAllAttributes cancels because an attribute's configuration
		/// is incomplete.
		/// </summary>
		public bool SaveAttributes()
		{
			SaveAllEventArgs args = new SaveAllEventArgs();
			args.Data = paDocklet.Data;
			SaveAllAttributes(paDocklet, args);
			if(args.Cancel) return false;
			return true;
		}
		
		#endregion

		#region IEventSink Members

		public virtual void Notify(object eventObj, object eventData)
		{
		}

		#endregion

		private void EditProgramAttribute(object sender, EditEventArgs e)
		{
			DataItem item = (DataItem)e.Data;
			if(item is IAccountSecurityAttribute)
			{
				IAccountSecurityAttribute attr = (IAccountSecurityAttribute)item;
				if(attr.SecurityAttribute_id.IsNull) return;
				// Cleared here so that a later access-level dialog refetches only after its own
				// save.
				refreshList = false;

				UIObject.GetInstance().BreadCrumbTrail = 
					UIObject.GetInstance().GetBookmarkedTrail(this) + " » " + attr.SecurityAttribute.Description.Value;

				DetailsForm form = new DetailsForm();
				form.Text = "Security Attribute Access";
				form.HeaderText = attr.SecurityAttribute.Description.Value;

				IAccountAttributeImplementation impl = GetAttributeImplementation(attr);
				// GetAttributeImplementation has already told the user why nothing can be edited.
				if(impl == null) return;
				AdminEditor editor = impl.GetAccountAccessEditor();
				if(editor == null) 
				{
					MessageBox.Show("UI has not been implemented yet.");
					return;
				}
				
				form.AddTab(editor);
				form.ShowDialog();
				// Reloads the browser only if an association change was published while the modal
				// dialog was open.
				if(UIObject.GetInstance().EventService.GetAndClearEventData("account_attribute_association_changed", this) != null && paDocklet != null)
				{
					paDocklet.Data = SecurityUtil.GetAccountAttributes(accountType, account_id, program_id);
				}
			}
		}
		
		/// <summary>
		/// Fetches the corresponding attribute implementation.
		/// </summary>
		/// <param name="attr"></param>
		/// <returns></returns>
		private IAccountAttributeImplementation GetAttributeImplementation(IAccountSecurityAttribute attr)
		{
			// Returns null without a message for a missing attribute, but shows a message box when
			// no implementation exists.
			if(attr == null || attr.SecurityAttribute == null) return null;
			IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(attr.SecurityAttribute);
			if(impl == null)
			{
				MessageBox.Show("This Attribute does not specify an implementation type. Unable to create the editor UI.");
				return null;
			}
			// Binds the implementation to this account's attribute, so that its editor and checks
			// operate on it.
			impl.AccountSecurityAttribute = attr;
			return impl; 
		}

		private void EditProgramAccessLevel(object sender, EventArgs e)
		{
			DetailsForm form = new DetailsForm();
			UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this);
			if(accountType == Account_Type.at_user)
			{
				// The cast relies on the cached access matching the account type; user editors
				// also recalculate cumulative access when the level changes.
				Program_Users pu = (Program_Users)accountProgramAccess;
				UserBooleanAttributeEditor uae = new UserBooleanAttributeEditor();
				uae.Data = pu;
				uae.OnSave += this.SaveUserProgramAccess;
				uae.OnAccessLevelChanged += SecurityUtil.CalculateCumulativeProgramAccess;
				form.AddTab(uae);
			}
			else
			{
				Program_Groups pg = (Program_Groups)accountProgramAccess;
				GroupBooleanAttributeEditor gae = new GroupBooleanAttributeEditor();
				gae.Data = pg;
				gae.OnSave += this.SaveGroupProgramAccess;
				form.AddTab(gae);
			}
			
			form.Text = "Program Access";
			form.ShowDialog();

			// refreshList is true only if a save handler ran during the dialog; in that case the
			// access is refetched and pushed to the browser.
			if(refreshList)
			{
				accountProgramAccess = SecurityUtil.GetProgramAccess(accountType, account_id, program_id);
				accessLevel = SecurityUtil.GetProgramAccessLevel(accountProgramAccess);
				paDocklet.ProgramAccessLevel = accessLevel;
				refreshList = false;
			}
		}
		
		private void SaveUserProgramAccess(object sender, SaveEventArgs e)
		{
			DataFactory df = new DataFactory();
			df.UpdateItem(accountProgramTemplate, accountProgramAccess);
			// Marks the access level for reload once the dialog in EditProgramAccessLevel closes.
			refreshList = true;
			UIObject.GetInstance().EventService.Publish("user_securityattributes_changed", true);
		}
		
		private void SaveGroupProgramAccess(object sender, SaveEventArgs e)
		{
			DataFactory df = new DataFactory();
			df.UpdateItem(accountProgramTemplate, accountProgramAccess);
			refreshList = true;
			UIObject.GetInstance().EventService.Publish("group_securityattributes_changed", true);
		}

		/// <summary>
		/// Submit all changes to the server.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void SaveAllAttributes(object sender, SaveAllEventArgs e)
		{
			IList holder = (IList)e.Data;
			// A null list saves nothing and leaves Cancel unset, so SaveAttributes reports
			// success.
			if(holder == null) return;
			ChangeRequest req = new ChangeRequest();

			foreach(IAccountSecurityAttribute attr in holder)
			{
				// Let the impl make the changes before allowing it to save.
				IAccountAttributeImplementation impl = SecurityUtil.GetSecurityAttributeImplementation(attr.SecurityAttribute);
				if(impl != null) impl.AccountSecurityAttribute = attr;
				// A single incomplete configuration cancels the whole save before any request is
				// sent, unless ForceSavingBeforeEdit is set.
				if(impl != null && !impl.IsConfigurationComplete() && !e.ForceSavingBeforeEdit)
				{
					e.Cancel = true;
					ZenvitiaMessageBox.ShowDialog("At least one user/attribute association configuration is incomplete.  Please complete the configuration before saving the information.");
					return;
				}
                // Only attributes that have an id are sent as updates; those without one are
                // skipped.
                if (!attr.SecurityAttribute_id.IsNull)
				{
					DataItem item = (DataItem)attr;
					req.AddRequest(item, ChangeRequest_Type.Update);
					
				}
			}
			
			DataFactory df = new DataFactory();
			// All updates go to the server in one request; then the browser reloads, and listeners
			// and session state are told that the data changed.
			df.ChangeItems(req, "com.norlania.servlets.AdminServlet", (IDictionary<string, string>)null);
			paDocklet.Data = SecurityUtil.GetAccountAttributes(accountType, account_id, program_id);
			UIObject.GetInstance().EventService.Publish(eventConst, true);
			Caldalix.Suite.Net.SessionState.GetInstance().SessionDataChanged = true;

		}
		
	}
}
