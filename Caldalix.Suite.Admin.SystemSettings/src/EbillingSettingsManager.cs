/*
 * Builds the e-billing settings docklet and fills it with settings fetched by the scheduler
 * servlet's view command. Edits are saved back through the same servlet. On save, each settings
 * field is flattened into a string parameter map, with nulls sent as empty strings except the
 * incoming port. The update command is then executed, and only afterwards is the session flagged
 * as changed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix;
using Caldalix.Suite.Net;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
	internal class EbillingSettingsManager
	{
        private DataTemplate costMngmtTemplate;
        private EbillingSettingsDocklet ebillSettingsDocklet;

		public EbillingSettingsManager()
		{
			costMngmtTemplate = AdminTemplates.GetCostManagementTemplate();
			ebillSettingsDocklet = new EbillingSettingsDocklet();
			ebillSettingsDocklet.Data = loadSettings();
			ebillSettingsDocklet.OnSave += new System.EventHandler<SaveEventArgs>(ebillSettingsDocklet_OnSave);
		}

		public EbillingSettingsDocklet EbillingSettingsDocklet
		{
			get { return ebillSettingsDocklet; }
		}

        #region event handlers

        /// <summary>
        /// Expects e.Data to be an EbillingSettings, and any other type makes the cast below throw
        /// InvalidCastException.
        /// </summary>
        void ebillSettingsDocklet_OnSave(object sender, SaveEventArgs e)
        {
            object data = e.Data;
            new DataFactory();
            // Each key is added exactly once, since Dictionary.Add would throw ArgumentException
            // on a repeated key.
            IDictionary<string, string> parms = new Dictionary<string, string>();

            EbillingSettings costManagementSettings = (EbillingSettings)data;

            // start ebilling changes
            if (!costManagementSettings.ClientID.IsNull)
            {
                parms.Add("clientID", costManagementSettings.ClientID.ToString());
            }
            else
            {
                // Null fields are sent as empty strings, so every one of these keys is present in
                // the parameters.
                parms.Add("clientID", string.Empty);
            }

            if (!costManagementSettings.ClientKey.IsNull)
            {
                parms.Add("clientKey", costManagementSettings.ClientKey.ToString());
            }
            else
            {
                parms.Add("clientKey", string.Empty);
            }

            if (!costManagementSettings.IncomingMessageHost.IsNull)
            {
                parms.Add("incomingMessageHost", costManagementSettings.IncomingMessageHost.ToString());
            }
            else
            {
                parms.Add("incomingMessageHost", string.Empty);
            }
            if (!costManagementSettings.IncomingMessageHostPort.IsNull)
            {
                parms.Add("incomingMessageHostPortNumber", costManagementSettings.IncomingMessageHostPort.ToString());
            }
            else
            {
                // Unlike the other fields, a null port is replaced with 110 instead of an empty
                // string.
                parms.Add("incomingMessageHostPortNumber", "110");
            }

            if (!costManagementSettings.IncomingMessagePassword.IsNull)
            {
                parms.Add("incomingMessagePassword", costManagementSettings.IncomingMessagePassword.ToString());
            }
            else
            {
                parms.Add("incomingMessagePassword", string.Empty);
            }

            if (!costManagementSettings.IncomingMessageUserId.IsNull)
            {
                parms.Add("incomingMessageUserId", costManagementSettings.IncomingMessageUserId.ToString());
            }
            else
            {
                parms.Add("incomingMessageUserId", string.Empty);
            }

            if (!costManagementSettings.UseSecurePOP.IsNull)
            {
                parms.Add("useSecurePOP", costManagementSettings.UseSecurePOP.ToString());
            }
            else
            {
                parms.Add("useSecurePOP", string.Empty);
            }

            if (!costManagementSettings.AdminEmailAddress.IsNull)
            {
                parms.Add("adminEmailAddress", costManagementSettings.AdminEmailAddress.ToString());
            }
            else
            {
                parms.Add("adminEmailAddress", string.Empty);
            }

            if (!costManagementSettings.AllowAttachments.IsNull)
            {
                parms.Add("allowAttachments", costManagementSettings.AllowAttachments.ToString());
            }
            else
            {
                parms.Add("allowAttachments", string.Empty);
            }

            if (!costManagementSettings.AttachmentsLocation.IsNull)
            {
                parms.Add("attachmentsLocation", costManagementSettings.AttachmentsLocation.ToString());
            }
            else
            {
                parms.Add("attachmentsLocation", string.Empty);
            }

            if (!costManagementSettings.NotificationSenderEmailAddress.IsNull)
            {
                parms.Add("notificationSenderEmailAddress", costManagementSettings.NotificationSenderEmailAddress.ToString());
            }
            else
            {
                parms.Add("notificationSenderEmailAddress", string.Empty);
            }

            if (!costManagementSettings.OutgoingMessageHost.IsNull)
            {
                parms.Add("outgoingMessageHost", costManagementSettings.OutgoingMessageHost.ToString());
            }
            else
            {
                parms.Add("outgoingMessageHost", string.Empty);
            }

            if (!costManagementSettings.EbillingInstalled.IsNull)
            {
                parms.Add("ebillingInstalled", costManagementSettings.EbillingInstalled.ToString());
            }
            else
            {
                parms.Add("ebillingInstalled", string.Empty);
            }

            // The proxy settings are sent only when present, and when null the ebillingProxy key
            // is left out entirely rather than sent empty.
            if (costManagementSettings.EBillingProxySettings != null)
            {
                ChangeRequest req1 = new ChangeRequest();
                // The proxy object is serialized as an update change request, and its request
                // string travels as a single parameter.
                req1.AddRequest(costManagementSettings.EBillingProxySettings, ChangeRequest_Type.Update);
                string requestString1 = req1.RequestString;
                parms.Add("ebillingProxy", requestString1);
                // Changes are accepted right after the request string is built and before the
                // update command is sent, so a failed command leaves them already accepted.
                costManagementSettings.EBillingProxySettings.AcceptChanges();
            }
            // end ebilling changes

            ServerLogicExecutor.ExecCommand("com.norlania.servlets.SchedulerServlet",
                "ebillingsettingsupd", parms);

            // Reached only if ExecCommand returns without throwing, so the session is flagged only
            // after the update has been sent.
            SessionState.GetInstance().SessionDataChanged = true;
        }

        #endregion

        #region methods

        /// <summary>
        /// Fetches settings through the view command and binds them to a new EbillingSettings. The
        /// XPath is set before Init so that it is in place when Init reads the returned XML.
        /// </summary>
        private EbillingSettings loadSettings()
		{
			XmlTraverser xml;

			// Called with no parameters, so the returned XML is the only input to the settings
			// object.
			xml = ServerLogicExecutor.ExecCommand("com.norlania.servlets.SchedulerServlet",
				"ebillingsettingsview");

			EbillingSettings settings = new EbillingSettings();

			settings.XPath = ("EBILLINGSETTINGS");
			settings.Init(xml);

			return settings;
		}

		#endregion
	}
}
