/*
 * Keeps one process-wide cache of plugin configuration, grouped first by an application key and
 * then by section name, plus two lists of assemblies flagged as manually loaded or to be ignored.
 * InitPlugins parses an XML stream and, for each non-empty attribute set that XmlTraverser returns
 * for PLUGINS, adds a ConfigSection built from its NAME and ASSEMBLY values under the given key.
 * Lookups return null for an unknown section or key, except GetConfigSection, which throws for an
 * unknown key. Obtain the instance through GetInstance; the cache and lists live in static fields
 * filled by the private constructor.
 */
using System;
using System.Collections;
using System.Xml;
using System.Reflection;
using System.IO; 
using Caldalix;

namespace Caldalix
{
	/// <summary>
	/// This exception is thrown when no configuration info is found.
	/// </summary>
	public class MissingConfigurationException : Exception 
	{
		public MissingConfigurationException(String message) : base(message) {}
	}

	/// <summary>
	/// This class is used for reading and caching configuration info from content
	/// of a plugin stream.
	/// </summary>
	public class PluginConfigurator
	{	
		private static System.Collections.Generic.IDictionary<string/*app*/ ,
			System.Collections.Generic.IDictionary<string /*name*/ , ConfigSection>> applications;

		private static System.Collections.Generic.IList<Assembly>  manualLoads;
		private static System.Collections.Generic.IList<Assembly> manualLoadsToIgnore;

		private static PluginConfigurator appConfigurator;

		private PluginConfigurator()
		{
            applications = new System.Collections.Generic.Dictionary<string, System.Collections.Generic.IDictionary<string, ConfigSection>>();
            manualLoads = new System.Collections.Generic.List<System.Reflection.Assembly>();
            manualLoadsToIgnore = new System.Collections.Generic.List<System.Reflection.Assembly>();
		}

		public static PluginConfigurator GetInstance()
		{
			if ( appConfigurator == null )
			{
				appConfigurator = new PluginConfigurator();
			}

			return appConfigurator;
		}

		public void InitPlugins(String key, Stream pluginStream)
		{
			XmlDocument xmlDoc = new XmlDocument();
			// With a null resolver, external entities and DTDs are not fetched.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(pluginStream);			

			XmlTraverser xmlTraverser    = new XmlTraverser();
			xmlTraverser.XDocument       = xmlDoc;

			System.Collections.Generic.ICollection<IDictionary> attributesCollection = xmlTraverser.GetAll("PLUGINS");

			foreach (IDictionary attributes in attributesCollection) 
			{
				// Entries with no attributes are skipped.
				if (attributes != null && attributes.Count != 0) 
				{
					ConfigSection section = new ConfigSection(
							(String)attributes["NAME"],			 
							(String)attributes["ASSEMBLY"]
						);
					AddConfigSection(key,section);
				}
			}
			
		}

		private void AddConfigSection(String key, ConfigSection section)
		{
			System.Collections.Generic.IDictionary<string, ConfigSection> sections = applications.ContainsKey(key) ? applications[key] : null;

            if (sections == null)
            {
                sections = new System.Collections.Generic.Dictionary<string, ConfigSection>();
                applications.Add(key, sections);
            }

            // Dictionary.Add throws ArgumentException on a duplicate section name under the same
            // key, so loading the same stream twice under one key fails partway.
            sections.Add(section.Name, section);
		}

		public ConfigSection GetConfigSection(String key, String sectionName)
		{
			// The key indexer throws KeyNotFoundException for an unknown key, while an unknown
			// section name returns null.
			System.Collections.Generic.IDictionary<string, ConfigSection> sections = applications[key];
            return sections.ContainsKey(sectionName) ? sections[sectionName] : null;
		}

		public System.Collections.Generic.IDictionary<string, ConfigSection> GetAllConfigSections(string key)
		{
            return applications.ContainsKey(key) ? applications[key] : null;
		}

		public bool IsManualLoad( Assembly asm ) 
		{
			return manualLoads.Contains( asm );
		}

		public void AddManualLoad( Assembly asm ) 
		{
            // Duplicates are ignored, so each assembly appears in the list at most once.
            if (!manualLoads.Contains(asm)) manualLoads.Add(asm);
		}

		public bool IgnoreManualLoad( Assembly asm ) 
		{
			return manualLoadsToIgnore.Contains( asm );
		}

		public void AddManualLoadToIgnore( Assembly asm ) 
		{
            if (!manualLoadsToIgnore.Contains(asm)) manualLoadsToIgnore.Add(asm);
		}

	}
}
