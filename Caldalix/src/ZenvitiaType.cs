/*
 * Static helpers that turn types into "FullName,AssemblyName" strings and back, and that locate
 * and load assemblies during development. DevAssemblyResolver has the shape of an AppDomain
 * assembly-resolve handler. It sends a few third-party names to a Bin folder under the solution
 * root and sends Caldalix names to GetDevAssembly, which searches the loaded assemblies before
 * loading the DLL from its project folder. Paths come from ZenvitiaUtil.GetSolutionRoot, and most
 * problems are reported through message boxes and null results. The remaining methods dump
 * loaded-assembly details for diagnosis.
 */
using System;
using System.IO;
using System.Reflection;
using System.Security.Policy;

namespace Caldalix
{
	public class ZenvitiaType
	{
		public static Type GetType(string typeString)
		{
			if (typeString == null) {
				return null;
			}
			// Expects exactly one comma, the form that GetTypeStr produces. A type name that
			// itself contains commas, or a string with extra version parts, gives more than two
			// parts and returns null.
			string[] parts = typeString.Split(',');
			if (parts.Length != 2) {
				return null;
			}
			string typeName = parts[0];
			string asmName = parts[1];

			// The assembly part is expanded with this assembly's own version and token, so the
			// load asks for the same version as this assembly.
			Assembly asmX= Assembly.Load(GetAsmFullName(asmName));
			return asmX.GetType(typeName);
		}

		public static string GetTypeStr(Type aType)
		{
			if (aType == null) {
				return "";
			}
			// Produces the form GetType parses, with no space after the comma.
			return aType.FullName + "," + aType.Assembly.GetName().Name;
		}

		public static void WriteToZenvitiaFile(string fileName, string value)
		{
			// Writes into a fixed debug dump folder, overwriting any file of that name.
			string fileNameWithPath = "c:/vsprojects/chameleon/debugdump/" + fileName;
			ZenvitiaUtil.WriteToFile(fileNameWithPath, value);
		}

		public static string GetAsmFullName(string asmName)
		{
			Assembly asmX = Assembly.GetAssembly(typeof(ZenvitiaType));
			string ver = asmX.GetName().Version.ToString();
			// An empty or missing token gives "null" in the full name. Any non-empty token is
			// replaced by the fixed token string below rather than the actual bytes.
			string pubToken = asmX.GetName().GetPublicKeyToken() == null ? "":
				Convert.ToBase64String(asmX.GetName().GetPublicKeyToken());
			if (pubToken.Length > 0) {
				pubToken = "63f46e32a2ee5962";
			} else {
				pubToken = "null";
			}
			string fullName = asmName + ", Version=" +
				ver + ", Culture=neutral, PublicKeyToken=" + pubToken;
			return fullName;
		}

		public static void DumpAssemblyInfo(bool norlaniaOnly)
		{
			DumpAssemblyInfo("assemblies.txt", norlaniaOnly);
		}

		public static string GetDevAsmPath(string fullAsmName)
		{
			string slnRoot = ZenvitiaUtil.GetSolutionRoot();
			if (slnRoot == null || slnRoot == "") {
				throw new Exception("ZenvitiaType.GetDevAsmPath() failed: The ZenvitiaConfig.xml file does not specify a value for the Solution's Root Folder.");
			}
			// The plain concatenation relies on GetSolutionRoot returning a root that already ends
			// in a separator.
			string fullFileName = slnRoot + fullAsmName;
			return fullFileName;
		}

		private static string GetBinAsmPath(string fullAsmName)
		{
			string slnRoot = ZenvitiaUtil.GetSolutionRoot();
			if (slnRoot == null || slnRoot == "") {
				throw new Exception("ZenvitiaType.GetBinAsmPath() failed: The ZenvitiaConfig.xml file does not specify a value for the Solution's Root Folder.");
			}
			string fullFileName = slnRoot + "/Bin/" + fullAsmName;
			return fullFileName;
		}

		private static Assembly LoadAssembly(string fileNameWithPath)
		{
			// When the host process is devenv.exe, the DLL is read into memory and loaded from
			// bytes, so the file is closed after reading. Such assemblies are recorded with
			// PluginConfigurator, whose IsManualLoad flag DumpAssemblyInfo reports. Other hosts
			// load straight from the path.
			if (System.Windows.Forms.Application.ExecutablePath.ToLower().IndexOf("devenv.exe") > -1) {
				FileStream afs = new FileStream(fileNameWithPath,	FileMode.Open, FileAccess.Read);
				Byte[] assemblyData = new Byte[afs.Length];
				afs.Read(assemblyData, 0, System.Convert.ToInt32(afs.Length));
				afs.Close();
				Assembly asmX = Assembly.Load(assemblyData);
				PluginConfigurator.GetInstance().AddManualLoad(asmX);
				return asmX;
			} else {
				Assembly asmX = Assembly.LoadFile(fileNameWithPath);
				return asmX;
			}
		}

		private static Assembly GetDevAssembly(string fullAsmName)
		{
			Assembly asmX = GetAssemblyFromDomain(fullAsmName);
			if (asmX != null) {
				return asmX;
			}
			// Strips the extension to get the project folder: "Caldalix.Data.dll" becomes root +
			// "Caldalix.Data/Caldalix.Data.dll".
			string asmName = fullAsmName;	
			if (fullAsmName.ToLower().EndsWith(".dll")) {
				asmName = fullAsmName.Substring(0, fullAsmName.IndexOf(".dll"));
			}
			string fileNameWithPath = GetDevAsmPath(asmName) + "/" + fullAsmName;
			if (!fileNameWithPath.EndsWith(".dll")) {
				fileNameWithPath += ".dll";
			}
			return LoadAssembly(fileNameWithPath);
		}

		public static Assembly DevAssemblyResolver(object sender, System.ResolveEventArgs e)
		{
			// e.Name is a display name such as "Name, Version=..., Culture=...". Only the simple
			// name before the first comma is used, with .dll added; a name without a comma gets
			// null.
			if (e.Name.IndexOf(",") > -1) {
				string[] parts = e.Name.Split(',');
				string asmName = parts[0].Trim();
				if (!asmName.ToLower().EndsWith(".dll")) {
					asmName += ".dll";
				}
				// These third-party libraries are loaded from the Bin folder under the solution
				// root.
				if (asmName.StartsWith("ICSharpCode") || asmName.StartsWith("NullableTypes") || asmName.IndexOf("SHDocVw") > -1) {
					string fileNameWithPath = GetBinAsmPath(asmName);
					return Assembly.LoadFrom(fileNameWithPath);
				}
				// Any other name not starting with Caldalix is reported and left unresolved.
				if (!asmName.StartsWith("Caldalix")) {
					System.Windows.Forms.MessageBox.Show("ZenvitiaType.DevAssemblyResolver error: The assembly " + asmName + " was not found ");
					return null;
				}
				try {
					Assembly asmX = GetDevAssembly(asmName);
					if (asmX == null) {
						System.Windows.Forms.MessageBox.Show("ZenvitiaType.DevAssemblyResolver error - The assembly " + asmName + " could not be loaded");
					}
					return asmX;
				} catch (System.Exception ex) {
					System.Windows.Forms.MessageBox.Show("ZenvitiaType.DevAssemblyLoader() threw an exception : " + ex.Message);
				}
			}
			return null;
		}

		private static Assembly GetAssemblyFromDomain(string fullAsmName)
		{
			if (fullAsmName == null ){
				return null;
			}
			if (fullAsmName == "" ){
				return null;
			}
			Assembly[] asmList = null;
			// Matching is a case-insensitive suffix test on CodeBase, so "Caldalix.Data" matches a
			// location ending in "caldalix.data.dll".
			if (!fullAsmName.ToLower().EndsWith(".dll")) {
				fullAsmName += ".dll";
			}

			asmList = AppDomain.CurrentDomain.GetAssemblies();
			foreach (Assembly asmX in asmList) {
				try {
					if (asmX.CodeBase != null && asmX.CodeBase.ToLower().EndsWith(fullAsmName.ToLower())) {
						return asmX;
					}
				} catch (Exception ex) {
					if (asmX.FullName.ToLower().StartsWith("caldalix")) {
						// Debugging help. In production, it should not get into this, since caldalix assemblies get loaded by file.
						throw new Exception("ZenvitiaType.GetAssemblyFromDomain() failed : " + ex.GetType() + " - " + ex.Message);
					}
				}
			}
			// Reaching here shows two message boxes, this one and the loaded-assembly list, before
			// returning null.
			System.Windows.Forms.MessageBox.Show("Assembly " + fullAsmName + " could not be found in the loaded assemblies list.");
			ListLoadedNORLANIAAssemblies();
			return null;
		}

		public static void ListLoadedNORLANIAAssemblies()
		{
			string s = "";
			Assembly[] asmList = null;
			asmList = AppDomain.CurrentDomain.GetAssemblies();
			for (int i = 0; i < asmList.Length; i++) {
				try {
					s += "; " + asmList[i].CodeBase;
				} catch (Exception) {}
			}
			System.Windows.Forms.MessageBox.Show("Loaded assemblies = " + s);
		}

		private static void DumpAssemblyInfo(string fileName, bool norlaniaOnly)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			Assembly[] asmList = AppDomain.CurrentDomain.GetAssemblies();
			sb.Append("Domain Base Directory - " + AppDomain.CurrentDomain.BaseDirectory + "\n");
			sb.Append("ShadowCopyFiles\t- " + AppDomain.CurrentDomain.ShadowCopyFiles.ToString());
			sb.Append("DynamicDirectory - " + AppDomain.CurrentDomain.DynamicDirectory);
			sb.Append("RelativeSearchPath\t- " + AppDomain.CurrentDomain.RelativeSearchPath);
			sb.Append("Domain Setup Info - PrivateBinPath - " + AppDomain.CurrentDomain.SetupInformation.PrivateBinPath);
			sb.Append("Domain Setup Info - PrivateBinPathProbe - " + AppDomain.CurrentDomain.SetupInformation.PrivateBinPathProbe);
			sb.Append("Domain Setup Info - ShadowCopyDirectories - " + AppDomain.CurrentDomain.SetupInformation.ShadowCopyDirectories);
			sb.Append("Domain Setup Info - ShadowCopyFiles - " + AppDomain.CurrentDomain.SetupInformation.ShadowCopyFiles);
			sb.Append("Domain Setup Info - AppBase - " + AppDomain.CurrentDomain.SetupInformation.ApplicationBase);
			sb.Append("Domain Setup Info - DynamicBase - " + AppDomain.CurrentDomain.SetupInformation.DynamicBase);
			for (int i = 0; i < asmList.Length; i++) {
                Assembly asmX = asmList[i];
				try {
					// With norlaniaOnly set, only assemblies whose full name starts with caldalix
					// are listed.
					if (norlaniaOnly && !asmX.FullName.ToLower().StartsWith("caldalix")) {
						continue;
					};
					bool manLoaded = PluginConfigurator.GetInstance().IsManualLoad(asmX);
					bool ignoreManLoaded = PluginConfigurator.GetInstance().IgnoreManualLoad(asmX);
					// Each line gives the index in the domain's list, the full name, the CodeBase
					// and the two PluginConfigurator flags.
					sb.Append(" " + i.ToString() + " - " + asmX.FullName + ": " + asmX.CodeBase + " - " + manLoaded.ToString() + " - " + ignoreManLoaded.ToString());
				} catch(Exception ex) {
					// Errors are ignored for other assemblies but rethrown for caldalix ones.
					if (asmX.FullName.ToLower().StartsWith("caldalix")) {
						throw ex;
					}
				}
			}
			WriteToZenvitiaFile(fileName, sb.ToString());
		}
	}
}
