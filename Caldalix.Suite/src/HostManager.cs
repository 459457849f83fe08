using System;
using System.Windows.Forms;
using System.IO;
using Caldalix.Suite.Net;


namespace Caldalix.Suite
{
	/// <summary>
    /// Must be the first component of Suite to be instantiated, and
    /// must be the first chance to intercept occurrences of Suite-related
    /// object loading.  Once this component has been instantiated, it finds
    /// and allocates all plugin-based information necessary.
	/// </summary>
    public class HostManager
    {
        #region Member Variables
        private PluginConfigurator configurator;
        private IAppHelper appHelper;

        #endregion Member Variables

        #region Constructor
        public HostManager()
        {
            configurator = PluginConfigurator.GetInstance();
            appHelper = new AppHelper ();
            // Registers the helper on the shared session so other components reach the same
            // instance.
            SessionState.GetInstance().AppHelper = appHelper;
        }
        #endregion Constructor

        #region Public Interfaces

        public IAppHelper AppHelper
        {
            get { return appHelper; }
        }

        public void Initialize()
        {
            // Connection settings must be in SessionState before this runs. A null or empty URL
            // stops startup.
            string url = SessionState.GetInstance().ConnectionSettings.Url;
            if (url == null || url == "")
            {
                throw new Exception("HostManager.Initialize() failed - Server Url not defined.");
            }
            // Fetches the plugin list from the admin servlet and hands the stream to the
            // configurator, which does the loading.
            Stream stream = Caldalix.Suite.Net.NetUtil.GetServletStream(
                url, "com.norlania.servlets.AdminServlet",
                "pluginslist", null);
            configurator.InitPlugins(SuiteConstants.SUITE_PLUGINS, stream);
        }

        public void SetStatusDisplayer(System.Windows.Forms.Label statusDisplayer)
        {
            if (appHelper == null)
            {
                throw new Exception("HostManager.SetStatusDisplayer() failed: The AppHelper class has not been created.");
            }
            appHelper.AppStatusDisplay = statusDisplayer;
        }

        public void InitializeHelper (string helperDesc, HelperType helperType)
        {
            // helperDesc is a type name resolved through ZenvitiaType. Activator.CreateInstance needs
            // the type to have a public parameterless constructor.
            Type helperObjectType = ZenvitiaType.GetType(helperDesc);
            if (helperObjectType != null)
            {
                object helperInstance = Activator.CreateInstance(helperObjectType);
                appHelper[helperType] = helperInstance;
            }
            else
            {
                throw new Exception("HostManager.InitializeHelper() failed for " + helperDesc + ". The Application could not create an instance of this object.");
            }
        }


        #endregion Public Interfaces
    }
}
