/*
 * Lets the user edit the access level of each access record of a logical group in a grid. SetData
 * keeps the LogicalGroup, and Bind binds its Access list to the grid, shows the message label only
 * when that list is empty, and creates an AccessLevelSelectionService whose two events feed the
 * handlers below. The service receives the rights array held when Bind runs, so AvailableLGRights
 * is set before Bind.
 */
using System;
using NullableTypes;
using Caldalix.Suite.Data;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Security {
	/// <summary>
	/// Summary description for LogicalGroupAccessEditor.
	/// </summary>
	public partial class LogicalGroupAccessEditor : AdminEditor {
		private string[] rights;
		private Data.LogicalGroup logicalGroup;
		private AccessLevelSelectionService accessLevelSelectionService;

		#region Constructors and Destructors
		public LogicalGroupAccessEditor() {
			InitializeComponent();
			mainCaption = "Access";
			AccessGrid.AutoGenerateColumns = false;
		}
		#endregion

		#region Method Overrides
		protected override void SetData( object data ) {
			base.SetData( data );
			if( data is LogicalGroup ) {
				logicalGroup = (LogicalGroup)data;
			}
		}
		protected override void Bind() {
			base.Bind();
			AccessGrid.DataSource = logicalGroup.Access;

			AccessLabel.Visible = logicalGroup.Access.Count == 0;
			if (!AccessLabel.Visible) {
				// A hidden label is also collapsed to zero height.
				AccessLabel.Height = 0;
			}
			AccessGrid.Visible = logicalGroup.Access.Count > 0;

			accessLevelSelectionService = new AccessLevelSelectionService( AccessGrid, rights, AccessColumn, ToggleColumn );
			accessLevelSelectionService.AccessLevelMenuItemSelected += new EventHandler( ChangeAccessSelection );
			accessLevelSelectionService.ToggleAccessLevel += new EventHandler<EditEventArgs>( accessLevelSelectionService_ToggleAccessLevel );
		}
		#endregion

		#region Public Properties
		public NullableString[] AvailableLGRights {
			set {
				// A null value leaves any earlier rights in place.
				if( value != null ) {
					rights = new String[value.Length];
					for( int i = 0; i < value.Length; ++i ) {
						rights[i] = value[i].Value;
					}
				}
			}
		}
		#endregion

		#region Event Handlers
		private void ChangeAccessSelection( object sender, EventArgs e ) {
			if( sender is Menu ) {
				// The grid's currency manager gives the selected record. The chosen level comes
				// from the menu's Tag, and Refresh redraws the bound rows.
				CurrencyManager cm = (CurrencyManager)BindingContext[AccessGrid.DataSource, ""];
				String selectedmi = (String)( (Menu)sender ).Tag;
				LogicalGroupAccess sr = (LogicalGroupAccess)cm.Current;
				if( sr == null ) {
					return;
				}
				sr.AccessLevel = selectedmi;
				cm.Refresh();
			}
		}
		private void accessLevelSelectionService_ToggleAccessLevel( object sender, EditEventArgs e ) {
			Caldalix.Exceptions.ThrowIfDifferentType(e.Data, typeof(LogicalGroupAccess));
			LogicalGroupAccess data = (LogicalGroupAccess)e.Data;

			// get the current access value              
			String accessString;
			accessString = (data.AccessLevel.IsNull) ? "" : data.AccessLevel.Value;

			// find the index of the current access level
			int index = 0;
			// Cycles to the next right. With rights {"R","W","N"}, "W" at index 1 gives 2 ("N"),
			// and "N" gives (2+1)%3 = 0 ("R"). An empty or unmatched value keeps index 0, the
			// first right.
			for( int i = 0; i < rights.Length; i++ ) {
				if( rights[i] == accessString ) {
					index = (i + 1) % rights.Length;
					break;
				}
			}

			data.AccessLevel = rights[index];
		}
		#endregion

		#region Miscellaneous Methods
		/// <summary>
		/// Replaces the empty-list message with one for WorldView sites.
		/// </summary>
		public void OverrideAccessLabelforWorldView()
		{
			this.AccessLabel.Text = "There are no WorldView Profile records available for the program that this WorldView site is associated with.";
		}
		#endregion

	}
}
