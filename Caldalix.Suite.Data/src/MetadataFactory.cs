/*
 * Fetches metadata from the server as an XmlDocument. The application's data helper prepares the
 * inherited executor for the given module; compression is then switched on, cmd and an optional
 * type_cd are added, and the request runs before its response is parsed.
 */
using System;
using System.Xml;
namespace Caldalix.Suite.Data
{
    public class MetadataFactory : DataFactory
    {

        public MetadataFactory()
        {
        }


        public System.Xml.XmlDocument GetMetadata(int module_id, string command, string type_cd)
        {

            IAppHelper helper = AppManager.AppHelper;

            IAppDataHelper dataHelper = (IAppDataHelper)helper[HelperType.Data];
            if (dataHelper == null)
            {
                throw new Exception("MetadataFactory.GetMetadata() failed: There is no AppDataHelper object defined for this application.");
            }

            if (helper != null)
            {
                dataHelper.InitExecutor(this.executor, module_id);
            }
            //__________________________________
            // parameters

            executor.Compress = true;

            // type_cd is sent only when it is non-null; cmd is always sent.
            if (type_cd != null) executor.AddServerParam("type_cd", type_cd);
            executor.AddServerParam("cmd", command);

            executor.Execute();
            return executor.ResponseAsXmlDocument();
        }

    }
}
