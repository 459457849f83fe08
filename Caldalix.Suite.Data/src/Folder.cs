using System;
using System.Collections;
using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>Information on a folder/data item.</summary>
	public class Folder: DataItem
	{
		/// <summary>
		/// type and folderType must stay consistent; both the Type setter and Init recompute
		/// folderType from type.
		/// </summary>
		private string type;
        // container type derived from type
        private ContainerType folderType;
        
        // FOLDER_ID
        private int folder_ID = -1;
        // PARENTFOLDER_ID
        private int parentFolder_ID = -1;
        // DESCRIPTION
        private string description;
        // ISPUBLIC
        private bool isPublic;
        // MODULE_ID
        private int module_ID = -1;
        // USER_ID
        private int user_ID = -1;
        // TABLENAME
        private string tableName;

		/// <summary>Consructor</summary>
		public Folder() : base()
		{}

		/// <summary>FOLDER_ID parameter. GetFolder_ID/SetFolder_ID(int)</summary>
		public int Folder_ID
		{
			get { return folder_ID;}
			set { folder_ID = value; }
		}
		/// <summary>TYPE parameter. GetType/SetType(string)</summary>
		public string Type
		{
			get { return type; }
			// CalcContainerType calls Equals on its argument, so assigning null here throws
			// NullReferenceException.
			set { type = value; folderType = CalcContainerType(type); }
		}
		/// <summary>PARENTFOLDER_ID parameter. GetParentFolder_ID/SetParentFolder_ID(int)</summary>
		public int ParentFolder_ID
		{
			get { return parentFolder_ID; }
			set { parentFolder_ID = value; }
		}
		/// <summary>DESCRIPTION parameter. GetDescription/SetDescription(string)</summary>
		public string Description
		{
			get { return description; }
			set { description = value; }
		}		
		/// <summary>ISPUBLIC parameter. GetIsPublic/SetIsPublic(bool)</summary>
		public bool IsPublic
		{
			get { return  isPublic; }
			set { isPublic = value; }
		}
		/// <summary>MODULE_ID parameter. GetModule_ID/SetModule_ID(int)</summary>
		public int Module_ID
		{
			get { return  module_ID; }
			set { module_ID = value; }
		}
		/// <summary>USER_ID parameter. GetUser_ID/SetUser_ID(int)</summary>
		public int User_ID
		{
			get { return  user_ID; }
			set { user_ID = value; }
		}		
		/// <summary>TABLENAME parameter. GetTableName/SetTableName(string)</summary>
		public string TableName
		{
			get { return  tableName; }
			set { tableName = value; }
		}		
        public ContainerType FolderType { get { return folderType; } }

		/// <summary>We override this because we do a few additional things in this child class to the normal init.
		/// eg. converting the server values (String) to an int, and deriving the container type.
		/// </summary>
		/// <param name="serverData">Hashtable: the incoming data as a hashtable.</param>
		override public void Init(System.Collections.IDictionary serverData)
		{
			base.Init (serverData);
			if (serverData.Contains("FOLDER_ID"))
				folder_ID = Convert.ToInt32(serverData["FOLDER_ID"]);		// server String
			
			// A row without USER_ID marks the folder as public; a row that has one leaves isPublic
			// unchanged.
			if (serverData.Contains("USER_ID"))
				user_ID = Convert.ToInt32(serverData["USER_ID"]);		
			else isPublic = true;
			
			if (serverData.Contains("MODULE_ID"))
				module_ID = Convert.ToInt32(serverData["MODULE_ID"]);		// server String
			if (serverData.Contains("PARENTFOLDER_ID"))
				parentFolder_ID = Convert.ToInt32(serverData["PARENTFOLDER_ID"]);		// server String
			if (serverData.Contains("TYPE"))
				type = (String) serverData["TYPE"];		// server String
            // Defaults a missing TYPE to an empty string so CalcContainerType can call Equals
            // without a null check; an empty type maps to Folder.
            if (type == null)		// If field is null
            {
                type = "";
            }
			if(serverData.Contains("TABLENAME"))
				tableName = (String) serverData["TABLENAME"];
			if (serverData.Contains("DESCRIPTION"))
				description = (String) serverData["DESCRIPTION"];
            folderType = CalcContainerType(type);

        }		// Init(Hashtable)
        /// <summary>
        /// Matches exact, case-sensitive strings; any other value, "sql" included, yields
        /// ContainerType.Folder.
        /// </summary>
        private ContainerType CalcContainerType(string aType)
        {
            ContainerType newType = ContainerType.Folder;
            if (aType.Equals("Sql"))
                newType = ContainerType.SqlData;
            else if (aType.Equals("DragDrop"))
                newType = ContainerType.DragDropData;
            else if (aType.Equals("Html"))
                newType = ContainerType.Html;
            return newType;
        }
	}
}
