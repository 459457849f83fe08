/*
 * Gives static shortcuts into the SessionState singleton for the app helper and the logged-in user
 * id, and writes status text to the helper's label.
 */
using Caldalix.Suite.Net;

namespace Caldalix.Suite {
    /// <summary>
    /// Summary description for AppManager.
    /// </summary>
    public class AppManager {
        public AppManager() {
        }

        public static IAppHelper AppHelper {
            get {
                return SessionState.GetInstance().AppHelper;
            }
        }

        public static int User_id {
            get {
                return SessionState.GetInstance().AppCredentials.UserId;
            }
        }

        /// <summary>
        /// Does nothing when no helper or no status label has been set.
        /// </summary>
        public static void SetStatus(string status) {
            IAppHelper helper = SessionState.GetInstance().AppHelper;
            if (helper != null) {
                if (helper.AppStatusDisplay != null) {
                    helper.AppStatusDisplay.Text = status;
                }
            }
        }
    }
}
