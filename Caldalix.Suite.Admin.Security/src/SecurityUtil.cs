/*
 * Static helpers for a security admin screen that load each account's program access and
 * security-attribute rows through DataFactory and data templates. The account type picks the user
 * or group template, the calculator name and the id parameter name. Attribute rows are sorted by
 * Description, and each one gets an image from an implementation object built by reflection from
 * the attribute's ClientImplementation type name. The two cumulative calculations send a user id,
 * an optional program or attribute id and an override level, then write the first returned row's
 * cumulative level into the caller's event args. Failures are reported in a message box rather
 * than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using System.Windows.Forms;
using Caldalix;
using Caldalix.UI;
using Caldalix.Suite.Data;
using NullableTypes;

namespace Caldalix.Suite.Admin.Security
{
	public class SecurityUtil
	{
        /// <summary>
        /// Every access area below uses the same three values, "Limited", "Unspecified" and
        /// "Unlimited", so a constant from one group compares equal to its counterpart in another.
        /// </summary>
        public const string RestrictedLGAccess = "Limited";
        public const string UnspecifiedLGAccess = "Unspecified";
        public const string GlobalLGAccess = "Unlimited";

        public const string RestrictedDbAccess = "Limited";
        public const string UnspecifiedDbAccess = "Unspecified";
        public const string GlobalDbAccess = "Unlimited";

        public const string RestrictedOutputAccess = "Limited";
        public const string UnspecifiedOutputAccess = "Unspecified";
        public const string GlobalOutputAccess = "Unlimited";

        public const string RestrictedCorpTaskAccess = "Limited";
        public const string UnspecifiedCorpTaskAccess = "Unspecified";
        public const string GlobalCorpTaskAccess = "Unlimited";

        public const string RestrictedWidgetAccess = "Limited";
        public const string UnspecifiedWidgetAccess = "Unspecified";
        public const string GlobalWidgetAccess = "Unlimited";

        public const string CreateNewProfileString = "<<Create new profile>>";
        public const string NoInhteritance = "This user does not inherit any access rights from its group memberships.";

        /// <summary>
        /// Program access uses an Allow/Deny/Unspecified scale instead of the Limited/Unlimited
        /// scale above.
        /// </summary>
        public const string ProgramAllowAccess = "Allow";
        public const string ProgramDenyAccess = "Deny";
        public const string ProgramUnspecifiedAccess = "Unspecified";

        /// <summary>
        /// Returns null when the attribute is null, when its ClientImplementation is null, or when
        /// the type cannot be resolved, created or cast. In that last case a message box is shown
        /// first, so this needs a UI context.
        /// </summary>
        public static IAccountAttributeImplementation GetSecurityAttributeImplementation(SecurityAttribute sa)
        {
            IAccountAttributeImplementation imp = null;

            if (sa == null)
                return null;

            if (sa.ClientImplementation.IsNull)
                return null;

            string implement = sa.ClientImplementation.Value;

            Type t;

            try
            {
                // If GetType yields null, Activator.CreateInstance throws ArgumentNullException,
                // which the catch below handles like any other failure.
                t = ZenvitiaType.GetType(implement);
                // An empty argument array selects the public parameterless constructor. A type
                // without one throws MissingMethodException, and that also ends in the catch.
                object[] constructorParams = new object[0];
                imp = (IAccountAttributeImplementation)Activator.CreateInstance(t, constructorParams);
            }
            catch (Exception typex)
            {
                MessageBox.Show("The system failed to create the implementation type for this attribute. " + typex.Message);
                return null;
            }

            return imp;
        }

        /// <summary>
        /// A program id of zero or less returns null without querying. A user account uses the user
        /// calculator and user_id. Every other account type falls to the group calculator and
        /// groups_id.
        /// </summary>
        public static DataItem GetProgramAccess(Account_Type accountType, int account_id, int program_id)
        {
            if (program_id <= 0)
                return null;

            string calculatorName =
                (accountType == Account_Type.at_user) ? "userprogramaccesscalculator" : "groupprogramaccesscalculator";

            string account_idname =
                (accountType == Account_Type.at_user) ? "user_id" : "groups_id";

            DataTemplate dt = (accountType == Account_Type.at_user) ? AdminTemplates.GetUserProgramTemplate() :
                AdminTemplates.GetGroupProgramTemplate();

            DataFactory factory = new DataFactory();
            IDictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add(account_idname, account_id.ToString());
            parms.Add("program_id", program_id.ToString());

            // The single row returned here is what GetProgramAccessLevel expects: Program_Users
            // for users and Program_Groups for groups.
            return factory.GetItem(dt, calculatorName, parms, (string)null, true);
        }

        /// <summary>
        /// User rows supply CumulativeAccessLevel and group rows supply AccessLevel. A database
        /// null gives "", while a null item or any other type gives null, so "no level" and "no
        /// row" stay distinguishable.
        /// </summary>
        public static string GetProgramAccessLevel(DataItem accountProgramAccess)
        {
            string accessLevel = null;

            if (accountProgramAccess != null)
            {
                if (accountProgramAccess is Program_Users)
                {
                    Program_Users pu = (Program_Users)accountProgramAccess;
                    accessLevel = pu.CumulativeAccessLevel.IsNull ? "" :
                        pu.CumulativeAccessLevel.Value;
                }
                else if (accountProgramAccess is Program_Groups)
                {
                    Program_Groups pg = (Program_Groups)accountProgramAccess;
                    accessLevel = pg.AccessLevel.IsNull ? "" :
                        pg.AccessLevel.Value;
                }
            }

            return accessLevel;
        }

        /// <summary>
        /// Unlike GetProgramAccess, a program id of zero or less still queries, just without the
        /// program_id filter. filter_primat=true is sent every time.
        /// </summary>
        public static IExtBindingList GetAccountAttributes(Account_Type accountType, int account_id, int program_id)
        {
            string account_idname =
                (accountType == Account_Type.at_user) ? "user_id" : "groups_id";

            string calculatorName =
                (accountType == Account_Type.at_user) ? "usersecurityattributecalculator" : "groupsecurityattributecalculator";

            DataTemplate dt = (accountType == Account_Type.at_user) ? AdminTemplates.GetSecurityAttribute_UsersTemplate() :
                AdminTemplates.GetSecurityAttribute_GroupsTemplate();

            DataFactory factory = new DataFactory();
            IDictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add(account_idname, account_id.ToString());
            if (program_id > 0)
                parms.Add("program_id", program_id.ToString());

            parms.Add("filter_primat", "true");

            IExtBindingList bl = factory.GetItems(dt, calculatorName, parms, (string)null, true);

            // Each property descriptor comes from the row type that matches the template. An
            // account type other than at_user or at_group fetches group rows but leaves them
            // unsorted.
            if (accountType == Account_Type.at_group)
            {
                PropertyDescriptor pd =
                TypeDescriptor.GetProperties(typeof(SecurityAttribute_Groups)).Find("Description", true);
                ((IBindingList)bl).ApplySort(pd, ListSortDirection.Ascending);
            }
            else if (accountType == Account_Type.at_user)
            {
                PropertyDescriptor pd =
                    TypeDescriptor.GetProperties(typeof(SecurityAttribute_Users)).Find("Description", true);
                ((IBindingList)bl).ApplySort(pd, ListSortDirection.Ascending);
            }

            // Every row must implement IAccountSecurityAttribute or the loop cast throws. A row
            // whose implementation cannot be created keeps its current image, and each such row
            // shows its own message box.
            foreach (IAccountSecurityAttribute item in bl)
            {
                IAccountAttributeImplementation imp = GetSecurityAttributeImplementation(item.SecurityAttribute);
                if (imp != null)
                    item.SecurityAttribute.Image = imp.Image;
            }

            return bl;
        }

		/// <summary>
		/// The result comes back through e, not a return value. On a null or empty result, e is
		/// left untouched after the message box. The override level goes to the server as given,
		/// and only the first returned row is read.
		/// </summary>
		public static void CalculateCumulativeProgramAccess(int user_id, int program_id, string overrideAccessLevel, CumulativeAccessCalculatorEventArgs e)
		{
			DataFactory factory = new DataFactory();
			IDictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("user_id", user_id.ToString());
			if (program_id > 0)
				parms.Add("program_id", program_id.ToString());

            parms.Add("overrideAccessLevel", overrideAccessLevel);

			IList bl = factory.GetItems(AdminTemplates.GetUserProgramTemplate(), 
                parms);

			if (bl == null || bl.Count == 0)
			{
				MessageBox.Show("The system could not calculate the cumulative access level.  The server failed to return a valid result.");
				return;
			}

			IEnumerator en = bl.GetEnumerator();
			// Count was checked above, so this first MoveNext lands on a row.
			en.MoveNext();

			Program_Users pu = (Program_Users)en.Current;
			e.CumulativeAccessLevel = pu.CumulativeAccessLevel.IsNull ? "" : pu.CumulativeAccessLevel.Value;
		}

		/// <summary>
		/// Follows the same flow as CalculateCumulativeProgramAccess, but uses the user
		/// security-attribute template and securityAttribute_id. That parameter is left out when
		/// attribute_id is zero or less.
		/// </summary>
		public static void CalculateCumulativeAttributeAccess(int user_id, int attribute_id, string overrideAccessLevel, CumulativeAccessCalculatorEventArgs e)
		{
			DataFactory factory = new DataFactory();
			IDictionary<string, string> parms = new Dictionary<string, string>();
            parms.Add("user_id", user_id.ToString());

			if (attribute_id > 0)
                parms.Add("securityAttribute_id", attribute_id.ToString());

            parms.Add("overrideAccessLevel", overrideAccessLevel);

            IList bl = factory.GetItems(AdminTemplates.GetSecurityAttribute_UsersTemplate(),
                parms);

			if (bl == null || bl.Count == 0)
			{
				MessageBox.Show("The system could not calculate the cumulative access level.  The server failed to return a valid result.");
				return;
			}

			IEnumerator en = bl.GetEnumerator();
			en.MoveNext();

			// If the first row is not a SecurityAttribute_Users, this cast throws
			// InvalidCastException before e is set.
			SecurityAttribute_Users obj = (SecurityAttribute_Users)en.Current;
			e.CumulativeAccessLevel = obj.CumulativeAccessLevel.IsNull ? "" : obj.CumulativeAccessLevel.Value;
		}
	}
}
