/*
 * Checks that HostManager.Initialize registers one plug-in config section for each PLUGINS row in
 * the server's data file, with a matching assembly, by reading that file directly with XPath.
 */
using System.Collections.Generic;
using System.Xml;
using Caldalix;
using Caldalix.Suite;
using Caldalix.Suite.Net;
using Xunit;

namespace Caldalix.Tests
{
	/// <summary>
	/// The start's plug-in list: HostManager reads the server stand-in's PLUGINS table into the
	/// PluginConfigurator.
	/// </summary>
	[Collection(ServerFixture.Collection)]
	public class PluginListTests
	{
		private readonly ServerFixture server;

		public PluginListTests(ServerFixture server)
		{
			this.server = server;
			// The session's connection settings are pointed at the fixture's server before
			// HostManager is run.
			SessionState.GetInstance().ConnectionSettings = server.Settings;
		}

		[Fact]
		public void InitializeReadsEveryPluginRowOfTheServer()
		{
			new HostManager().Initialize();

			IDictionary<string, ConfigSection> sections = PluginConfigurator.GetInstance().GetAllConfigSections(SuiteConstants.SUITE_PLUGINS);
			XmlDocument data = new XmlDocument();
			data.Load(server.DataFile);
			XmlNodeList rows = data.SelectNodes("/CALDALIXDATA/TABLE[@NAME='PLUGINS']/ROW");
			// A null section map counts as zero, so an empty table passes, while rows with no map
			// fail on the count.
			Assert.Equal(rows.Count, sections == null ? 0 : sections.Count);
			foreach (XmlNode row in rows)
				Assert.Equal(row["ASSEMBLY"].InnerText, sections[row["NAME"].InnerText].Assembly);
		}
	}
}
