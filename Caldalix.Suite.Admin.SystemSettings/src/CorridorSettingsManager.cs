using System.Collections.Generic;
using Caldalix;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
	/// <summary>
	/// Loads the invoice integration (Corridor® / Collaborati®) settings into the
	/// <see cref="CorridorSettingsDocklet"/> and saves them from it, through the scheduler servlet.
	/// </summary>
	internal class CorridorSettingsManager
	{
		private CorridorSettingsDocklet corridorSettingsDocklet;

		public CorridorSettingsManager()
		{
			corridorSettingsDocklet = new CorridorSettingsDocklet();
			corridorSettingsDocklet.Data = loadSettings();
			corridorSettingsDocklet.OnSave += new System.EventHandler<SaveEventArgs>(corridorSettingsDocklet_OnSave);
		}

		public CorridorSettingsDocklet CorridorSettingsDocklet
		{
			get { return corridorSettingsDocklet; }
		}

		#region event handlers

		/// <summary>
		/// Sends every field in one request; each key is always present, so a null field is sent
		/// as an empty string rather than left out.
		/// </summary>
		void corridorSettingsDocklet_OnSave(object sender, SaveEventArgs e)
		{
			CorridorSettings settings = (CorridorSettings)e.Data;
			IDictionary<string, string> parms = new Dictionary<string, string>();

			AddParam(parms, "selectedIntegration", corridorSettingsDocklet.SelectedIntegration);
			AddParam(parms, "corridorInstalled", settings.CorridorInstalled);
			AddParam(parms, "corridorActivated", settings.CorridorActivated);
			AddParam(parms, "clientID", settings.ClientID);
			AddParam(parms, "clientKey", settings.ClientKey);
			AddParam(parms, "websiteURL", settings.WebsiteURL);
			AddParam(parms, "outgoingMessageHost", settings.OutgoingMessageHost);
			AddParam(parms, "adminEmailAddress", settings.AdminEmailAddress);
			AddParam(parms, "notificationSenderEmailAddress", settings.NotificationSenderEmailAddress);
			AddParam(parms, "allowAttachments", settings.AllowAttachments);
			AddParam(parms, "attachmentsLocation", settings.AttachmentsLocation);

			AddParam(parms, "collaboratiInstalled", settings.CollaboratiInstalled);
			AddParam(parms, "clientUser", settings.ClientUser);
			AddParam(parms, "clientPass", settings.ClientPass);
			AddParam(parms, "collWebsiteURL", settings.CollWebsiteURL);
			AddParam(parms, "collaboratiMatterPlayerGracePeriod", settings.CollaboratiMatterPlayerGracePeriod);
			AddParam(parms, "outgoingMessageHostColl", settings.OutgoingMessageHostColl);
			AddParam(parms, "adminEmailAddressColl", settings.AdminEmailAddressColl);
			AddParam(parms, "notificationSenderEmailAddressColl", settings.NotificationSenderEmailAddressColl);
			AddParam(parms, "allowAttachmentsColl", settings.AllowAttachmentsColl);
			AddParam(parms, "attachmentsLocationColl", settings.AttachmentsLocationColl);
			AddParam(parms, "taskDebugEnabledColl", settings.TaskDebugEnabledColl);

			// Each proxy goes as an update change request string, as the e-billing settings do.
			if (settings.EBillingProxySettings != null)
			{
				ChangeRequest request = new ChangeRequest();
				request.AddRequest(settings.EBillingProxySettings, ChangeRequest_Type.Update);
				parms.Add("ebillingProxy", request.RequestString);
				settings.EBillingProxySettings.AcceptChanges();
			}
			if (settings.CorridorProxySettings != null)
			{
				ChangeRequest request = new ChangeRequest();
				request.AddRequest(settings.CorridorProxySettings, ChangeRequest_Type.Update);
				parms.Add("corridorProxy", request.RequestString);
				settings.CorridorProxySettings.AcceptChanges();
			}

			ServerLogicExecutor.ExecCommand("com.norlania.servlets.SchedulerServlet",
				"corridorsettingsupd", parms);

			SessionState.GetInstance().SessionDataChanged = true;
		}

		#endregion

		#region methods

		private static void AddParam(IDictionary<string, string> parms, string name, NullableString value)
		{
			parms.Add(name, value.IsNull ? string.Empty : value.ToString());
		}

		/// <summary>
		/// Reads the settings from the CORRIDORSETTINGS and COLLABORATISETTINGS sections of the
		/// CORRIDORCOLLABORATISETTINGS node of the reply.
		/// </summary>
		private CorridorSettings loadSettings()
		{
			XmlTraverser xml = ServerLogicExecutor.ExecCommand("com.norlania.servlets.SchedulerServlet",
				"corridorsettingsview");

			CorridorSettings settings = new CorridorSettings();
			settings.XPath = "CORRIDORCOLLABORATISETTINGS";
			settings.InitInvoiceIntegrations(xml);

			return settings;
		}

		#endregion
	}
}
