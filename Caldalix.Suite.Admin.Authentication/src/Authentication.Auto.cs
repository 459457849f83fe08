/*
 * Holds LDAP, SiteMinder and SAML single sign-on authentication settings as nullable values,
 * loaded by Initialize from an XML settings document. Initialize wraps the document in an
 * XmlTraverser, and GetSystemSetting turns each setting name into a tag path and returns that
 * node's STRINGVALUE text or null. On/off settings are converted to booleans and text settings are
 * cast to NullableString, then the LDAP password is decrypted in place with a fixed key. The
 * public properties are plain accessors over the same fields, so a non-null document makes
 * Initialize overwrite every field, including values set through the properties earlier.
 */
using NullableTypes;
using Caldalix;
using System.Collections;

namespace Caldalix.Suite.Admin.Authentication
{
    /// <summary>
    /// This is a proxy class for TECH-CFG data.
    /// </summary>
    public class Authentication
    {
        /// <summary>
        /// Key passed to NORLANIACryptRC4MD5.DecryptString when Initialize decodes the stored LDAP
        /// password; the stored value has to have been encrypted with this same key, so changing it
        /// stops existing stored passwords from decoding to their plaintext.
        /// </summary>
        private const string constLdapPasswordKey = "<ldap-password-key>";

        /// <summary>
        /// Leaves every field at its default; Initialize must be called with a settings document
        /// before the properties carry configured values.
        /// </summary>
        public Authentication() { }

        /// <summary>
        /// Each property below only reads or writes its backing field, with no validation or change
        /// tracking; Initialize assigns the fields directly and uses a property setter only for
        /// LdapPassword.
        /// </summary>
        private NullableBoolean ldapIntegrationOnOff;
        
        public NullableBoolean LdapIntegrationOnOff 
        {
            set
            {
                ldapIntegrationOnOff = value;
            } 
            get
            {
                return ldapIntegrationOnOff;
            }
        }
        
        private NullableString ldapServer;
        
        public NullableString LdapServer 
        {
            set
            {
                ldapServer = value;
            } 
            get
            {
                return ldapServer;
            }
        }
        
        private NullableString ldapUserName;
        
        public NullableString LdapUserName 
        {
            set
            {
                ldapUserName = value;
            } 
            get
            {
                return ldapUserName;
            }
        }
        
        /// <summary>
        /// Between the read of LDAP PASSWORD and the decryption step in Initialize this holds the
        /// stored encrypted text; once Initialize finishes it holds the decrypted password, or null
        /// if decryption threw.
        /// </summary>
        private NullableString ldapPassword;
        
        public NullableString LdapPassword 
        {
            set
            {
                ldapPassword = value;
            } 
            get
            {
                return ldapPassword;
            }
        }
        
        private NullableString ldapDomain;
        
        public NullableString LdapDomain 
        {
            set
            {
                ldapDomain = value;
            } 
            get
            {
                return ldapDomain;
            }
        }
        
        private NullableString ldapUserDomain;
        
        public NullableString LdapUserDomain 
        {
            set
            {
                ldapUserDomain = value;
            } 
            get
            {
                return ldapUserDomain;
            }
        }
        
        private NullableString ldapKerberosDomain;
        
        public NullableString LdapKerberosDomain 
        {
            set
            {
                ldapKerberosDomain = value;
            } 
            get
            {
                return ldapKerberosDomain;
            }
        }
        
        private NullableString ldapKerberosDC;
        
        public NullableString LdapKerberosDC 
        {
            set
            {
                ldapKerberosDC = value;
            } 
            get
            {
                return ldapKerberosDC;
            }
        }

        private NullableString ldapServerType;
        public NullableString LdapServerType
        {
            set
            {
                ldapServerType = value;
            }
            get
            {
                return ldapServerType;
            }
        }

        private NullableBoolean ldapKerberosYesNo;
        public NullableBoolean LdapKerberosYesNo
        {
            set
            {
                ldapKerberosYesNo = value;
            }
            get
            {
                return ldapKerberosYesNo;
            }
        }

        private NullableBoolean ldapDigestMd5YesNo;
        public NullableBoolean LdapDigestMd5YesNo
        {
            set
            {
                ldapDigestMd5YesNo = value;
            }
            get
            {
                return ldapDigestMd5YesNo;
            }
        }

        private NullableString ldapDefaultUserProfile;
        public NullableString LdapDefaultUserProfile
        {
            set
            {
                ldapDefaultUserProfile = value;
            }
            get
            {
                return ldapDefaultUserProfile;
            }
        }

        private NullableString ldapAccessGroup;
        public NullableString LdapAccessGroup
        {
            set
            {
                ldapAccessGroup = value;
            }
            get
            {
                return ldapAccessGroup;
            }
        }

        private NullableBoolean siteminderIntegrationOnOff;
        
        public NullableBoolean SiteMinderIntegrationOnOff 
        {
            set
            {
                siteminderIntegrationOnOff = value;
            } 
            get
            {
                return siteminderIntegrationOnOff;
            }
        }

        private NullableString siteminderHeaderVariable;

        public NullableString SiteMinderHeaderVariable
        {
            set
            {
                siteminderHeaderVariable = value;
            }
            get
            {
                return siteminderHeaderVariable;
            }
        }

        private NullableString siteminderURL;

        public NullableString SiteMinderURL
        {
            set
            {
                siteminderURL = value;
            }
            get
            {
                return siteminderURL;
            }
        }

        private NullableString boUserAuthenticationType;

        public NullableString BOUserAuthenticationType
        {
            set
            {
                boUserAuthenticationType = value;
            }
            get
            {
                return boUserAuthenticationType;
            }
        }

        private NullableBoolean samlSSOIntegrationOnOff;
        
        public NullableBoolean SAMLSSOIntegrationOnOff 
        {
            set
            {
                samlSSOIntegrationOnOff = value;
            } 
            get
            {
                return samlSSOIntegrationOnOff;
            }
        }

        private NullableString samlSSOSPEntityID;

        public NullableString SAMLSSOSPEntityID
        {
            set
            {
                samlSSOSPEntityID = value;
            }
            get
            {
                return samlSSOSPEntityID;
            }
        }

        private NullableString samlSSOSPConsumerServiceBaseURL;

        public NullableString SAMLSSOSPConsumerServiceBaseURL
        {
            set
            {
                samlSSOSPConsumerServiceBaseURL = value;
            }
            get
            {
                return samlSSOSPConsumerServiceBaseURL;
            }
        }

        private NullableBoolean samlSSOSPSignedAuthRequest;
        
        public NullableBoolean SAMLSSOSPSignedAuthRequest 
        {
            set
            {
                samlSSOSPSignedAuthRequest = value;
            } 
            get
            {
                return samlSSOSPSignedAuthRequest;
            }
        }
        
        private NullableBoolean samlSSOSPSignedAssertion;
        
        public NullableBoolean SAMLSSOSPSignedAssertion 
        {
            set
            {
                samlSSOSPSignedAssertion = value;
            } 
            get
            {
                return samlSSOSPSignedAssertion;
            }
        }

        private NullableString samlSSOSPCN;

        public NullableString SAMLSSOSPCN
        {
            set
            {
                samlSSOSPCN = value;
            }
            get
            {
                return samlSSOSPCN;
            }
        }

        private NullableString samlSSOSPUserAttributes;
        
        public NullableString SAMLSSOSPUSERATTRIBUTES 
        {
            set
            {
                samlSSOSPUserAttributes = value;
            } 
            get
            {
                return samlSSOSPUserAttributes;
            }
        }

        /// <summary>
        /// Maps a setting name to its XML tag path through ZenvitiaUtil.ToXmlTag, fetches that
        /// node's values as a dictionary and returns the STRINGVALUE entry, so a missing node and a
        /// node without a value both come back as null.
        /// </summary>
        private string GetSystemSetting(XmlTraverser xmlTraverser, string name)
        {
            string path = ZenvitiaUtil.ToXmlTag(name);

            IDictionary data = xmlTraverser.Get(path);
            // No node at the derived path means the setting is absent; callers then get null
            // rather than an exception.
            if (data == null)
            {
                return null;
            }
            // A node that exists but carries no STRINGVALUE entry is treated the same as a missing
            // one.
            if (data.Contains("STRINGVALUE"))
            {
                // The explicit cast throws InvalidCastException if the stored entry is present but
                // is not a string.
                return (string)data["STRINGVALUE"];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Allows inserting algorithmic fields and other manual initialization.
        /// </summary>
        public void Initialize(System.Xml.XmlDocument xmlDocument)
        {
            // With no document, Initialize returns at once and every field keeps the value it
            // already had.
            if (xmlDocument == null)
            {
                return;
            }

            // A single traverser serves every lookup below, so each setting is read from the same
            // document.
            XmlTraverser xmlTraverser = new XmlTraverser(xmlDocument);
            // System.Convert.ToBoolean(string) maps a null string to false, so a missing flag
            // loads as false, not as a null NullableBoolean. It accepts "true" or "false" in any
            // case, with surrounding whitespace trimmed, and throws FormatException for anything
            // else, so a value such as "Y" or "1" makes Initialize throw and leaves the later
            // fields unassigned. Example: STRINGVALUE "True" gives true; an absent LDAP
            // INTEGRATION ON/OFF node gives false.
            ldapIntegrationOnOff = (NullableBoolean)System.Convert.ToBoolean(GetSystemSetting(xmlTraverser, "LDAP INTEGRATION ON/OFF"));
            ldapServer = (NullableString)GetSystemSetting(xmlTraverser, "LDAP SERVER");
            ldapUserName = (NullableString)GetSystemSetting(xmlTraverser, "LDAP USERNAME");
            ldapPassword = (NullableString)GetSystemSetting(xmlTraverser, "LDAP PASSWORD");
            ldapDomain = (NullableString)GetSystemSetting(xmlTraverser, "LDAP DOMAIN");
            ldapUserDomain = (NullableString)GetSystemSetting(xmlTraverser, "LDAP USER DOMAIN");
            ldapKerberosDomain = (NullableString)GetSystemSetting(xmlTraverser, "LDAP KERBEROS DOMAIN");
            ldapKerberosDC = (NullableString)GetSystemSetting(xmlTraverser, "LDAP KERBEROS DC");
            ldapServerType = (NullableString)GetSystemSetting(xmlTraverser, "LDAP SERVER TYPE");
            // Same boolean conversion as the integration flag: a missing Kerberos or DIGEST-MD5
            // setting reads as false.
            ldapKerberosYesNo = (NullableBoolean)System.Convert.ToBoolean(GetSystemSetting(xmlTraverser, "LDAP KERBEROS YES/NO"));
            ldapDigestMd5YesNo = (NullableBoolean)System.Convert.ToBoolean(GetSystemSetting(xmlTraverser, "LDAP DIGEST-MD5 YES/NO"));
            ldapDefaultUserProfile = (NullableString)GetSystemSetting(xmlTraverser, "LDAP DEFAULT USER PROFILE");
            ldapAccessGroup = (NullableString)GetSystemSetting(xmlTraverser, "LDAP ACCESS GROUP");

            // SiteMinder settings follow the same rules; a missing SITEMINDER ACTIVATED setting
            // yields false.
            siteminderIntegrationOnOff = (NullableBoolean)System.Convert.ToBoolean(GetSystemSetting(xmlTraverser, "SITEMINDER ACTIVATED"));
            siteminderHeaderVariable = (NullableString)GetSystemSetting(xmlTraverser, "SITEMINDER HEADER VAR");
            siteminderURL = (NullableString)GetSystemSetting(xmlTraverser, "SITEMINDER URL");

            // Decryption runs only when the password read above has text, so a null or empty
            // stored password is kept as it is. Because the ciphertext is re-read from the
            // document on each call, calling Initialize twice does not decrypt an already
            // decrypted value.
            if (!ldapPassword.IsNull && !ldapPassword.IsEmpty)
            {
                try
                {
                    // Goes through the LdapPassword setter, which only assigns the field, so the
                    // decrypted text replaces the ciphertext.
                    LdapPassword = (NullableString)NORLANIACryptRC4MD5.DecryptString(ldapPassword.Value, constLdapPasswordKey);
                }
                catch (System.Exception)
                {
                    // Any exception from decryption leaves the password null rather than keeping
                    // the encrypted text, so callers see no password at all.
                    LdapPassword = (NullableString)(string)null;
                }
            }

            // Read like the other text settings; null when the AUTHENTICATIONMETHOD node or its
            // STRINGVALUE entry is absent.
            boUserAuthenticationType = (NullableString)GetSystemSetting(xmlTraverser, "AUTHENTICATIONMETHOD");

            // SAML on/off and signing flags use the same ToBoolean conversion, so a missing
            // setting becomes false and any text other than true or false throws FormatException.
            samlSSOIntegrationOnOff = (NullableBoolean)System.Convert.ToBoolean(GetSystemSetting(xmlTraverser, "SAML SSO ACTIVATED"));
            // SAML text settings are cast straight from the looked-up string, with no trimming or
            // URL checks.
            samlSSOSPEntityID = (NullableString)GetSystemSetting(xmlTraverser, "SAML SSO SP ENTITY ID");
            samlSSOSPConsumerServiceBaseURL = (NullableString)GetSystemSetting(xmlTraverser, "SAML SSO SP CONSUMER SERVICE BASE URL");
            samlSSOSPSignedAuthRequest = (NullableBoolean)System.Convert.ToBoolean(GetSystemSetting(xmlTraverser, "SAML SSO SP SIGNED AUTH REQUEST"));
            samlSSOSPSignedAssertion = (NullableBoolean)System.Convert.ToBoolean(GetSystemSetting(xmlTraverser, "SAML SSO SP SIGNED ASSERTION"));
            samlSSOSPCN = (NullableString)GetSystemSetting(xmlTraverser, "SAML SSO SP CN");
            samlSSOSPUserAttributes = (NullableString)GetSystemSetting(xmlTraverser, "SAML SSO SP USER ATTRIBUTES");
        }
    }
}
