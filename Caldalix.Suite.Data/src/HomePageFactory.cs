using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite;
using System.Xml;
using NullableTypes;

namespace Caldalix.Suite.Data
{
	/// <summary>
	/// Fetches home page designs from the admin servlet and builds HomePage objects from the reply.
	/// </summary>
	public class HomePageFactory : DataFactory
	{
		public HomePageFactory()
		{
		}

		#region service methods
		
		public IList GetHomePages()
        {
            executor.ServerSideObject = "com.norlania.servlets.AdminServlet";  
            InitExecutor("homepagedesignlist", null);
            // The list is requested without design data, so the returned items have DesignData
            // left null.
            executor.AddServerParam("includeDesignData", "false");  // need to pass param for some code, even if we don't want it.
			executor.Execute();
			XmlDocument doc = executor.ResponseAsXmlDocument();
			
			return GetHomePages(new XmlTraverser(doc), "HOMEPAGEDESIGN");
		}
		#endregion

		#region helper methods

        /// <summary>
        /// Takes a set of matched XPaths and constructs home page objects
        /// to hold each XML structure, and inits the objects with the applicable
        /// values
        /// </summary>
        /// <param name="xTrav">The traverser object that holds the raw xml 
        /// document</param>
        /// <param name="xPath">the XPath to elements that will be passed
        /// to the home page objects</param>
        /// <returns>IList a list of home pages, possibly empty</returns>
		public IList GetHomePages(XmlTraverser xTrav, string xPath)
		{
			// Null inputs or no matches give null, not an empty list; callers must check for both.
			if (xTrav == null)
				return null;
			if (xPath == null)
				return null;

			ICollection<IDictionary> matches = xTrav.GetAll(xPath);
			if (matches == null)
				return null;

			ArrayList data = new ArrayList();

			IEnumerator i = matches.GetEnumerator();
			while (i.MoveNext())
			{
				Hashtable values = (Hashtable)i.Current;
				// Empty match dictionaries are skipped, so the list can be shorter than the match
				// count.
				if (values != null && values.Count > 0)
				{
					HomePage hpd = new HomePage();
					hpd.Init(values);
                    data.Add(hpd);
				}
			}

			return data;
		}

        #region design methods

		/// <summary>
		/// Get the design for the current user.
		/// </summary>
		/// <returns></returns>
		public HomePage GetMyDesign()
		{
			int user_id = AppManager.User_id;
            // A user id of zero or below means no signed-in user, and no request is sent.
            if (user_id <= 0)
                return null;

            executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
            executor.AddServerParam("cmd", "homepagedesignlist");
			executor.AddServerParam("user_id", user_id.ToString());
            return GetDesign();
		}

		/// <summary>
		/// Get a specific home page design
		/// </summary>
		/// <param name="homePageDesign_id">The home page design id to use as a criteria for
		/// retrieving the design</param>
		/// <returns></returns>
		public HomePage GetDesign(int homePageDesign_id)
		{
			if (homePageDesign_id <= 0)
				return null;

			executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
			executor.AddServerParam("cmd", "homepagedesignlist");
			executor.AddServerParam("homePageDesign_id", homePageDesign_id.ToString());
			return GetDesign();
		}

		private HomePage GetDesign()
		{
			// Design replies include the full design text, so compression is turned on for them.
			executor.Compress = true;
			executor.Execute();
			XmlTraverser xTrav = new XmlTraverser();
			xTrav.XDocument = executor.ResponseAsXmlDocument();

			IList<IDictionary> matches = xTrav.GetAll("HOMEPAGEDESIGN");
			if (matches == null) return null;
			// Only the first HOMEPAGEDESIGN match is used; any further matches are ignored.
			if (matches.Count == 0) return null;
			
			IDictionary Dictionary = (Hashtable)matches[0];

			HomePage hpd = new HomePage();
			// The traverser is kept on the item so it can read more of the same reply later.
			hpd.SourceTraverser = xTrav;
			hpd.Init(Dictionary);
			return hpd;
		}

		/// <summary>
		/// Updates a saved design
		/// </summary>
		/// <param name="design">The design to update</param>
		public bool UpdateDesign(HomePage design)
		{
			return true;
		}


		/// <summary>
		/// Deletes a design
		/// </summary>
		/// <param name="design">The design to delete</param>
		public bool DeleteDesign(HomePage design)
		{
			return true;
		}
		#endregion

		#endregion
	}
}
