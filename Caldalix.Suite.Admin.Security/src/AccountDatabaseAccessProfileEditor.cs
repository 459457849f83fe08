/*
 * Edits the database access level and saved profile of an account security attribute, and shows
 * the chosen profile's summary in an embedded browser. SetData stores the attribute, the
 * AccessOptions and Profiles setters fill the two combos, and PrepareForDisplay then selects the
 * attribute's values and sets formInited; until then the selection handlers do nothing. Changing
 * either combo raises a public event stored in the base Events list, so a host can react. Profile
 * handling that is triggered while the access-level handlers run is skipped. The Edit button
 * passes the selected profile to the edit handlers, then reloads the summary if profile properties
 * were reported changed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using NullableTypes;
using Caldalix;

using Caldalix.Suite;
using Caldalix.Suite.Data;



namespace Caldalix.Suite.Admin.Security
{
	public partial class AccountDatabaseAccessProfileEditor : AdminEditor
	{
		/// <summary>
		/// When false, ResetProfileDependencies returns at once. AccessSelectionChanged clears it
		/// only while its handlers run and restores it in a finally block, so an exception in a
		/// handler cannot leave profile updates switched off.
		/// </summary>
		bool resetProfileDependencies = true;
		private string[] accessOptions = null;
		private IBindingList profiles;
		private string accountDescription;

		/// <summary>
		/// Each distinct object instance is a key into the base Events list; adding, removing and
		/// raising an event must all use the same key.
		/// </summary>
		private object onProfileSelectionChanged = new object();
		private object onAccessSelectionChanged = new object();
		
		private object onEditProfile = new object();
		private object onRefreshProfiles = new object();

		protected IAccountSecurityAttribute attribute;
		protected bool formInited = false;

		public event EventHandler OnProfileSelectionChanged
		{
			add{base.Events.AddHandler( onProfileSelectionChanged, value );}
			remove{base.Events.RemoveHandler( onProfileSelectionChanged, value );}
		}
		
		public event EventHandler OnAccessSelectionChanged
		{
			add{base.Events.AddHandler( onAccessSelectionChanged, value );}
			remove{base.Events.RemoveHandler( onAccessSelectionChanged, value );}
		}
		
		public event EventHandler<RefreshProfilesEventArgs> OnRefreshProfiles
		{
			add{base.Events.AddHandler( onRefreshProfiles, value );}
			remove{base.Events.RemoveHandler( onRefreshProfiles, value );}
		}
		
		public event EventHandler<EditEventArgs> OnEditProfile
		{
			add{base.Events.AddHandler( onEditProfile, value );}
			remove{base.Events.RemoveHandler( onEditProfile, value );}
		}
		public AccountDatabaseAccessProfileEditor()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			AccessLevelCombo.SelectedIndexChanged +=new EventHandler(AccessSelectionChanged);
			// The subscription lets EditProfile ask the event service whether profile properties
			// changed while an edit handler ran.
			UIObject.GetInstance().EventService.Subscribe("profile_properties_changed", this, false);
		}

		#region Destructors
		~AccountDatabaseAccessProfileEditor()
		{
			UIObject.GetInstance().EventService.Unsubscribe("profile_properties_changed", this);
		}
        #endregion

		private void EnableDisable(bool enable)
		{
			ProfileCombo.Enabled = enable;
			EditButton.Enabled = enable;
		}

		protected override void SetData( object data )
		{
			if(data is IAccountSecurityAttribute)
			{
				this.attribute = (IAccountSecurityAttribute) data;
			}
		}
		
		public string[] AccessOptions
		{
			set
			{
				accessOptions = value;
				// Items are cleared before the null check, so assigning null leaves the combo
				// empty.
				AccessLevelCombo.Items.Clear();
				if( value == null )
				{
					return;
				}

				for( int i=0; i<value.Length; i++ )
				{
					AccessLevelCombo.Items.Add(value[i]);
				}
			}
		}

		public IBindingList Profiles
		{
			set
			{
				// Detaching before rebinding keeps the handler from being attached twice when
				// Profiles is set more than once.
				ProfileCombo.SelectionChangeCommitted -=new EventHandler(ProfileSelectionChanged);
				ProfileCombo.DataSource = null;
				profiles = value;
				ProfileCombo.Items.Clear();
				// A null or empty list leaves the combo unbound and without a selection handler.
				if( value == null || value.Count == 0 )
				{
					return;
				}

				ProfileCombo.DataSource = value;
				ProfileCombo.DisplayMember = "Description";		//Hardcoded..other types of profile permissions will require the changing of these bindings
				ProfileCombo.ValueMember = "DatabaseAccessProfile_id";
				ProfileCombo.SelectionChangeCommitted +=new EventHandler(ProfileSelectionChanged);

			}
		}

		public string AccountDescription
		{
			set{ accountDescription = value; }
		}

		/// <summary>
		/// Call this after SetData and after both option lists are set, because selecting items
		/// only works once the combos hold them. Setting the access combo here raises no change
		/// event, because formInited is still false.
		/// </summary>
		public virtual void PrepareForDisplay()
		{
			if( attribute != null )
			{
				// A null access level clears the selection, and through ChangeAccessLevel it also
				// disables the profile controls.
				AccessLevelCombo.SelectedItem   = attribute.AccessLevel.IsNull ? null : attribute.AccessLevel.Value;
				ProfileCombo.SelectedItem = attribute.Profile;

				ChangeAccessLevel(attribute.AccessLevel.IsNull ? null : attribute.AccessLevel.Value);
				DisplayProfileSummary((DatabaseAccessProfile)attribute.Profile);
			}
			formInited = true;
		}

		private void AccessSelectionChanged(object sender, System.EventArgs e)
		{
			if( !formInited )
			{
				return;
			}

			string access = (string)AccessLevelCombo.SelectedItem;

			try
			{
				resetProfileDependencies = false;
				EventHandler h = (EventHandler)base.Events[onAccessSelectionChanged];
				if( h != null )
				{
					h( access, EventArgs.Empty );
				}

			}
			finally
			{
				resetProfileDependencies = true;
			}

			ChangeAccessLevel(access);
			
			// When the combo no longer shows the attribute's profile, for example after a handler
			// replaced it, the combo is moved to that profile. ProfileSelectionChanged is then
			// called directly, because setting SelectedItem in code does not raise
			// SelectionChangeCommitted. The flag is true again by this point, so the summary
			// refreshes.
			if( attribute != null && ProfileCombo.SelectedItem != attribute.Profile )
			{
				ProfileCombo.SelectedItem = attribute.Profile;
				ProfileSelectionChanged(this, EventArgs.Empty);
			}
			
			//if the object is null (shows implicit null), make sure the summary document is cleared out
			if( ProfileCombo.SelectedItem == null )
			{
				ClearProfileSummary();
			}
		}

		private void ProfileSelectionChanged(object sender, System.EventArgs e)
		{
			DatabaseAccessProfile prof = (DatabaseAccessProfile) ProfileCombo.SelectedItem;
			ResetProfileDependencies(prof);
		}

		/// <summary>
		/// The summary is refreshed even for a null profile, but the selection event is raised only
		/// for a non-null profile, with that profile as the sender.
		/// </summary>
		private void ResetProfileDependencies(DatabaseAccessProfile prof)
		{
			if( !resetProfileDependencies )
			{
				return;
			}

			if( !formInited )
			{
				return;
			}

			DisplayProfileSummary(prof);

			if( prof == null )
			{
				return;
			}

			EventHandler h = (EventHandler)base.Events[onProfileSelectionChanged];
			if( h != null )
			{
				h( prof, EventArgs.Empty );
			}
		}

		protected virtual void DisplayProfileSummary(DatabaseAccessProfile prof)
		{
			BrowserManager norlaniaBrowserManager = new Caldalix.Suite.BrowserManager();
			// -1 marks a missing profile or a null id. A profile with id 12 produces
			// databaseAccessProfile_id=12 in the query.
			int DatabaseAccessProfileID = -1;

			if( prof != null )
			{
				DatabaseAccessProfileID = (prof.DatabaseAccessProfile_id.IsNull) ? -1 : prof.DatabaseAccessProfile_id.Value;
			}

			string url = norlaniaBrowserManager.GetNORLANIAWebUrl("servlet/com.norlania.servlets.AdminServlet?cmd=databaseaccessprofilesummary&databaseAccessProfile_id=" + DatabaseAccessProfileID.ToString());
			norlaniaBrowserManager.NavigateToNORLANIAWebUrl(WebBrowser, url);
		}

		protected virtual void ChangeAccessLevel(string selection)
		{
			// Only the exact string "Limited" enables ProfileCombo and EditButton. Any other
			// level, or null, disables them.
			EnableDisable(selection == "Limited");
		}

		private void SaveDatabaseAccessProfile(object data, SaveEventArgs e)
		{
			e.Cancel = false;
		}

		private void AccountDatabaseAccessProfileEditor_ParentChanged(object sender, System.EventArgs e)
		{
			// This reads the combo text, so the enabled state matches the level that is showing
			// when the control gets a new parent.
			EnableDisable(AccessLevelCombo.Text == "Limited");
		}

		private void EditButton_Click(object sender, System.EventArgs e)
		{
			// Nothing happens when no profile is selected.
			if (ProfileCombo.SelectedItem == null)
				return;

			EditProfile((DatabaseAccessProfile)ProfileCombo.SelectedItem);
		}

		private void EditProfile(DatabaseAccessProfile profile)
		{
			EventHandler<EditEventArgs> h = (EventHandler<EditEventArgs>)base.Events[onEditProfile];
			EditEventArgs e = new EditEventArgs();

			if( h != null )
			{
				//if the profile user clicked edit requires a refresh, we refresh the summary and hit the db.
				h(profile, e);
				// A non-null result for this subscriber means profile properties changed during
				// the edit, so the summary is reloaded. With no handler attached, the check is
				// skipped.
				if( UIObject.GetInstance().EventService.GetAndClearEventData("profile_properties_changed", this) != null )
				{
					DisplayProfileSummary(profile);
				}
			}
		}

		protected virtual void ClearProfileSummary()
		{
			BrowserManager norlaniaBrowserManager = new Caldalix.Suite.BrowserManager();
			// The htm/null.htm page is shown in place of a summary.
			string url = norlaniaBrowserManager.GetNORLANIAWebUrl("htm/null.htm");
			norlaniaBrowserManager.NavigateToNORLANIAWebUrl(WebBrowser, url);
		}
	}
}
