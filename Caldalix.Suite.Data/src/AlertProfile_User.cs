/*
 * Holds one user's per-channel settings for an alert profile as T/F text. InternalInit runs the
 * DataItem initialisation first and then copies IDs and text from the keyed values. It replaces
 * any null or empty channel flag with F. When ALERTPROFILE or USER holds an XML node, it builds a
 * full AlertProfile or User from that node. The display helpers read these fields and fall back to
 * empty text or false.
 */
using System;
using System.Collections;
using System.Xml;
using NullableTypes;

namespace Caldalix.Suite.Data
{
    // Lets you connect an AlertProfile object with a user object and adds
    // the extra fields each user has for controlling how the alert type
    // is handled.
    public class AlertProfile_User : DataItem
    {
        NullableInt32 user_id;
        NullableInt32 alertProfile_id;
        NullableInt32 alertProfile_users_id;
        NullableInt32 row_id;
        NullableString message;
        AlertProfile alertProfile;
        User user;
        NullableString desktopAlert;
        NullableString emailAlert;
        NullableString systemAlert;
        NullableString textMessageAlert;
        NullableString parameters;

        public AlertProfile_User()
        {
        }


        public NullableInt32 User_id
        {
            get { return user_id; }
            set { user_id = value; }
        }

        public NullableInt32 AlertProfile_id
        {
            get { return alertProfile_id; }
            set { alertProfile_id = value; }
        }

        public NullableInt32 AlertProfile_users_id
        {
            get { return alertProfile_users_id; }
            set { alertProfile_users_id = value; }
        }

        public NullableInt32 Row_id
        {
            get { return row_id; }
            set { row_id = value; }
        }

        public NullableString Message
        {
            get { return message; }
            set { message = value; }
        }

        public NullableString Parameters
        {
            get { return parameters; }
            set { parameters = value; }
        }

        public AlertProfile AlertProfile
        {
            get { return alertProfile; }
            set { alertProfile = value; }
        }

        public User User
        {
            get { return user; }
            set { user = value; }
        }

        public NullableString DesktopAlert                  
        {
            get { return desktopAlert; }
            set { desktopAlert = value; }
        }

        public NullableString TextMessageAlert                  
        {
            get { return textMessageAlert; }
            set { textMessageAlert = value; }
        }

        public NullableString EmailAlert
        {
            get { return emailAlert; }
            set { emailAlert = value; }
        }

        public NullableString SystemAlert
        {
            get { return systemAlert; }
            set { systemAlert = value; }
        }

        // these are here to help display the data
        public NullableString AlertName
        {
            // Gives empty text when no profile object is attached, even if AlertProfile_id is set.
            get { return (alertProfile != null) ? alertProfile.Name : ""; }
        }

        public bool BoolEmailAlert                  
        {
            get
            {
                // True only for an exact T; null, F or any other text reads as false. The setter
                // always stores T or F.
                return (!emailAlert.IsNull && emailAlert.Value == "T") ? true : false;
            }
            set { emailAlert = value ? "T" : "F"; }
        }

        public bool BoolSystemAlert
        {
            get
            {
                // Same rule as BoolEmailAlert: only an exact T reads as true.
                return (!systemAlert.IsNull && systemAlert.Value == "T") ? true : false;
            }
            set { systemAlert = value ? "T" : "F"; }
        }

        public NullableString UserName
        {
            get
            {
                // This gives an empty name when no user object is attached, even if user_id is
                // set.
                return (User == null || User.UserName.IsNull) ? "" : User.UserName.Value;
            }
        }



        protected override void InternalInit()
        {
            // The base initialisation runs first. After it, values is used without a null check,
            // so it must be set by this point.
            base.InternalInit();

            if (values.Contains("ALERTPROFILE_USERS_ID"))
            {
                // These IDs are cast to string before conversion, so they must arrive as text; for
                // example, "15" becomes 15, and non-numeric text throws FormatException.
                alertProfile_users_id = Convert.ToInt32((string)values["ALERTPROFILE_USERS_ID"]);
            }

            if (values.Contains("ALERTPROFILE_ID"))
            {
                alertProfile_id = Convert.ToInt32((string)values["ALERTPROFILE_ID"]);
            }

            if (values.Contains("USER_ID"))
            {
                user_id = Convert.ToInt32((string)values["USER_ID"]);
            }

            // MESSAGE and the fields below are read without a Contains check, so each is
            // overwritten with whatever the lookup returns for its key.
            message = (string)values["MESSAGE"];

            desktopAlert  = (string)values["DESKTOPALERT"];
            emailAlert = (string)values["EMAILALERT"];
            systemAlert = (string)values["SYSTEMALERT"];
            textMessageAlert = (string)values["TEXTMESSAGEALERT"];
            parameters = (string)values["PARAMETERS"];

            // Null or empty flags become F, and any other text, such as T, is kept unchanged.
            // Example: EMAILALERT "" becomes F, so BoolEmailAlert then reads false.
            desktopAlert            = desktopAlert.IsNull || desktopAlert.IsEmpty           ? "F": desktopAlert;
            emailAlert              = emailAlert.IsNull || emailAlert.IsEmpty               ? "F": emailAlert;
            systemAlert             = systemAlert.IsNull || systemAlert.IsEmpty             ? "F": systemAlert;
            textMessageAlert        = textMessageAlert.IsNull || textMessageAlert.IsEmpty   ? "F": textMessageAlert;


            if (values.Contains("ALERTPROFILE"))
            {
                // The profile arrives as an XML node. A new traverser bound to that node's own
                // document turns it into a keyed value set, which is passed to AlertProfile.Init.
                XmlNode node = (XmlNode)values["ALERTPROFILE"];

                XmlTraverser sourceTraverser = new XmlTraverser();
                sourceTraverser.XDocument = node.OwnerDocument;
                IDictionary nodeValues = sourceTraverser.Get(node);

                alertProfile = new AlertProfile();
                alertProfile.Init(nodeValues);
            }

            if (values.Contains("USER"))
            {
                // Same steps as for the profile, producing a separate User object; User_id is not
                // changed here.
                XmlNode node = (XmlNode)values["USER"];

                XmlTraverser sourceTraverser = new XmlTraverser();
                sourceTraverser.XDocument = node.OwnerDocument;
                IDictionary nodeValues = sourceTraverser.Get(node);

                user = new User();
                user.Init(nodeValues);
            }

        }
    }

}
