/*
 * Holds the e-billing configuration: the install flag, client credentials, incoming and outgoing
 * mail hosts, secure POP, email addresses, attachment rules, a proxy list and a vendor list.
 * InternalInit copies each key that is present and returns early on null values. The proxy list is
 * static, so loading any instance replaces the proxy list that every instance sees. Vendors are
 * rebuilt by GetVendors, which searches the whole owning XML document by path. Three boolean views
 * map stored text to true and false: TRUE/FALSE for the install and secure POP flags, and YES/NO
 * for attachments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using Caldalix;
using NullableTypes;
using Caldalix.Suite.Data;

namespace Caldalix.Suite.Data
{
	public class EbillingSettings : DataItem
	{
		#region Member Declaration

		private NullableString ebillingInstalled;

		private NullableString clientID;
		private NullableString clientKey;

		private NullableString incomingMessageHost;
		private NullableInt32 incomingMessageHostPort;
		/// <summary>
		/// Static: EBillingProxy and EBillingProxySettings on every instance read and write this
		/// one list, and each InternalInit that sees EBILLINGPROXY overwrites it.
		/// </summary>
		internal static DataList ebillingProxyList;
		private NullableString incomingMessageUserId;
		private NullableString incomingMessagePassword;

		private NullableString outgoingMessageHost;
		
		private NullableString useSecurePOP;

		private NullableString adminEmailAddress;
		private NullableString notificationSenderEmailAddress;

		private NullableString allowAttachments;
		private NullableString attachmentsLocation;

		private DataList vendors;
		
		#endregion
		public EbillingSettings()
		{
		}
		#region Properties

		/// <summary>
		/// Compares the text exactly and case-sensitively: only "TRUE" gives true, so "true" or
		/// "Yes" read as false. The setter always writes "TRUE" or "FALSE".
		/// </summary>
		public bool IsEbillingInstalled
		{
			get
			{
				return(ebillingInstalled.ToString().Equals("TRUE"));
			}
			set
			{
				if(value)
				{
					ebillingInstalled = "TRUE" ;
				}
				else
				{
					ebillingInstalled = "FALSE" ;
				}
			}
		}

		public NullableString EbillingInstalled
		{
			set { ebillingInstalled = value; }
			get { return ebillingInstalled; }
		}


		public NullableString ClientID
		{
			set { clientID = value; }
			get { return clientID; }
		}


		public NullableString ClientKey
		{
			set { clientKey = value; }
			get { return clientKey; }
		}


		public NullableString IncomingMessageHost
		{
			set { incomingMessageHost = value; }
			get { return incomingMessageHost; }
		}


		public NullableInt32 IncomingMessageHostPort
		{
			set { incomingMessageHostPort = value; }
			get { return incomingMessageHostPort; }
		}


		public NullableString IncomingMessageUserId
		{
			set { incomingMessageUserId = value; }
			get { return incomingMessageUserId; }
		}


		public NullableString IncomingMessagePassword
		{
			set { incomingMessagePassword = value; }
			get { return incomingMessagePassword; }
		}

		/// <summary>
		/// Same exact "TRUE" test as IsEbillingInstalled, applied to the secure POP flag.
		/// </summary>
		public bool IsUseSecurePOP
		{
			get
			{
				return(useSecurePOP.ToString().Equals("TRUE"));
			}
			set
			{
				if(value)
				{
					useSecurePOP = "TRUE" ;
				}
				else
				{
					useSecurePOP = "FALSE" ;
				}
			}
		}

		public NullableString UseSecurePOP
		{
			set { useSecurePOP = value; }
			get { return useSecurePOP; }
		}

		public NullableString OutgoingMessageHost
		{
			set { outgoingMessageHost = value; }
			get { return outgoingMessageHost; }
		}
		
		public NullableString NotificationSenderEmailAddress
		{
			set { notificationSenderEmailAddress = value; }
			get { return notificationSenderEmailAddress; }
		}


		public NullableString AdminEmailAddress
		{
			set { adminEmailAddress = value; }
			get { return adminEmailAddress; }
		}


		/// <summary>
		/// This flag uses "YES"/"NO", not "TRUE"/"FALSE"; a stored "TRUE" reads as false here.
		/// </summary>
		public bool IsAllowAttachments
		{
			get
			{
				return(allowAttachments.ToString().Equals("YES"));
			}
			set
			{
				if(value)
				{
					allowAttachments = "YES" ;
				}
				else
				{
					allowAttachments = "NO" ;
				}
			}
		}

		public NullableString AllowAttachments
		{
			set { allowAttachments = value; }
			get { return allowAttachments; }
		}


		public NullableString AttachmentsLocation
		{
			set { attachmentsLocation = value; }
			get { return attachmentsLocation; }
		}

		/// <summary>
		/// Reads and writes the static list, so setting it through one instance changes it for all.
		/// </summary>
		public DataList EBillingProxy
		{
			set { ebillingProxyList = value; }
			get { return ebillingProxyList; }
		}

		/// <summary>
		/// Returns the first entry of the proxy list, or null when the list is null or empty. Any
		/// later entries are ignored here.
		/// </summary>
		public ProxySettings EBillingProxySettings
		{
			get
			{ 
				if(ebillingProxyList == null)
				{
					return null;
				}
				else
				{
					IEnumerator ebillingProxyListEnum = ebillingProxyList.GetEnumerator();
					if(ebillingProxyListEnum.MoveNext())
					{
						return (ProxySettings)ebillingProxyListEnum.Current;
					}
					else
					{
						return null;
					}
				}
			}
		}

		#endregion
		#region InternalInit

		/// <summary>
		/// Does not call base.InternalInit. Each key is optional, and absent keys keep their
		/// previous values.
		/// </summary>
		protected override void InternalInit()
		{
			if(values==null)
			{return; }

			if (values.Contains("EBILLINGINSTALLED"))
			{
				this.ebillingInstalled = (string)values["EBILLINGINSTALLED"];
			}

			if (values.Contains("CLIENTID"))
			{
				this.clientID = (string)values["CLIENTID"];
			}

			if (values.Contains("CLIENTKEY"))
			{
				this.clientKey = (string)values["CLIENTKEY"];
			}

			if (values.Contains("INCOMINGMESSAGEHOST"))
			{
				this.incomingMessageHost = (string)values["INCOMINGMESSAGEHOST"];
			}
			
			if (values.Contains("INCOMINGMESSAGEHOSTPORTNUMBER"))
			{
				// The port text goes through ZenvitiaUtil.ToInt32 with NullableInt32.Null passed as
				// the fallback.
				this.incomingMessageHostPort = Caldalix.ZenvitiaUtil.ToInt32((NullableString)(string)values["INCOMINGMESSAGEHOSTPORTNUMBER"], NullableInt32.Null);
			}

			if (values.Contains("INCOMINGMESSAGEUSERID"))
			{
				this.incomingMessageUserId = (string)values["INCOMINGMESSAGEUSERID"];
			}

			if (values.Contains("INCOMINGMESSAGEPASSWORD"))
			{
				this.incomingMessagePassword = (string)values["INCOMINGMESSAGEPASSWORD"];
			}
			
			if (values.Contains("USESECUREPOP"))
			{
				this.useSecurePOP = (string)values["USESECUREPOP"];
			}

			if (values.Contains("OUTGOINGMESSAGEHOST"))
			{
				// Goes through the property setter rather than the field; the setter only assigns,
				// so the effect is the same.
				this.OutgoingMessageHost = (string)values["OUTGOINGMESSAGEHOST"];
			}

			if (values.Contains("ADMINEMAILADDRESS"))
			{
				this.adminEmailAddress = (string)values["ADMINEMAILADDRESS"];
			}

			if (values.Contains("NOTIFICATIONSENDEREMAILADDRESS"))
			{
				this.notificationSenderEmailAddress = (string)values["NOTIFICATIONSENDEREMAILADDRESS"];
			}
			
			if (values.Contains("ALLOWATTACHMENTS"))
			{
				this.allowAttachments = (string)values["ALLOWATTACHMENTS"];
			}

			if (values.Contains("ATTACHMENTSLOCATION"))
			{
				this.attachmentsLocation = (string)values["ATTACHMENTSLOCATION"];
			}

			if (values.Contains("EBILLINGPROXY"))
			{
				// ProxySettings.Read parses the XML node into the shared static list.
				ebillingProxyList = ProxySettings.Read((XmlNode)values["EBILLINGPROXY"]);
			}

			if(values.Contains("VENDORS"))
			{
				// Runs only when VENDORS is present, because GetVendors casts that entry to an
				// XmlNode.
				this.vendors = GetVendors();
			}
		}

		public DataList Vendors
		{
			set { vendors = value; }
			get { return vendors; }
		}

		#endregion
		#region Implementation
		/// <summary>
		/// Uses the VENDORS node only to reach its owner document. GetAll then collects every row
		/// matching the path EBILLINGSETTINGS.ROW.VENDORS across the whole document. Each element
		/// must be a Hashtable, or the foreach cast throws. Empty rows are skipped; for example,
		/// three rows where one has no entries yield two CostManagement items.
		/// </summary>
		private DataList GetVendors()
		{
			XmlNode node = (XmlNode)values["VENDORS"];
			XmlTraverser xt=new XmlTraverser();
			xt.XDocument=node.OwnerDocument;
			IList vendorsList = (IList)xt.GetAll("EBILLINGSETTINGS.ROW.VENDORS");
			DataList Vendors = new DataList();
			foreach(Hashtable ht in vendorsList)
			{
				if( ht.Count > 0 )
				{
					CostManagement cm = new CostManagement();
					cm.Init(ht);
					Vendors.Add(cm);
				}
			}
			return Vendors;
		}

		#endregion
	}
}
