/*
 * Holds alert login and email settings, loaded from the system settings store when the object is
 * constructed. Init fetches three named settings through SystemSettingServer and overwrites the
 * field defaults. The properties then let callers read or replace each value.
 */
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.RulesEngine {
    public class AlertConfiguration
    {
        /// <summary>
        /// These true defaults are overwritten by Init during construction.
        /// </summary>
        private NullableBoolean allowLoginCache = new NullableBoolean(true);
        private NullableBoolean allowSilentLogin = new NullableBoolean(true);
        private NullableString emailFromAddress;

        public AlertConfiguration()
        {
            Init();
        }

        public NullableBoolean AllowLoginCache
        {
            set { this.allowLoginCache = value; }
            get { return this.allowLoginCache; }
        }

        public NullableBoolean AllowSilentLogin
        {
            set { this.allowSilentLogin = value; }
            get { return this.allowSilentLogin; }
        }

        public NullableString EmailFromAddress
        {
            set { this.emailFromAddress = value; }
            get { return this.emailFromAddress; }
        }


        private void Init()
        {
            SystemSettingServer systemSettingServer = new SystemSettingServer();
            string loginCache = systemSettingServer.Get("Allow Chameleon to cache login information");
            string silentLogin = systemSettingServer.Get("Allow Silent Login to Suite from Alert Monitor");
            // Only the exact string "FALSE" turns a flag off. "false", an empty string or a null
            // result from Get all leave it true.
            allowLoginCache = new NullableBoolean(!(loginCache == "FALSE"));
            allowSilentLogin = new NullableBoolean(!(silentLogin == "FALSE"));

            string emailFrom = systemSettingServer.Get("From Address for Email Alerts");
            // Stores the raw setting value through an explicit conversion to NullableString.
            this.emailFromAddress = (NullableString)emailFrom;

        }
    }


}
