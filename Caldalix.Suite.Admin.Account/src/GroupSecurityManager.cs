/*
 * Builds the security-attribute page for one group: it loads the program list, nests one attribute
 * group per program under a single group-level entry, and hands that table to a
 * SecurityAttributeBrowser. GetPrograms records whether program selection was denied.
 * BuildSecurityGroups and InitUI both read that flag, so they must run after it is set.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.ComponentModel;

using Caldalix;
using Caldalix.Suite;
using Caldalix.UI;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data; 
using Caldalix.Suite.Admin.Security;

namespace Caldalix.Suite.Admin.Account
{	
   public class GroupSecurityManager
    {
        private DataTemplate programTemplate;

        private Group groups;
        private int groups_id;
        private Hashtable securityGroups;
        private SecurityAttributeBrowser browser;
		/// <summary>
		/// Set only by GetPrograms, so it stays false until BuildSecurityGroups has run; InitUI
		/// therefore checks it after building.
		/// </summary>
		private bool programSelectDenied = false;
    	

        public GroupSecurityManager(Group groups)
        {
            this.groups = groups;
            this.groups_id = groups.Groups_id.Value;

            this.programTemplate = AdminTemplates.GetProgramTemplate();
        }

        public IAdminPage InitUI()
        {
        	
            this.browser = new SecurityAttributeBrowser();
            securityGroups = BuildSecurityGroups();
            this.browser.SecurityGroups = securityGroups;
            // When selection was denied, SecurityGroups was just set to null, and the browser is
            // switched to its no-data state instead.
            if (this.programSelectDenied)
            {
                this.browser.SetDataNotAvailable(true);
            }
            return this.browser;
        }

        private Hashtable BuildSecurityGroups()
        {
            Hashtable sga = new Hashtable();

            Hashtable userSga = new Hashtable();

            AccountProgramAttributeGroup sg = 
                new AccountProgramAttributeGroup(Account_Type.at_group, groups_id, groups.Description.Value, null);
            // Must run before the check below, because this call is what sets programSelectDenied.
            IList prgms = GetPrograms();

            if (this.programSelectDenied)
            {
                return null;
            }

            IEnumerator it = prgms.GetEnumerator();
            while (it.MoveNext())
            {
                Program prg = (Program)it.Current;
                AccountProgramAttributeGroup sag = 
                    new AccountProgramAttributeGroup(Account_Type.at_group, groups_id, groups.Description.Value, prg);

                // Each program starts with an empty attribute table, giving group entry, then
                // program entry, then empty table.
                Hashtable sgs = new Hashtable();

                userSga.Add(sag, sgs);
            }

            sga.Add(sg, userSga);

            return sga;
        }

        private IList GetPrograms()
        {
            DataFactory factory = new DataFactory();

            IList progs;
            progs = factory.GetItems(this.programTemplate, false);

            DataUtil.SecureProgramList(progs);

            // The denial flag is set, but the secured list is still returned to the caller.
            if (factory.IsAccessDenied(programTemplate.Source.ToUpper(), "Select"))
            {
                this.programSelectDenied = true;
            }

            return progs;
        }
    }
   
}
