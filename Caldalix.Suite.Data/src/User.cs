/*
 * Holds one user record, filled from a dictionary of uppercase column keys by Init and read back
 * through nullable-typed properties. Init copies scalar values directly, converting ids and dates
 * from strings, and turns nested XML nodes into a last-login Program and a UserEntity by running
 * each node through an XmlTraverser and passing the resulting dictionary to that object's own
 * Init. Several read-only properties derive display text from the stored fields, returning an
 * empty string rather than null when a value or linked object is absent.
 */
using System;
using System.Xml;
using System.Collections;
using System.Collections.Generic;
using NullableTypes;

using Caldalix;
using Caldalix.Suite;

namespace Caldalix.Suite.Data
{
    public class User : DataItem
    {
        /// <summary>
        /// Stays null until Init runs; Init sets it to -1, not null, when the dictionary has no
        /// USER_ID key.
        /// </summary>
        NullableInt32 user_id = new NullableInt32();
        NullableString loginName = new NullableString();
        NullableString userName = new NullableString();
        NullableString distinguishedName = new NullableString();
        NullableString lockedOut = new NullableString();
        NullableString inactive = new NullableString();
        NullableDateTime expirationDate = new NullableDateTime();
        NullableString password = new NullableString();
        NullableDateTime lastLoginDate = new NullableDateTime();
        NullableString lockedOutReason = new NullableString();
        NullableString resetPassword = new NullableString();
        NullableInt32 lastLoginProgram_id = new NullableInt32();
        /// <summary>
        /// Only set by Init from a LASTLOGINPROGRAM node; it is separate from lastLoginProgram_id,
        /// and nothing here keeps the two in step.
        /// </summary>
        Program lastLoginProgram = null;
        UserEntity userEntity = null;
        NullableString reportUserName = new NullableString();
        NullableString reportPassword = new NullableString();
        /// <summary>
        /// Has no setter, so it changes only in Init, where it receives the same REPORTPASSWORD
        /// value as reportPassword.
        /// </summary>
        NullableString encryptedReportPassword = new NullableString();

        NullableInt32 userIdToCopy = new NullableInt32();

        public User()
        {
        }

        public NullableInt32 User_id
        {
            get { return user_id; }
            set { user_id = value; }
        }

        public NullableInt32 UserIdToCopy
        {
            get { return userIdToCopy; }
            set { userIdToCopy = value; }
        }

        public NullableString UserName
        {
            get { return userName; }
            set { userName = value; }
        }

        public NullableString LoginName
        {
            get { return loginName; }
            set { loginName = value; }
        }

        public NullableString DistinguishedName
        {
            get { return distinguishedName; }
            set { distinguishedName = value; }
        }

        public NullableString Password
        {
            get { return password; }
            set { password = value; }
        }

        public NullableDateTime ExpirationDate
        {
            get { return expirationDate; }
            set { expirationDate = value; }
        }

        public NullableDateTime LastLoginDate
        {
            get { return lastLoginDate; }
            set { lastLoginDate = value; }
        }

        public NullableString LockedOut
        {
            get { return lockedOut; }
            set { lockedOut = value; }
        }

        public NullableString Inactive
        {
            get { return inactive; }
            set { inactive = value; }
        }

		/// <summary>
		/// Maps the stored flag to text: exactly "T" gives "Yes", while null or any other value
		/// gives an empty string.
		/// </summary>
		public NullableString LockedOutDisplay
		{
			get 
			{ 
				if (lockedOut.IsNull)
					return "";
				if (lockedOut.Value == "T")
					return "Yes";
				else
					return "";
			}
		}

		/// <summary>
		/// Uses the same mapping as LockedOutDisplay, applied to the inactive flag.
		/// </summary>
		public NullableString InactiveDisplay
		{
			get 
			{ 
				if (inactive.IsNull)
					return "";
				if (inactive.Value == "T")
					return "Yes";
				else
					return "";
			}
		}

        public NullableString LockedOutReason
        {
            get { return lockedOutReason; }
            set { lockedOutReason = value; }
        }

        public NullableString ResetPassword
        {
            get { return resetPassword; }
            set { resetPassword = value; }
        }

        public NullableString ReportUserName
        {
            get { return reportUserName; }
            set { reportUserName = value; }
        }

        public NullableString ReportPassword
        {
            get { return reportPassword; }
            set { reportPassword = value; }
        }

        public NullableString EncryptedReportPassword
        {
            get { return encryptedReportPassword; }
        }

        public NullableInt32 LastLoginProgram_id
        {
            get { return lastLoginProgram_id; }
            set { lastLoginProgram_id = value; }
        }

		/// <summary>
		/// Gives an empty string when Init found no LASTLOGINPROGRAM node, even if
		/// LastLoginProgram_id holds a value.
		/// </summary>
		public NullableString LastLoginProgramName
		{
			get 
			{ 
				if (lastLoginProgram == null)
					return "";
				return lastLoginProgram.ProgramName;
			}
		}

        public UserEntity UserEntity
        {
            get { return userEntity; }
            set { userEntity = value; }
        }

        /// <summary>
        /// Checks both the link and its Entity for null, so a UserEntity loaded without an ENTITY
        /// node still yields an empty string.
        /// </summary>
        public NullableString UserEntityName
        {
            get
            {
                if (userEntity == null)
                    return "";
                if (userEntity.Entity == null)
                    return "";
                return userEntity.Entity.Name;
            }
        }

        /// <summary>
        /// Combines the two names; for example, login "abc" with user name "Alpha" gives "abc
        /// (Alpha)", and either one alone is returned bare.
        /// </summary>
        [ExcludeFromSnapshot]
        public NullableString DisplayName
        {
            get
            {
                if (loginName.IsNull && userName.IsNull)
                    return "";

                if (loginName.IsNull && !userName.IsNull)
                    return userName.Value;

                if (!loginName.IsNull && userName.IsNull)
                    return loginName.Value;

                return loginName.Value + " (" + userName.Value + ")";
            }
        }
        
        #region Init
        /// <summary>
        /// The base class receives the dictionary first; a null or empty dictionary then leaves
        /// every field here at its prior value.
        /// </summary>
        public override void Init(IDictionary values)
        {
            base.Init(values);
            if (values == null || values.Count == 0)
                return;

            // A missing USER_ID key gives -1 rather than null, so callers testing IsNull will not
            // detect a user with no id.
            user_id = (values.Contains("USER_ID"))
                ? new NullableInt32(Convert.ToInt32(values["USER_ID"])): new NullableInt32(-1);
            // These keys are read without a Contains check, unlike USERNAME and DISTINGUISHEDNAME,
            // which keep their previous value when absent.
            loginName = new NullableString((string)values["LOGINNAME"]);
            if (values.Contains("USERNAME"))
            {
                userName = new NullableString((string)values["USERNAME"]);
            }
            if (values.Contains("DISTINGUISHEDNAME"))
            {
                distinguishedName = new NullableString((string)values["DISTINGUISHEDNAME"]);
            }
            password = new NullableString((string)values["PASSWORD"]);
            lockedOut = (NullableString)((string)values["LOCKEDOUT"]);
            inactive = (NullableString)((string)values["INACTIVE"]);
            lockedOutReason = (NullableString)((string)values["LOCKEDOUTREASON"]);

            // Date and id keys are converted from strings only when present; absent keys leave the
            // existing value.
            if (values.Contains("EXPIRATIONDATE"))
                expirationDate = new NullableDateTime(Convert.ToDateTime((string)values["EXPIRATIONDATE"]));

            if (values.Contains("LASTLOGINDATE"))
                lastLoginDate = new NullableDateTime(Convert.ToDateTime((string)values["LASTLOGINDATE"]));

            if (values.Contains("LASTLOGINPROGRAM_ID"))
                LastLoginProgram_id = new NullableInt32(Convert.ToInt32((string)values["LASTLOGINPROGRAM_ID"]));

            resetPassword = (NullableString)((string)values["RESETPASSWORD"]);

            // This entry is expected to be an XmlNode, not a string; the traverser needs the
            // node's owner document before Get turns the node's contents into a dictionary for
            // Program.Init.
            if (values.Contains("LASTLOGINPROGRAM"))
            {
                XmlNode xmlLastLoginProgram = (XmlNode)values["LASTLOGINPROGRAM"];
                XmlTraverser tr = new XmlTraverser();
                tr.XDocument = xmlLastLoginProgram.OwnerDocument;
                IDictionary valuesLastLoginProgram = tr.Get(xmlLastLoginProgram);
                lastLoginProgram = new Program();
                lastLoginProgram.Init(valuesLastLoginProgram);
            }
            
            if (values.Contains("USERENTITY"))
            {
                XmlNode xmlUserEntity = (XmlNode)values["USERENTITY"];
                XmlTraverser tr = new XmlTraverser();
                tr.XDocument = xmlUserEntity.OwnerDocument;
                IDictionary valuesUserEntity = tr.Get(xmlUserEntity);

                UserEntity ue = new UserEntity();
                ue.Init(valuesUserEntity);
                // The parsed link is kept only when it carries both a user id and an entity id;
                // otherwise userEntity keeps its previous value, which may be null.
                if (!ue.User_id.IsNull && !ue.Entity_eid.IsNull)
                    this.userEntity = ue;
            }

            if (values.Contains("REPORTUSERNAME"))
            {
                reportUserName = new NullableString((string)values["REPORTUSERNAME"]);
            }
            if (values.Contains("REPORTPASSWORD"))
            {
                reportPassword = new NullableString((string)values["REPORTPASSWORD"]);
                // Both fields then refer to the same value read from REPORTPASSWORD; no
                // transformation is applied here.
                encryptedReportPassword = reportPassword;
            }



        }

        #endregion


    }
}
