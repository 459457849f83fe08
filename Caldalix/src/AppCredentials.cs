/*
 * Holds one session's login, user and database settings, plus two name-keyed tables: free-form
 * credential items and per-attribute access flags. DatabasePlatform is a fixed set of two
 * instances, so platforms can be compared by reference. AllowAccess answers false for any
 * attribute never added, so access is granted only by explicit entries.
 */
using System.Collections;

namespace Caldalix
{
	public class DatabasePlatform
	{
		public static readonly DatabasePlatform SqlServer = new DatabasePlatform("SQL Server", "SqlServer");
		public static readonly DatabasePlatform Oracle = new DatabasePlatform("Oracle", "Oracle");

		private string displayText;
		private string valueText;

		/// <summary>
		/// Private, so SqlServer and Oracle are the only instances that can exist.
		/// </summary>
		private DatabasePlatform(string displayText, string valueText)
		{
			this.displayText = displayText;
			this.valueText = valueText;
		}

		public string DisplayText
		{
			get { return displayText; }
		}

		public string ValueText
		{
			get { return valueText; }
		}

		/// <summary>
		/// Returns a new array on each call, SqlServer first, so changing it does not affect later
		/// calls.
		/// </summary>
		public static DatabasePlatform[] GetAll()
		{
			return new DatabasePlatform[] { SqlServer, Oracle };
		}

		public override string ToString()
		{
			return valueText;
		}
	}

	public abstract class AppCredentials
	{
		private DatabasePlatform databasePlatform;
		private string			databaseIdentifier;
		private string			loginName;
		private int				userId;
		private string			userFullName;
		private string			password;
		private bool			isHashedPassword;
		
		private Hashtable       otherCredentials;
		private Hashtable       securityAttributeAccess;
        private string          formsLoginName;

        public AppCredentials()
        {
            otherCredentials = new Hashtable();
            securityAttributeAccess = new Hashtable();
        }

		public string DatabaseIdentifier
		{
			get	{return(databaseIdentifier);}
			set	{databaseIdentifier = value;}
		}

		public DatabasePlatform DatabasePlatform
		{
			get	{return(databasePlatform);}
			set	{databasePlatform = value;}
		}

		public string LoginName
		{
			get	{return(loginName);}
			set	{loginName = value;}
		}

        public string FormsLoginName
        {
            get { return (formsLoginName); }
            set { formsLoginName = value; }
        }

		public int UserId
		{
			get	{return(userId);}
			set	{userId = value;}
		}

		public string UserFullName
		{
			get	{return(userFullName);}
			set	{userFullName = value;}
		}

		public string Password
		{
			get	{return(password);}
			set	{password = value;}
		}

		public bool IsHashedPassword
		{
			get	{return(isHashedPassword);}
			set	{isHashedPassword = value;}
		}

		/// <summary>
		/// Hashtable.Add throws on a name already present or a null name, so replacing an item
		/// needs RemoveCredentialItem first.
		/// </summary>
		public void AddCredentialItem(string itemName, object value)
		{
			otherCredentials.Add(itemName,value);
		}

		public void RemoveCredentialItem(string itemName)
		{
			if (otherCredentials.ContainsKey(itemName))
				otherCredentials.Remove(itemName);
		}

		/// <summary>
		/// Returns null both for an absent name and for an item stored as null; the two cases
		/// cannot be told apart here.
		/// </summary>
		public object GetCredentialItem(string itemName)
		{
			if (otherCredentials.ContainsKey(itemName))
				return otherCredentials[itemName];
			else
				return null;
		}

		/// <summary>
		/// As with credential items, adding the same attribute twice throws.
		/// </summary>
		public void AddSecurityAttribute(string attribute, bool allowAccess)
		{
			securityAttributeAccess.Add(attribute,allowAccess);
		}
			
		public void RemoveSecurityAttribute(string attribute)
		{
			if (securityAttributeAccess.ContainsKey(attribute))
				securityAttributeAccess.Remove(attribute);
		}
			
		/// <summary>
		/// Missing attributes yield false; the cast cannot fail because AddSecurityAttribute is the
		/// only writer and it stores bools.
		/// </summary>
		public bool AllowAccess(string securityAttribute)
		{
			return ((securityAttributeAccess.ContainsKey(securityAttribute)) 
				&& ((bool)securityAttributeAccess[securityAttribute]));
		}

		public virtual void InitCredentials(XmlTraverser traverser)
		{}
	}
}
