/*
 * Holds proxy connection settings as seven strings plus a numeric id, and loads them in three
 * ways. InternalInit loads them from the inherited values collection. Read loads them from an XML
 * node, and readFromSettingsServer loads them from SystemSettingServer keys under a prefix.
 * saveToSettingsServer writes the string fields back under the same prefix scheme. Read builds a
 * dotted path from the node's ancestors, takes the first record found, and initializes a
 * ProxySettings item with the template from GetProxySettingsTemplate. It then wraps that item in a
 * DataList whose manager uses the same template and traverser.
 */
using Caldalix;
using System;
using System.Collections;
using NullableTypes;


namespace Caldalix.Suite.Data {
    public class ProxySettings : DataItem {

    
    private NullableString host;
    public NullableString Host {
      get { return host;}
      set { host = value;}
    }

    private NullableString port;
    public NullableString Port {
      get { return port;}
      set { port = value;}
    }

    private NullableString type;
    public NullableString Type {
      get { return type;}
      set { type = value;}
    }

    private NullableString exclude;
    public NullableString Exclude {
      get { return exclude;}
      set { exclude = value;}
    }
  
    private NullableString enabled;
    public NullableString Enabled {
      get { return enabled;}
      set { enabled = value;}
    }
  
    private NullableString user;
    public NullableString User {
      get { return user;}
      set { user = value;}
    }

    private NullableString password;
    public NullableString Password {
      get { return password;}
      set { password = value;}
    }

    private NullableInt32 proxyId;
    public NullableInt32 ProxyId {
      get { return proxyId;}
      set { proxyId = value;}
    }
    
		/// <summary>
		/// Keys are upper-case; every entry except PROXYID is cast straight to string, so those
		/// entries must be strings or null. No base InternalInit is called.
		/// </summary>
		protected override void InternalInit() {
		if (values == null) {
			return;
		}
		if (values.Contains("HOST")) {
			host=(string) values["HOST"];
		}
		if (values.Contains("PORT")) {
			port=(string) values["PORT"];
		}
		if (values.Contains("TYPE")) {
			type=(string) values["TYPE"];
		}
		if (values.Contains("ENABLED")) {
			enabled=(string) values["ENABLED"];
		}
		if (values.Contains("USER")) {
			user=(string) values["USER"];
		}
		if (values.Contains("PASSWORD")) {
			password=(string) values["PASSWORD"];
		}
		if (values.Contains("EXCLUDE")) {
			exclude=(string) values["EXCLUDE"];
		}
		if (values.Contains("PROXYID")) {
			// PROXYID is the only converted entry; a numeric string like "7" gives 7, and
			// non-numeric text throws a FormatException.
			proxyId = Convert.ToInt32(values["PROXYID"]);
		}
	}
	
		/// <summary>
		/// The returned list always holds exactly one ProxySettings item built from the first
		/// matching record.
		/// </summary>
		public static DataList Read(System.Xml.XmlNode node)   {
		XmlTraverser xmlTraverser = new XmlTraverser();
		xmlTraverser.XDocument = node.OwnerDocument;

		System.Text.StringBuilder xpath = new System.Text.StringBuilder();
		System.Xml.XmlNode tmpNode = node.ParentNode;
		// The walk starts at the parent, not at the node itself, and stops before a TBL ancestor.
		// For TBL > A > B > node, the path is "A.B": B is added first, then A is inserted in front
		// with a dot, then TBL ends the loop.
		while (tmpNode != null)
		{
			if (xpath.Length != 0)
				xpath.Insert(0, ".");
			xpath.Insert(0, tmpNode.Name);
			tmpNode = tmpNode.ParentNode;
			if (tmpNode != null && tmpNode.Name.Equals("TBL"))
				break;
		}

		string path = xpath.ToString();
		// Only the first record returned for the path is used; any later records are ignored.
		IList listData = (IList) xmlTraverser.GetAll(path);

		// get the values from it.
		Hashtable ht = (Hashtable) listData[0];

		ProxySettings proxySettings = new ProxySettings();

		// The manager and template are attached before Init(ht), so the item is initialized with
		// its template in place.
		proxySettings.Manager = new DataItemManager();
		proxySettings.Manager.DataTemplate = GetProxySettingsTemplate();
		proxySettings.Init(ht);


		DataList data = new DataList();

		// ProxySettings has no data_list, so create one.
		DataListManager dataListManager = new DataListManager();
		data.Manager = dataListManager;
		dataListManager.DataTemplate = GetProxySettingsTemplate();
		// The list manager shares the traverser that produced the record, so InitData works
		// against the same XML document.
		dataListManager.SourceTraverser = xmlTraverser;
			
		((IList) data).Add(proxySettings);
	
		// init the data list.
		dataListManager.InitData(true);
	
		return data;
	}
	
		/// <summary>
		/// The template names the item type, the key field "ProxyId", the source "PROXY" and a
		/// server class. All the command strings are empty.
		/// </summary>
		public static DataTemplate GetProxySettingsTemplate() {
		DataTemplate template = new DataTemplate();
		template.DataItemType = typeof(ProxySettings);
		template.ListCommand = "";
		template.InitEditCommand = "";
		template.UpdateCommand = "";
		template.DeleteCommand = "";
		template.KeyField = "ProxyId";
		template.ServerSideObject = "";
		template.Source = "PROXY";
		template.ServerClass = "com.norlania.common.ProxySettings";
		return template;
	}
	
	/// <summary>
	/// Each prefix ends in a space, so a key is built as, for example, "DEFAULT HTTP PROXY " +
	/// "HOST" = "DEFAULT HTTP PROXY HOST".
	/// </summary>
	public const string DOCASM_BSIDOCUMENTASSEMBLYAPPPROXYPREFIX = "WEB DOCASM - CALDALIX DOCUMENT ASSEMBLY APPLICATION PROXY ";
	public const string DOCASM_HOTDOCSSERVERPROXYPREFIX = "WEB DOCASM - HOTDOCS SERVER PROXY ";
	public const string DOCASM_JAVASERVER_HOTDOCS_APPLICATION_PROXYPREFIX = "WEB DOCASM - JAVASERVER HOTDOCS APPLICATION PROXY ";
	public const string CI_DTE_SERVER_PROXYPREFIX = "CI DTE SERVER PROXY ";
	public const string DEFAULT_PROXYHTTPPREFIX = "DEFAULT HTTP PROXY ";
	public const string DEFAULT_PROXYHTTPSPREFIX = "DEFAULT HTTPS PROXY ";
	public const string TACTIX_PROXYPREFIX = "TACTIX PROXY ";
	
	
	/// <summary>
	/// The prefix is one of the constants above, and each field is replaced with the stored value
	/// under prefix + its key name. proxyId is not read and keeps its current value.
	/// </summary>
	public void readFromSettingsServer(string prefix) {
		SystemSettingServer settingsServer   = new SystemSettingServer();
		host = settingsServer.Get(prefix + "HOST");
		port = settingsServer.Get(prefix + "PORT");
		type = settingsServer.Get(prefix + "TYPE");
		exclude = settingsServer.Get(prefix + "EXCLUDE");
		user = settingsServer.Get(prefix + "USER");
		password = settingsServer.Get(prefix + "PASSWORD");
		enabled = settingsServer.Get(prefix + "ENABLED");
	}

	/// <summary>
	/// The string fields are written under the same prefix + key names that readFromSettingsServer
	/// reads; proxyId is not stored.
	/// </summary>
	public void saveToSettingsServer(string prefix) {
		SystemSettingServer settingsServer   = new SystemSettingServer();
		settingsServer.Put(prefix + "HOST", host);
		settingsServer.Put(prefix + "PORT", port);
		settingsServer.Put(prefix + "TYPE", type);
		settingsServer.Put(prefix + "EXCLUDE", exclude);
		settingsServer.Put(prefix + "USER", user);
		settingsServer.Put(prefix + "PASSWORD", password);
		settingsServer.Put(prefix + "EXCLUDE", exclude);
		settingsServer.Put(prefix + "ENABLED", enabled);
	}
}
}
