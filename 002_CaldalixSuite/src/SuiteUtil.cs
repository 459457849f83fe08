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
