/*
 * Unit tests of the core library's helpers, each fact working in memory, on local files or in the
 * registry, with no server. Row, a plain class with one string and one int property, is the data
 * for the sort and rollback facts, and Connector is an IConnector with fixed answers that the
 * profiler fact hands to ProfileRequest. Facts that leave traces outside memory clean up after
 * themselves: the profiler fact deletes its profile_* directories and the settings fact deletes
 * its registry tree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Caldalix;
using Caldalix.Net;
using Xunit;

namespace Caldalix.Tests
{
	public class PluginAndXmlTests
	{
		/// <summary>
		/// Wraps an XML string in an XmlTraverser; LoadXml throws on malformed XML, so a bad test
		/// reply fails at once.
		/// </summary>
		static XmlTraverser Traverser(string xml)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
			return new XmlTraverser(doc);
		}

		[Fact]
		public void InitPluginsReadsEachPluginRowIntoASection()
		{
			// Two named rows and an empty ROW: only the two named ones become sections, as the
			// count of 2 shows.
			string xml = "<ROOT><PLUGINS>"
				+ "<ROW><NAME>LookupModule</NAME><ASSEMBLY>Caldalix.Suite.Admin.Lookup</ASSEMBLY></ROW>"
				+ "<ROW><NAME>TypesModule</NAME><ASSEMBLY>Caldalix.Suite.Admin.Types</ASSEMBLY></ROW>"
				+ "<ROW/></PLUGINS></ROOT>";
			PluginConfigurator configurator = PluginConfigurator.GetInstance();
			// Sections are kept under the key "test-plugins" in the configurator singleton, apart
			// from those of other keys.
			configurator.InitPlugins("test-plugins", new MemoryStream(Encoding.UTF8.GetBytes(xml)));

			Assert.Equal(2, configurator.GetAllConfigSections("test-plugins").Count);
			ConfigSection section = configurator.GetConfigSection("test-plugins", "TypesModule");
			Assert.Equal("Caldalix.Suite.Admin.Types", section.Assembly);
			// An unknown name under a known key gives null, and an unknown key gives null rather
			// than an empty list.
			Assert.Null(configurator.GetConfigSection("test-plugins", "Missing"));
			Assert.Null(configurator.GetAllConfigSections("no-such-key"));
		}

		[Fact]
		public void TraverserReadsRowsAndRepeatedTags()
		{
			XmlTraverser t = Traverser("<ROOT><USERS>"
				+ "<ROW><ID>1</ID><NAME>SYSTEM</NAME><ROLE>a</ROLE><ROLE>b</ROLE><EMPTY/></ROW>"
				+ "<ROW><ID>2</ID><NAME>GUEST</NAME></ROW></USERS></ROOT>");

			// Get returns the first ROW as a dictionary: a repeated tag becomes an ArrayList of
			// its values in order, and an empty tag gets no entry.
			IDictionary first = t.Get("USERS");
			Assert.Equal("SYSTEM", first["NAME"]);
			Assert.Equal(new ArrayList { "a", "b" }, first["ROLE"]);
			Assert.False(first.Contains("EMPTY"));

			Assert.Equal("GUEST", t.GetAll("USERS")[1]["NAME"]);
			// GetAll also takes a dotted path: USERS.ROW gives the same two rows.
			Assert.Equal(2, t.GetAll("USERS.ROW").Count);
		}

		[Fact]
		public void TraverserRaisesOrRecordsTheServerError()
		{
			XmlTraverser t = Traverser("<ROOT><ERRORMESSAGE><ROW><STRINGVALUE>Access denied</STRINGVALUE></ROW></ERRORMESSAGE></ROOT>");
			// An ERRORMESSAGE table in the reply makes a read throw with the server's text, even
			// for a table the reply lacks.
			Exception e = Assert.Throws<Exception>(() => t.Get("USERS"));
			Assert.Contains("Access denied", e.Message);

			// With RaiseException off the read returns null and the text is kept in Error instead.
			t.RaiseException = false;
			Assert.Null(t.GetAll("USERS"));
			Assert.Equal("Access denied", t.Error);
		}

		[Fact]
		public void StreamUtilReadsCompressedAndPlainReplies()
		{
			MemoryStream zipped = new MemoryStream();
			using (ICSharpCode.SharpZipLib.GZip.GZipOutputStream gz = new ICSharpCode.SharpZipLib.GZip.GZipOutputStream(zipped))
			{
				byte[] data = Encoding.UTF8.GetBytes("<ROOT/>");
				gz.Write(data, 0, data.Length);
			}
			// ConvertToString(true) gunzips the stream; ConvertToString(false) reads plain UTF-8,
			// and the leading byte order mark is not in the result.
			Assert.Equal("<ROOT/>", new StreamUtil(new MemoryStream(zipped.ToArray())).ConvertToString(true));
			Assert.Equal("<ROOT/>", new StreamUtil(new MemoryStream(Encoding.UTF8.GetBytes("\uFEFF<ROOT/>"))).ConvertToString(false));
		}

		public class Row
		{
			public string Name { get; set; }
			public int Order { get; set; }
		}

		[Fact]
		public void SortingPutsARowWithoutAValueFirst()
		{
			IExtBindingList list = new BindingList();
			list.Add(new Row { Name = "b", Order = 1 });
			list.Add(new Row { Name = null, Order = 1 });
			list.Add(new Row { Name = "a", Order = 1 });
			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(typeof(Row));

			// Ascending by Name puts the null name before "a".
			list.ApplySort(props["Name"], ListSortDirection.Ascending);
			Assert.Equal(new string[] { null, "a", "b" }, list.Cast<Row>().Select(r => r.Name));

			// Every row has Order 1, so the order comes from Name alone, and descending puts null
			// last.
			list.ApplySort(props["Order"], props["Name"], ListSortDirection.Descending);
			Assert.Equal(new string[] { "b", "a", null }, list.Cast<Row>().Select(r => r.Name));
		}

		[Fact]
		public void PropertyRollbackRestoresAndRaisesWhenAValueIsRejected()
		{
			Row row = new Row { Name = "a", Order = 1 };
			// Order takes 2 but Name, a string, cannot take the int 3; the constructor throws and
			// Order is back at 1, so a value set before the failing one is undone.
			Assert.ThrowsAny<ArgumentException>(() => new PropertyRollback(row, new[] { "Order", "Name" }, new object[] { 2, 3 }));
			Assert.Equal(1, row.Order);
		}

		[Fact]
		public void HashesTakeEveryByteOfTextBeyondAscii()
		{
			// The expected MD5 is of token followed by text as UTF-8, each byte written with "x"
			// and no padding, so a byte below 16 gives one hex digit.
			string expected = string.Concat(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes("tokenpässwörd")).Select(b => b.ToString("x")));
			Assert.Equal(expected, ZenvitiaUtil.GetMD5Hash("pässwörd", "token"));
			// Two texts differing only in their last letter give different SHA1 hashes when the
			// second argument is null.
			Assert.NotEqual(ZenvitiaUtil.GetSHA1Hash("pässwörd", null), ZenvitiaUtil.GetSHA1Hash("pässwörx", null));
		}

		/// <summary>
		/// An IConnector that sends nothing and reports a fixed ServerUrl, enough for
		/// ProfileRequest to record a request.
		/// </summary>
		class Connector : IConnector
		{
			public IDictionary<string, string> ServerParams { get; set; }
			public object Response { get { return null; } }
			public IDictionary<string, string> OriginalParams { get { return null; } }
			public IDictionary<string, string> OriginalHeaders { set { } }
			public IDictionary<string, string> SessionParams { get; set; }
			public string ServerUrl { get { return "http://127.0.0.1/caldalix/"; } }
			public HttpConnectionSettings ConnectionSettings { get; set; }
			public string ServerSideObject { get; set; }
			public bool DesignMode { set { } }
			public string UniqueDatabaseId { set { } }
			public bool Compress { get; set; }
			public IList<string> Files { get; set; }
			public IStatusUpdater StatusUpdater { get; set; }
			public void Execute() { }
			public System.Net.CookieContainer GetSessionCookie() { return null; }
		}

		[Fact]
		public void ProfilingTurnedOnAtRunTimeRecordsRequests()
		{
			IProfiler profiler = Profiler.GetInstance();
			// Profiling is switched on at run time; the finally switches it off and deletes every
			// profile_* directory in the current directory, so a run leaves no output behind.
			profiler.Profile = true;
			try
			{
				// The fact passes if recording the request throws nothing.
				profiler.ProfileRequest(new Connector(), new HttpRequestProfile());
			}
			finally
			{
				profiler.Profile = false;
				foreach (string dir in Directory.GetDirectories(".", "profile_*"))
					Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void RequestProfileListWritesItsRequestsAndServer()
		{
			IRequestProfileList list = new HttpRequestProfileList();
			list.RequestServerUrl = "http://127.0.0.1/caldalix/";
			list.RequestDatabase = "CALDALIX";
			list.Init(new List<IRequestProfile> { new HttpRequestProfile { ServerSideObject = "AdminServlet", Request_ID = 1 } });
			StringWriter xml = new StringWriter();
			// XmlSerializer on the runtime type writes the list, where the checks find the
			// request's ServerSideObject and RequestServerUrl written as ServerUrl.
			new System.Xml.Serialization.XmlSerializer(list.GetType()).Serialize(xml, list);

			Assert.Contains("<ServerSideObject>AdminServlet</ServerSideObject>", xml.ToString());
			Assert.Contains("<ServerUrl>http://127.0.0.1/caldalix/</ServerUrl>", xml.ToString());
		}

		[Fact]
		public void SavingAllCredentialsKeepsTheDomain()
		{
			HttpConnectionSettings saved = new HttpConnectionSettings { Url = "http://127.0.0.1/", NeedHttpAuth = true, HttpAuthType = "Basic",
				HttpUser = "user", HttpPassword = "pass", HttpDomain = "CORP", HttpSaveType = HttpConnectionSettings.AUTH_SAVE_ALL,
				ProxyServer = "", ProxyPort = "", ProxyAuthType = "", ProxyUser = "", ProxyDomain = "" };
			// Writes under HKEY_CURRENT_USER and reads back into a fresh object; the line after
			// removes the whole Software\Caldalix.Tests tree.
			saved.SaveToRegistry(@"Software\Caldalix.Tests\Connection");
			HttpConnectionSettings read = new HttpConnectionSettings();
			read.ReadFromRegistry(@"Software\Caldalix.Tests\Connection");
			Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Caldalix.Tests");

			// With AUTH_SAVE_ALL the user, password and domain all come back.
			Assert.Equal(new[] { "user", "pass", "CORP" }, new[] { read.HttpUser, read.HttpPassword, read.HttpDomain });
		}

		[Fact]
		public void AnObjectMadeFromAnAssemblyFileTakesTheGivenArguments()
		{
			// CreateFrom loads the type from the assembly file that holds AccessException and
			// passes "denied" to its constructor.
			object made = GenericFactory.CreateFrom(typeof(AccessException).Assembly.Location, "Caldalix.AccessException", new object[] { "denied" });
			Assert.Equal("denied", ((AccessException)made).Message);
		}

		[Fact]
		public void EncryptedStringsComeBackWithTheSameKeyOnly()
		{
			// Encryption changes the text, the same key restores it, and a different key does not.
			string enc = NORLANIACryptRC4MD5.EncryptString("secret", "key");
			Assert.NotEqual("secret", enc);
			Assert.Equal("secret", NORLANIACryptRC4MD5.DecryptString(enc, "key"));
			Assert.NotEqual("secret", NORLANIACryptRC4MD5.DecryptString(enc, "other"));
		}
	}
}
