// Written for this build from its callers (UserOutputAccessProfileEditor, OutputAttributeImplementation): a user or group's
// output access level and saved profile, on AccountAccessProfileEditor.
using Caldalix.Suite.Data;
using System.ComponentModel;
namespace Caldalix.Suite.Admin.Security {
	public class AccountOutputAccessProfileEditor : AccountAccessProfileEditor<OutputAccessProfile> {
        public AccountOutputAccessProfileEditor() : base("Output Access Profile", "Output records belonging to the selected profile") {
            Name = "AccountOutputAccessProfileEditor";
        }

        public IBindingList OutputAccessProfiles {
            set { SetProfiles(value, "OutputAccessProfile_id"); }
        }

        protected override string SummaryPage(OutputAccessProfile prof) {
            return "servlet/com.norlania.servlets.AdminServlet?cmd=outputaccessprofilesummary&outputAccessProfile_id=" + (prof.OutputAccessProfile_id.IsNull ? -1 : prof.OutputAccessProfile_id.Value);
        }
	}
}
