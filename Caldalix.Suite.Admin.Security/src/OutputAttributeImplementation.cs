/*
 * Provides the report access ("output access") security attribute for a user or group account. It
 * offers an account editor that stores an access level and, when the level is "Limited", a link to
 * an output access profile, plus a grid browser for managing the profiles of a security attribute.
 * The AccountSecurityAttribute setter must run first, because it fills the account id, the
 * description and the user-or-group templates that every later load and save uses.
 * GetAccountAccessEditor loads the profile list and the account's stored association, resolves
 * which profile object is shown, then wires editor events whose handlers change accountAttribute
 * and currentProfile and write them through DataFactory on save. Creating, editing, copying or
 * deleting a profile goes through dialogs and publishes "profile_properties_changed"; this object
 * subscribes to that event so its open browser reloads.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Drawing.Design;
using System.Resources;
using System.Xml.XPath;
using System.Xml.Xsl;

using Caldalix;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Net;
using Caldalix.UI;

using NullableTypes;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Report access security attribute implementation
	/// </summary>
	public class OutputAttributeImplementation : IAccountAttributeImplementation, IEventSink
	{
		/// <summary>
		/// The account's security attribute row being configured; whether it is a
		/// SecurityAttribute_Users decides user versus group behavior in nearly every method.
		/// </summary>
		private IAccountSecurityAttribute accountAttribute;
		/// <summary>
		/// Set by GetAccountAccessEditor and null before that, which is why initHierarchy checks it
		/// before pushing profile lists.
		/// </summary>
		private AccountOutputAccessProfileEditor editor;
		private int account_id;
		private string accountDescription;
		/// <summary>
		/// The association row (a user or group _OP item) loaded for the open editor; access
		/// changes reset its profile id, and a Limited save fills and writes it.
		/// </summary>
		private DataItem currentProfile;
		private DataTemplate acctSecurityAttrTemplate;
		private DataTemplate acctSecurityOutputAccessAttrTemplate;

		private OutputAccessProfile newProfile;
		/// <summary>
		/// Placeholder built only for user accounts; its detail rows come from the inherited
		/// cumulative access query, and it sits in the profile list only while access is
		/// "Unspecified".
		/// </summary>
		private OutputAccessProfile inheritedProfile;

		/// <summary>
		/// Profiles of the account's security attribute, loaded by GetOutputAccessProfiles;
		/// initHierarchy and AccessSelectionChanged add inheritedProfile to it or remove it.
		/// </summary>
		private IExtBindingList oaProfiles;
		private DataTemplate oaProfileTemplate;

		/// <summary>
		/// Browser created by GetAttributeDetailsUI; Notify reloads its data when a profile
		/// changes.
		/// </summary>
		private OutputAccessProfileBrowser oaProfileBrowser;

		/// <summary>
		/// ToggleAccess cycles through these values in this order and wraps from the last back to
		/// the first.
		/// </summary>
		private string[] accessLevelOptions = { "Unlimited", "Limited", "Unspecified" };
		/// <summary>
		/// Rights offered in the profile editor opened by InvokeDetailsForm.
		/// </summary>
		private NullableString[] availableAccessRights = { "Allow", "Deny", "Unknown" };

		public OutputAttributeImplementation()
		{
			oaProfileTemplate = AdminTemplates.GetOutputAccessProfileTemplate();
			// The subscription lets Notify refresh the profile browser after this or any other
			// publisher changes a profile.
			UIObject.GetInstance().EventService.Subscribe("profile_properties_changed", this, true);
		}

		~OutputAttributeImplementation()
		{
			// Drops the breadcrumb bookmark taken in GetAccountAccessEditor or
			// GetAttributeDetailsUI along with the event subscription.
			UIObject.GetInstance().RemoveBookmark(this);
			UIObject.GetInstance().EventService.Unsubscribe("profile_properties_changed", this);
		}

		public NullableString[] AvailableAccessRights
		{
			get
			{
				return availableAccessRights;
			}
		}

		/// <summary>
		/// Reacts only to "profile_properties_changed" with an OutputAccessProfile payload, and
		/// only once a browser exists; it reloads the browser by that profile's security attribute
		/// id.
		/// </summary>
		public void Notify(object eventObj, object eventData)
		{
			if (eventObj.Equals("profile_properties_changed"))
			{
				OutputAccessProfile profile = eventData as OutputAccessProfile;
				if (oaProfileBrowser != null && profile != null)
				{
					oaProfileBrowser.Data = SimpleGetAllOutputAccessProfiles(profile.SecurityAttribute_id);
				}
			}
		}

		public IAccountSecurityAttribute AccountSecurityAttribute
		{
			get
			{
				return accountAttribute;
			}
			set
			{
				// A null value is stored, but the account id, description and templates keep their
				// earlier values.
				accountAttribute = value;

				if (accountAttribute != null)
				{
					account_id = accountAttribute.Account_id.Value;
					accountDescription = (accountAttribute.AccountDescription.IsNull) ? "" : accountAttribute.AccountDescription.Value;

					// Users attributes get the Users templates; any other attribute type gets the
					// Groups templates, for both the account row and its profile association.
					acctSecurityAttrTemplate = (accountAttribute is SecurityAttribute_Users) ? AdminTemplates.GetSecurityAttribute_UsersTemplate() : AdminTemplates.GetSecurityAttribute_GroupsTemplate();
					acctSecurityOutputAccessAttrTemplate = (accountAttribute is SecurityAttribute_Users) ? AdminTemplates.GetSecurityAttribute_Users_OPTemplate() : AdminTemplates.GetSecurityAttribute_Groups_OPTemplate();
				}
			}
		}

		public string[] AccessLevelOptions
		{
			get
			{
				return accessLevelOptions;
			}
		}

		public Image Image
		{
			get
			{
				// Each call builds a new Bitmap from the embedded resource stream.
				return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("Caldalix.Suite.Admin.Security.outputaccess2.jpg"));
			}
		}

		/// <summary>
		/// The profiles must be loaded before the association is resolved, because
		/// setupDataHierarchy looks up the stored profile id in that list and, for users, may pick
		/// the inheritedProfile that GetOutputAccessProfiles builds.
		/// </summary>
		public AdminEditor GetAccountAccessEditor()
		{
			oaProfiles = GetOutputAccessProfiles();
			currentProfile = GetAccountSecurityOutputAccessProfile();
			setupDataHierarchy(oaProfiles, currentProfile);

			if (accountAttribute is SecurityAttribute_Users)
			{
				// Only the user editor raises an access-level change event; it is answered by the
				// server-side cumulative calculation.
				editor = new UserOutputAccessProfileEditor();
				((UserOutputAccessProfileEditor)editor).OnAccessLevelChanged += new CumulativeAccessCalculatorEventHandler(UserOverrideAccessLevelChanged);
			}
			else
			{
				editor = new AccountOutputAccessProfileEditor();
			}

			editor.AccountDescription = accountDescription;
			editor.Data = accountAttribute;
			editor.OutputAccessProfiles = oaProfiles;
			editor.AccessOptions = accessLevelOptions;

			((DataItem)accountAttribute).AcceptChanges();

			editor.OnSave += new EventHandler<SaveEventArgs>(SaveOutputAccessProfileAssociation);
			editor.OnProfileSelectionChanged +=new EventHandler(ProfileSelectionChanged);
			editor.OnAccessSelectionChanged += new EventHandler(AccessSelectionChanged);
			editor.OnEditProfile += new EventHandler<EditEventArgs>(EditProfile);
			editor.OnValidate += new EventHandler<ValidateEventArgs>(ValidateAccountAssociation);
			// Runs after data and all handlers are set, so the prepared display reflects the bound
			// attribute and its profile list.
			editor.PrepareForDisplay();

			// Records this object's breadcrumb position; InvokeDetailsForm later appends a profile
			// name to this bookmarked trail.
			UIObject.GetInstance().BookmarkTrail(this);
			return editor;
		}

		/// <summary>
		/// Sends the user id, attribute id and proposed override level (plus program id when the
		/// attribute has one) through the Users template query and returns CumulativeAccessLevel of
		/// the first item returned; on a null or empty result it shows a message and returns "".
		/// </summary>
		public string CalculateCumulativeAccessLevel(string overrideAccessLevel)
		{
			DataFactory df = new DataFactory();
			IDictionary<string, string> args = new Dictionary<string, string>();
			args.Add("user_id", accountAttribute.Account_id.Value.ToString());
			args.Add("securityAttribute_id", accountAttribute.SecurityAttribute_id.ToString());
			args.Add("overrideAccessLevel", overrideAccessLevel);
			if (!accountAttribute.SecurityAttribute.Program_id.IsNull)
			{
				args.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString());
			}

			IList list = df.GetItems(AdminTemplates.GetSecurityAttribute_UsersTemplate(), args);

			if (list == null || list.Count == 0)
			{
				MessageBox.Show("The system could not calculate the cumulative access level.  The server failed to return a valid result.");
				return "";
			}

			// Only the first result is read; any further items are ignored.
			IEnumerator e = list.GetEnumerator();
			e.MoveNext();

			SecurityAttribute_Users acctAttr = (SecurityAttribute_Users)e.Current;
			return acctAttr.CumulativeAccessLevel.Value;
		}

		/// <summary>
		/// The level is computed from the stored accountAttribute, not from the user_id and
		/// attribute_id arguments, and is handed back to the editor through the event args.
		/// </summary>
		public void UserOverrideAccessLevelChanged(int user_id, int attribute_id, string overrideAccessLevel, CumulativeAccessCalculatorEventArgs e)
		{
			e.CumulativeAccessLevel = CalculateCumulativeAccessLevel(overrideAccessLevel);
		}

		/// <summary>
		/// Each call replaces the earlier browser, so Notify refreshes only the latest one.
		/// </summary>
		public AdminGridBrowser GetAttributeDetailsUI(SecurityAttribute securityAttribute)
		{
			UIObject.GetInstance().BookmarkTrail(this);
			oaProfileBrowser = new OutputAccessProfileBrowser();
			oaProfileBrowser.Data = SimpleGetAllOutputAccessProfiles(securityAttribute);
			oaProfileBrowser.SecurityAttribute = securityAttribute;
			oaProfileBrowser.OnEdit += new EventHandler<EditEventArgs>(EditOutputAccessProfile);
			oaProfileBrowser.OnNew += new EventHandler<NewEventArgs>(NewOutputAccessProfile);
			oaProfileBrowser.OnCopy += new EventHandler<CopyEventArgs>(CopyOutputAccessProfile);
			oaProfileBrowser.OnDelete += new EventHandler<DeleteEventArgs>(DeleteOutputAccessProfile);
			return oaProfileBrowser;
		}

		/// <summary>
		/// True for every value except "Limited", which needs its own profile association.
		/// </summary>
		public bool AllowCarry(string overrideAccess)
		{
			return overrideAccess != "Limited";
		}

		public bool NeedInvokeEditor(string newAccessLevel)
		{
			return newAccessLevel == "Limited";
		}

		/// <summary>
		/// Returns the option after the current one, for example "Unlimited" gives "Limited" and
		/// "Unspecified" wraps to "Unlimited"; an unmatched value leaves index at 0 and returns
		/// "Unlimited".
		/// </summary>
		public string ToggleAccess(string currentAccessLevel)
		{
			int index = 0;
			for (int i = 0; i < accessLevelOptions.Length; i++)
			{
				if (accessLevelOptions[i] == currentAccessLevel)
				{
					index = (i+1)% accessLevelOptions.Length;
					break;
				}
			}

			return accessLevelOptions[index];
		}

		/// <summary>
		/// Any level other than "Limited" counts as complete; for Limited a cached
		/// HasProfileAssociation answers directly, and only when it is neither yes nor no does it
		/// query the server and cache the answer.
		/// </summary>
		public bool IsConfigurationComplete()
		{
			if (accountAttribute.AccessLevel != "Limited")
			{
				return true;
			}

			if (accountAttribute.HasProfileAssociation == AssociatedWithProfile.yes)
			{
				return true;
			}

			if (accountAttribute.HasProfileAssociation == AssociatedWithProfile.no)
			{
				return false;
			}

			// GetAccountSecurityOutputAccessProfile creates an empty item when the server has
			// none, so the result is not null here.
			DataItem account_OP = GetAccountSecurityOutputAccessProfile();
			bool complete = false;
			// Any item that is not a user association is treated as a group association.
			if (account_OP is SecurityAttribute_Users_OP)
			{
				complete = !((SecurityAttribute_Users_OP)account_OP).OutputAccessProfile_id.IsNull;
			}
			else
			{
				complete = !((SecurityAttribute_Groups_OP)account_OP).OutputAccessProfile_id.IsNull;
			}
			// Caching the result lets later calls return without another server query.
			accountAttribute.HasProfileAssociation = (complete) ? AssociatedWithProfile.yes : AssociatedWithProfile.no;
			return complete;
		}

		/// <summary>
		/// Queries "outputaccessprofileassociationforaccount" with the account id, the account type
		/// "user" or "groups", and the program id when present; when the server returns nothing it
		/// creates an empty item from the same template so callers can fill and save it.
		/// </summary>
		private DataItem GetAccountSecurityOutputAccessProfile()
		{
			DataFactory df = new DataFactory();
			IDictionary<string, string> args = new Dictionary<string, string>();
			args.Add("account_id", account_id.ToString());
			args.Add("accountType", (accountAttribute is SecurityAttribute_Users) ? "user" : "groups");
			if (!accountAttribute.SecurityAttribute.Program_id.IsNull)
			{
				args.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString());
			}

			DataItem item = df.GetItem(acctSecurityOutputAccessAttrTemplate,
														"outputaccessprofileassociationforaccount",
														args,
														null,
														true);

			if (item == null)
			{
				item = df.CreateItem(acctSecurityOutputAccessAttrTemplate);
			}

			return item;
		}

		private BindingList GetOutputAccessProfiles()
		{
			DataFactory df = new DataFactory();
			df.CreateDummyItem = false;
			// The filter string takes the form field$condition$value, here limiting profiles to
			// the account's security attribute.
			IList list = df.GetItems(AdminTemplates.GetOutputAccessProfileTemplate(),
										null,
										"securityAttribute_id" + "$" + SearchCondition.equals + "$" + accountAttribute.SecurityAttribute_id.ToString(),
										true);

			//create a dummy profile representing inherited access
			if (accountAttribute is SecurityAttribute_Users)
			{
				// Built locally, so only the attribute id and description are set here; it is
				// matched by reference, not by profile id, in the list operations below.
				inheritedProfile = (OutputAccessProfile)df.CreateItem(AdminTemplates.GetOutputAccessProfileTemplate());
				inheritedProfile.SecurityAttribute_id = accountAttribute.SecurityAttribute_id;
				inheritedProfile.Description = "Inherited Profile";

				DataFactory df2 = new DataFactory();
				IDictionary<string, string> param = new Dictionary<string, string>();
				param.Add("user_id", account_id.ToString());
				if (!accountAttribute.SecurityAttribute.Program_id.IsNull)
				{
					param.Add("program_id", accountAttribute.SecurityAttribute.Program_id.Value.ToString());
				}
				// Detail rows come from the inherited cumulative calculation for this user and,
				// when set, the program.
				inheritedProfile.Details = df2.GetItems(AdminTemplates.GetOutputAccessTemplate(), "inheritedcumulativeoutputaccesscalculator", param, null, false);
				// Blocks adding detail rows through the bound list.
				inheritedProfile.Details.AllowNew = false;
			}

			// Callers rely on the factory returning a BindingList; the cast fails otherwise.
			return (BindingList)list;
		}

		/// <summary>
		/// Fills in a missing account link on the association, then picks the profile to show: the
		/// list entry whose id matches a stored positive id, else the inherited profile for an
		/// "Unspecified" user, else newProfile; initHierarchy then attaches it.
		/// </summary>
		private void setupDataHierarchy(IList oaProfiles, DataItem accountOAProfile)
		{
			if (accountOAProfile == null)
			{
				return;
			}

			int profile_id = -1;
			if (accountAttribute is SecurityAttribute_Users)
			{
				SecurityAttribute_Users_OP byUser = (SecurityAttribute_Users_OP)accountOAProfile;
				profile_id = (byUser.OutputAccessProfile_id.IsNull) ? -1 : byUser.OutputAccessProfile_id.Value;
				// Linking the association to this account row lets a later save write it against
				// the right account.
				if (byUser.SecurityAttribute_Users_id.IsNull)
				{
					byUser.SecurityAttribute_Users_id = accountAttribute.SecurityAttribute_Account_id;
				}
			}
			else
			{
				SecurityAttribute_Groups_OP byGroup = (SecurityAttribute_Groups_OP)accountOAProfile;
				profile_id = (byGroup.OutputAccessProfile_id.IsNull) ? -1 : byGroup.OutputAccessProfile_id.Value;
				if (byGroup.SecurityAttribute_Groups_id.IsNull)
				{
					byGroup.SecurityAttribute_Groups_id = accountAttribute.SecurityAttribute_Account_id;
				}
			}

			IEnumerator e = oaProfiles.GetEnumerator();
			OutputAccessProfile accountProfile = null;
			// A null id (mapped to -1) or zero counts as no stored profile; zero is what
			// AccessSelectionChanged writes when access leaves "Limited".
			if (profile_id > 0)
			{
				// If no list entry matches the stored id, accountProfile stays null and
				// initHierarchy clears the editor's list.
				while (e.MoveNext())
				{
					OutputAccessProfile current = (OutputAccessProfile)e.Current;
					if (!current.OutputAccessProfile_id.IsNull)
					{
						if (current.OutputAccessProfile_id.Value == profile_id)
						{
							accountProfile = current;
							break;
						}
					}
				}
			}
			else
			{
				if (accountAttribute is SecurityAttribute_Users)
				{
					if (!accountAttribute.AccessLevel.IsNull && accountAttribute.AccessLevel.Value == "Unspecified")
					{
						accountProfile = inheritedProfile;
					}
					else
					{
						accountProfile = newProfile;
					}
				}
				else
				{
					accountProfile = newProfile;
				}
			}

			initHierarchy(accountAttribute, accountProfile);
		}

		/// <summary>
		/// Attaches the profile only under "Limited"; an "Unspecified" user gets the inherited
		/// profile appended to the list and returns early; otherwise the inherited entry is
		/// removed, an absent profile empties the editor list, and a present one gets fresh
		/// cumulative detail rows.
		/// </summary>
		private void initHierarchy(IAccountSecurityAttribute accountSecAttribute, OutputAccessProfile profile)
		{
			accountSecAttribute.Profile = (profile != null && !accountSecAttribute.AccessLevel.IsNull && accountSecAttribute.AccessLevel.Value == "Limited") ? profile : null;
			if (accountSecAttribute is SecurityAttribute_Users)
			{
				if (!accountSecAttribute.AccessLevel.IsNull && accountSecAttribute.AccessLevel.Value == "Unspecified")
				{
					accountSecAttribute.Profile = inheritedProfile;
					oaProfiles.Add(inheritedProfile);
					if (editor != null)
					{
						editor.OutputAccessProfiles = oaProfiles;
					}
					return; //***EDIT EXIT HERE***
				}
			}

			if (inheritedProfile != null && oaProfiles.Contains(inheritedProfile))
			{
				oaProfiles.Remove(inheritedProfile);
			}

			if (profile == null)
			{
				if (editor != null)
				{
					editor.OutputAccessProfiles = new BindingList();
				}
				return; //***EDIT EXIT HERE***
			}

			// An unsaved profile maps to -1, so BuildProfileDetails leaves out the profile id and
			// the server gets only the attribute id.
			int profile_id = (profile.OutputAccessProfile_id.IsNull) ? -1 : profile.OutputAccessProfile_id.Value;
			profile.Details = BuildProfileDetails(profile_id);
		}

		/// <summary>
		/// Same "cumulativeoutputaccess" query as BuildDetails, but keyed by the account's own
		/// security attribute id.
		/// </summary>
		private IExtBindingList BuildProfileDetails(int outputAccessProfile_id)
		{
			DataFactory df2 = new DataFactory();
			IDictionary<string, string> param = new Dictionary<string, string>();
			if (outputAccessProfile_id > 0)
			{
				param.Add("outputAccessProfile_id", outputAccessProfile_id.ToString());
			}
			param.Add("securityAttribute_id", accountAttribute.SecurityAttribute_id.Value.ToString());
			IExtBindingList list = df2.GetItems(AdminTemplates.GetOutputAccessTemplate(), "cumulativeoutputaccess", param, null, true);
			list.AllowNew = false;
			return list;
		}

		private void ProfileSelectionChanged(object sender, EventArgs e)
		{
			// The editor passes the chosen profile as sender; other sender types are ignored.
			if (sender is OutputAccessProfile)
			{
				OutputAccessProfile profile = (OutputAccessProfile)sender;
				if (accountAttribute != null)
				{
					accountAttribute.Profile = profile;
				}
			}
		}

		/// <summary>
		/// The editor passes the new level string as sender. Leaving "Limited" zeroes the
		/// association's profile id and clears Profile, except that an "Unspecified" user gets the
		/// inherited profile; choosing "Limited" switches to newProfile and restores the full list.
		/// </summary>
		private void AccessSelectionChanged(object sender, EventArgs e)
		{
			if (sender is string)
			{
				string access = (string)sender;
				accountAttribute.AccessLevel = access;

				if (access != "Limited")
				{
					DataItem item = currentProfile;
					if (item is SecurityAttribute_Users_OP)
					{
						if (access == "Unspecified")
						{
							accountAttribute.Profile = inheritedProfile;
						}
						else
						{
							accountAttribute.Profile = null;
						}
						
						((SecurityAttribute_Users_OP)item).OutputAccessProfile_id = 0;
						// Re-running initHierarchy appends the inherited profile for "Unspecified"
						// or takes it out of the list otherwise.
						initHierarchy(accountAttribute, (OutputAccessProfile)accountAttribute.Profile);
					}
					else
					{
						((SecurityAttribute_Groups_OP)item).OutputAccessProfile_id = 0;
						accountAttribute.Profile = null;
					}
				}
				else
				{
					accountAttribute.Profile = newProfile;
					// Restores the list, since initHierarchy may have handed the editor an empty
					// one.
					editor.OutputAccessProfiles = oaProfiles;

					if (inheritedProfile != null && oaProfiles.Contains(inheritedProfile))
					{
						oaProfiles.Remove(inheritedProfile);
					}
				}
			}
		}

		private void EditProfile(object profile, EditEventArgs e)
		{
			EditOutputAccessProfile((OutputAccessProfile)profile);
		}

		/// <summary>
		/// Cancels the save with a message when no level is chosen, or when "Limited" has no
		/// profile or one whose id is null or not positive, which rejects both the inherited
		/// placeholder and unsaved profiles; other levels have Profile cleared before saving.
		/// </summary>
		private void ValidateAccountAssociation(object sender, ValidateEventArgs e)
		{
			object data = e.Data;
			if (data is IAccountSecurityAttribute)
			{
				IAccountSecurityAttribute accountSecAttr = (IAccountSecurityAttribute)data;

				if (accountSecAttr.AccessLevel.IsNull)
				{
					MessageBox.Show("Select an access level.");
					e.Cancel = true;
				}
				else if (accountSecAttr.AccessLevel.Value == "Limited")
				{
					if (accountSecAttr.Profile == null)
					{
						MessageBox.Show("Select a report access profile to associate with this groups/user account.");
						e.Cancel = true;
					}
					else
					{
						OutputAccessProfile accountOAProfile = (OutputAccessProfile)accountSecAttr.Profile;
						if (accountOAProfile.OutputAccessProfile_id.IsNull || accountOAProfile.OutputAccessProfile_id.Value <= 0)
						{
							MessageBox.Show("Select a valid report access profile to associate with this groups/user account.");
							e.Cancel = true;
						}
					}
				}
				else
				{
					accountSecAttr.Profile = null;
				}
			}
		}

		/// <summary>
		/// Writes the account attribute row first, because a Limited association needs that row's
		/// id. A new row's id is read from the server response, then the association is written,
		/// and the change is published with the session marked as changed.
		/// </summary>
		private void SaveOutputAccessProfileAssociation(object sender, SaveEventArgs e)
		{
			object data = e.Data;
			if (data is IAccountSecurityAttribute)
			{
				IAccountSecurityAttribute accountSecAttr = (IAccountSecurityAttribute)data;

				NullableInt32 account_OutputAccessProfile_id = GetAccountSecurityOutputAccessProfile_id();

				//*** save account security attribute ***
				OutputAccessProfile profile = (OutputAccessProfile)accountSecAttr.Profile;

				//create account security attribute if account_id is null or negative (unsaved account attribute)
				DataFactory saveFactory = new DataFactory();
				saveFactory.UpdateItem(acctSecurityAttrTemplate,
														accountSecAttr as DataItem,
														null);

				// A null or non-positive id marks an unsaved row whose new id arrives in the
				// UPDATEDIDVALUE element of the response.
				if (accountSecAttr.SecurityAttribute_Account_id.IsNull ||
					  accountSecAttr.SecurityAttribute_Account_id.Value <= 0)
				{
					accountSecAttr.SecurityAttribute_Account_id = System.Convert.ToInt32(new XmlTraverser(saveFactory.Executor.ResponseAsXmlDocument()).GetSimpleStringValue("UPDATEDIDVALUE"));
				}

				((DataItem)accountAttribute).AcceptChanges();

				//save the profile association when the account level is limited
				if (!accountSecAttr.AccessLevel.IsNull)
				{
					if (accountSecAttr.AccessLevel.Value == "Limited")
					{
						// ValidateAccountAssociation rejects "Limited" without a profile, which is
						// what this dereference relies on.
						NullableInt32 oap_id = profile.OutputAccessProfile_id;
						NullableInt32 accountsec_id = accountAttribute.SecurityAttribute_Account_id;
						InitAccountSecurityOutputAccessProfileForUpdate(oap_id, accountsec_id);
						DataFactory df = new DataFactory();
						df.UpdateItem(acctSecurityOutputAccessAttrTemplate,
															currentProfile,
															null);
					}
				}

				UIObject.GetInstance().EventService.Publish("account_attribute_association_changed", true);
				SessionState.GetInstance().SessionDataChanged = true;
			}
		}

		/// <summary>
		/// Copies the profile id, with null stored as 0, and the account row id onto whichever
		/// association type currentProfile holds.
		/// </summary>
		private void InitAccountSecurityOutputAccessProfileForUpdate(NullableInt32 oaProfile_id, NullableInt32 acct_secAttr_id)
		{
			int profile_id = (oaProfile_id.IsNull) ? 0 : oaProfile_id.Value;
			if (currentProfile is SecurityAttribute_Users_OP)
			{
				SecurityAttribute_Users_OP item = (SecurityAttribute_Users_OP)currentProfile;
				item.OutputAccessProfile_id = profile_id;
				item.SecurityAttribute_Users_id = acct_secAttr_id;
			}
			else
			{
				SecurityAttribute_Groups_OP item = (SecurityAttribute_Groups_OP)currentProfile;
				item.OutputAccessProfile_id = profile_id;
				item.SecurityAttribute_Groups_id = acct_secAttr_id;
			}
		}

		/// <summary>
		/// Returns the association row's own id, not the profile id it points to.
		/// </summary>
		private NullableInt32 GetAccountSecurityOutputAccessProfile_id()
		{
			if (currentProfile is SecurityAttribute_Users_OP)
			{
				SecurityAttribute_Users_OP item = (SecurityAttribute_Users_OP)currentProfile;
				return (item).SecurityAttribute_Users_OP_id;
			}
			else
			{
				SecurityAttribute_Groups_OP item = (SecurityAttribute_Groups_OP)currentProfile;
				return (item).SecurityAttribute_Groups_OP_id;
			}
		}

		private IExtBindingList SimpleGetAllOutputAccessProfiles(SecurityAttribute securityAttribute)
		{
			return SimpleGetAllOutputAccessProfiles(securityAttribute.SecurityAttribute_id);
		}

		/// <summary>
		/// Uses the same field$condition$value filter as GetOutputAccessProfiles, keyed by the
		/// given attribute id.
		/// </summary>
		private IExtBindingList SimpleGetAllOutputAccessProfiles(NullableInt32 securityAttribute_id)
		{
			DataFactory df = new DataFactory();
			return df.GetItems(this.oaProfileTemplate,
													null,
													"securityAttribute_id" + "$" + SearchCondition.equals + "$" + securityAttribute_id.Value,
													true);
		}

		//***Report access profile routine***
		private void SaveOutputAccessProfile(object sender, SaveEventArgs e)
		{
			// Sends the profile as one update change request, accepts its changes, reports the
			// profile id back through e.Id and publishes the change so the browser reloads; any
			// other data cancels the save.
			object data = e.Data;
			if (data is OutputAccessProfile)
			{
				DataFactory df = new DataFactory();
				ChangeRequest pkg = new ChangeRequest();
				pkg.AddRequest((OutputAccessProfile)data, ChangeRequest_Type.Update);
				df.ChangeItems(pkg, "com.norlania.servlets.AdminServlet", null);
				pkg.AcceptChanges();
				
				e.Id = ((OutputAccessProfile)data).OutputAccessProfile_id.Value;

				UIObject.GetInstance().EventService.Publish("profile_properties_changed", e.Data);
				SessionState.GetInstance().SessionDataChanged = true;
			}
			else
			{
				e.Cancel = true;
			}
		}

		public void NewOutputAccessProfile(object sender, NewEventArgs e)
		{
			// The new-profile event must carry NewSecurityAttributeEventArgs for this cast to
			// succeed.
			NewSecurityAttributeEventArgs evt = (NewSecurityAttributeEventArgs)e;
			NewOutputAccessProfile(evt.SecurityAttribute.SecurityAttribute_id.Value);
		}

		/// <summary>
		/// Creates an unsaved profile for the attribute, loads detail rows without a profile id,
		/// and opens the details dialog.
		/// </summary>
		public void NewOutputAccessProfile(int securityAttribute_id)
		{
			DataFactory df = new DataFactory();
			OutputAccessProfile profile = (OutputAccessProfile)df.CreateItem(oaProfileTemplate);
			profile.SecurityAttribute_id = securityAttribute_id;
			BuildDetails(profile);
			InvokeDetailsForm(profile);
		}

		public void EditOutputAccessProfile(object sender, EditEventArgs e)
		{
			EditOutputAccessProfile((OutputAccessProfile)e.Data);
		}

		public void EditOutputAccessProfile(OutputAccessProfile profile)
		{
			if (profile.OutputAccessProfile_id.IsNull)
			{
				if (profile.SecurityAttribute_id.IsNull)
				{
					NewOutputAccessProfile(profile.SecurityAttribute_id.Value);
				}
			}

			// Detail rows are reloaded from the server before each edit, so the dialog shows
			// current data.
			BuildDetails(profile);
			InvokeDetailsForm(profile);
		}

		public void DeleteOutputAccessProfile(object sender, DeleteEventArgs e)
		{
			// After a delete attempt the event is published and the browser reloads, even when the
			// user declined or the id was invalid.
			DataItem data = (DataItem)e.Data; //allows passing undefined data in order to activate confirmation message box
			if (data is OutputAccessProfile)
			{
				OutputAccessProfile profile = (OutputAccessProfile)e.Data;
				DeleteOutputAccessProfile(profile);
				UIObject.GetInstance().EventService.Publish("profile_properties_changed", e.Data);
			}
		}

		private void DeleteOutputAccessProfile(OutputAccessProfile profile)
		{
			// Only a saved profile with a positive id can be deleted; the user must confirm before
			// the delete by id is sent.
			if (profile == null || profile.OutputAccessProfile_id.IsNull || profile.OutputAccessProfile_id.Value <= 0)
			{
				MessageBox.Show("Select a valid database access profile for deletion.");
				return;
			}

			DialogResult result = ZenvitiaMessageBox.ShowDialog("This will delete the selected Report Access Profile record and all the associated Report Access records from the database.  Continue?", "Confirmation", MessageBoxButtons.YesNo);
			if (result == DialogResult.No)
			{
				return;
			}

			DataFactory df = new DataFactory();
			df.DeleteItem(oaProfileTemplate, (profile.OutputAccessProfile_id.Value).ToString(), null);
		}

		private void BuildDetails(OutputAccessProfile profile)
		{
			//rebuild details
			DataFactory df2 = new DataFactory();
			// With dummy items off, the factory returns only real detail rows.
			df2.CreateDummyItem = false;
			IDictionary<string, string> args = new Dictionary<string, string>();
			// An unsaved profile maps to -1, so only the security attribute id is sent and the
			// server returns rows for the attribute alone.
			int profile_id = (!profile.OutputAccessProfile_id.IsNull) ? profile.OutputAccessProfile_id.Value : -1;
			if (profile_id > 0)
			{
				args.Add("outputAccessProfile_id", profile_id.ToString());
			}
			args.Add("securityAttribute_id", profile.SecurityAttribute_id.Value.ToString());
			IExtBindingList details = df2.GetItems(AdminTemplates.GetOutputAccessTemplate(), "cumulativeoutputaccess", args, null, true);
			details.AllowNew = false;
			profile.Details = details;
		}

		private void InvokeDetailsForm(OutputAccessProfile profile)
		{
			// Unsaved profiles without a description appear as "New Profile" in the breadcrumb and
			// the dialog title.
			string profileDesc = (profile.Description.IsNull) ? "New Profile" : profile.Description.Value;
			UIObject.GetInstance().BreadCrumbTrail = UIObject.GetInstance().GetBookmarkedTrail(this) + " » " + profileDesc;

			DetailsForm details = new DetailsForm();
			details.Text = profileDesc;

			// The summary tab needs a stored profile id, so new profiles get only the editor tab.
			if (!profile.OutputAccessProfile_id.IsNull) //add profile details only when not a *** new profile ***
			{
				OutputAccessProfileSummaryDocklet summaryPage = new OutputAccessProfileSummaryDocklet();
				summaryPage.OutputAccessProfile_id = profile.OutputAccessProfile_id.Value;
				details.AddTab(summaryPage);
			}


			OutputAccessProfileEditor outputAccessEditor = new OutputAccessProfileEditor();
			outputAccessEditor.Data = profile;
			outputAccessEditor.AvailableRights = availableAccessRights;
			outputAccessEditor.OnValidate += new EventHandler<ValidateEventArgs>(ValidateOutputAccessProfile);
			outputAccessEditor.OnSave += new EventHandler<SaveEventArgs>(SaveOutputAccessProfile);

			details.AddTab(outputAccessEditor);
			// Modal: the call returns only after the dialog closes, by which time any save has
			// already run through SaveOutputAccessProfile.
			details.ShowDialog();
		}

		private void ValidateOutputAccessProfile(object sender, ValidateEventArgs e)
		{
			object data = e.Data;
			if (data is OutputAccessProfile)
			{
				OutputAccessProfile profile = (OutputAccessProfile)data;
				// Passes only a description that is non-null, non-empty and not the "<<Create new
				// profile>>" placeholder; every other case falls through to the message and
				// cancellation.
				if (!profile.Description.IsNull)
				{
					if (!profile.Description.IsEmpty)
					{
						if (profile.Description.Value != "<<Create new profile>>")
						{
							return;
						}
					}
				}

				//if this point is reached it means that the validation failed
				MessageBox.Show("Enter a description for the database access profile record.");
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Asks for a new description, then has the server copy the profile by id under that
		/// description, processes the server status and publishes the change so the browser
		/// reloads.
		/// </summary>
		public void CopyOutputAccessProfile(object sender, CopyEventArgs e)
		{
			object data = e.Data;
			if (data is OutputAccessProfile)
			{
				OutputAccessProfile profile = (OutputAccessProfile)data;
				if (profile == null)
				{
					MessageBox.Show("Select a profile to copy.");
					return;
				}

				OutputAccessProfileCopy copyDialog = new OutputAccessProfileCopy();
				if (copyDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				ServerLogicExecutor crs = new ServerLogicExecutor();
				crs.ServerCommand = "outputaccessprofilecopy";
				crs.ServerSideObject = "com.norlania.servlets.AdminServlet";
				crs.AddServerParam("outputAccessProfile_id", profile.OutputAccessProfile_id.Value.ToString());
				crs.AddServerParam("newDescription", copyDialog.Description);
				crs.Execute();
				crs.ProcessServerStatus();

				UIObject.GetInstance().EventService.Publish("profile_properties_changed", e.Data);
			}
		}
	}
}
