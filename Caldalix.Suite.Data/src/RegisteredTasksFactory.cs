/*
 * Fetches the registered scheduler tasks. GetRegisteredTasks sends a list command through the
 * inherited executor and reads every TASK element of the XML reply. Each non-empty element becomes
 * an initialized RunnableTask, and the tasks are returned in an ArrayList.
 */
using System.Collections;
using Caldalix.Net;

namespace Caldalix.Suite.Data
{
    public class RegisteredTasksFactory : DataFactory
    {
        public RegisteredTasksFactory() : base()
        {
                     // The constructor sets the executor's server side object, so every request
                     // this factory makes goes to that object.
                     executor.ServerSideObject = "com.norlania.servlets.SchedulerServlet";                 
        }

        public ICollection GetRegisteredTasks()
        {
            executor.AddServerParam("cmd", "registeredtaskslist");
            executor.Execute();

            XmlTraverser xmlParser = new  XmlTraverser();
            xmlParser.XDocument = executor.ResponseAsXmlDocument();
            IList elements = (IList) xmlParser.GetAll("TASK");        

            // fill collection with objects
            ArrayList collection = new ArrayList();
            
            IEnumerator enumerator = elements.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Each element must be a Hashtable, or the cast throws InvalidCastException. Empty
                // elements are dropped, so the returned collection can be empty.
                Hashtable taskValues = (Hashtable)enumerator.Current;
                if (taskValues.Count != 0)
                {
                    RunnableTask task = new RunnableTask();
                    task.Init(taskValues);
                    collection.Add(task);
                }
            }

            return collection;
        }
    }
}
