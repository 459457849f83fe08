/*
 * Loads the password policy from the admin servlet, shows it in a PasswordSettingsDocklet, and
 * checks and saves the edits. Building the manager runs the "passwordsettingsview" request at once
 * and fills the shared PasswordSecurity instance. InitUI binds that same instance to the docklet
 * as Data and hooks the validate and save handlers. Both handlers read from that field rather than
 * from the event's Data.
 */
using System;
using Caldalix;
using NullableTypes;
using Caldalix.Suite.Net;
using System.Windows.Forms;

namespace Caldalix.Suite.Admin.Security
{
    public class PasswordSecurityManager
    {
        /// <summary>
        /// The only copy of the settings; the view request fills it, and the docklet and both
        /// handlers share it.
        /// </summary>
        private PasswordSecurity passwordSecurity;

        /// <summary>
        /// The constructor makes a blocking server round trip, so creating a manager needs the
        /// server to be reachable.
        /// </summary>
        public PasswordSecurityManager()
        {
            passwordSecurity = new PasswordSecurity();
            InitPasswordSecurity();
        }

        /// <summary>
        /// Each call makes a new docklet, but all of them are bound to the same settings object.
        /// </summary>
        public IAdminPage InitUI()
        {
            PasswordSettingsDocklet ui = new PasswordSettingsDocklet();
            ui.Data = passwordSecurity;
            ui.OnSave += new EventHandler<SaveEventArgs>(SavePasswordSettings);
            ui.OnValidate += new EventHandler<ValidateEventArgs>(ValidatePasswordSettings);
            return ui;
        }

        private void InitPasswordSecurity()
        {
            ServerLogicExecutor step = new ServerLogicExecutor();
            step.ServerSideObject = "com.norlania.servlets.AdminServlet";
            step.ServerCommand = "passwordsettingsview";
            step.Execute();
            // If the response document is null, Init leaves the defaults of a freshly built
            // PasswordSecurity.
            passwordSecurity.Init(step.ResponseAsXmlDocument());
        }

        /// <summary>
        /// Sends every setting except EncryptInDb as a string parameter under the same display
        /// names that Init reads. Booleans go through bool.ToString, giving "True" or "False".
        /// </summary>
        private void SavePasswordSettings(object sender, SaveEventArgs e)
        {
            object data = e.Data;
            ServerLogicExecutor step = new ServerLogicExecutor();
            step.ServerSideObject = "com.norlania.servlets.AdminServlet";
            step.ServerCommand = "passwordsettingsupdate";
            step.AddServerParam("REQUIRE PASSWORD CHANGE AFTER INITIAL LOGIN", passwordSecurity.RequireChangeAfterInitialLogin.IsTrue.ToString());
            step.AddServerParam("MINIMUM PASSWORD LENGTH", passwordSecurity.MinLength.Value.ToString());
            step.AddServerParam("PASSWORD REQUIRES ALPHABETIC CHARACTERS", passwordSecurity.RequireAlpha.IsTrue.ToString());
            step.AddServerParam("PASSWORD REQUIRES NUMERIC CHARACTERS", passwordSecurity.RequireNumeric.IsTrue.ToString());
            step.AddServerParam("PASSWORD REQUIRES SPECIAL CHARACTERS", passwordSecurity.RequireSpecialChars.IsTrue.ToString());
            step.AddServerParam("PASSWORD EXPIRES", passwordSecurity.ForceExpiration.IsTrue.ToString());
            // When expiration is off, the two day fields are sent as empty strings, so stale
            // values are not sent to the server.
            if (passwordSecurity.ForceExpiration.IsTrue)
            {
                step.AddServerParam("DURATION OF PASSWORD (IN DAYS)", passwordSecurity.Duration.Value.ToString());
                step.AddServerParam("WARNING THAT PASSWORD WILL EXPIRE (IN DAYS ADVANCE)", passwordSecurity.WarnBefore.Value.ToString());
            }
            else
            {
                step.AddServerParam("DURATION OF PASSWORD (IN DAYS)", "");
                step.AddServerParam("WARNING THAT PASSWORD WILL EXPIRE (IN DAYS ADVANCE)", "");
            }
            step.AddServerParam("NUMBER OF FAILED LOGIN ATTEMPTS BEFORE USER LOCKOUT", passwordSecurity.LockoutAfter.Value.ToString());
            step.AddServerParam("FORCE PASSWORD RESET AFTER LOCKED OUT ACCOUNT REINITIATED", passwordSecurity.ForceChangeAfterLockout.IsTrue.ToString());
            // A null address becomes an empty string, which the server gets in place of a missing
            // parameter.
            if (passwordSecurity.EmailToAddressesForLockoutNotification.IsNull)
            {
                step.AddServerParam("EMAILS TO NOTIFY OF USER LOCKOUT EVENT", "");
            }
            else
            {
                step.AddServerParam("EMAILS TO NOTIFY OF USER LOCKOUT EVENT", passwordSecurity.EmailToAddressesForLockoutNotification.Value);
            }
            if (passwordSecurity.EmailFromAddressesForLockoutNotification.IsNull)
            {
                step.AddServerParam("FROM ADDRESS FOR LOCKOUT NOTIFICATION", "");
            }
            else
            {
                step.AddServerParam("FROM ADDRESS FOR LOCKOUT NOTIFICATION", passwordSecurity.EmailFromAddressesForLockoutNotification.Value);
            }
            // ProcessServerStatus runs after Execute so that the reply's status is handled once
            // the update request has completed.
            step.Execute();
            step.ProcessServerStatus();
        }

        /// <summary>
        /// Checks exactly the integer fields that the save handler reads through .Value, and stops
        /// at the first missing one with a message box.
        /// </summary>
        private void ValidatePasswordSettings(object sender, ValidateEventArgs e)
        {
            object data = e.Data;
            // Cancel is set first, so every early return leaves the save blocked.
            e.Cancel = true;
            if (passwordSecurity.MinLength.IsNull)
            {
                MessageBox.Show("The field “Minimum password length” must have a value.");
                return;
            }
            // Duration and warning are required only when expiration is on. For example, with
            // ForceExpiration false and Duration null, validation still passes.
            if (passwordSecurity.ForceExpiration.IsTrue)
            {
                if (passwordSecurity.Duration.IsNull)
                {
                    MessageBox.Show("The field “Duration of password in days” must have a value.");
                    return;
                }
                if (passwordSecurity.WarnBefore.IsNull)
                {
                    MessageBox.Show("The field “Warn that password will expire in __ days or less” must have a value.");
                    return;
                }
            }
            if (passwordSecurity.LockoutAfter.IsNull)
            {
                MessageBox.Show("The field “Automatically lockout user after __ failed login attempts” must have a value.");
                return;
            }
            // Reached only when every required field has a value.
            e.Cancel = false;
        }
    }
}
