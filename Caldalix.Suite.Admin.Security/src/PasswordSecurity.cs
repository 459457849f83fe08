/*
 * Holds the password-policy settings and fills them from an XML document returned by the server.
 * Init looks up each setting through GetPref, which turns a display name into an XML tag, finds
 * that entry with an XmlTraverser and takes its STRINGVALUE. The text is then converted with
 * Convert.ToBoolean or Convert.ToInt32, except for the two lockout e-mail strings, which are kept
 * as they are. The public properties read and write the fields directly, with no checks.
 */
using System;
using System.Collections;
using System.Xml;
using Caldalix;
using NullableTypes;

namespace Caldalix.Suite.Admin.Security
{
    /// <summary>
    /// One mutable settings object; the manager hands the same instance to the settings docklet and
    /// later reads it back when saving.
    /// </summary>
    public class PasswordSecurity
    {
        /// <summary>
        /// Filled by Init, but PasswordSecurityManager's save does not send it to the server.
        /// </summary>
        private NullableBoolean encryptInDb;
        private NullableBoolean requireChangeAfterInitialLogin;
        private NullableInt32 minLength;
        private NullableBoolean requireAlpha;
        private NullableBoolean requireNumeric;
        private NullableBoolean requireSpecialChars;
        private NullableBoolean forceExpiration;
        /// <summary>
        /// Duration and WarnBefore are counts of days, and the manager only reads them when
        /// ForceExpiration is true.
        /// </summary>
        private NullableInt32 duration;
        private NullableInt32 warnBefore;
        private NullableInt32 lockoutAfter;
        private NullableBoolean forceChangeAfterLockout;
        /// <summary>
        /// The two address fields are kept as the raw server strings, with no splitting or checking
        /// of their format.
        /// </summary>
        private NullableString emailToAddressesForLockoutNotification;
        private NullableString emailFromAddressesForLockoutNotification;

        public NullableBoolean EncryptInDb {
            get { return encryptInDb; }
            set { encryptInDb = value; }
        }

        public NullableBoolean RequireChangeAfterInitialLogin {
            get { return requireChangeAfterInitialLogin; }
            set { requireChangeAfterInitialLogin = value; }
        }

        public NullableInt32 MinLength {
            get { return minLength; }
            set { minLength = value; }
        }

        public NullableBoolean RequireAlpha {
            get { return requireAlpha; }
            set { requireAlpha = value; }
        }

        public NullableBoolean RequireNumeric {
            get { return requireNumeric; }
            set { requireNumeric = value; }
        }

        public NullableBoolean RequireSpecialChars {
            get { return requireSpecialChars; }
            set { requireSpecialChars = value; }
        }

        public NullableBoolean ForceExpiration {
            get { return forceExpiration; }
            set { forceExpiration = value; }
        }

        public NullableInt32 Duration {
            get { return duration; }
            set { duration = value; }
        }

        public NullableInt32 WarnBefore {
            get { return warnBefore; }
            set { warnBefore = value; }
        }

        public NullableInt32 LockoutAfter {
            get { return lockoutAfter; }
            set { lockoutAfter = value; }
        }

        public NullableBoolean ForceChangeAfterLockout {
            get { return forceChangeAfterLockout; }
            set { forceChangeAfterLockout = value; }
        }

        public NullableString EmailToAddressesForLockoutNotification {
            get { return emailToAddressesForLockoutNotification; }
            set { emailToAddressesForLockoutNotification = value; }
        }

        public NullableString EmailFromAddressesForLockoutNotification {
            get { return emailFromAddressesForLockoutNotification; }
            set { emailFromAddressesForLockoutNotification = value; }
        }

        /// <summary>
        /// Overwrites every field in a fixed order. A missing setting gives a null string, which
        /// Convert.ToBoolean turns into false and Convert.ToInt32 turns into 0. Text that is not a
        /// boolean or integer, such as "yes" or "10d", makes Convert throw a FormatException.
        /// </summary>
        public void Init(XmlDocument xDoc)
        {
            // With a null document, Init returns at once and no field is changed.
            if (xDoc == null) { return; }
            XmlTraverser xTrav = new XmlTraverser(xDoc);
            encryptInDb = Convert.ToBoolean(GetPref(xTrav, "ENCRYPT PASSWORDS"));
            requireChangeAfterInitialLogin = Convert.ToBoolean(GetPref(xTrav, "REQUIRE PASSWORD CHANGE AFTER INITIAL LOGIN"));
            minLength = Convert.ToInt32(GetPref(xTrav, "MINIMUM PASSWORD LENGTH"));
            requireAlpha = Convert.ToBoolean(GetPref(xTrav, "PASSWORD REQUIRES ALPHABETIC CHARACTERS"));
            requireNumeric = Convert.ToBoolean(GetPref(xTrav, "PASSWORD REQUIRES NUMERIC CHARACTERS"));
            requireSpecialChars = Convert.ToBoolean(GetPref(xTrav, "PASSWORD REQUIRES SPECIAL CHARACTERS"));
            forceExpiration = Convert.ToBoolean(GetPref(xTrav, "PASSWORD EXPIRES"));
            duration = Convert.ToInt32(GetPref(xTrav, "DURATION OF PASSWORD (IN DAYS)"));
            warnBefore = Convert.ToInt32(GetPref(xTrav, "WARNING THAT PASSWORD WILL EXPIRE (IN DAYS ADVANCE)"));
            lockoutAfter = Convert.ToInt32(GetPref(xTrav, "NUMBER OF FAILED LOGIN ATTEMPTS BEFORE USER LOCKOUT"));
            // The e-mail settings are assigned without conversion, so a missing entry passes a
            // null string to the NullableString field.
            emailToAddressesForLockoutNotification = GetPref(xTrav, "EMAILS TO NOTIFY OF USER LOCKOUT EVENT");
            emailFromAddressesForLockoutNotification = GetPref(xTrav, "FROM ADDRESS FOR LOCKOUT NOTIFICATION");
            forceChangeAfterLockout = Convert.ToBoolean(GetPref(xTrav, "FORCE PASSWORD RESET AFTER LOCKED OUT ACCOUNT REINITIATED"));
        }

        /// <summary>
        /// The name must match the server's display name exactly, because ToXmlTag derives the
        /// lookup tag from it.
        /// </summary>
        private String GetPref(XmlTraverser xTrav, String name)
        {
            String tag = ZenvitiaUtil.ToXmlTag(name);
            IDictionary pref = xTrav.Get(tag);
            if (pref == null) { return null; }
            // A setting that exists but has no STRINGVALUE key is treated like a missing one and
            // returns null.
            return pref.Contains("STRINGVALUE") ? (String)pref["STRINGVALUE"] : null;
        }
    }
}
