using System;
using System.Collections;
using System.Windows.Forms;
using Caldalix.Suite;
using Caldalix.Suite.Admin;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Admin.Security
{
	/// <summary>
	/// Manages all operations on the security attributes.
	/// </summary>
	public class SecurityAttributeManager
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public SecurityAttributeManager() 
		{
			programTemplate = AdminTemplates.GetProgramTemplate();
		}

		/// <summary>
		/// Create Security Browser UI.
		/// </summary>
		/// <returns>Returns the security attribute UI.</returns>
		public IAdminPage InitUI () 
		{
			saBrowser = new SecurityAttributeBrowser();
			// Subscribing before the first refresh lets later refresh requests from the page
			// rebuild and reassign the whole table.
			saBrowser.RefreshSecurityGroups += new EventHandler (saBrowser_RefreshSecurityGroups);
			RefreshSecurityGroups();
			// The denied flag is only ever set to true, so once a refresh reports denial the page
			// stays marked as unavailable.
			if (programSelectDenied)
			{
				saBrowser.SetDataNotAvailable(true);
			}
			return saBrowser;
		}


		/// <summary>
		/// Build a collection of program security attributes.
		/// </summary>
		private Hashtable BuildSecurityGroups()
		{
            Hashtable securityProgramTable = new Hashtable();

			// Include nodes that are not associated with any program
			ProgramAttributeGroup programAllAttributeGroup = new ProgramAttributeGroup(null);
			Hashtable attributeTableAll = new Hashtable();

			// GetPrograms also sets programSelectDenied, which InitUI reads after this call
			// returns.
			IList programs = GetPrograms();
			foreach (Program program in programs)
			{
				ProgramAttributeGroup programAttributeGroup = new ProgramAttributeGroup(program);
				attributeTableAll.Add(programAttributeGroup, new Hashtable());
			}
			securityProgramTable.Add(programAllAttributeGroup, attributeTableAll);

            return securityProgramTable;
		}

		private IList GetPrograms()
		{
            DataFactory factory = new DataFactory();
			IList programs = factory.GetItems(programTemplate, false);
			DataUtil.SecureProgramList(programs);
			// The table name is upper-cased for the access check against the "Select" operation.
			if (factory.IsAccessDenied(programTemplate.Source.ToUpper(), "Select"))
			{
				programSelectDenied = true;
			}
			return programs;
        }

		private void RefreshSecurityGroups()
		{
			securityGroups = BuildSecurityGroups();
			saBrowser.SecurityGroups = securityGroups;
		}

		private void saBrowser_RefreshSecurityGroups(object sender, System.EventArgs e) 
		{
			RefreshSecurityGroups();
		}

		//
		// Instance variables

		private DataTemplate			programTemplate;
		private SecurityAttributeBrowser saBrowser;
		private Hashtable				securityGroups;				// Security Groups
		private bool					programSelectDenied;

    }
}
