using System;
using System.Windows.Forms;		// MessageBox
using Caldalix.Suite;
using Caldalix;
using System.Xml;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Adds items to folders and launches folders on the server.
	/// </summary>
	public class FolderDataFactory: DataFactory
	{
		/// <summary>Constructor: points the executor at the server-side admin object.</summary>
		public FolderDataFactory() 
		{
			// Every request from this factory goes to this server-side object.
			this.executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
		}

		/// <summary>Uses the XMLExecutor class to perform a call against the specified server-side Java object.</summary>
		public void AddItem(int folder_id, int row_id, int module_id, String tableName)
		{
			executor.AddServerParam("cmd", "folderdataupdate");
			executor.AddServerParam("folder_ID", folder_id.ToString());
			executor.AddServerParam("row_ID", row_id.ToString());
            executor.AddServerParam("module_ID", module_id.ToString());
			executor.AddServerParam("tableName", tableName);
			// Both override flags are sent as "true" on every add.
			executor.AddServerParam("overrideTimestampValidation", "true");
			executor.AddServerParam("overrideCheckStack", "true");

			executor.Execute();
			// The response is parsed into a traverser, but nothing is read from it and the method
			// returns no result.
			XmlDocument xmlDoc = executor.ResponseAsXmlDocument();
			XmlTraverser trav = new XmlTraverser();
			trav.XDocument = xmlDoc;
        } // AddItem

		/// <summary>
		/// Removes item.
		/// </summary>
		public void RemoveItem()
		{
			MessageBox.Show("FolderDataFactory.RemoveItem(): Method not yet implemented");
		} // RemoveItem
		
		/// <summary>
		/// LaunchFolder - Method to get the  folder launching
		/// </summary>
		/// <param name="folder_id">int: id of the folder to launch</param>
		public XmlDocument LaunchFolder(int folder_id)
		{	this.executor.AddServerParam("cmd", "folderlaunch");
			// Only the command and folder id are sent; the caller reads the server reply from the
			// returned document.
			this.executor.AddServerParam("folder_ID", folder_id.ToString());
			this.executor.Execute();
			XmlDocument launchFolderDoc = this.executor.ResponseAsXmlDocument();
			return launchFolderDoc;
		}
	}
}
