/*
 * Holds the Corridor and Collaborati invoice integration settings as a DataItem. InternalInit
 * copies entries from the inherited values table into text fields, two proxy lists and a vendor
 * list, and the properties then expose them for editing. A key that is absent, or that holds a
 * value of the wrong type, leaves its field as it was. The text flags keep their stored form, and
 * the bool properties only compare or write exact uppercase words. CorridorSettingsManager builds
 * one instance from the scheduler servlet reply. On save it sends every NullableString back, with
 * a null one as an empty string, plus the first entry of each proxy list as a change request.
 */
using System;
using System.Collections;
using System.Xml;

using Caldalix;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// Invoice integration settings: the Corridor® service and the Collaborati® service. Read by
	/// <see cref="DataItem.InitInvoiceIntegrations"/> from the CORRIDORSETTINGS and
	/// COLLABORATISETTINGS sections of the reply (the Collaborati fields end in COLL). The text
	/// flags keep their stored form, and the Is* properties map them to bool.
	/// </summary>
	public class CorridorSettings : DataItem
	{
		#region Member Declaration

		private NullableString corridorInstalled;
		private NullableString corridorActivated;
		private NullableString clientID;
		private NullableString clientKey;
		private NullableString websiteURL;
		private NullableString outgoingMessageHost;
		private NullableString adminEmailAddress;
		private NullableString notificationSenderEmailAddress;
		private NullableString allowAttachments;
		private NullableString attachmentsLocation;
		/// <summary>
		/// The three lists start non-null. The constructor also gives each proxy list one entry,
		/// and InternalInit may replace any of the lists as a whole.
		/// </summary>
		private DataList ebillingProxyList = new DataList();
		private DataList corridorProxyList = new DataList();
		private DataList vendors = new DataList();

		private NullableString collaboratiInstalled;
		private NullableString clientUser;
		private NullableString clientPass;
		private NullableString collWebsiteURL;
		private NullableString collaboratiMatterPlayerGracePeriod;
		private NullableString outgoingMessageHostColl;
		private NullableString adminEmailAddressColl;
		private NullableString notificationSenderEmailAddressColl;
		private NullableString allowAttachmentsColl;
		private NullableString attachmentsLocationColl;
		private NullableString taskDebugEnabledColl;

		#endregion

		/// <summary>
		/// Each proxy list starts with one unset proxy (no proxy), as ProxyConfiguration makes for an
		/// empty list, until the reply brings the stored one.
		/// </summary>
		public CorridorSettings()
		{
			// Each call to NewProxy builds a separate proxy with its own DataItemManager, so the
			// two lists never share an entry, and both *ProxySettings properties return non-null
			// until a list is replaced.
			ebillingProxyList.Add(NewProxy());
			corridorProxyList.Add(NewProxy());
		}

		#region Corridor Properties

		public bool IsCorridorInstalled
		{
			// The match is exact and case-sensitive: only "TRUE" reads as true, while "True",
			// "true" or a missing value read as false.
			get { return corridorInstalled.ToString().Equals("TRUE"); }
			// The setter stores the text form, because the save sends CorridorInstalled as text
			// rather than the bool.
			set { corridorInstalled = value ? "TRUE" : "FALSE"; }
		}

		public NullableString CorridorInstalled
		{
			set { corridorInstalled = value; }
			get { return corridorInstalled; }
		}

		/// <summary>
		/// Set to "TRUE" once the configuration wizard has activated the company with the service.
		/// </summary>
		public bool IsCorridorActivated
		{
			// There is no setter, so the flag changes only through the CorridorActivated text
			// property.
			get { return corridorActivated.ToString().Equals("TRUE"); }
		}

		public NullableString CorridorActivated
		{
			set { corridorActivated = value; }
			get { return corridorActivated; }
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

		public NullableString WebsiteURL
		{
			set { websiteURL = value; }
			get { return websiteURL; }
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
		/// Like the e-billing settings, this flag uses "YES"/"NO".
		/// </summary>
		public bool IsAllowAttachments
		{
			// Only the exact text "YES" reads as true, so a stored "TRUE" here gives false.
			get { return allowAttachments.ToString().Equals("YES"); }
			set { allowAttachments = value ? "YES" : "NO"; }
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

		public DataList EBillingProxy
		{
			// Assigning a new list also changes EBillingProxySettings, because FirstProxy reads
			// the list each time it is asked. A null list makes that property null, and the save
			// then sends no ebillingProxy entry.
			set { ebillingProxyList = value; }
			get { return ebillingProxyList; }
		}

		public DataList CorridorProxy
		{
			set { corridorProxyList = value; }
			get { return corridorProxyList; }
		}

		/// <summary>
		/// The first entry of the license proxy list, or null when there is none.
		/// </summary>
		public ProxySettings EBillingProxySettings
		{
			get { return FirstProxy(ebillingProxyList); }
		}

		public ProxySettings CorridorProxySettings
		{
			get { return FirstProxy(corridorProxyList); }
		}

		public DataList Vendors
		{
			set { vendors = value; }
			get { return vendors; }
		}

		#endregion

		#region Collaborati Properties

		public bool IsCollaboratiInstalled
		{
			get { return collaboratiInstalled.ToString().Equals("TRUE"); }
			set { collaboratiInstalled = value ? "TRUE" : "FALSE"; }
		}

		public NullableString CollaboratiInstalled
		{
			set { collaboratiInstalled = value; }
			get { return collaboratiInstalled; }
		}

		public NullableString ClientUser
		{
			set { clientUser = value; }
			get { return clientUser; }
		}

		public NullableString ClientPass
		{
			set { clientPass = value; }
			get { return clientPass; }
		}

		public NullableString CollWebsiteURL
		{
			set { collWebsiteURL = value; }
			get { return collWebsiteURL; }
		}

		/// <summary>
		/// Days, as typed (digits only).
		/// </summary>
		public NullableString CollaboratiMatterPlayerGracePeriod
		{
			set { collaboratiMatterPlayerGracePeriod = value; }
			get { return collaboratiMatterPlayerGracePeriod; }
		}

		public NullableString OutgoingMessageHostColl
		{
			set { outgoingMessageHostColl = value; }
			get { return outgoingMessageHostColl; }
		}

		public NullableString NotificationSenderEmailAddressColl
		{
			set { notificationSenderEmailAddressColl = value; }
			get { return notificationSenderEmailAddressColl; }
		}

		public NullableString AdminEmailAddressColl
		{
			set { adminEmailAddressColl = value; }
			get { return adminEmailAddressColl; }
		}

		public bool IsAllowAttachmentsColl
		{
			get { return allowAttachmentsColl.ToString().Equals("YES"); }
			set { allowAttachmentsColl = value ? "YES" : "NO"; }
		}

		public NullableString AllowAttachmentsColl
		{
			set { allowAttachmentsColl = value; }
			get { return allowAttachmentsColl; }
		}

		public NullableString AttachmentsLocationColl
		{
			set { attachmentsLocationColl = value; }
			get { return attachmentsLocationColl; }
		}

		public bool IsTaskDebugEnabledColl
		{
			// This flag uses the same exact uppercase TRUE/FALSE match as the installed flags.
			get { return taskDebugEnabledColl.ToString().Equals("TRUE"); }
			set { taskDebugEnabledColl = value ? "TRUE" : "FALSE"; }
		}

		public NullableString TaskDebugEnabledColl
		{
			set { taskDebugEnabledColl = value; }
			get { return taskDebugEnabledColl; }
		}

		#endregion

		#region InternalInit

		protected override void InternalInit()
		{
			// With no values, every field keeps its prior state; right after construction, that is
			// one unset proxy per proxy list and an empty vendor list.
			if (values == null)
			{ return; }

			// Each field is passed as its own fallback, so a reply without CLIENTKEY, for example,
			// keeps the earlier clientKey instead of clearing it.
			corridorInstalled = ReadString("CORRIDORINSTALLED", corridorInstalled);
			corridorActivated = ReadString("CORRIDORACTIVATED", corridorActivated);
			clientID = ReadString("CLIENTID", clientID);
			clientKey = ReadString("CLIENTKEY", clientKey);
			websiteURL = ReadString("WEBSITEURL", websiteURL);
			outgoingMessageHost = ReadString("OUTGOINGMESSAGEHOST", outgoingMessageHost);
			adminEmailAddress = ReadString("ADMINEMAILADDRESS", adminEmailAddress);
			notificationSenderEmailAddress = ReadString("NOTIFICATIONSENDEREMAILADDRESS", notificationSenderEmailAddress);
			allowAttachments = ReadString("ALLOWATTACHMENTS", allowAttachments);
			attachmentsLocation = ReadString("ATTACHMENTSLOCATION", attachmentsLocation);

			// The Collaborati keys come from the same values table. The COLL suffix keeps apart
			// pairs such as ADMINEMAILADDRESS and ADMINEMAILADDRESSCOLL.
			collaboratiInstalled = ReadString("COLLABORATIINSTALLED", collaboratiInstalled);
			clientUser = ReadString("CLIENTUSER", clientUser);
			clientPass = ReadString("CLIENTPASS", clientPass);
			collWebsiteURL = ReadString("COLLWEBSITEURL", collWebsiteURL);
			collaboratiMatterPlayerGracePeriod = ReadString("COLLABORATIMATTERPLAYERGRACEPERIOD", collaboratiMatterPlayerGracePeriod);
			outgoingMessageHostColl = ReadString("OUTGOINGMESSAGEHOSTCOLL", outgoingMessageHostColl);
			adminEmailAddressColl = ReadString("ADMINEMAILADDRESSCOLL", adminEmailAddressColl);
			notificationSenderEmailAddressColl = ReadString("NOTIFICATIONSENDEREMAILADDRESSCOLL", notificationSenderEmailAddressColl);
			allowAttachmentsColl = ReadString("ALLOWATTACHMENTSCOLL", allowAttachmentsColl);
			attachmentsLocationColl = ReadString("ATTACHMENTSLOCATIONCOLL", attachmentsLocationColl);
			taskDebugEnabledColl = ReadString("TASKDEBUGENABLEDCOLL", taskDebugEnabledColl);

			// The list is replaced only when the entry is an XmlNode; otherwise the existing list,
			// with its unset proxy, stays. If Read returns an empty list, EBillingProxySettings
			// becomes null.
			if (values.Contains("EBILLINGPROXY") && values["EBILLINGPROXY"] is XmlNode)
			{
				ebillingProxyList = ProxySettings.Read((XmlNode)values["EBILLINGPROXY"]);
			}

			if (values.Contains("CORRIDORPROXY") && values["CORRIDORPROXY"] is XmlNode)
			{
				corridorProxyList = ProxySettings.Read((XmlNode)values["CORRIDORPROXY"]);
			}

			// Unlike the proxies, the key being present is enough here. GetVendors returns an
			// empty list when the entry is not an XmlNode, so a non-node VENDORS entry clears the
			// earlier vendors.
			if (values.Contains("VENDORS"))
			{
				vendors = GetVendors();
			}
		}

		#endregion

		#region Implementation

		private NullableString ReadString(string key, NullableString current)
		{
			// The type test means a key mapped to an XmlNode or to null returns current unchanged,
			// just like a missing key.
			if (values.Contains(key) && values[key] is string)
			{
				return (string)values[key];
			}
			return current;
		}

		private static ProxySettings NewProxy()
		{
			ProxySettings proxy = new ProxySettings();
			proxy.Manager = new DataItemManager();
			proxy.Manager.DataTemplate = ProxySettings.GetProxySettingsTemplate();
			proxy.AcceptChanges();
			return proxy;
		}

		private static ProxySettings FirstProxy(DataList list)
		{
			if (list == null)
			{
				return null;
			}
			// Only the first entry is used: a list of three proxies yields the first one and
			// ignores the rest. An empty list yields null. A first entry that is not a
			// ProxySettings throws InvalidCastException at the cast.
			IEnumerator listEnum = list.GetEnumerator();
			if (listEnum.MoveNext())
			{
				return (ProxySettings)listEnum.Current;
			}
			return null;
		}

		/// <summary>
		/// The vendor rows stand as ROW children of the VENDORS node of the Corridor section.
		/// </summary>
		private DataList GetVendors()
		{
			DataList list = new DataList();
			XmlNode node = values["VENDORS"] as XmlNode;
			if (node == null)
			{
				return list;
			}
			XmlTraverser xt = new XmlTraverser();
			// XDocument is set from the node's own document before GetAll is called with that
			// node.
			xt.XDocument = node.OwnerDocument;
			foreach (IDictionary ht in xt.GetAll(node))
			{
				// Empty dictionaries are skipped, so three rows of which one carries no fields
				// give a list of two CostManagement items.
				if (ht.Count > 0)
				{
					CostManagement cm = new CostManagement();
					cm.Init(ht);
					list.Add(cm);
				}
			}
			return list;
		}

		#endregion
	}
}
