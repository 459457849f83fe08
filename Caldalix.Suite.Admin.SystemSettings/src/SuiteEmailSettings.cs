/*
 * Holds the suite's email and SMTP settings in memory and moves them to and from a
 * SystemSettingServer store. Each property reads and writes one entry of a shared dictionary,
 * keyed by the name the store uses for that setting. Get loads all seven settings and decrypts the
 * login and password; Put writes them back and encrypts those two. The dictionary starts empty, so
 * reading a property throws KeyNotFoundException until it is set: call Get or set every property
 * first.
 */
using System.Collections.Generic;
using Caldalix;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
    public class SuiteEmailSettings
    {
        /// <summary>
        /// Keys are the store's setting names, so each value sits under the same key it is loaded
        /// and saved with.
        /// </summary>
        private readonly IDictionary<string, INullable> values;
        public SuiteEmailSettings()
        {
            values = new Dictionary<string, INullable>();
        } 
        public NullableBoolean EnableServerSideEmailing
        {
            // The cast holds because the setter accepts only a NullableBoolean for this key.
            get { return (NullableBoolean)values["Enable Server Side Emailing"]; }
            set { values["Enable Server Side Emailing"] = value; }
        }


        public NullableBoolean EnableTLS
        {
            get { return (NullableBoolean)values["Enable TLS"]; }
            set { values["Enable TLS"] = value; }
        }

        public NullableBoolean SmtpRequiresAuthentication
        {
            get { return (NullableBoolean)values["SMTP Server Requires Authentication"]; }
            set { values["SMTP Server Requires Authentication"] = value; }
        }

        public NullableString SmtpServerAddress
        {
            get { return (NullableString) values["SMTP Server Address"]; }
            set { values["SMTP Server Address"] = value; }
        }


        public NullableString EmailBaseURL
        {
            get { return (NullableString)values["Email Base URL"]; }
            set { values["Email Base URL"] = value; }
        }


        public NullableString SmtpServerLogin
        {
            get { return (NullableString)values["SMTP Server Login"]; }
            set { values["SMTP Server Login"] = value; }
        }

        public NullableString SmtpServerPassword
        {
            get { return (NullableString)values["SMTP Server Password"]; }
            set { values["SMTP Server Password"] = value; }
        }
        
        /// <summary>
        /// Each call opens a new server and overwrites all seven entries. Login and password are
        /// decrypted with the key Put encrypts with, so both calls must keep using the same key.
        /// </summary>
        public void Get()
        {
            SystemSettingServer server = new SystemSettingServer();

            EnableServerSideEmailing = ZenvitiaUtil.ToBoolean(server.Get("Enable Server Side Emailing"));
            SmtpServerAddress = server.Get("SMTP Server Address");
            EnableTLS = ZenvitiaUtil.ToBoolean(server.Get("Enable TLS"));            
            SmtpServerLogin = (NullableString)NORLANIACryptRC4MD5.DecryptString(server.Get("SMTP Server Login"), "ENCRYPTION_KEY_PLACEHOLDER");
            SmtpServerPassword = (NullableString)NORLANIACryptRC4MD5.DecryptString(server.Get("SMTP Server Password"), "ENCRYPTION_KEY_PLACEHOLDER");
            SmtpRequiresAuthentication = ZenvitiaUtil.ToBoolean(server.Get("SMTP Server Requires Authentication"));
            EmailBaseURL = server.Get("Email Base URL");
        }

        
        /// <summary>
        /// Reads every property, so all must be set first. Login and password are turned into
        /// strings before encryption; the boolean settings are stored as their NullableString form.
        /// </summary>
        public void Put()
        {
            SystemSettingServer server = new SystemSettingServer();
            server.Put("Enable Server Side Emailing", EnableServerSideEmailing.ToNullableString());
            server.Put("SMTP Server Address", SmtpServerAddress);
            server.Put("Enable TLS", EnableTLS.ToNullableString());
            server.Put("SMTP Server Login", NORLANIACryptRC4MD5.EncryptString(SmtpServerLogin.ToString(), "ENCRYPTION_KEY_PLACEHOLDER"));
            server.Put("SMTP Server Password", NORLANIACryptRC4MD5.EncryptString(SmtpServerPassword.ToString(), "ENCRYPTION_KEY_PLACEHOLDER"));
            server.Put("SMTP Server Requires Authentication", SmtpRequiresAuthentication.ToNullableString());
            server.Put("Email Base URL", EmailBaseURL);
        }
    }
}
