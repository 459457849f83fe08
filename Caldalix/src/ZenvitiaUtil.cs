/*
 * Stateless static helpers for list and array conversion, separator-based splitting and joining,
 * and file writing and reading. They also map numeric column type codes to CLR or NullableTypes
 * types and build paths from a solution root read from the current user's registry. The rest
 * covers merging containers, MD5 and SHA-1 hex digests, password encryption and NullableString
 * conversions. The only stored values are two public separator strings.
 */
using NullableTypes;
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Text;
using System.Text.RegularExpressions;

namespace Caldalix
{
	public class ZenvitiaUtil
	{
		public static object GetItemAt(ArrayList list, int index)
		{
			if (list == null) {
				return null;
			}
			// High out-of-range indexes return null instead of throwing. A negative index skips
			// the loop, and reading Current before any MoveNext throws.
			if (index >= list.Count) {
				return null;
			}

			IEnumerator item = list.GetEnumerator();
			// Starting at -1 makes the enumerator move index + 1 times: index 2 gives three moves
			// and the third element.
			for (int i = -1; i < index; i++) {
				item.MoveNext();
			}
			return item.Current;
		}

		public static object[] GetArray(IList list)
		{
			if (list == null) {
				return null;
			}
			ArrayList alist = new ArrayList(list);
			return alist.ToArray();
		}

		public static IList GetList(object[] array)
		{
			return new ArrayList(array);
		}

		public static IList GetList(string source, string separator)
		{
			// A null or empty separator yields an empty list, whatever the source.
			if (separator == null || separator.Length == 0) {
				return new ArrayList();
			}
			// A one-character separator goes through String.Split, which keeps empty pieces, so
			// "a,b," gives "a", "b" and "". The loop below for longer separators drops only an
			// empty final piece, so "a::b::" with "::" gives "a" and "b".
			if (separator.Length == 1) {
				return GetList(source.Split(separator[0]));
			}
			IList list = new ArrayList();
			string s = source;
			while (s.IndexOf(separator) > -1) {
				list.Add(s.Substring(0, s.IndexOf(separator)));
				s = s.Substring(s.IndexOf(separator) + separator.Length);
			}
			if (s != "") {
				list.Add(s);
			}
			return list;
		}

		public static string[] GetStringArray(string source, string separator)
		{
			IList list = GetList(source, separator);
			return (string[])new ArrayList(list).ToArray(typeof(string));
		}

		public static string GetString(IList oList, string property, string separator)
		{
			IList tList = new ArrayList();
			IEnumerator e1 = oList.GetEnumerator();
			while (e1.MoveNext()) {
				object o1 = e1.Current;
				// Looks up the named public property on each element's own runtime type, so a
				// mixed list works. Elements lacking the property or holding null are skipped, and
				// the other values are joined by their ToString text.
				PropertyInfo p1 = o1.GetType().GetProperty(property);
				if (p1 != null) {
					object v1 = p1.GetValue(o1, null);
					if (v1 != null) {
						tList.Add(v1.ToString());
					}
				}
			}
			return GetString(tList, separator);
		}

		public static string GetString(IList list, string separator)
		{
			if (list == null) {
				return "";
			}
			string s = "";
			IEnumerator e1 = list.GetEnumerator();
			while (e1.MoveNext()) {
				// Each element must be a string, or the cast throws.
				string s1 = (string)e1.Current;
				// The separator goes in only once s is non-empty, so leading empty strings vanish.
				// With a comma separator, ["", "a"] gives "a", while ["a", "", "b"] gives "a,,b".
				if (s.Length > 0) {
					s += separator;
				}
				s += s1;
			}
			return s;
		}

		public static void WriteToFile(string fileNameWithPath, string value)
		{
			// Overwrites the file, and ASCII encoding writes any non-ASCII character as a question
			// mark.
			StreamWriter sw = new StreamWriter(fileNameWithPath, false, System.Text.Encoding.ASCII);
			WriteString(sw, value);
		}

		public static void WriteToFile(FileStream fs, string value)
		{
			// The FileStream is closed along with the writer, so callers cannot use it afterwards.
			StreamWriter sw = new StreamWriter(fs, System.Text.Encoding.ASCII);
			WriteString(sw, value);
		}

		public static void WriteString(StreamWriter sw, string value)
		{
			try {
				sw.Write(value);
				sw.Flush();
			} finally {
				sw.Close();
			}
		}

		public static byte[] FileToBytes(string fileName)
		{
			try {
				FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
				Byte[] assemblyData = new Byte[fs.Length];
				// Relies on one Read call filling the buffer. On any exception, the message goes
				// to the console and null is returned.
				fs.Read(assemblyData, 0, (int)fs.Length);
				fs.Close();
				return assemblyData;
			} catch(Exception e) {
				System.Console.WriteLine("{0}", e.Message);
				return null;
			}
		}

		public static string FileToString(string fileNameWithPath)
		{
			byte[] bytes = ZenvitiaUtil.FileToBytes(fileNameWithPath);
			string s;
			try {
				s = Convert.ToBase64String(bytes, 0, bytes.Length);
			} catch (ArgumentNullException) {
				System.Console.WriteLine("Binary data array is null.");
				return null;
			}

			return s;
		}

		/**
		 * 	Caldalix column type		caldalix column subtype	C# type
			1							none						string
			2							0 or none					double
			2							1							int
			3							none						string
			4							none						int
			5							none						int
			6							none						DateTime
			8							none						bool
		*/
		public static Type GetColumnType(string colType, string colSubType)
		{
			// Column type 2 depends on the subtype: "1" returns int, and any other subtype breaks
			// out to the double return after the switch. Unknown type codes fall to string. For
			// example, ("2", "0") gives double and ("7", null) gives string.
			switch (colType)
			{
				case "1":	return typeof(string);
				case "2":	if (colSubType == "1") { return typeof(int); }	break;  // DOUBLE, INT
				case "3":	return typeof(string);
				case "4":	return typeof(int);
				case "5":	return typeof(int);
				case "6":	return typeof(DateTime);
				case "8":	return typeof(bool);
				default:	return typeof(string);
			}
			return typeof(double);
		}

		/// <summary>
		/// Same code table as GetColumnType, mapped to NullableTypes: ("2", "1") gives
		/// NullableInt32 and ("2", "") gives NullableDouble.
		/// </summary>
		public static Type GetWidgetColumnType(string colType, string colSubType)
		{
			switch (colType)
			{
				case "1":	return typeof(NullableString);
				case "2":	if (colSubType == "1") { return typeof(NullableInt32); }	break; //  NullableDouble, NullableInt32
				case "3":	return typeof(NullableString);
				case "4":	return typeof(NullableInt32);
				case "5":	return typeof(NullableInt32);
				case "6":	return typeof(NullableDateTime);
				case "8":	return typeof(NullableBoolean);
				default:	return typeof(NullableString);
			}
			return typeof(NullableDouble);
		}

		public static string ArraySeparator = "_ARRAYSEPARATOR_";
		public static string DollarReplacer = "_DollarReplacer_";

		#region StringFunctions

		public static string ReplaceAll(string str, string pattern, string replace)
		{
			return str.Replace(pattern, replace);
		}

		public static string ReplaceNewLinesWithEnvNewLines(string str)
		{
			// Existing platform newlines are swapped for a marker first, so replacing bare "\n"
			// does not double them; on Windows, "a\r\nb\nc" becomes "a\r\nb\r\nc". Input that
			// already contains the marker text is turned into newlines too.
			string s = str.Replace(Environment.NewLine, "$$$envnewline$$$");
			s = s.Replace("\n", Environment.NewLine);
			return s.Replace("$$$envnewline$$$", Environment.NewLine);
		}

		public static string StripPath(string pathAndFileName)
		{
			// The greedy pattern removes everything up to the last backslash, so
			// "dir\sub\file.txt" gives "file.txt". Forward slashes are not treated as separators.
			string regex = "^.*\\\\";
			string fileName = Regex.Replace(pathAndFileName, regex, "");
			return fileName;
		}

		public static string GetSolutionRoot()
		{
			// Reads the SolutionRoot string value from a vendor subkey under
			// HKEY_CURRENT_USER\Software on every call. It throws if a key is missing, the value
			// is empty or the folder does not exist.
			RegistryKey zenvitiaRegKey = Registry.CurrentUser.OpenSubKey("Software").OpenSubKey("Caldalix Software");
			if (zenvitiaRegKey == null) {
				throw new Exception("ZenvitiaUtil.GetSolutionRoot() failed: The registry does not contain the “Caldalix Software” key.");
			}
			RegistryKey slnRootKey = zenvitiaRegKey.OpenSubKey("Chameleon");
			if (slnRootKey == null) {
				throw new Exception("ZenvitiaUtil.GetSolutionRoot() failed: The registry does not contain the “Chameleon” key.");
			}
			string slnRoot = (string)slnRootKey.GetValue("SolutionRoot");
			if (slnRootKey == null) {
				throw new Exception("ZenvitiaUtil.GetSolutionRoot() failed: The registry does not contain the “SolutionRoot” String Value.");
			}
			if (slnRoot == null || slnRoot == "") {
				throw new Exception("ZenvitiaUtil.GetSolutionRoot() failed: The registry does not a value for “SolutionRoot”.");
			}
			if (!Directory.Exists(slnRoot)) {
				throw new Exception("ZenvitiaUtil.GetSolutionRoot() failed: The Registry specifies “" + slnRoot + "” as the Solution Root. But this folder does not exist.  Please verify and correct the value for SolutionRoot in the Registry.");
			}
			// Guarantees a trailing separator so callers can append relative paths directly.
			if (!slnRoot.EndsWith("\\") && !slnRoot.EndsWith("/")) {
				slnRoot += "\\";
			}
			return slnRoot;
		}

		public static string StripSolutionRoot(string fullPath)
		{
			string slnRoot = GetSolutionRoot();
			if (fullPath.ToUpper().StartsWith(slnRoot.ToUpper())) {
				return fullPath.Substring(slnRoot.Length);
			}
			return fullPath;
		}

		public static string PrependSolutionRoot(string relPath)
		{
			// Null or empty input gives an empty string. A path that already starts with the root,
			// ignoring case, is returned unchanged.
			if (relPath == null || relPath == "") {
				return "";
			}
			string slnRoot = GetSolutionRoot();
			if (relPath.ToUpper().StartsWith(slnRoot.ToUpper())) {
				return relPath;
			}
			return slnRoot + relPath;
		}
		#endregion

		public static IContainer MergeContainers(IContainer container1, IContainer container2)
		{
			if (container1 == null) {
				return container2;
			}
			if (container2 == null) {
				return container1;
			}
			// Adds each component of container1 to container2 and returns container2; when either
			// one is null, the other is returned as is.
			IEnumerator e1 = container1.Components.GetEnumerator();
			while (e1.MoveNext()) {
				IComponent c1 = (IComponent) e1.Current;
				container2.Add(c1);
			}
			return container2;
		}

		public static byte[] GetMD5HashAsBytes(string phrase, string token)
		{
			byte[] phraseBytes = System.Text.Encoding.UTF8.GetBytes(phrase.ToCharArray());
			byte[] tokenBytes = token == null ? null : System.Text.Encoding.UTF8.GetBytes(token.ToCharArray());
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			CryptoStream cs = new CryptoStream(Stream.Null, md5, CryptoStreamMode.Write);
			// The token bytes are hashed before the phrase, so the digest is that of the UTF-8
			// bytes of token + phrase: phrase "abc" with token "x" hashes "xabc". Closing the
			// CryptoStream completes the hash, so md5.Hash can then be read.
			if (tokenBytes != null) {
				cs.Write(tokenBytes, 0, tokenBytes.Length);
			}
			cs.Write(phraseBytes, 0, phraseBytes.Length);
			cs.Close();
			byte[] hash = md5.Hash;
			return hash;
		}

		public static string GetMD5Hash(string phrase, string token)
		{
			byte[] hash = GetMD5HashAsBytes(phrase, token);
			StringBuilder sb = new StringBuilder();
			int i;
			for (i = 0; i < hash.Length; i++) {
				// Each byte is written as lowercase hex without zero padding, so 0x0A becomes "a"
				// and the result can be shorter than 32 characters.
				sb.Append(hash[i].ToString("x"));
			}
			string res = sb.ToString();
			return res;
		}

		public static byte[] GetSHA1HashAsBytes(string phrase, string token)
		{
			byte[] phraseBytes = System.Text.Encoding.UTF8.GetBytes(phrase.ToCharArray());
			byte[] tokenBytes = token == null ? null : System.Text.Encoding.UTF8.GetBytes(token.ToCharArray());
			SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
			CryptoStream cs = new CryptoStream(Stream.Null, sha1, CryptoStreamMode.Write);
			if (tokenBytes != null) {
				cs.Write(tokenBytes, 0, tokenBytes.Length);
			}
			cs.Write(phraseBytes, 0, phraseBytes.Length);
			cs.Close();
			byte[] hash = sha1.Hash;
			return hash;
		}

		public static string GetSHA1Hash(string phrase, string token)
		{
			byte[] hash = GetSHA1HashAsBytes(phrase, token);
			StringBuilder sb = new StringBuilder();
			int i;
			for (i = 0; i < hash.Length; i++) {
				// Same unpadded hex formatting as GetMD5Hash, over the 20-byte digest.
				sb.Append(hash[i].ToString("x"));
			}
			String res = sb.ToString();
			return res;
		}

		public static string EncryptPassword(string password, string key)
		{
			// A null key is replaced by a built-in default. DecryptPassword does the same, so text
			// encrypted with a null key decrypts with a null key.
			if (key == null) {
				key = "<DEFAULT_PASSWORD_KEY>";
			}
			PrivateKeyCryptService service = new PrivateKeyCryptService();
			service.ServiceProvider = PKCryptServiceProvider.RC2;
			string encPassword = service.Encrypt(password, key, null);
			return encPassword;
		}

		public static string DecryptPassword(string encPassword, string key)
		{
			if (key == null) {
				key = "<DEFAULT_PASSWORD_KEY>";
			}
			PrivateKeyCryptService service = new PrivateKeyCryptService();
			service.ServiceProvider = PKCryptServiceProvider.RC2;
			string password = service.Decrypt(encPassword, key, null);
			return password;
		}

		public static string ToXmlTag(string str)
		{
			// Spaces, parentheses and slashes become underscores and hyphens are removed, so "Unit
			// Price (USD)" becomes "Unit_Price__USD_". Other characters are left as they are.
			str = ReplaceAll(str, " ","_");
			str = ReplaceAll(str, "(","_");
			str = ReplaceAll(str, ")","_");
			str = ReplaceAll(str, "/", "_");
			str = ReplaceAll(str, "-", "");
			return str;
		}

		public static string EmptyStringToNull(string value)
		{
			if (value != null && value.Length == 0) {
				return null;
			}
			return value;
		}

		public static string NullToEmptyString(string value)
		{
			if (value == null) {
				return "";
			}
			return value;
		}

		public static NullableBoolean ToBoolean(NullableString value)
		{
			// A null value counts as false. Otherwise only text starting with T or t is true, so
			// "true", "T" and "Tom" give True and "yes" gives False.
			if (value.IsNull) {
				return NullableBoolean.False;
			}
			if (value.Value.StartsWith("T", StringComparison.InvariantCultureIgnoreCase)) {
				return NullableBoolean.True;
			}
			return NullableBoolean.False;
		}

		public static NullableInt32 ToInt32(NullableString value, NullableInt32 nullValue)
		{
			// Null or empty input returns the caller's nullValue instead of converting.
			if (value.IsNull || value.IsEmpty) {
				return nullValue;
			}
			return value.ToNullableInt32();
		}

		public static NullableDouble ToDouble(NullableString value, NullableDouble nullValue)
		{
			// Same rule as ToInt32: null or empty input returns nullValue.
			if (value.IsNull || value.IsEmpty) {
				return nullValue;
			}
			return value.ToNullableDouble();
		}
	}
}
