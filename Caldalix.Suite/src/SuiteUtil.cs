using System;
using System.Collections;
using System.Collections.Generic;
using Caldalix;
using Caldalix.Suite.Net;

namespace Caldalix.Suite
{
	/// <summary>
	/// Facts about the suite installation the server is connected to: which programs (products,
	/// e.g. 1 and 2) are installed, and their names. Read once from the server's program list
	/// (AdminServlet programlist: PROGRAM rows with PROGRAM_ID and PROGRAMNAME).
	/// </summary>
	public class SuiteUtil
	{
		private static IDictionary<int, string> programs;

		private SuiteUtil()
		{
		}

		public static bool IsProgramInstalled(int program_id)
		{
			return GetPrograms().ContainsKey(program_id);
		}

		/// <returns>the program's name, or null when it is not installed.</returns>
		public static string GetApplicationName(int program_id)
		{
			IDictionary<int, string> installed = GetPrograms();
			if (installed.ContainsKey(program_id))
			{
				return installed[program_id];
			}
			return null;
		}

		/// <summary>
		/// The user field profile properties the user field editor shows (one control each), by name.
		/// </summary>
		public static IList<string> GetUserFieldProfileUIPropertiesList()
		{
			return new string[] { "Module_ID", "Tab_ID", "Type_Cd", "Description", "DataType", "FieldPosition", "UserEditMask", "Required", "LookupCodeCategoryName" };
		}

		/// <returns>the id of the lookup category "Company Type", -1 when the server has none.</returns>
		public static int GetCompanyTypeCategory()
		{
			return GetLookupCodeCategory("Company Type");
		}

		/// <returns>the id of the lookup category "Court Type", -1 when the server has none.</returns>
		public static int GetCourtTypeCategory()
		{
			return GetLookupCodeCategory("Court Type");
		}

		private static int GetLookupCodeCategory(string categoryName)
		{
			IDictionary<string, string> parameters = new Dictionary<string, string>();
			parameters.Add("categoryName", categoryName);
			XmlTraverser traverser = ServerLogicExecutor.ExecCommand("com.norlania.servlets.AdminServlet", "lookupcodecategorylist", parameters);
			ICollection<IDictionary> rows = traverser.GetAll("LOOKUPCODECATEGORY");
			if (rows != null)
			{
				foreach (IDictionary row in rows)
				{
					if ((string)row["CATEGORYNAME"] == categoryName && row.Contains("LOOKUPCODECATEGORY_ID"))
					{
						return Convert.ToInt32((string)row["LOOKUPCODECATEGORY_ID"]);
					}
				}
			}
			return -1;
		}

		private static IDictionary<int, string> GetPrograms()
		{
			if (programs == null)
			{
				XmlTraverser traverser = ServerLogicExecutor.ExecCommand("com.norlania.servlets.AdminServlet", "programlist");
				IDictionary<int, string> list = new Dictionary<int, string>();
				ICollection<IDictionary> rows = traverser.GetAll("PROGRAM");
				if (rows != null)
				{
					foreach (IDictionary row in rows)
					{
						if (row.Contains("PROGRAM_ID"))
						{
							list[Convert.ToInt32((string)row["PROGRAM_ID"])] = (string)row["PROGRAMNAME"];
						}
					}
				}
				programs = list;
			}
			return programs;
		}
	}
}
