// Written for this build from its callers (UserLogicalGroupProfileEditor, LogicalGroupAttributeImplementation): a user or group's
// logical group access level and saved profile, on AccountAccessProfileEditor.
using Caldalix.Suite.Data;
using System.ComponentModel;
namespace Caldalix.Suite.Admin.Security {
	public class AccountLogicalGroupProfileEditor : AccountAccessProfileEditor<LogicalGroupProfile> {
        public AccountLogicalGroupProfileEditor() : base("Logical Group Profile", "Logical group records belonging to the selected profile") {
            Name = "AccountLogicalGroupProfileEditor";
        }

        public IBindingList LogicalGroupProfiles {
            set { SetProfiles(value, "LogicalGroupProfile_id"); }
        }

        protected override string SummaryPage(LogicalGroupProfile prof) {
            return "servlet/com.norlania.servlets.AdminServlet?cmd=logicalgroupprofilesummary&logicalGroupProfile_id=" + (prof.LogicalGroupProfile_id.IsNull ? -1 : prof.LogicalGroupProfile_id.Value);
        }
	}
}
