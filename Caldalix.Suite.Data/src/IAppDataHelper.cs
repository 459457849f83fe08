using Caldalix.Net;

namespace Caldalix.Suite.Data
{
    /// <summary>
    /// An extended IWebSuiteHelper interface that provides supplementary application specific Suite interaction functionalities.<br>
    /// WebSuite requires a IAppDataHelper implementor singleton instance to be passed into the Suite->WebSuite constructor.
    /// </summary>
    public interface IAppDataHelper
    {
        /// <summary>
        /// Calls here key on module ids, except HasRuleBasedSupport, which takes the module object
        /// itself.
        /// </summary>
        bool IsMyModule(int moduleId);
        
        bool HasRuleBasedSupport(Module module);

        /// <summary>
        ///  Set the module Id for reading the TabList
        /// </summary>
        void InitExecutor(IServerLogicExecutor executor, int module_id);

        /// <returns>server side object name, null if there is none.</returns>
        string GetServerSideObject(int moduleId);

        void InitTabListCommand(IServerLogicExecutor executor, int module_id);

        /// <summary>
        /// return the name of the server side class used to list records in the module.
        /// </summary>
        string GetListServerCommand(int moduleId, string tableName);
    }
}
