/*
 * Builds a list of UserField objects, one from each dictionary that XmlTraverser.GetAll returns
 * for an XPath, with the work running inside a TraceUtil.TraceMethod scope.
 */
namespace Caldalix.Suite.Data
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Data.SqlClient;
	using Caldalix;	

	public class UserFieldProfileFactory : DataFactory
	{
		

		public UserFieldProfileFactory()
   		{

           executor.ServerSideObject = "com.norlania.servlets.AdminServlet";
		}


		public IList GetUserFields( XmlTraverser xTrav, string xPath )
		{

			using( TraceUtil.TraceMethod() )
			{
				// A null traverser, XPath or GetAll result yields null, not an empty list.
				if(xTrav == null)
					return null;

				if(xPath == null)
					return null;

			    ICollection<IDictionary> values = xTrav.GetAll(xPath);

				if(values == null)
					return null;



				ArrayList list = new ArrayList();

				// Each element must be a Hashtable or the cast throws; null or empty ones are
				// skipped.
				foreach(System.Collections.Hashtable hash in values)
				{
					if(hash == null || hash.Count == 0)
					    continue;

		   			UserField userField = new UserField();
		   			userField.Init(hash);

		   			list.Add(userField);


				}
		   
				return list;

			}//using(TraceUtil.TraceMethod())
		}//GetUserFields()
	}
}
