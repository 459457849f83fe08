using System;

namespace Caldalix
{
	/// <summary>
	/// One section of the plugin configuration: the NAME and ASSEMBLY of a PLUGINS row.
	/// </summary>
	public class ConfigSection
	{
		private String name;
		private String assembly;

		public ConfigSection(String name, String assembly)
		{
			this.name = name;
			this.assembly = assembly;
		}

		public String Name
		{
			get { return name; }
		}

		public String Assembly
		{
			get { return assembly; }
		}
	}
}
