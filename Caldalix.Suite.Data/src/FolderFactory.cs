using System.Collections;
using System.Windows.Forms;		// MessageBox
using Caldalix.Suite;
using Caldalix;
using System.Xml;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;

namespace Caldalix.Suite.Data
{
    /// <summary>This class creates and returns a collection of folder objects based on the folder list returned from the server.
    /// </summary>
    public class FolderFactory : DataFactory
    {
		/// <summary>Constructor: points the executor at the server-side admin object.</summary>
		public FolderFactory()
		{
			// Folder listing requests go to the same server-side object that FolderDataFactory
			// uses.
			this.executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
		}
	
		/// <summary>Complimentary method to return a collection of all folders (and data items too) for the current module.  The method exists as a separate method rather
		/// than fold into the constructor in order to keep parameter processing back to back.
		/// </summary>
		/// <param name="module_id">int: optional module_id representing the current module as managed here in the client</param>
		/// <param name="dataContainerOnly">bool: true means folder && dataitems, false==folders alone</param>
		/// <returns>A collection of Folder objects.</returns>
		public ICollection GetFolders(int module_id, bool dataContainerOnly)
		{
			// Fills in the user id from the current session credentials.
			return GetFolders(SessionState.GetInstance().AppCredentials.UserId, module_id, dataContainerOnly);
		}
		
		/// <summary>Complimentary method to return a collection of all folders (and data items too) for the current module.  The method exists as a separate method rather
		/// than fold into the constructor in order to keep parameter processing back to back.</summary>
		/// <param name="userId">int: The User ID </param>
		/// <param name="module_id">int: optional module_id representing the current module as managed here in the client</param>
		/// <param name="dataContainerOnly">bool: true means folder && dataitems, false==folders alone</param>
		/// <returns>A collection of Folder objects.</returns>
		public ICollection GetFolders(int userId, int module_id, bool dataContainerOnly)
		{
            executor.AddServerParam("cmd", "folderlist");
			executor.AddServerParam("userId", userId.ToString());
			// A module_id of zero or less omits the moduleId parameter entirely.
			if (module_id > 0)
			{
				executor.AddServerParam("moduleId", module_id.ToString());
			}
			executor.AddServerParam("dataContainerOnly", dataContainerOnly == true ? "true" : "false");
			executor.Execute();
			XmlDocument xmlDoc = executor.ResponseAsXmlDocument();
			XmlTraverser trav = new XmlTraverser();
			trav.XDocument = xmlDoc;
			IList xmlFolders = (IList) trav.GetAll("FOLDER");

			ArrayList folders = new ArrayList();
			// Empty rows are skipped, so the result may hold fewer folders than FOLDER elements.
			// It is empty, not null, when none are returned.
			foreach (Hashtable resultSet in xmlFolders)
			{
				// process a row
				if (resultSet.Count != 0)
				{
					Folder folder = new Folder();
					folder.Init(resultSet);
					folders.Add(folder);
				} // if
			} // foreach

			return folders;
		}

	} // FolderFactory
}
