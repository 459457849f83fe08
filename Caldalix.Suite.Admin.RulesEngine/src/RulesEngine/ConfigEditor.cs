/*
 * Edits an AlertConfiguration. SetData stores the object passed in, and Bind then ties the two
 * check boxes and the from-address text box to its properties, so SetData must run first.
 */
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.RulesEngine
{
	public partial class ConfigEditor : AdminEditor
	{
		public ConfigEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			mainCaption = "Setup";
		}

		public bool FromDescriptionVisible
		{
			get
			{
				return fromDescription.Visible;
			}
			set
			{
				fromDescription.Visible = value;
			}
		}

		protected override void SetData( object data )
		{
			// The cast throws InvalidCastException for any object that is not an
			// AlertConfiguration, while null is stored as null.
			config = (AlertConfiguration)data;
		}

		protected override void Bind()
		{
			CheckAllowLoginCache.DataBindings.Add( "SafeBind", config, "AllowLoginCache" );
			CheckAllowSilentLogin.DataBindings.Add( "SafeBind", config, "AllowSilentLogin" );
			TextEmailFromAddress.DataBindings.Add( "SafeStringBind", config, "EmailFromAddress" );
		}

		AlertConfiguration config;
	}
}
