/*
 * Gathers the string keys that name system settings, grouped into nested static classes by
 * feature, plus a few fixed option and default values kept beside those keys. Every member is a
 * const string, so C# copies each value into any assembly that reads it when that assembly is
 * compiled; a changed value takes effect elsewhere only after those assemblies are rebuilt.
 * Changing a key's text also changes which stored setting it names. Most keys are upper case with
 * spaces, but the Email group is mixed case and some groups use underscores.
 */
using System;

namespace Caldalix.Suite
{
	/// <summary>
	/// Holds only constants, so nothing creates an instance; members are reached by class path,
	/// e.g. SuiteSystemSettingConstants.Currency.Type.
	/// </summary>
	public static class SuiteSystemSettingConstants
	{
        /// <summary>
        /// These two keys belong to no nested group and are read directly from the outer class.
        /// </summary>
        public const string CustomFolderRoot = "CUSTOM FOLDER ROOT";
        public const string CustomGoogleMapKey = "CUSTOM GOOGLE MAP KEY";

        /// <summary>
        /// Keys in this group use underscores and match their member names letter for letter,
        /// unlike the spaced keys of most other groups.
        /// </summary>
        public static class CaldalixLink
        {
            public const string BWL_ENABLED = "BWL_ENABLED";
            public const string BWL_REPORTS_ENABLED = "BWL_REPORTS_ENABLED";
            public const string BWL_SUBSCRIBES_TO_REPORTS = "BWL_SUBSCRIBES_TO_REPORTS";
            public const string BWL_REPORTS_REPOSITORY = "BWL_REPORTS_REPOSITORY";
            public const string BWL_MATTERS_FILTER = "BWL_MATTERS_FILTER";
            public const string BWL_ENTITIES_FILTER = "BWL_ENTITIES_FILTER";
            public const string BWL_FROM_ADDRESS_OVERRIDE = "BWL_FROM_ADDRESS_OVERRIDE";

            /// <summary>
            /// Unlike the keys above, these two hold plain phrases rather than setting names; their
            /// names mark them as defaults for the matters and entities filter keys.
            /// </summary>
            public const string BWL_DEFAULT_MATTERS_FILTER = "My Matters";
            public const string BWL_DEFAULT_ENTITIES_FILTER = "Current Affiliate Entities";
        }

        /// <summary>
        /// Holds setting keys and also fixed option strings: the Text/Value pairs further down are
        /// choices for the authentication type and version keys.
        /// </summary>
        public static class BusinessObjects
        {
            public const string Enabled = "BUSINESS OBJECTS ACTIVE";
            public const string WIActive = "BUSINESS OBJECTS WEBI ACTIVE";
            public const string LicenseKey = "BUSINESS OBJECTS LICENSE KEY";
            public const string WILicenseKey = "BUSINESS OBJECTS WEBI LICENSE KEY";
            public const string Server = "BUSINESS OBJECTS SERVER";
            public const string SystemUser = "BUSINESS OBJECTS SYS USERNAME";
            public const string SystemPassword = "BUSINESS OBJECTS SYS PASSWORD";
            public const string RootRepositoryFolder = "BUSINESS OBJECTS ROOT FOLDER";
            public const string CR_UseNamed = "BUSINESS OBJECTS CR USE NAMED";

            public const string Verify_LicenseKey = "<LICENSE_KEY>";
            public const string Veridy_WI_LicenseKey = "<WEBI_LICENSE_KEY>";

            public const string URLContext = "BO REPORT APP URL";
            public const string InfoViewURL = "BO INFOVIEW APP URL";
            public const string UserAuthenticationType = "BO AUTHENTICATION TYPE";
            public const string OpenDocumentURL = "BO OPENDOCUMENT URL";
            /// <summary>
            /// Each authentication option is a Text string paired with a different Value string,
            /// e.g. Enterprise with secEnterprise, so the two halves of a pair can't stand in for
            /// each other.
            /// </summary>
            public const string enterpriseText = "Enterprise";
            public const string enterpriseValue = "secEnterprise";
            public const string ldapText = "SiteMinder & LDAP";
            public const string ldapValue = "secLDAP";

            public const string UserBOVersionType = "BO INTEGRATION VERSION";
            /// <summary>
            /// The version options follow the same Text and Value pairing, e.g. Boxir 3 with
            /// boxir3, differing in case and spacing.
            /// </summary>
            public const string boxir3Text = "Boxir 3";
            public const string boxir4Text = "Boxir 4";
            public const string boxir3Value = "boxir3";
            public const string boxir4Value = "boxir4";

        }

        /// <summary>
        /// Currency.Type has the same member name as CalendarIntegration.Type, so each must be
        /// written with its class to say which key is meant.
        /// </summary>
        public static class Currency
        {
            public const string Type = "SYSTEM BASE CURRENCY";

            public const string Decimal = "BASE CURRENCY DECIMAL";
            public const string DecimalPlaces = "BASE CURRENCY DECIMAL PLACES";
            public const string Thousands = "BASE CURRENCY THOUSANDS";
            public const string Specifier = "BASE CURRENCY SPECIFIER";
        }

        public static class CalendarIntegration
        {
            public const string Type = "SERVERSIDE CALENDAR INTEGRATION TYPE";
            
            /// <summary>
            /// Nested one level deeper, so its keys are reached as
            /// CalendarIntegration.CalendarLink; every key in it starts with SERVERSIDE CALENDAR
            /// LINK.
            /// </summary>
            public static class CalendarLink
            {
                public const string Url = "SERVERSIDE CALENDAR LINK URL";
                public const string ClientId = "SERVERSIDE CALENDAR LINK CLIENT ID";
                public const string ExchangeServerUrl = "SERVERSIDE CALENDAR LINK EXCHANGE SERVER URL";
                public const string ExchangeServerAutodiscoverUrlDomain = "SERVERSIDE CALENDAR LINK EXCHANGE SERVER AUTODISCOVER URL DOMAIN";
                public const string ExchangeServerUser = "SERVERSIDE CALENDAR LINK EXCHANGE SERVER USER";
                public const string ExchangeServerPassword = "SERVERSIDE CALENDAR LINK EXCHANGE SERVER PASSWORD";
                public const string ExchangeServerMatterCategory = "SERVERSIDE CALENDAR LINK EXCHANGE SERVER MATTER CATEGORY";
                public const string ExchangeServerEntityCategory = "SERVERSIDE CALENDAR LINK EXCHANGE SERVER ENTITY CATEGORY";
                public const string DominoServerUrl = "SERVERSIDE CALENDAR LINK DOMINO SERVER URL";
                public const string DominoServerUser = "SERVERSIDE CALENDAR LINK DOMINO SERVER USER";
                public const string DominoServerPassword = "SERVERSIDE CALENDAR LINK DOMINO SERVER PASSWORD";
                public const string DominoServerMailFile = "SERVERSIDE CALENDAR LINK DOMINO SERVER MAIL FILE";
                public const string DominoServerMatterCategory = "SERVERSIDE CALENDAR LINK DOMINO SERVER MATTER CATEGORY";
                public const string DominoServerEntityCategory = "SERVERSIDE CALENDAR LINK DOMINO SERVER ENTITY CATEGORY";

                public const string LegalsphereCalendarUIEnabled = "SERVERSIDE CALENDAR LINK LEGALSPHERE CALENDAR UI ENABLED";
                public const string LegalsphereServerURL = "SERVERSIDE CALENDAR LINK LEGALSPHERE SERVER URL";
            }
        }

        public static class DateFormat
        {
            public const string ShortDateFormat = "BASE SHORT DATE FORMAT";

            public const string ShortDateTimeFormat = "BASE SHORT DATE TIME FORMAT";
            public const string ShortTimeFormat = "BASE SHORT TIME FORMAT";

            public const string ShortDateFormatDateSeparator = "BASE SHORT DATE FORMAT DATE SEPARATOR"; // '-'
            public const string ShortDateFormatDaySize = "BASE SHORT DATE FORMAT DAY SIZE"; // dd or d
            /// <summary>
            /// The member name leaves out Size but the key text ends in MONTH SIZE; code refers to
            /// the member name, while the text names the setting.
            /// </summary>
            public const string ShortDateFormatMonth = "BASE SHORT DATE FORMAT MONTH SIZE"; // MM or M
            public const string ShortDateFormatYearSize = "BASE SHORT DATE FORMAT YEAR SIZE"; // yyyy or yy
            public const string ShortDateFormatOrderOfDateFields = "BASE SHORT DATE FORMAT ORDER OF DATE FIELDS"; // m-d-y, y-m-d or d-m-y

            public const string ShortDateFormatHours = "BASE SHORT DATE FORMAT HOURS";
            public const string ShortDateFormatHourSize = "BASE SHORT DATE FORMAT HOUR SIZE"; // HH or H or hh or h
            public const string ShortDateFormatSeconds = "BASE SHORT DATE FORMAT SECONDS"; // :ss or :s

        }

        /// <summary>
        /// Every key here shares the prefix WEB DOCASM followed by a dash.
        /// </summary>
        public static class DocumentAssembly
        {
            public const string CaldalixApplicationUrl = "WEB DOCASM - CALDALIX DOCUMENT ASSEMBLY APPLICATION URL";
            public const string HotDocsServerUrl = "WEB DOCASM - HOTDOCS SERVER URL";
            public const string TemplatesFilePath = "WEB DOCASM - TEMPLATES FILEPATH";
            public const string DocumentsFilePath = "WEB DOCASM - DOCUMENTS FILEPATH";

            public const string JavaServerHotDocsApplicationUrl = "WEB DOCASM - JAVASERVER HOTDOCS APPLICATION URL";
            public const string JavaServerHotDocsApplicationFolder = "WEB DOCASM - JAVASERVER HOTDOCS APPLICATION FOLDER";
            public const string JavaServerInterviewJavaScriptFolder = "WEB DOCASM - JAVASERVER INTERVIEW JAVASCRIPT FOLDER";
            public const string VariableDefinitionsFolder = "WEB DOCASM - VARIABLE DEFINITIONS FOLDER";
        }

        /// <summary>
        /// These keys start with DARWIN, not with the group's name, so the class name rather than
        /// the key text is what groups them.
        /// </summary>
        public static class DocumentStorage
        {
            public const string Location = "DARWIN - DOCUMENT STORAGE LOCATION";
            public const string Path = "DARWIN - DOCUMENT STORAGE PATH";
        }

        public static class DTEIntegration
        {
            public const string CIType1 = "CI TYPE 1";
            public const string CIDTEServer = "CI DTE SERVER URL";
        }

        public static class DuplicateChecking
        {
            /// <summary>
            /// The text ends in a space after USER; because the value is a const, that space is
            /// part of the key exactly as written.
            /// </summary>
            public const string EnabledForUser = "ENABLE DUPLICATE CHECK FOR USER ";

            public const string EntityExactMatch = "ENTITY DUPLICATE CHECK - EXACT MATCH";
            public const string EntityLegalNameChars = "ENTITY DUPLICATE CHECK - NUMBER OF CHARS FOR LEGAL NAME";

            public const string PeopleExactMatch = "PEOPLE DUPLICATE CHECK - EXACT MATCH";
            /// <summary>
            /// The key text mentions only FIRST NAME although the member name covers first and last
            /// names; the text is what names the setting.
            /// </summary>
            public const string PeopleFirstLastNameChars = "PEOPLE DUPLICATE CHECK - NUMBER OF CHARS FOR FIRST NAME";
        }

        public static class Email
        {
            /// <summary>
            /// Keys in this group are mixed case, unlike the upper-case style elsewhere, so any
            /// case-sensitive lookup must use them exactly as written.
            /// </summary>
            public const string Enabled = "Enable Server Side Emailing";

            public const string SmtpServerAddress = "SMTP Server Address";
            public const string SmtpServerLogin = "SMTP Server Login";
            public const string SmtpServerPassword = "SMTP Server Password";
            public const string SmtpServerRequiresAuthentication = "SMTP Server Requires Authentication";

            public const string EmailBaseURL = "Email Base URL";
        }

        public static class FullTextSearch
        {
            public const string EnableSearch = "FULL TEXT SEARCH - ENABLED";
            /// <summary>
            /// The key text says INDEX STORAGE MODE here and INDEX STORE DIRECTORY for
            /// IndexStoragePath, so stored settings match the text, not the member names.
            /// </summary>
            public const string IndexStorageLocation = "FULL TEXT SEARCH - INDEX STORAGE MODE";
            public const string IndexStoragePath = "FULL TEXT SEARCH - INDEX STORE DIRECTORY";
            public const string EnableStoreIndex = "FULL TEXT SEARCH - STORE CONTENT";
        }

        public static class HomePageTemplates
        {
            public const string ENABLE_HOMEPAGETEMPLATES = "ENABLE_HOMEPAGETEMPLATES";
        }

        public static class TimeZone
        {
            /// <summary>
            /// TimeZoneID and TimeZoneIDFull are separate keys whose texts differ only by the
            /// trailing FULL.
            /// </summary>
            public const string TimeZoneID = "BASE TIMEZONE ID";
            public const string TimeZoneIDFull = "BASE TIMEZONE ID FULL";
            public const string DefaultID = "TIME ZONE ID DEFAULT";
        }

        public static class WorldViewSecurity
        {
            /// <summary>
            /// Enabled and Mode name two separate settings, so turning this feature on and choosing
            /// its mode are stored apart.
            /// </summary>
            public const string Enabled = "ENABLE WORLDVIEW SECURITY";
            public const string Mode = "WORLDVIEW SECURITY MODE";
        }
    }
}
