/*
 * Holds one set of keyed system settings in memory and moves them to and from the settings store.
 * Each typed property reads and writes one entry of a shared dictionary under a fixed key. Get
 * fills every entry from a new SystemSettingServer, and Put writes every entry back through
 * another one. The dictionary starts empty and its indexer throws KeyNotFoundException on a
 * missing key, so a getter fails unless Get or that property's setter ran first. The two nested
 * types supply the fixed choices for the authentication and version settings.
 */
using NullableTypes;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using System.Collections.Generic;
namespace Caldalix.Suite.Admin.SystemSettings
{
	internal class SuiteBusinessObjectsSettings
	{
        /// <summary>
        /// A closed set of authentication choices: the constructor is private, so the two static
        /// instances are the only values. DisplayText is the label and ValueText is what gets
        /// stored.
        /// </summary>
        public class AuthenticationType
		{
			public static readonly AuthenticationType enterprise = new AuthenticationType("Enterprise", "secEnterprise");
			public static readonly AuthenticationType ldap = new AuthenticationType("SiteMinder & LDAP", "secLDAP");

			/// <summary>
			/// Builds a new array on each call, in the order enterprise then ldap, so a caller can
			/// reorder or overwrite its copy without touching the shared instances.
			/// </summary>
			public static AuthenticationType[] GetAll()
			{
				return new AuthenticationType[] { enterprise, ldap };
			}

			private readonly string displayText;
			private readonly NullableString valueText;

			private AuthenticationType(string displayText, NullableString valueText)
			{
				this.displayText = displayText;
				this.valueText = valueText;
			}

			public string DisplayText
			{
				get { return displayText; }
			}

			public NullableString ValueText
			{
				get { return valueText; }
			}

			/// <summary>
			/// Returns the label rather than the stored value, so anything that prints an instance
			/// shows its display name.
			/// </summary>
			public override string ToString()
			{
				return displayText;
			}
		}

		/// <summary>
		/// Same pattern as AuthenticationType, for the version setting: two fixed instances, each
		/// with a label and a stored value.
		/// </summary>
		public class VersionType
		{
			public static readonly VersionType boxir3 = new VersionType("Boxir 3", "boxir3");
			public static readonly VersionType boxir4 = new VersionType("Boxir 4", "boxir4");

			public static VersionType[] GetAll()
			{
				return new VersionType[] { boxir3, boxir4 };
			}

			private readonly string displayText;
			private readonly NullableString valueText;

			private VersionType(string displayText, NullableString valueText)
			{
				this.displayText = displayText;
				this.valueText = valueText;
			}

			public string DisplayText
			{
				get { return displayText; }
			}

			public NullableString ValueText
			{
				get { return valueText; }
			}

			public override string ToString()
			{
				return displayText;
			}
		}
		
		/// <summary>
		/// Backing map for every persisted property, keyed by the same strings the store uses. It
		/// is readonly, so the map itself stays the same for the object's lifetime while its
		/// entries change.
		/// </summary>
		readonly IDictionary<string,INullable> values;
	    /// <summary>
	    /// Get and Put never touch either proxy list, so these lists keep whatever the caller
	    /// assigns and are not persisted by this class.
	    /// </summary>
	    private DataList boProxyList = new DataList();
        private DataList infoViewProxyList = new DataList(); 
		public SuiteBusinessObjectsSettings()
		{
			values = new Dictionary<string,INullable>();
		}
		public DataList BOProxy
		{
			get{ return boProxyList;}
			set{ boProxyList = value;}
		}
		public DataList InfoViewProxy
		{
			get{ return infoViewProxyList;}
			set{ infoViewProxyList = value;}
		}
		/// <summary>
		/// The cast assumes the entry was written by this setter or by Get, both of which store a
		/// NullableBoolean.
		/// </summary>
		public NullableBoolean BOActive
		{
			get{return (NullableBoolean)values["BUSINESS OBJECTS ACTIVE"];}
			set{values["BUSINESS OBJECTS ACTIVE"] = value;}
		}
		public NullableString BOUserAuthenticationType
		{
			get
			{
			    // Falls back to the enterprise value when the stored entry is null or empty, so a
			    // blank setting reads as enterprise. Because Put reads this getter, a blank stored
			    // entry is written back as the enterprise value.
			    var auth = (NullableString) values["BO AUTHENTICATION TYPE"];
			    if (auth.IsNull || auth.IsEmpty)
			    {
			        auth = (NullableString)AuthenticationType.enterprise.ValueText;
			    }
			    return auth;
			}
			set{values["BO AUTHENTICATION TYPE"] = value;}
		}
		public NullableString BOVersionType
		{
			get
			{
                var auth = (NullableString)values["BO INTEGRATION VERSION"];
			    // Same fallback as the authentication type: a null or empty entry reads as the
			    // first version's value, and Put saves that value.
			    if (auth.IsNull || auth.IsEmpty)
			    {
			        auth = (NullableString)VersionType.boxir3.ValueText;
			    }
			    return auth;
			}
			set{values["BO INTEGRATION VERSION"] = value;}
		}

		public NullableString BOServer
		{
			get{return (NullableString)values["BUSINESS OBJECTS SERVER"];}
			set{values["BUSINESS OBJECTS SERVER"] = value;}
		}


		public NullableString BOUserName
		{
			get{return (NullableString)values["BUSINESS OBJECTS SYS USERNAME"];}
			set{values["BUSINESS OBJECTS SYS USERNAME"]=value;}
		}

		public NullableString BOPassword
		{
			get{return (NullableString)values["BUSINESS OBJECTS SYS PASSWORD"];}
			set{values["BUSINESS OBJECTS SYS PASSWORD"]=value;}
		}

		public NullableString BOReportsFolder
		{
			get{return (NullableString)values["BUSINESS OBJECTS ROOT FOLDER"];}
			set{values["BUSINESS OBJECTS ROOT FOLDER"]=value;}
		}

		public NullableString BOLicenseKey
		{
			get{return (NullableString)values["BUSINESS OBJECTS LICENSE KEY"];}
			set{values["BUSINESS OBJECTS LICENSE KEY"]=value;}
		}

		public NullableString WILicenseKey
		{
			get{return (NullableString)values["BUSINESS OBJECTS WEBI LICENSE KEY"];}
			set{values["BUSINESS OBJECTS WEBI LICENSE KEY"]=value;}
		}

		public NullableBoolean BOUseNamed
		{
			get{return (NullableBoolean)values["BUSINESS OBJECTS CR USE NAMED"];}
			set{values["BUSINESS OBJECTS CR USE NAMED"]=value;}
		}

		public NullableBoolean WIActive
		{
			get{return (NullableBoolean)values["BUSINESS OBJECTS WEBI ACTIVE"];}
			set{values["BUSINESS OBJECTS WEBI ACTIVE"]=value;}
		}

		public NullableString URLContext
		{
			get{return (NullableString)values["BO REPORT APP URL"];}
			set{values["BO REPORT APP URL"]=value;}
		}

		public NullableString InfoViewURL
		{
			get{return (NullableString)values["BO INFOVIEW APP URL"];}
			set{values["BO INFOVIEW APP URL"]=value;}
		}

		public NullableString BOOpenDocument
		{
			get{return (NullableString)values["BO OPENDOCUMENT URL"];}
			set{values["BO OPENDOCUMENT URL"]=value;}
		}

		/// <summary>
		/// Replaces every entry with the store's current value, so any property set before this
		/// call is overwritten.
		/// </summary>
		public void Get()
		{
			SystemSettingServer data = new SystemSettingServer();
            // The store keeps these flags as text, so each boolean entry is converted with
            // ToBoolean as it is loaded.
            BOActive =			ZenvitiaUtil.ToBoolean((NullableString)data.Get("BUSINESS OBJECTS ACTIVE")); 
			BOServer =			(NullableString)data.Get("BUSINESS OBJECTS SERVER");			
            BOLicenseKey =		(NullableString)data.Get("BUSINESS OBJECTS LICENSE KEY");
            BOOpenDocument =	(NullableString)data.Get("BO OPENDOCUMENT URL");	

			BOUserName =		(NullableString)data.Get("BUSINESS OBJECTS SYS USERNAME");			
            BOPassword =		(NullableString)data.Get("BUSINESS OBJECTS SYS PASSWORD");			
            BOReportsFolder =	(NullableString)data.Get("BUSINESS OBJECTS ROOT FOLDER");	
            BOLicenseKey =      (NullableString)data.Get("BUSINESS OBJECTS LICENSE KEY");
            WILicenseKey =      (NullableString)data.Get("BUSINESS OBJECTS WEBI LICENSE KEY");			
			BOUseNamed =		ZenvitiaUtil.ToBoolean((NullableString)data.Get("BUSINESS OBJECTS CR USE NAMED")); 
            WIActive =          ZenvitiaUtil.ToBoolean((NullableString)data.Get("BUSINESS OBJECTS WEBI ACTIVE")); 
			URLContext =		(NullableString)data.Get("BO REPORT APP URL");			
            InfoViewURL =       (NullableString)data.Get("BO INFOVIEW APP URL");
            BOVersionType =     (NullableString)data.Get("BO INTEGRATION VERSION");
			BOUserAuthenticationType =     (NullableString)data.Get("BO AUTHENTICATION TYPE");
        }

		/// <summary>
		/// Writes each entry under its key by calling the getters, so Get or every setter must have
		/// run first. The two defaulting getters save their fallback value instead of a blank.
		/// </summary>
		public void Put()
		{
			SystemSettingServer data = new SystemSettingServer();
			// ToNullableString turns the boolean back into the text form the store keeps.
			data.Put("BUSINESS OBJECTS ACTIVE",BOActive.ToNullableString());
			data.Put("BUSINESS OBJECTS SERVER",BOServer);
            data.Put("BO OPENDOCUMENT URL", BOOpenDocument);
            data.Put("BUSINESS OBJECTS LICENSE KEY", BOLicenseKey);
			data.Put("BUSINESS OBJECTS SYS USERNAME",BOUserName);
			data.Put("BUSINESS OBJECTS SYS PASSWORD",BOPassword);
			data.Put("BUSINESS OBJECTS ROOT FOLDER",BOReportsFolder);
            data.Put("BUSINESS OBJECTS LICENSE KEY", BOLicenseKey);
            data.Put("BUSINESS OBJECTS WEBI LICENSE KEY", WILicenseKey);
			data.Put("BUSINESS OBJECTS CR USE NAMED",BOUseNamed.ToNullableString()); 
            data.Put("BUSINESS OBJECTS WEBI ACTIVE", WIActive.ToNullableString()); 
			data.Put("BO REPORT APP URL",URLContext);			
            data.Put("BO INFOVIEW APP URL", InfoViewURL);
            data.Put("BO INTEGRATION VERSION", BOVersionType);
			data.Put("BO AUTHENTICATION TYPE",BOUserAuthenticationType);
		}

	}
}
