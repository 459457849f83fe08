// Written for this build from its callers (UserWidgetAccessProfileEditor, WidgetAttributeImplementation): a user or group's
// widget access level and saved profile, on AccountAccessProfileEditor.
using Caldalix.Suite.Data;
using System.ComponentModel;
namespace Caldalix.Suite.Admin.Security {
	public class AccountWidgetAccessProfileEditor : AccountAccessProfileEditor<WidgetAccessProfile> {
        public AccountWidgetAccessProfileEditor() : base("Widget Access Profile", "Widget records belonging to the selected profile") {
            Name = "AccountWidgetAccessProfileEditor";
        }

        public IBindingList WidgetAccessProfiles {
            set { SetProfiles(value, "WidgetAccessProfile_id"); }
        }

        protected override string SummaryPage(WidgetAccessProfile prof) {
            return "servlet/com.norlania.servlets.AdminServlet?cmd=widgetaccessprofilesummary&widgetAccessProfile_id=" + (prof.WidgetAccessProfile_id.IsNull ? -1 : prof.WidgetAccessProfile_id.Value);
        }
	}
}
