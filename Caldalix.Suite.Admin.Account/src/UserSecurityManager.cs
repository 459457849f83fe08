/*
 * Builds the security attribute tree for one user and hands it to a SecurityAttributeBrowser. The
 * constructor keeps the user, its id and the program template. InitUI then creates the browser,
 * subscribes to its refresh event and runs the first build. Each build reruns BuildSecurityGroups,
 * which loads programs through DataFactory and replaces the browser's SecurityGroups as a whole.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Caldalix.Suite.Data;
using Caldalix.Suite.Admin.Security;
using NullableTypes;

namespace Caldalix.Suite.Admin.Account
{
    public class UserSecurityManager
    {
        #region private variables

        DataTemplate      programTemplate;
        User              user;
        int               user_id;
        Hashtable         securityGroups;
        SecurityAttributeBrowser browser;
        #endregion

        #region constructor
        public UserSecurityManager(User user)
        {
            this.user           = user;
            this.user_id        = user.User_id.Value;
            this.programTemplate= AdminTemplates.GetProgramTemplate();
        }
        #endregion

        #region IAdminPage Members

        /// <summary>
        /// Must run before any refresh, since RefreshSecurityGroups writes to browser, which stays
        /// null until this method sets it.
        /// </summary>
        public IAdminPage InitUI()
        {
            browser = new SecurityAttributeBrowser();
            browser.RefreshSecurityGroups += new EventHandler(browser_RefreshSecurityGroups);
            RefreshSecurityGroups();
            return browser;
        }
        #endregion

        #region private methods

        private Hashtable BuildSecurityGroups()
        {
            Hashtable returnTable  = new Hashtable();
            string    acctName;
            acctName = user.UserName.IsNull ? null : user.UserName.Value;
            // An absent or empty UserName falls back to LoginName, so UserName "" with LoginName
            // "jdoe" gives "jdoe".
            acctName = (acctName==null || acctName=="") ? user.LoginName.Value : acctName;

            // group for all(*) programs
            AccountProgramAttributeGroup groupAll = new AccountProgramAttributeGroup(
                Account_Type.at_user, user_id, acctName, null);
            // Keys are per-program groups, each mapped to an empty table; Hashtable.Add throws if
            // two of those groups compare equal.
            Hashtable relatedAttributes = new Hashtable();

            IList programs = GetPrograms();
            foreach (Program program in programs)
            {
                AccountProgramAttributeGroup group= new AccountProgramAttributeGroup(
                    Account_Type.at_user, user_id, acctName, program);
                relatedAttributes.Add(group, new Hashtable());
            }
            // The result has a single key, the all-programs group with a null program, and every
            // per-program group sits beneath it.
            returnTable.Add(groupAll, relatedAttributes);
            return returnTable;
        }
        private IList GetPrograms()
        {
            DataFactory df = new DataFactory();
            IList returnValue = df.GetItems(programTemplate, false);
            DataUtil.SecureProgramList(returnValue);
            return returnValue;
        }

        private void RefreshSecurityGroups()
        {
            securityGroups = BuildSecurityGroups();
            browser.SecurityGroups = securityGroups;
        }

        private void browser_RefreshSecurityGroups(object sender, EventArgs e)
        {
            RefreshSecurityGroups();
        }
        #endregion


    }
}
