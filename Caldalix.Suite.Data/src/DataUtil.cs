/*
 * Supplies fixed choice lists for pickers and trims a program list according to the current login.
 * The list methods are static and build new arrays or lists on every call, so a caller may change
 * what it receives without affecting later calls. GetModuleList also asks SuiteUtil for each
 * program's display name while it builds. SecureProgramList changes the caller's list in place and
 * reads the login from SessionState, so a session must exist before it is called.
 */
using System;
using System.Collections;
using NullableTypes;
using Caldalix.Suite.Net;

namespace Caldalix.Suite.Data
{
	/// <summary>DataUtil objects are used in various situations to provide complimentary
	/// data to controls (lists, comboboxes) or to massage data retrieved from the server into
	/// a control or a DataItem object.</summary>
	public class DataUtil
	{
		/// <summary>Constructor</summary>
		public DataUtil()
		{}

		/// <summary>
		/// Provide a list of the data types that developers may choose from.
		/// </summary>
		public static string[] GetDataTypesList()
		{
			// Plain display strings with no codes attached, returned in this fixed order.
			string[] lst = {"String","Number", "Logical", "Lookup", "Date/Time", "Multi-Select", "Comment", "Hyperlink", "Select - Matter", "Select - Person", "Select - Entity"};
			return lst;
		}

        public static string[] GetIndexSearchStorageLocationList()
        {
            string[] lst = { "", "File system" };
            return lst;
        }

        public static string[] GetCIType1List()
        {
            string[] lst = { "None", "DTE" };
            return lst;
        }
        public static IList GetModuleList()
        {
            ArrayList lst = new ArrayList();
            Module module = new Module();

            // The first entry is a blank placeholder with Module_id -1 and no Program assigned, so
            // code that reads module.Program must allow for null on this entry. Every later entry
            // gets its own new Program.
            module.Name = "";
            module.Module_id = -1;
            lst.Add(module);
            module = new Module();
            // Entries are listed by Module_id in the order 3, 4, 1, 2, 50, 51, 52, so the list is
            // not sorted by id. The first four use Program_id 1 and the last three use Program_id
            // 2.
            module.Name = "Entities (eCounsel)";
            module.Module_id = 3;
            module.Program = new Program();
            module.Program.Program_id = 1;
            // The program id is turned into text and parsed back to an int before
            // GetApplicationName resolves the display name.
            module.Program.ProgramName = SuiteUtil.GetApplicationName(Convert.ToInt32(module.Program.Program_id.ToString()));
            lst.Add(module);

            module = new Module();
            module.Name = "Invoices (eCounsel)";
            module.Module_id = 4;
            module.Program = new Program();
            module.Program.Program_id = 1;
            module.Program.ProgramName = SuiteUtil.GetApplicationName(Convert.ToInt32(module.Program.Program_id.ToString()));
            lst.Add(module);
            module = new Module();

            module.Name = "Matters (eCounsel)";
            module.Module_id = 1;
            module.Program = new Program();
            module.Program.Program_id = 1;
            module.Program.ProgramName = SuiteUtil.GetApplicationName(Convert.ToInt32(module.Program.Program_id.ToString()));
            lst.Add(module);

            module = new Module();
            module.Name = "People (eCounsel)";
            module.Module_id = 2;
            module.Program = new Program();
            module.Program.Program_id = 1;
            module.Program.ProgramName = SuiteUtil.GetApplicationName(Convert.ToInt32(module.Program.Program_id.ToString()));
            lst.Add(module);

            module = new Module();
            module.Name = "Entities (Secretariat)";
            module.Module_id = 50;
            module.Program = new Program();
            module.Program.Program_id = 2;
            module.Program.ProgramName = SuiteUtil.GetApplicationName(Convert.ToInt32(module.Program.Program_id.ToString()));
            lst.Add(module);

            module = new Module();
            module.Name = "Jurisdictions (Secretariat)";
            module.Module_id = 51;
            module.Program = new Program();
            module.Program.Program_id = 2;
            module.Program.ProgramName = SuiteUtil.GetApplicationName(Convert.ToInt32(module.Program.Program_id.ToString()));
            lst.Add(module);

            module = new Module();
            module.Name = "People (Secretariat)";
            module.Module_id = 52;
            module.Program = new Program();
            module.Program.Program_id = 2;
            module.Program.ProgramName = SuiteUtil.GetApplicationName(Convert.ToInt32(module.Program.Program_id.ToString()));
            lst.Add(module);
            return lst;
        }
        public static void SecureProgramList(IList programs)
        {
            // The login name is lower-cased before the comparison, so "System" or "SYSTEM" also
            // keeps the whole list. Any other login loses every program whose Program_id is 3.
            if (SessionState.GetInstance().AppCredentials.LoginName.ToLower() != "system")
            {
                ArrayList toRemove = new ArrayList();
                // Every element must be a Program or the foreach cast throws. Matches are
                // collected first and removed in a second pass, because changing a standard list
                // during foreach enumeration throws InvalidOperationException.
                foreach (Program program in programs)
                {
                    if (program.Program_id == 3)
                        toRemove.Add(program);
                }
                foreach (Program toremove in toRemove)
                    programs.Remove(toremove);
            }
        }
	}


}
