/*
 * Exposes item operations: the first four return constant false or null results, and only the
 * XmlTraverser overload of GetItems does any work.
 */
namespace Caldalix.Suite.Data
{
	using System.Data.SqlClient;
	using System.Collections;
	using Caldalix;


	public class UserFieldProfileList
	{
		public bool UpdateItem( DataItem item )
		{
			return false;
		}

		public ICollection GetItems( Hashtable filters )
		{
			return null;
		}

		public bool RemoveItem( DataItem item )
		{
			return false;
		}

		public DataItem CreateItem()
		{
			return null;
		}

		/* BEGIN Additional Methods */
		public IList GetItems( XmlTraverser xTrav, string xPath )
		{
			// Creates a new factory on every call and passes its result through, including null.
			Data.UserFieldProfileFactory factory = new UserFieldProfileFactory();
			return factory.GetUserFields( xTrav,  xPath );

		}


	}//EndClass
}//End Namespace
