/*
 * Builds DataTemplate descriptors that tie each administrative data item type to the server
 * command names for listing, opening for edit, updating and deleting it. Each descriptor also
 * carries a key field, a server-side object name, a source tag and a server class name.
 * GetSelectedTemplate is the entry point when a DataItem is in hand: it matches the item's exact
 * runtime type against a fixed chain and calls the matching getter. The other getters are called
 * directly by name. Every template getter builds and fills a new DataTemplate on each call, so no
 * state is shared between calls and no call order is required. Some templates also register named
 * relationships or an extra update property, and three public getters hand out the same private
 * lookup-code template.
 */
using Caldalix.Suite.Data;
namespace Caldalix.Suite.Admin
{
    /// <summary>
    /// The class has only static methods and an empty constructor and keeps no fields, so results
    /// depend only on which getter is called. New item types are supported by adding a getter and,
    /// where items should be resolved from a DataItem, a branch in GetSelectedTemplate.
    /// </summary>
    public class AdminTemplates
    {
        /// <summary>
        /// The constructor sets nothing. Every member is static, so an instance adds no state and
        /// callers can use the class name directly.
        /// </summary>
        public AdminTemplates() { }
        /// <summary>
        /// Identify the currently selected template
        /// </summary>
        public static DataTemplate GetSelectedTemplate(DataItem item)
        {
            // Each branch compares the exact runtime type with ==, so an object of a class derived
            // from, for example, User does not match the User branch and falls through to the end.
            // A null item throws NullReferenceException at this first GetType call. No type
            // appears in two branches, so branch order changes only how many comparisons run, not
            // which template comes back. For a Tab item the third branch matches and
            // GetTabTemplate is returned, never GetTabHierarchyTemplate. For a Program_Users item
            // the result is GetProgramUserTemplate, never GetUserProgramTemplate.
            if (item.GetType() == typeof(User))
                {return GetUserTemplate();}
            else if (item.GetType() == typeof(UserFieldProfile))
                {return GetUserFieldProfileTemplate();}            
            else if (item.GetType() == typeof(Tab))
                {return GetTabTemplate();}
            else if (item.GetType() == typeof(TabColumn))
                { return GetTabColumnTemplate(); }
            else if (item.GetType() == typeof(Group))
                {return GetGroupTemplate();}
            else if (item.GetType() == typeof(RuleProfile))
                {return GetRuleProfileTemplate();}
            else if (item.GetType() == typeof(RuleProfile_Tabs))
                {return GetRuleProfile_TabsTemplate();}
            else if (item.GetType() == typeof(RuleProfileColumn))
                { return GetRuleProfileColumnTemplate(); }            
            else if (item.GetType() == typeof(LookupCode))
                {return GetLookupCodeTemplate();}
            else if (item.GetType() == typeof(LookupCodeCategory))
                { return GetLookupCodeCategoryTemplate(); }
            else if (item.GetType() == typeof(LookupCodeSubCategory))
                { return GetLookupCodeSubCategoryTemplate(); }
            else if (item.GetType() == typeof(ViewProfile))
                { return GetViewProfileTemplate(); }
            else if (item.GetType() == typeof(Widget))
                { return GetWidgetTemplate(); }
            else if (item.GetType() == typeof(LogicalGroup))
                { return GetLogicalGroupTemplate(); }
            else if (item.GetType() == typeof(DynamicFilterValue))
                { return GetDynamicFilterValueTemplate(); }
            else if (item.GetType() == typeof(AlertProfile))
                { return GetAlertProfileTemplate(); }
            else if (item.GetType() == typeof(AuditRuleProfile))
                { return GetAuditRuleProfileTemplate(); }
            else if (item.GetType() == typeof(WorkflowProfile))
                { return GetWorkflowProfileTemplate(); }
            else if (item.GetType() == typeof(TaskSchedule))
                { return GetTaskScheduleTemplate(); }
            else if (item.GetType() == typeof(SecurityAttribute_Users))
                { return GetSecurityAttribute_UsersTemplate(); }
            else if (item.GetType() == typeof(SecurityAttribute_Groups))
                { return GetSecurityAttribute_GroupsTemplate(); }
            else if (item.GetType() == typeof(ScriptJob))
                { return GetScriptJobTemplate(); }
            else if (item.GetType() == typeof(LobbyProfile))
                { return GetLobbyProfileTemplate(); }
            else if (item.GetType() == typeof(LogicalGroupProfile))
                { return GetLogicalGroupProfileTemplate(); }
            else if (item.GetType() == typeof(CorpTaskAccessProfile))
                { return GetCorpTaskAccessProfileTemplate(); }
            else if (item.GetType() == typeof(DatabaseAccessProfile))
                { return GetDatabaseAccessProfileTemplate(); }
            else if (item.GetType() == typeof(WidgetAccessProfile))
                { return GetWidgetAccessProfileTemplate(); }
            else if (item.GetType() == typeof(OutputAccessProfile))
                { return GetOutputAccessProfileTemplate(); }
            else if (item.GetType() == typeof(AutoMatterNumber))
                { return GetAutoMatterNumberTemplate(); }
            else if (item.GetType() == typeof(ViewProfile_Tabs))
                { return GetViewProfile_TabsTemplate(); }
            else if (item.GetType() == typeof(Program_Users))
            { return GetProgramUserTemplate(); }
            else if (item.GetType() == typeof(ProxySettings))
            { return GetProxySettingsTemplate(); }
            else if (item.GetType() == typeof(SuiteTimeZone))
            { return GetTimeZoneTemplate(); }
            
            // Reached for any type without a branch, including types that do have getters in this
            // class, such as HomePageMessage, Person, Company, TableAccess or the
            // SecurityAttribute _LP, _OP, _CTP, _DP and _WP link types. Callers receive null and
            // have to check for it before reading any template property. To resolve a further type
            // from a DataItem, add a branch above this return.
            return null;
        }
        /// <summary>
        /// Return the Template used for HomePageLockDown entries
        /// </summary>
        public static DataTemplate GetHomePageLockDownTemplate()
        {
            // Not reachable from GetSelectedTemplate. Only a list command is given.
            // InitEditCommand, UpdateCommand and DeleteCommand are set to empty strings, whereas
            // GetTabHierarchyTemplate sets them to null and GetSecurityAttributeTemplate leaves
            // them unset. Keep the form used here if callers compare these values.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(HomePageLockDown);
            myTemplate.ListCommand = "homepagelockdownlist";
            myTemplate.InitEditCommand = "";
            myTemplate.UpdateCommand = "";
            myTemplate.DeleteCommand = "";
            myTemplate.KeyField = "HomePageLockDown_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "HOMEPAGELOCKDOWN";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Groups_Users";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for HomePageMessage entries
        /// </summary>
        public static DataTemplate GetHomePageMessageTemplate()
        {
            // Not reachable from GetSelectedTemplate, so callers that edit home page messages must
            // call this getter by name. The four commands share the homepagemessage prefix with
            // the list, view, update and delete suffixes.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(HomePageMessage);
            myTemplate.ListCommand = "homepagemessagelist";
            myTemplate.InitEditCommand = "homepagemessageview";
            myTemplate.UpdateCommand = "homepagemessageupdate";
            myTemplate.DeleteCommand = "homepagemessagedelete";
            myTemplate.KeyField = "HomePageMessage_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "HOMEPAGEMESSAGE";
            // This is the only getter in the class that adds to the update properties catalog.
            // Each call builds a new template, so Program_id is registered once on the returned
            // object and does not appear on any other template.
            myTemplate.AddToUpdatePropsCatalog("Program_id");
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.HomePageMessage";
            return myTemplate;
        }
        
        /// <summary>
        /// Return the Template used for TaskSchedule entries
        /// </summary>
        public static DataTemplate GetTaskScheduleTemplate()
        {
            // Returned by GetSelectedTemplate for TaskSchedule items. The update command ends in
            // upd rather than update, and the delete command ends in delete, so names in this
            // class cannot be derived from one pattern and must be copied exactly.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(TaskSchedule);
            myTemplate.ListCommand = "taskschedulelist";
            myTemplate.InitEditCommand = "taskscheduleview";
            myTemplate.UpdateCommand = "taskscheduleupd";
            myTemplate.DeleteCommand = "taskscheduledelete";
            // The key is the bare name Id rather than the Type_id form used by most getters here.
            // Code that builds key names from the type name would get this one wrong.
            myTemplate.KeyField = "Id";
            myTemplate.ServerSideObject = "com.norlania.servlets.SchedulerServlet";
            myTemplate.Source = "TASKSCHEDULE";
            myTemplate.ServerClass = "com.norlania.scheduler.TaskSchedule";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for ProxySettings entries
        /// </summary>
        public static DataTemplate GetProxySettingsTemplate()
        {
            // Returned by GetSelectedTemplate for ProxySettings items. All four commands and the
            // server-side object are empty strings, so only the key field, source and server class
            // carry values.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(ProxySettings);
            myTemplate.ListCommand = "";
            myTemplate.InitEditCommand = "";
            myTemplate.UpdateCommand = "";
            myTemplate.DeleteCommand = "";
            // The key is the host field, not an id column, so two proxy entries are told apart by
            // host name.
            myTemplate.KeyField = "host";
            myTemplate.ServerSideObject = "";
            myTemplate.Source = "PROXY";
            myTemplate.ServerClass = "com.norlania.common.ProxySettings";
            
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for CostManagement entries
        /// </summary>
        public static DataTemplate GetCostManagementTemplate()
        {
            // Not in the GetSelectedTemplate chain. The update and delete commands use the short
            // upd and del suffixes. The key field costManagement_Id starts in lower case, which
            // differs from the Type_id spelling elsewhere.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(CostManagement);
            myTemplate.ListCommand = "costmanagementlist";
            myTemplate.InitEditCommand = "costmanagementview";
            myTemplate.UpdateCommand = "costmanagementupd";
            myTemplate.DeleteCommand = "costmanagementdel";
            myTemplate.KeyField = "costManagement_Id";
            myTemplate.ServerSideObject = "com.norlania.servlets.SchedulerServlet";
            myTemplate.Source = "COSTMANAGEMENT";
            myTemplate.ServerClass = "com.norlania.dataclasses.invoice.CostManagement";
            
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for User entries
        /// </summary>
        public static DataTemplate GetUserTemplate()
        {
            // The first branch of GetSelectedTemplate returns this template for User items. Its
            // commands follow the plain user prefix with list, view, update and delete.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(User);
            myTemplate.ListCommand = "userlist";
            myTemplate.InitEditCommand = "userview";
            myTemplate.UpdateCommand = "userupdate";
            myTemplate.DeleteCommand = "userdelete";
            myTemplate.KeyField = "User_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "USERS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Users";
            
            // This is one of the getters here that register a relationship. The relationship is
            // named UserEntity, matching the type that GetUserEntityTemplate describes, and its
            // RelationshipInfo is built from user_id on both sides. Each call adds it to a new
            // template, so it is never registered twice on one object.
            myTemplate.AddRelationship("UserEntity", new RelationshipInfo("user_id", "user_id"));
            return myTemplate;
        }

        /// <summary>
        /// Return the Template used for User Program entries
        /// </summary>
        public static DataTemplate GetProgramUserTemplate()
        {
            // GetSelectedTemplate returns this template for Program_Users items. It differs from
            // GetUserProgramTemplate, which describes the same type. This one lists with
            // userprogramlist, has an empty InitEditCommand and spells the key program_users_id in
            // lower case. Both share the update and delete commands, the source and the server
            // class.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Program_Users);
            myTemplate.ListCommand = "userprogramlist";
            myTemplate.InitEditCommand = "";
            myTemplate.UpdateCommand = "userprogramupdate";
            myTemplate.DeleteCommand = "userprogramdelete";
            myTemplate.KeyField = "program_users_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "PROGRAM_USERS";
            // The server class matches GetUserProgramTemplate, so the two Program_Users templates
            // point at the same server class and differ only in their list, view and key settings.
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Program_Users";            
       
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for User Entity entries
        /// </summary>
        public static DataTemplate GetUserEntityTemplate()
        {
            // Not reachable from GetSelectedTemplate. The type name matches the relationship name
            // that GetUserTemplate registers. Its own key is User_Entity_id, while that
            // relationship is built on user_id.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(UserEntity);
            myTemplate.ListCommand = "userentitylist";
            myTemplate.InitEditCommand = "userentityview";
            myTemplate.UpdateCommand = "userentityupdate";
            myTemplate.DeleteCommand = "userentitydelete";
            myTemplate.KeyField = "User_Entity_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "USERENTITY";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.UserEntity";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for Group entries
        /// </summary>
        public static DataTemplate GetGroupTemplate()
        {
            // Returned by GetSelectedTemplate for Group items. The key Groups_id and the source
            // GROUPS are plural, while the item type and the server class are the singular Group.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Group);
            myTemplate.ListCommand = "grouplist";
            myTemplate.InitEditCommand = "groupview";
            myTemplate.UpdateCommand = "groupupdate";
            myTemplate.DeleteCommand = "groupdelete";
            myTemplate.KeyField = "Groups_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "GROUPS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Group";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for User Group entries
        /// </summary>
        public static DataTemplate GetUserGroupTemplate()
        {
            // Describes Groups_Users link items, keyed by Groups_Users_id. This type has no branch
            // in GetSelectedTemplate, so callers reach it only by name.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Groups_Users);
            myTemplate.ListCommand = "usergrouplist";
            myTemplate.InitEditCommand = "usergroupview";
            myTemplate.UpdateCommand = "usergroupupdate";
            myTemplate.DeleteCommand = "usergroupdelete";
            myTemplate.KeyField = "Groups_Users_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "GROUPS_USERS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Groups_Users";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for Program entries
        /// </summary>
        public static DataTemplate GetProgramTemplate()
        {
            // The only getter that sets item type, commands and key but no ServerClass, so that
            // property keeps whatever default DataTemplate gives it. Not reachable from
            // GetSelectedTemplate.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Program);
            myTemplate.ListCommand = "programlist";
            myTemplate.InitEditCommand = "programview";
            myTemplate.UpdateCommand = "programupdate";
            myTemplate.DeleteCommand = "programdelete";
            myTemplate.KeyField = "Program_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "PROGRAM";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for User Program entries
        /// </summary>
        public static DataTemplate GetUserProgramTemplate()
        {
            // A second template for Program_Users. It lists with userprogramaccesscalculator
            // instead of userprogramlist and provides the userprogramview edit command, which
            // GetProgramUserTemplate leaves empty. GetSelectedTemplate never returns this variant,
            // so callers that need it must call it by name.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Program_Users);
            myTemplate.ListCommand = "userprogramaccesscalculator";
            myTemplate.InitEditCommand = "userprogramview";
            myTemplate.UpdateCommand = "userprogramupdate";
            myTemplate.DeleteCommand = "userprogramdelete";
            // The key here is Program_Users_id with capitals, while GetProgramUserTemplate spells
            // it program_users_id. Code that matches key names must allow for both spellings if it
            // handles both templates.
            myTemplate.KeyField = "Program_Users_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "PROGRAM_USERS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Program_Users";
            return myTemplate;
        }

        /// <summary>
        /// Return the Template used for Group Program entries
        /// </summary>
        public static DataTemplate GetGroupProgramTemplate()
        {
            // Group-side counterpart of the Program_Users templates, keyed by Program_Groups_id.
            // Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Program_Groups);
            myTemplate.ListCommand = "groupprogramlist";
            myTemplate.InitEditCommand = "groupprogramview";
            myTemplate.UpdateCommand = "groupprogramupdate";
            myTemplate.DeleteCommand = "groupprogramdelete";
            myTemplate.KeyField = "Program_Groups_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "PROGRAM_GROUPS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Program_Groups";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for LogicalGroup entries
        /// </summary>
        public static DataTemplate GetLogicalGroupTemplate()
        {
            // Returned by GetSelectedTemplate for LogicalGroup items. LogicalGroupProfile,
            // LogicalGroupAccess and the SecurityAttribute _LP link types have their own getters
            // below, and only the profile among those is in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(LogicalGroup);
            myTemplate.ListCommand = "logicalgrouplist";
            myTemplate.InitEditCommand = "logicalgroupview";
            myTemplate.UpdateCommand = "logicalgroupupdate";
            myTemplate.DeleteCommand = "logicalgroupdelete";
            myTemplate.KeyField = "LogicalGroup_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "LOGICALGROUP";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LogicalGroup";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for Output entries
        /// </summary>
        public static DataTemplate GetOutputTemplate()
        {
            // This is the only getter here that names OutputAdminServlet as its server-side
            // object. OutputAccessProfile, OutputAccess and the _OP link templates use
            // AdminServlet instead. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Output);
            myTemplate.ListCommand = "outputlist";
            myTemplate.InitEditCommand = "outputview";
            myTemplate.UpdateCommand = "outputupdate";
            myTemplate.DeleteCommand = "outputdelete";
            myTemplate.KeyField = "Output_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.OutputAdminServlet";
            myTemplate.Source = "OUTPUT";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Output";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for CorpTask entries
        /// </summary>
        public static DataTemplate GetCorpTaskTemplate()
        {
            // Uses WizardsServlet and a server class under the wizards package.
            // CorpTaskAccessProfile, CorpTaskAccess and the two _CTP link templates use the same
            // pair. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(CorpTask);
            myTemplate.ListCommand = "corptasklist";
            myTemplate.InitEditCommand = "corptaskview";
            myTemplate.UpdateCommand = "corptaskupdate";
            myTemplate.DeleteCommand = "corptaskdelete";
            myTemplate.KeyField = "CorpTask_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.WizardsServlet";
            myTemplate.Source = "CORPTASK";
            myTemplate.ServerClass = "com.norlania.dataclasses.wizards.CorpTask";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for WorkflowProfile entries
        /// </summary>
        public static DataTemplate GetWorkflowProfileTemplate()
        {
            // Returned by GetSelectedTemplate for WorkflowProfile items.
            // TaskProfile_WorkflowProfile and LobbyProfile_WorkflowProfile link templates below
            // use their own commands rather than these.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(WorkflowProfile);
            myTemplate.ListCommand = "workflowprofilelist";
            myTemplate.InitEditCommand = "workflowprofileview";
            myTemplate.UpdateCommand = "workflowprofileupdate";
            myTemplate.DeleteCommand = "workflowprofiledelete";
            myTemplate.KeyField = "WorkflowProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "WORKFLOWPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.WorkflowProfile";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for AlertProfile entries
        /// </summary>
        public static DataTemplate GetAlertProfileTemplate()
        {
            // Returned by GetSelectedTemplate for AlertProfile items. The link templates
            // TaskProfile_AlertProfile and LobbyProfile_AlertProfile have separate getters with
            // upd and del suffixes.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(AlertProfile);
            myTemplate.ListCommand = "alertprofilelist";
            myTemplate.InitEditCommand = "alertprofileview";
            myTemplate.UpdateCommand = "alertprofileupdate";
            myTemplate.DeleteCommand = "alertprofiledelete";
            myTemplate.KeyField = "AlertProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "ALERTPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.AlertProfile";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for AuditRuleProfile entries
        /// </summary>
        public static DataTemplate GetAuditRuleProfileTemplate()
        {
            // Returned by GetSelectedTemplate for AuditRuleProfile items. The commands follow the
            // auditruleprofile prefix with the full update and delete suffixes.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(AuditRuleProfile);
            myTemplate.ListCommand = "auditruleprofilelist";
            myTemplate.InitEditCommand = "auditruleprofileview";
            myTemplate.UpdateCommand = "auditruleprofileupdate";
            myTemplate.DeleteCommand = "auditruleprofiledelete";
            myTemplate.KeyField = "AuditRuleProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "AUDITRULEPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.AuditRuleProfile";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for AutoMatterNumber entries
        /// </summary>
        public static DataTemplate GetAutoMatterNumberTemplate()
        {
            // Returned by GetSelectedTemplate for AutoMatterNumber items. Served through
            // MatterServlet with a server class under the matter package, like Phase,
            // MatterTypePhase and Task. The key ends in upper-case _ID.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(AutoMatterNumber);
            myTemplate.ListCommand = "automatternumberlist";
            myTemplate.InitEditCommand = "automatternumberview";
            myTemplate.UpdateCommand = "automatternumberupdate";
            myTemplate.DeleteCommand = "automatternumberdelete";
            myTemplate.KeyField = "AutoMatterNumber_ID";
            myTemplate.ServerSideObject = "com.norlania.servlets.MatterServlet";
            myTemplate.Source = "AUTOMATTERNUMBER";
            myTemplate.ServerClass = "com.norlania.dataclasses.matter.AutoMatterNumber";            
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute entries
        /// </summary>
        public static DataTemplate GetSecurityAttributeTemplate()
        {
            // Sets only the list command, key, server-side object, source and server class.
            // InitEditCommand, UpdateCommand and DeleteCommand keep DataTemplate's defaults.
            // GetSelectedTemplate has no branch for SecurityAttribute, only for its _Users and
            // _Groups link types.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute);
            myTemplate.ListCommand = "securityattributelist";
            myTemplate.KeyField = "SecurityAttribute_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "SECURITYATTRIBUTE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.SecurityAttribute";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Users entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_UsersTemplate()
        {
            // Returned by GetSelectedTemplate for SecurityAttribute_Users items. Its list command
            // is usersecurityattributecalculator, not a name ending in list, while the group-side
            // template lists with groupsecurityattributelist. The view, update and delete commands
            // follow the usual suffixes.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Users);
            myTemplate.ListCommand = "usersecurityattributecalculator";
            myTemplate.InitEditCommand = "usersecurityattributeview";
            myTemplate.UpdateCommand = "usersecurityattributeupdate";
            myTemplate.DeleteCommand = "usersecurityattributedelete";
            myTemplate.KeyField = "SecurityAttribute_Users_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_USERS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.SecurityAttribute_Users";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Groups entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_GroupsTemplate()
        {
            // Returned by GetSelectedTemplate for SecurityAttribute_Groups items. Apart from the
            // list command, every name mirrors the user-side template with group in place of user.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Groups);
            myTemplate.ListCommand = "groupsecurityattributelist";
            myTemplate.InitEditCommand = "groupsecurityattributeview";
            myTemplate.UpdateCommand = "groupsecurityattributeupdate";
            myTemplate.DeleteCommand = "groupsecurityattributedelete";
            myTemplate.KeyField = "SecurityAttribute_Groups_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_GROUPS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.SecurityAttribute_Groups";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for LogicalGroupProfile entries
        /// </summary>
        public static DataTemplate GetLogicalGroupProfileTemplate()
        {
            // Returned by GetSelectedTemplate for LogicalGroupProfile items. It is one of the
            // profile templates here that register a Details relationship: LogicalGroupProfile,
            // OutputAccessProfile, CorpTaskAccessProfile and WidgetAccessProfile.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(LogicalGroupProfile);
            myTemplate.ListCommand = "logicalgroupprofilelist";
            myTemplate.InitEditCommand = "logicalgroupprofileview";
            myTemplate.UpdateCommand = "logicalgroupprofileupdate";
            myTemplate.DeleteCommand = "logicalgroupprofiledelete";
            myTemplate.KeyField = "LogicalGroupProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "LOGICALGROUPPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LogicalGroupProfile";
            // The relationship named Details is built from logicalGroupProfile_id on both sides.
            // The column name begins in lower case, unlike the LogicalGroupProfile_id key field
            // above.
            myTemplate.AddRelationship("Details", new RelationshipInfo("logicalGroupProfile_id", "logicalGroupProfile_id"));
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for LogicalGroupAccess entries
        /// </summary>
        public static DataTemplate GetLogicalGroupAccessTemplate()
        {
            // The access entries described here have no branch in GetSelectedTemplate, unlike
            // their profile. Code that opens them from a DataItem must call this getter directly.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(LogicalGroupAccess);
            myTemplate.ListCommand = "logicalgroupaccesslist";
            myTemplate.InitEditCommand = "logicalgroupaccessview";
            myTemplate.UpdateCommand = "logicalgroupaccessupdate";
            myTemplate.DeleteCommand = "logicalgroupaccessdelete";
            myTemplate.KeyField = "LogicalGroupAccess_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "LOGICALGROUPACCESS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LogicalGroupAccess";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Users_LP entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_Users_LPTemplate()
        {
            // The user-side link type for logical group profiles. Every command name spells out
            // usersecuritylogicalgroupprofile and then the list, view, update or delete suffix.
            // Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Users_LP);
            myTemplate.ListCommand = "usersecuritylogicalgroupprofilelist";
            myTemplate.InitEditCommand = "usersecuritylogicalgroupprofileview";
            myTemplate.UpdateCommand = "usersecuritylogicalgroupprofileupdate";
            myTemplate.DeleteCommand = "usersecuritylogicalgroupprofiledelete";
            myTemplate.KeyField = "SecurityAttribute_Users_LP_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_USERS_LP";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.SecurityAttribute_Users_LP";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Groups_LP entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_Groups_LPTemplate()
        {
            // The group-side twin of the _LP user template. Every name is the same with group in
            // place of user, so changes to one usually need the same change in the other.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Groups_LP);
            myTemplate.ListCommand = "groupsecuritylogicalgroupprofilelist";
            myTemplate.InitEditCommand = "groupsecuritylogicalgroupprofileview";
            myTemplate.UpdateCommand = "groupsecuritylogicalgroupprofileupdate";
            myTemplate.DeleteCommand = "groupsecuritylogicalgroupprofiledelete";
            myTemplate.KeyField = "SecurityAttribute_Groups_LP_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_GROUPS_LP";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.SecurityAttribute_Groups_LP";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for OutputAccessProfile entries
        /// </summary>
        public static DataTemplate GetOutputAccessProfileTemplate()
        {
            // Returned by GetSelectedTemplate for OutputAccessProfile items. Uses AdminServlet
            // even though GetOutputTemplate names OutputAdminServlet.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(OutputAccessProfile);
            myTemplate.ListCommand = "outputaccessprofilelist";
            myTemplate.InitEditCommand = "outputaccessprofileview";
            myTemplate.UpdateCommand = "outputaccessprofileupdate";
            myTemplate.DeleteCommand = "outputaccessprofiledelete";
            myTemplate.KeyField = "OutputAccessProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "OUTPUTACCESSPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.OutputAccessProfile";
            // Registers Details with outputAccessProfile_id on both sides, following the same form
            // as the other access profiles.
            myTemplate.AddRelationship("Details", new RelationshipInfo("outputAccessProfile_id", "outputAccessProfile_id"));
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for OutputAccess entries
        /// </summary>
        public static DataTemplate GetOutputAccessTemplate()
        {
            // The access entries of an output access profile. This getter is reached only by
            // direct call because the dispatcher has no OutputAccess branch.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(OutputAccess);
            myTemplate.ListCommand = "outputaccesslist";
            myTemplate.InitEditCommand = "outputaccessview";
            myTemplate.UpdateCommand = "outputaccessupdate";
            myTemplate.DeleteCommand = "outputaccessdelete";
            myTemplate.KeyField = "OutputAccess_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "OUTPUTACCESS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.OutputAccess";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Users_OP entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_Users_OPTemplate()
        {
            // User-side _OP link template. Its commands spell out usersecurityoutputaccessprofile
            // and then the usual suffixes. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Users_OP);
            myTemplate.ListCommand = "usersecurityoutputaccessprofilelist";
            myTemplate.InitEditCommand = "usersecurityoutputaccessprofileview";
            myTemplate.UpdateCommand = "usersecurityoutputaccessprofileupdate";
            myTemplate.DeleteCommand = "usersecurityoutputaccessprofiledelete";
            myTemplate.KeyField = "SecurityAttribute_Users_OP_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_USERS_OP";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.SecurityAttribute_Users_OP";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Groups_OP entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_Groups_OPTemplate()
        {
            // Group-side _OP link template. It mirrors the user-side names with group in place of
            // user.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Groups_OP);
            myTemplate.ListCommand = "groupsecurityoutputaccessprofilelist";
            myTemplate.InitEditCommand = "groupsecurityoutputaccessprofileview";
            myTemplate.UpdateCommand = "groupsecurityoutputaccessprofileupdate";
            myTemplate.DeleteCommand = "groupsecurityoutputaccessprofiledelete";
            myTemplate.KeyField = "SecurityAttribute_Groups_OP_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_GROUPS_OP";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.SecurityAttribute_Groups_OP";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for CorpTaskAccessProfile entries
        /// </summary>
        public static DataTemplate GetCorpTaskAccessProfileTemplate()
        {
            // Returned by GetSelectedTemplate for CorpTaskAccessProfile items. Unlike the other
            // access profiles it is served through WizardsServlet with a server class in the
            // wizards package.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(CorpTaskAccessProfile);
            myTemplate.ListCommand = "corptaskaccessprofilelist";
            myTemplate.InitEditCommand = "corptaskaccessprofileview";
            myTemplate.UpdateCommand = "corptaskaccessprofileupdate";
            myTemplate.DeleteCommand = "corptaskaccessprofiledelete";
            myTemplate.KeyField = "CorpTaskAccessProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.WizardsServlet";
            myTemplate.Source = "CORPTASKACCESSPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.wizards.CorpTaskAccessProfile";
            // The Details relationship uses corpTaskAccessProfile_id on both sides, following the
            // same form as the other access profiles.
            myTemplate.AddRelationship("Details", new RelationshipInfo("corpTaskAccessProfile_id", "corpTaskAccessProfile_id"));
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for CorpTaskAccess entries
        /// </summary>
        public static DataTemplate GetCorpTaskAccessTemplate()
        {
            // Access entries under a corp task access profile. Like GetCorpTaskTemplate it is
            // served through WizardsServlet. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(CorpTaskAccess);
            myTemplate.ListCommand = "corptaskaccesslist";
            myTemplate.InitEditCommand = "corptaskaccessview";
            myTemplate.UpdateCommand = "corptaskaccessupdate";
            myTemplate.DeleteCommand = "corptaskaccessdelete";
            myTemplate.KeyField = "CorpTaskAccess_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.WizardsServlet";
            myTemplate.Source = "CORPTASKACCESS";
            myTemplate.ServerClass = "com.norlania.dataclasses.wizards.CorpTaskAccess";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Users_CTP entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_Users_CTPTemplate()
        {
            // User-side _CTP link template. It keeps WizardsServlet and the wizards package rather
            // than AdminServlet and bsicommon, which the other SecurityAttribute link templates
            // use.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Users_CTP);
            myTemplate.ListCommand = "usersecuritycorptaskaccessprofilelist";
            myTemplate.InitEditCommand = "usersecuritycorptaskaccessprofileview";
            myTemplate.UpdateCommand = "usersecuritycorptaskaccessprofileupdate";
            myTemplate.DeleteCommand = "usersecuritycorptaskaccessprofiledelete";
            myTemplate.KeyField = "SecurityAttribute_Users_CTP_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.WizardsServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_USERS_CTP";
            myTemplate.ServerClass = "com.norlania.dataclasses.wizards.SecurityAttribute_Users_CTP";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Groups_CTP entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_Groups_CTPTemplate()
        {
            // Group-side _CTP link template. Its settings mirror the user-side one, including the
            // WizardsServlet server-side object.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Groups_CTP);
            myTemplate.ListCommand = "groupsecuritycorptaskaccessprofilelist";
            myTemplate.InitEditCommand = "groupsecuritycorptaskaccessprofileview";
            myTemplate.UpdateCommand = "groupsecuritycorptaskaccessprofileupdate";
            myTemplate.DeleteCommand = "groupsecuritycorptaskaccessprofiledelete";
            myTemplate.KeyField = "SecurityAttribute_Groups_CTP_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.WizardsServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_GROUPS_CTP";
            myTemplate.ServerClass = "com.norlania.dataclasses.wizards.SecurityAttribute_Groups_CTP";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for DatabaseAccessProfile entries
        /// </summary>
        public static DataTemplate GetDatabaseAccessProfileTemplate()
        {
            // Returned by GetSelectedTemplate for DatabaseAccessProfile items. Unlike the other
            // access profiles it has three separate access kinds, each with its own getter below,
            // instead of one Details list.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(DatabaseAccessProfile);
            myTemplate.ListCommand = "databaseaccessprofilelist";
            myTemplate.InitEditCommand = "databaseaccessprofileview";
            myTemplate.UpdateCommand = "databaseaccessprofileupdate";
            myTemplate.DeleteCommand = "databaseaccessprofiledelete";
            myTemplate.KeyField = "DatabaseAccessProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "DATABASEACCESSPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.DatabaseAccessProfile";
            // TableAccess, ColumnAccess and RowAccess are registered in that order, each built
            // from databaseAccessProfile_id on both sides. Their names match the types handled by
            // GetTableAccessTemplate, GetColumnAccessTemplate and GetRowAccessTemplate.
            myTemplate.AddRelationship("TableAccess", new RelationshipInfo("databaseAccessProfile_id", "databaseAccessProfile_id"));
            myTemplate.AddRelationship("ColumnAccess", new RelationshipInfo("databaseAccessProfile_id", "databaseAccessProfile_id"));
            myTemplate.AddRelationship("RowAccess", new RelationshipInfo("databaseAccessProfile_id", "databaseAccessProfile_id"));
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for TableAccess entries
        /// </summary>
        public static DataTemplate GetTableAccessTemplate()
        {
            // Table-level access entries, one of the three relationship names registered by the
            // database access profile. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(TableAccess);
            myTemplate.ListCommand = "tableaccesslist";
            myTemplate.InitEditCommand = "tableaccessview";
            myTemplate.UpdateCommand = "tableaccessupdate";
            myTemplate.DeleteCommand = "tableaccessdelete";
            myTemplate.KeyField = "TableAccess_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "TABLEACCESS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.TableAccess";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for ColumnAccess entries
        /// </summary>
        public static DataTemplate GetColumnAccessTemplate()
        {
            // Column-level access entries, keyed by ColumnAccess_id. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(ColumnAccess);
            myTemplate.ListCommand = "columnaccesslist";
            myTemplate.InitEditCommand = "columnaccessview";
            myTemplate.UpdateCommand = "columnaccessupdate";
            myTemplate.DeleteCommand = "columnaccessdelete";
            myTemplate.KeyField = "ColumnAccess_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "COLUMNACCESS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.ColumnAccess";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for RowAccess entries
        /// </summary>
        public static DataTemplate GetRowAccessTemplate()
        {
            // Row-level access entries, keyed by RowAccess_id. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(RowAccess);
            myTemplate.ListCommand = "rowaccesslist";
            myTemplate.InitEditCommand = "rowaccessview";
            myTemplate.UpdateCommand = "rowaccessupdate";
            myTemplate.DeleteCommand = "rowaccessdelete";
            myTemplate.KeyField = "RowAccess_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "ROWACCESS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.RowAccess";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Users_DP entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_Users_DPTemplate()
        {
            // User-side _DP link template. Its commands spell out
            // usersecuritydatabaseaccessprofile and then the usual suffixes.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Users_DP);
            myTemplate.ListCommand = "usersecuritydatabaseaccessprofilelist";
            myTemplate.InitEditCommand = "usersecuritydatabaseaccessprofileview";
            myTemplate.UpdateCommand = "usersecuritydatabaseaccessprofileupdate";
            myTemplate.DeleteCommand = "usersecuritydatabaseaccessprofiledelete";
            myTemplate.KeyField = "SecurityAttribute_Users_DP_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_USERS_DP";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.SecurityAttribute_Users_DP";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Groups_DP entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_Groups_DPTemplate()
        {
            // Group-side _DP link template. It mirrors the user-side names with group in place of
            // user.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Groups_DP);
            myTemplate.ListCommand = "groupsecuritydatabaseaccessprofilelist";
            myTemplate.InitEditCommand = "groupsecuritydatabaseaccessprofileview";
            myTemplate.UpdateCommand = "groupsecuritydatabaseaccessprofileupdate";
            myTemplate.DeleteCommand = "groupsecuritydatabaseaccessprofiledelete";
            myTemplate.KeyField = "SecurityAttribute_Groups_DP_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_GROUPS_DP";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.SecurityAttribute_Groups_DP";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for Module entries
        /// </summary>
        public static DataTemplate GetModuleTemplate()
        {
            // Module entries use the plain module prefix with list, view, update and delete. Not
            // in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Module);
            myTemplate.ListCommand = "modulelist";
            myTemplate.InitEditCommand = "moduleview";
            myTemplate.UpdateCommand = "moduleupdate";
            myTemplate.DeleteCommand = "moduledelete";
            myTemplate.KeyField = "Module_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "MODULE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Module";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for Tab entries
        /// </summary>
        public static DataTemplate GetTabTemplate()
        {
            // GetSelectedTemplate returns this template for every Tab item. For the hierarchical
            // listing, callers must call GetTabHierarchyTemplate by name.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Tab);
            myTemplate.ListCommand = "tablist";
            myTemplate.InitEditCommand = "tabview";
            myTemplate.UpdateCommand = "tabupdate";
            myTemplate.DeleteCommand = "tabdelete";
            myTemplate.KeyField = "Tab_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "TAB";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Tab";
            return myTemplate;
        }
        /// <summary>
        /// Sets only the item type, the list command getcolumnsfortab, the server-side object and
        /// the source. No key field, edit commands or server class are given, so those keep
        /// DataTemplate's defaults. GetSelectedTemplate returns it for TabColumn items, and its
        /// list command does not follow the tabcolumnlist form.
        /// </summary>
        public static DataTemplate GetTabColumnTemplate()
        {
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(TabColumn);
            myTemplate.ListCommand = "getcolumnsfortab";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "TABCOLUMN";
            return myTemplate;            
        }

        /// <summary>
        /// Return the Template used for Tab entries
        /// </summary>
        public static DataTemplate GetTabHierarchyTemplate()
        {
            // Same item type, key, source, server class and server-side object as GetTabTemplate,
            // but lists with tabhierarchicallist and sets the three edit commands to null
            // explicitly. The dispatcher never returns it.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Tab);
            myTemplate.ListCommand = "tabhierarchicallist";
            myTemplate.InitEditCommand = null;
            myTemplate.UpdateCommand = null;
            myTemplate.DeleteCommand = null;
            myTemplate.KeyField = "Tab_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "TAB";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Tab";
            return myTemplate;
        }

        /// <summary>
        /// Return the Template used for TimeZones entries
        /// </summary>
        public static DataTemplate GetTimeZoneTemplate()
        {
            // Returned by GetSelectedTemplate for SuiteTimeZone items. It lists with
            // showdateandtimesettings, sets the edit commands to null, uses the lower-case key id
            // and sets no ServerClass.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SuiteTimeZone);
            myTemplate.ListCommand = "showdateandtimesettings";
            myTemplate.InitEditCommand = null;
            myTemplate.UpdateCommand = null;
            myTemplate.DeleteCommand = null;
            myTemplate.KeyField = "id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "TIMEZONES";
            return myTemplate;
        }

        /// <summary>
        /// Return the Template used for UserFieldProfile entries
        /// </summary>
        public static DataTemplate GetUserFieldProfileTemplate()
        {
            // Returned by the second branch of GetSelectedTemplate for UserFieldProfile items. All
            // names follow the userfieldprofile prefix.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(UserFieldProfile);
            myTemplate.ListCommand = "userfieldprofilelist";
            myTemplate.InitEditCommand = "userfieldprofileview";
            myTemplate.UpdateCommand = "userfieldprofileupdate";
            myTemplate.DeleteCommand = "userfieldprofiledelete";
            myTemplate.KeyField = "UserFieldProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "USERFIELDPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.UserFieldProfile";
            return myTemplate;
        }

        /// <summary>
        /// Return the Template used for OutputTabs entries
        /// </summary>
        public static DataTemplate GetOutputTabsTemplate()
        {
            // Shares the view, update and delete commands, the source and the server class with
            // GetOutputDocumentTabsTemplate. The two differ in item type, list command and key
            // field. A change to one of the shared command names therefore affects both kinds of
            // tab entry on the server side.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(OutputTabs);
            myTemplate.ListCommand = "outputreportmodulestabslist";
            myTemplate.InitEditCommand = "outputmodulestabsview";
            myTemplate.UpdateCommand = "outputmodulestabsupdate";
            myTemplate.DeleteCommand = "outputmodulestabsdelete";
            myTemplate.KeyField = "OutputModulesTabs_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "OUTPUTMODULESTABS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.OutputModulesTabs";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for OutputDocumentTabs entries
        /// </summary>
        public static DataTemplate GetOutputDocumentTabsTemplate()
        {
            // Only the item type, the list command outputdocumentmodulestabslist and the key
            // OutputDocumentModulesTabs_id set this apart from GetOutputTabsTemplate. Neither
            // template is in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(OutputDocumentTabs);
            myTemplate.ListCommand = "outputdocumentmodulestabslist";
            myTemplate.InitEditCommand = "outputmodulestabsview";
            myTemplate.UpdateCommand = "outputmodulestabsupdate";
            myTemplate.DeleteCommand = "outputmodulestabsdelete";
            myTemplate.KeyField = "OutputDocumentModulesTabs_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "OUTPUTMODULESTABS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.OutputModulesTabs";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for WidgetTabs entries
        /// </summary>
        public static DataTemplate GetWidgetTabsTemplate()
        {
            // The command names keep the underscore of widget_tabs, and the server class is
            // Widget_Tabs while the item type is WidgetTabs. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(WidgetTabs);
            myTemplate.ListCommand = "widget_tabslist";
            myTemplate.InitEditCommand = "widget_tabsview";
            myTemplate.UpdateCommand = "widget_tabsupdate";
            myTemplate.DeleteCommand = "widget_tabsdelete";
            myTemplate.KeyField = "Widget_Tabs_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "WIDGET_TABS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Widget_Tabs";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for LookupCode entries
        /// </summary>
        public static DataTemplate GetLookupCodeTemplate()
        {
            // Returned by GetSelectedTemplate for LookupCode items. The key LookupCode_ID ends in
            // upper-case _ID and is the same key name that the private lookup template at the end
            // of this class uses.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(LookupCode);
            myTemplate.ListCommand = "lookupcodelist";
            myTemplate.InitEditCommand = "lookupcodeview";
            myTemplate.UpdateCommand = "lookupcodeupdate";
            myTemplate.DeleteCommand = "lookupcodedelete";
            myTemplate.KeyField = "LookupCode_ID";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "LOOKUPCODE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LookupCode";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for LookupCodeCategory entries
        /// </summary>
        public static DataTemplate GetLookupCodeCategoryTemplate()
        {
            // Returned by GetSelectedTemplate for LookupCodeCategory items, keyed by
            // LookupCodeCategory_ID with the upper-case suffix.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(LookupCodeCategory);
            myTemplate.ListCommand = "lookupcodecategorylist";
            myTemplate.InitEditCommand = "lookupcodecategoryview";
            myTemplate.UpdateCommand = "lookupcodecategoryupdate";
            myTemplate.DeleteCommand = "lookupcodecategorydelete";
            myTemplate.KeyField = "LookupCodeCategory_ID";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "LOOKUPCODECATEGORY";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LookupCodeCategory";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for LookupCodeSubCategory entries
        /// </summary>
        public static DataTemplate GetLookupCodeSubCategoryTemplate()
        {
            // Returned by GetSelectedTemplate for LookupCodeSubCategory items, with the same
            // naming as the category template one level up.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(LookupCodeSubCategory);
            myTemplate.ListCommand = "lookupcodesubcategorylist";
            myTemplate.InitEditCommand = "lookupcodesubcategoryview";
            myTemplate.UpdateCommand = "lookupcodesubcategoryupdate";
            myTemplate.DeleteCommand = "lookupcodesubcategorydelete";
            myTemplate.KeyField = "LookupCodeSubCategory_ID";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "LOOKUPCODESUBCATEGORY";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LookupCodeSubCategory";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for TaskProfile entries
        /// </summary>
        public static DataTemplate GetTaskProfileTemplate()
        {
            // Served through SchedulerServlet like the TaskProfile link templates, while its
            // server class sits under bsicommon. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(TaskProfile);
            myTemplate.ListCommand = "taskprofilelist";
            myTemplate.InitEditCommand = "taskprofileview";
            myTemplate.UpdateCommand = "taskprofileupdate";
            myTemplate.DeleteCommand = "taskprofiledelete";
            myTemplate.KeyField = "TaskProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.SchedulerServlet";
            myTemplate.Source = "TASKPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.TaskProfile";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for TaskProfile_AlertProfile entries
        /// </summary>
        public static DataTemplate GetTaskProfile_AlertProfileTemplate()
        {
            // Links task profiles to alert profiles. The update and delete commands end in upd and
            // del.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(TaskProfile_AlertProfile);
            myTemplate.ListCommand = "taskprofile_alertprofilelist";
            myTemplate.InitEditCommand = "taskprofile_alertprofileview";
            myTemplate.UpdateCommand = "taskprofile_alertprofileupd";
            myTemplate.DeleteCommand = "taskprofile_alertprofiledel";
            myTemplate.KeyField = "TaskProfile_AlertProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.SchedulerServlet";
            myTemplate.Source = "TASKPROFILE_ALERTPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.TaskProfile_AlertProfile";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for TaskProfile_WorkflowProfile entries
        /// </summary>
        public static DataTemplate GetTaskProfile_WorkflowProfileTemplate()
        {
            // Links task profiles to workflow profiles. It uses the same upd and del suffixes and
            // the SchedulerServlet server-side object as the alert link.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(TaskProfile_WorkflowProfile);
            myTemplate.ListCommand = "taskprofile_workflowprofilelist";
            myTemplate.InitEditCommand = "taskprofile_workflowprofileview";
            myTemplate.UpdateCommand = "taskprofile_workflowprofileupd";
            myTemplate.DeleteCommand = "taskprofile_workflowprofiledel";
            myTemplate.KeyField = "TaskProfile_WorkflowProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.SchedulerServlet";
            myTemplate.Source = "TASKPROFILE_WORKFLOWPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.TaskProfile_WorkflowProfile";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for ViewProfile entries
        /// </summary>
        public static DataTemplate GetViewProfileTemplate()
        {
            // Returned by GetSelectedTemplate for ViewProfile items. RuleProfile registers the
            // same relationship names, TabView and ColumnView, each built on its own profile id.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(ViewProfile);
            myTemplate.ListCommand = "viewprofilelist";
            myTemplate.InitEditCommand = "viewprofileview";
            myTemplate.UpdateCommand = "viewprofileupdate";
            myTemplate.DeleteCommand = "viewprofiledelete";
            myTemplate.KeyField = "ViewProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "VIEWPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.ViewProfile";
            // TabView is registered before ColumnView, both with viewProfile_id on both sides.
            // Each call starts from a new template, so repeated calls do not stack duplicate
            // relationships.
            myTemplate.AddRelationship("TabView", new RelationshipInfo("viewProfile_id", "viewProfile_id"));
            myTemplate.AddRelationship("ColumnView", new RelationshipInfo("viewProfile_id", "viewProfile_id"));
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for ViewProfile_Groups entries
        /// </summary>
        public static DataTemplate GetViewProfile_GroupsTemplate()
        {
            // Group link for view profiles. The update and delete commands use the short upd and
            // del suffixes, unlike the _Tabs and _Modules templates next to it. Not in the
            // dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(ViewProfile_Groups);
            myTemplate.ListCommand = "viewprofile_groupslist";
            myTemplate.InitEditCommand = "viewprofile_groupsview";
            myTemplate.UpdateCommand = "viewprofile_groupsupd";
            myTemplate.DeleteCommand = "viewprofile_groupsdel";
            myTemplate.KeyField = "ViewProfile_Groups_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "VIEWPROFILE_GROUPS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.ViewProfile_Groups";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for ViewProfile_Tabs entries
        /// </summary>
        public static DataTemplate GetViewProfile_TabsTemplate()
        {
            // Returned by GetSelectedTemplate for ViewProfile_Tabs items. It uses the full update
            // and delete suffixes.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(ViewProfile_Tabs);
            myTemplate.ListCommand = "viewprofile_tabslist";
            myTemplate.InitEditCommand = "viewprofile_tabsview";
            myTemplate.UpdateCommand = "viewprofile_tabsupdate";
            myTemplate.DeleteCommand = "viewprofile_tabsdelete";
            myTemplate.KeyField = "ViewProfile_Tabs_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "VIEWPROFILE_TABS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.ViewProfile_Tabs";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for ViewProfile_Modules entries
        /// </summary>
        public static DataTemplate GetViewProfile_ModulesTemplate()
        {
            // Module link for view profiles, keyed by ViewProfile_Modules_id. Not in the
            // dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(ViewProfile_Modules);
            myTemplate.ListCommand = "viewprofile_moduleslist";
            myTemplate.InitEditCommand = "viewprofile_modulesview";
            myTemplate.UpdateCommand = "viewprofile_modulesupdate";
            myTemplate.DeleteCommand = "viewprofile_modulesdelete";
            myTemplate.KeyField = "ViewProfile_Modules_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "VIEWPROFILE_MODULES";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.ViewProfile_Modules";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for ViewProfileColumn entries
        /// </summary>
        public static DataTemplate GetViewProfileColumnTemplate()
        {
            // Column entries of a view profile. Not in the dispatcher chain, unlike
            // RuleProfileColumn, which is.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(ViewProfileColumn);
            myTemplate.ListCommand = "viewprofilecolumnlist";
            myTemplate.InitEditCommand = "viewprofilecolumnview";
            myTemplate.UpdateCommand = "viewprofilecolumnupdate";
            myTemplate.DeleteCommand = "viewprofilecolumndelete";
            myTemplate.KeyField = "ViewProfileColumn_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "VIEWPROFILECOLUMN";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.ViewProfileColumn";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for DefaultValue entries
        /// </summary>
        public static DataTemplate GetDefaultValueTemplate()
        {
            // Default values use the plain defaultvalue prefix and AdminServlet. Not in the
            // dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(DefaultValue);
            myTemplate.ListCommand = "defaultvaluelist";
            myTemplate.InitEditCommand = "defaultvalueview";
            myTemplate.UpdateCommand = "defaultvalueupdate";
            myTemplate.DeleteCommand = "defaultvaluedelete";
            myTemplate.KeyField = "DefaultValue_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "DEFAULTVALUE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.DefaultValue";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for Phase entries
        /// </summary>
        public static DataTemplate GetPhaseTemplate()
        {
            // Served through MatterServlet with the upper-case key Phase_ID. Not in the dispatcher
            // chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Phase);
            myTemplate.ListCommand = "phaselist";
            myTemplate.InitEditCommand = "phaseview";
            myTemplate.UpdateCommand = "phaseupdate";
            myTemplate.DeleteCommand = "phasedelete";
            myTemplate.KeyField = "Phase_ID";
            myTemplate.ServerSideObject = "com.norlania.servlets.MatterServlet";
            myTemplate.Source = "PHASE";
            myTemplate.ServerClass = "com.norlania.dataclasses.matter.Phase";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for MatterTypePhase entries
        /// </summary>
        public static DataTemplate GetMatterTypePhaseTemplate()
        {
            // Links matter types to phases through MatterServlet. Update and delete end in upd and
            // del.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(MatterTypePhase);
            myTemplate.ListCommand = "mattertypephaselist";
            myTemplate.InitEditCommand = "mattertypephaseview";
            myTemplate.UpdateCommand = "mattertypephaseupd";
            myTemplate.DeleteCommand = "mattertypephasedel";
            myTemplate.KeyField = "MatterTypePhase_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.MatterServlet";
            myTemplate.Source = "MATTERTYPEPHASE";
            myTemplate.ServerClass = "com.norlania.dataclasses.matter.MatterTypePhase";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for RelationshipClass entries
        /// </summary>
        public static DataTemplate GetRelationshipClassTemplate()
        {
            // Served through the EntityServlet under the secretariat servlet package, with a
            // server class in the secretariat data package.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(RelationshipClass);
            myTemplate.ListCommand = "relationshipclasslist";
            myTemplate.InitEditCommand = "relationshipclassview";
            myTemplate.UpdateCommand = "relationshipclassupd";
            myTemplate.DeleteCommand = "relationshipclassdel";
            myTemplate.KeyField = "RelationshipClass_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.secretariat.EntityServlet";
            myTemplate.Source = "RELATIONSHIPCLASS";
            myTemplate.ServerClass = "com.norlania.dataclasses.secretariat.RelationshipClass";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for PermanentRelationship entries
        /// </summary>
        public static DataTemplate GetPermanentRelationshipTemplate()
        {
            // Uses the same EntityServlet as RelationshipClass, but its server class sits one
            // package deeper, under secretariat.entity.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(PermanentRelationship);
            myTemplate.ListCommand = "permanentrelationshiplist";
            myTemplate.InitEditCommand = "permanentrelationshipview";
            myTemplate.UpdateCommand = "permanentrelationshipupd";
            myTemplate.DeleteCommand = "permanentrelationshipdel";
            myTemplate.KeyField = "PermanentRelationship_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.secretariat.EntityServlet";
            myTemplate.Source = "PERMANENTRELATIONSHIP";
            myTemplate.ServerClass = "com.norlania.dataclasses.secretariat.entity.PermanentRelationship";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for RuleProfile entries
        /// </summary>
        public static DataTemplate GetRuleProfileTemplate()
        {
            // Returned by GetSelectedTemplate for RuleProfile items. Its relationships reuse the
            // names TabView and ColumnView from the view profile template.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(RuleProfile);
            myTemplate.ListCommand = "ruleprofilelist";
            myTemplate.InitEditCommand = "ruleprofileview";
            myTemplate.UpdateCommand = "ruleprofileupdate";
            myTemplate.DeleteCommand = "ruleprofiledelete";
            myTemplate.KeyField = "RuleProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "RULEPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.RuleProfile";
            // Both relationships are built from ruleProfile_id on both sides, so a caller that
            // looks them up by name gets rule-profile links here and view-profile links from
            // GetViewProfileTemplate.
            myTemplate.AddRelationship("TabView", new RelationshipInfo("ruleProfile_id", "ruleProfile_id"));
            myTemplate.AddRelationship("ColumnView", new RelationshipInfo("ruleProfile_id", "ruleProfile_id"));
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for RuleProfile_LookupCode entries
        /// </summary>
        public static DataTemplate GetRuleProfile_LookupCodeTemplate()
        {
            // Links rule profiles to lookup codes. Not in the dispatcher chain, unlike
            // RuleProfile_Tabs and RuleProfileColumn.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(RuleProfile_LookupCode);
            myTemplate.ListCommand = "ruleprofile_lookupcodelist";
            myTemplate.InitEditCommand = "ruleprofile_lookupcodeview";
            myTemplate.UpdateCommand = "ruleprofile_lookupcodeupdate";
            myTemplate.DeleteCommand = "ruleprofile_lookupcodedelete";
            myTemplate.KeyField = "RuleProfile_LookupCode_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "RULEPROFILE_LOOKUPCODE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.RuleProfile_LookupCode";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for RuleProfile_Tabs entries
        /// </summary>
        public static DataTemplate GetRuleProfile_TabsTemplate()
        {
            // Returned by GetSelectedTemplate for RuleProfile_Tabs items. It uses the full update
            // and delete suffixes.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(RuleProfile_Tabs);
            myTemplate.ListCommand = "ruleprofile_tabslist";
            myTemplate.InitEditCommand = "ruleprofile_tabsview";
            myTemplate.UpdateCommand = "ruleprofile_tabsupdate";
            myTemplate.DeleteCommand = "ruleprofile_tabsdelete";
            myTemplate.KeyField = "RuleProfile_Tabs_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "RULEPROFILE_TABS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.RuleProfile_Tabs";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for RuleProfileColumn entries
        /// </summary>
        public static DataTemplate GetRuleProfileColumnTemplate()
        {
            // Returned by GetSelectedTemplate for RuleProfileColumn items, keyed by
            // RuleProfileColumn_id.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(RuleProfileColumn);
            myTemplate.ListCommand = "ruleprofilecolumnlist";
            myTemplate.InitEditCommand = "ruleprofilecolumnview";
            myTemplate.UpdateCommand = "ruleprofilecolumnupdate";
            myTemplate.DeleteCommand = "ruleprofilecolumndelete";
            myTemplate.KeyField = "RuleProfileColumn_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "RULEPROFILECOLUMN";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.RuleProfileColumn";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for Task entries
        /// </summary>
        public static DataTemplate GetTaskTemplate()
        {
            // Served through MatterServlet with the upper-case key Task_ID and a server class in
            // the matter package. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Task);
            myTemplate.ListCommand = "tasklist";
            myTemplate.InitEditCommand = "taskview";
            myTemplate.UpdateCommand = "taskupdate";
            myTemplate.DeleteCommand = "taskdelete";
            myTemplate.KeyField = "Task_ID";
            myTemplate.ServerSideObject = "com.norlania.servlets.MatterServlet";
            myTemplate.Source = "TASK";
            myTemplate.ServerClass = "com.norlania.dataclasses.matter.Task";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for Person entries
        /// </summary>
        public static DataTemplate GetPersonTemplate()
        {
            DataTemplate myTemplate = new DataTemplate();
            // The type is fully qualified as Caldalix.Suite.Data.Person. No DeleteCommand is set,
            // so that property keeps its DataTemplate default.
            myTemplate.DataItemType = typeof(Caldalix.Suite.Data.Person);
            // The list command is the plural peoplelist while the view and update commands use the
            // singular person prefix. The server class is LkupPerson and the source is PEOPLE. Not
            // in the dispatcher chain.
            myTemplate.ListCommand = "peoplelist";
            myTemplate.InitEditCommand = "personview";
            myTemplate.UpdateCommand = "personupdate";
            myTemplate.KeyField = "Person_id";
            
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LkupPerson";
            myTemplate.Source = "PEOPLE";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for Company entries
        /// </summary>
        public static DataTemplate GetCompanyTemplate()
        {
            // Items are typed as Entity while the commands, source and server class name Company.
            // The key is entity_eid. No DeleteCommand is set, and the server-side object is
            // PeopleEntityServlet. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Entity);
            myTemplate.ListCommand = "companylist";
            myTemplate.InitEditCommand = "companyview";
            myTemplate.UpdateCommand = "companyupdate";
            myTemplate.KeyField = "entity_eid";
            myTemplate.ServerSideObject = "com.norlania.servlets.PeopleEntityServlet";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Company";
            myTemplate.Source = "COMPANY";
            return myTemplate;
        }

        /// <summary>
        /// Return the Template used for DynamicFilter entries
        /// </summary>
        public static DataTemplate GetDynamicFilterTemplate()
        {
            // No DeleteCommand is set, so it keeps DataTemplate's default. GetSelectedTemplate has
            // a branch for DynamicFilterValue but none for DynamicFilter.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(DynamicFilter);
            myTemplate.ListCommand = "dynamicfilterlist";
            myTemplate.InitEditCommand = "dynamicfilterview";
            myTemplate.UpdateCommand = "dynamicfilterupdate";
            myTemplate.KeyField = "DynamicFilter_ID";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.DynamicFilter";
            myTemplate.Source = "DYNAMICFILTER";
            return myTemplate;
        }

        /// <summary>
        /// Return the Template used for DynamicFilterValue entries
        /// </summary>
        public static DataTemplate GetDynamicFilterValueTemplate()
        {
            // Returned by GetSelectedTemplate for DynamicFilterValue items. Unlike the parent
            // filter template it sets all four commands.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(DynamicFilterValue);
            myTemplate.ListCommand = "dynamicfiltervaluelist";
            myTemplate.InitEditCommand = "dynamicfiltervalueview";
            myTemplate.UpdateCommand = "dynamicfiltervalueupdate";
            myTemplate.DeleteCommand = "dynamicfiltervaluedelete";
            myTemplate.KeyField = "DynamicFilterValue_ID";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.DynamicFilterValue";
            myTemplate.Source = "DYNAMICFILTERVALUE";
            return myTemplate;
        }

        /// <summary>
        /// Return the Template used for Widget entries
        /// </summary>
        public static DataTemplate GetWidgetTemplate()
        {
            // Returned by GetSelectedTemplate for Widget items. WidgetTabs, WidgetAccessProfile
            // and WidgetAccess have their own getters.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(Widget);
            myTemplate.ListCommand = "widgetlist";
            myTemplate.InitEditCommand = "widgetview";
            myTemplate.UpdateCommand = "widgetupdate";
            myTemplate.DeleteCommand = "widgetdelete";
            myTemplate.KeyField = "Widget_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "WIDGET";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.Widget";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for ScriptJob entries
        /// </summary>
        public static DataTemplate GetScriptJobTemplate()
        {
            // Returned by GetSelectedTemplate for ScriptJob items. It is served through
            // InvoiceServlet with a server class under the invoice package.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(ScriptJob);
            myTemplate.ListCommand = "scriptjoblist";
            myTemplate.InitEditCommand = "scriptjobview";
            myTemplate.UpdateCommand = "scriptjobupdate";
            myTemplate.DeleteCommand = "scriptjobdelete";
            myTemplate.KeyField = "ScriptJob_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.InvoiceServlet";
            myTemplate.Source = "SCRIPTJOB";
            myTemplate.ServerClass = "com.norlania.dataclasses.invoice.ScriptJob";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for WidgetAccessProfile entries
        /// </summary>
        public static DataTemplate GetWidgetAccessProfileTemplate()
        {
            // Returned by GetSelectedTemplate for WidgetAccessProfile items, with the same
            // profile-and-Details form as the other access profiles.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(WidgetAccessProfile);
            myTemplate.ListCommand = "widgetaccessprofilelist";
            myTemplate.InitEditCommand = "widgetaccessprofileview";
            myTemplate.UpdateCommand = "widgetaccessprofileupdate";
            myTemplate.DeleteCommand = "widgetaccessprofiledelete";
            myTemplate.KeyField = "WidgetAccessProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "WIDGETACCESSPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.WidgetAccessProfile";
            // Details is built from widgetAccessProfile_id on both sides, following the same form
            // as the other access profiles.
            myTemplate.AddRelationship("Details", new RelationshipInfo("widgetAccessProfile_id", "widgetAccessProfile_id"));
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for WidgetAccess entries
        /// </summary>
        public static DataTemplate GetWidgetAccessTemplate()
        {
            // Access entries under a widget access profile. Not in the dispatcher chain.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(WidgetAccess);
            myTemplate.ListCommand = "widgetaccesslist";
            myTemplate.InitEditCommand = "widgetaccessview";
            myTemplate.UpdateCommand = "widgetaccessupdate";
            myTemplate.DeleteCommand = "widgetaccessdelete";
            myTemplate.KeyField = "WidgetAccess_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "WIDGETACCESS";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.WidgetAccess";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Users_WP entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_Users_WPTemplate()
        {
            // User-side _WP link template. Its commands spell out usersecuritywidgetaccessprofile
            // and then the usual suffixes.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Users_WP);
            myTemplate.ListCommand = "usersecuritywidgetaccessprofilelist";
            myTemplate.InitEditCommand = "usersecuritywidgetaccessprofileview";
            myTemplate.UpdateCommand = "usersecuritywidgetaccessprofileupdate";
            myTemplate.DeleteCommand = "usersecuritywidgetaccessprofiledelete";
            myTemplate.KeyField = "SecurityAttribute_Users_WP_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_USERS_WP";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.SecurityAttribute_Users_WP";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for SecurityAttribute_Groups_WP entries
        /// </summary>
        public static DataTemplate GetSecurityAttribute_Groups_WPTemplate()
        {
            // Group-side _WP link template. It mirrors the user-side names with group in place of
            // user.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(SecurityAttribute_Groups_WP);
            myTemplate.ListCommand = "groupsecuritywidgetaccessprofilelist";
            myTemplate.InitEditCommand = "groupsecuritywidgetaccessprofileview";
            myTemplate.UpdateCommand = "groupsecuritywidgetaccessprofileupdate";
            myTemplate.DeleteCommand = "groupsecuritywidgetaccessprofiledelete";
            myTemplate.KeyField = "SecurityAttribute_Groups_WP_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "SECURITYATTRIBUTE_GROUPS_WP";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.SecurityAttribute_Groups_WP";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for LobbyProfile entries
        /// </summary>
        public static DataTemplate GetLobbyProfileTemplate()
        {
            // Returned by GetSelectedTemplate for LobbyProfile items. Its links to task, alert and
            // workflow profiles have the three getters that follow.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(LobbyProfile);
            myTemplate.ListCommand = "lobbyprofilelist";
            myTemplate.InitEditCommand = "lobbyprofileview";
            myTemplate.UpdateCommand = "lobbyprofileupdate";
            myTemplate.DeleteCommand = "lobbyprofiledelete";
            myTemplate.KeyField = "LobbyProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "LOBBYPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LobbyProfile";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for LobbyProfile_TaskProfile entries
        /// </summary>
        public static DataTemplate GetLobbyProfile_TaskProfileTemplate()
        {
            // Links lobby profiles to task profiles. Update and delete end in upd and del, like
            // the other LobbyProfile link templates.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(LobbyProfile_TaskProfile);
            myTemplate.ListCommand = "lobbyprofile_taskprofilelist";
            myTemplate.InitEditCommand = "lobbyprofile_taskprofileview";
            myTemplate.UpdateCommand = "lobbyprofile_taskprofileupd";
            myTemplate.DeleteCommand = "lobbyprofile_taskprofiledel";
            myTemplate.KeyField = "LobbyProfile_TaskProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "LOBBYPROFILE_TASKPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LobbyProfile_TaskProfile";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for LobbyProfile_AlertProfile entries
        /// </summary>
        public static DataTemplate GetLobbyProfile_AlertProfileTemplate()
        {
            // Links lobby profiles to alert profiles, with the same suffixes and AdminServlet.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(LobbyProfile_AlertProfile);
            myTemplate.ListCommand = "lobbyprofile_alertprofilelist";
            myTemplate.InitEditCommand = "lobbyprofile_alertprofileview";
            myTemplate.UpdateCommand = "lobbyprofile_alertprofileupd";
            myTemplate.DeleteCommand = "lobbyprofile_alertprofiledel";
            myTemplate.KeyField = "LobbyProfile_AlertProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "LOBBYPROFILE_ALERTPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LobbyProfile_AlertProfile";
            return myTemplate;
        }
        /// <summary>
        /// Return the Template used for LobbyProfile_WorkflowProfile entries
        /// </summary>
        public static DataTemplate GetLobbyProfile_WorkflowProfileTemplate()
        {
            // Links lobby profiles to workflow profiles, the last of the three LobbyProfile link
            // templates.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(LobbyProfile_WorkflowProfile);
            myTemplate.ListCommand = "lobbyprofile_workflowprofilelist";
            myTemplate.InitEditCommand = "lobbyprofile_workflowprofileview";
            myTemplate.UpdateCommand = "lobbyprofile_workflowprofileupd";
            myTemplate.DeleteCommand = "lobbyprofile_workflowprofiledel";
            myTemplate.KeyField = "LobbyProfile_WorkflowProfile_id";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "LOBBYPROFILE_WORKFLOWPROFILE";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LobbyProfile_WorkflowProfile";
            return myTemplate;
        }

        /// <summary>
        /// Return the Template used for the matter types synced to legal hold
        /// </summary>
        public static DataTemplate GetMatterTypeSyncLHTemplate()
        {
            // Delegates to the private builder, so the result has the same settings as the other
            // two lookup getters. Each call still yields a new object, and a caller changing its
            // copy does not affect the others.
            return GetLhLookupCodesTemplate();
        }
        /// <summary>
        /// Return the Template used for the people statuses synced to legal hold
        /// </summary>
        public static DataTemplate GetPeopleStatusTemplate()
        {
            // Same delegation as the matter type getter. The returned templates are identical in
            // every property, so the template alone cannot tell which list it was built for.
            return GetLhLookupCodesTemplate();
        }
        /// <summary>
        /// Return the Template used for the player roles synced to legal hold
        /// </summary>
        public static DataTemplate GetPlayerRolesSyncLHTemplate()
        {
            // The third delegate. All three entry points share one builder, so a change there
            // changes all three lists at once.
            return GetLhLookupCodesTemplate();
        }
        /// <summary>
        /// The three legal hold sync lists are lookup codes listed by "getlhlookups", which the
        /// callers pass with infotoget = mattertypes, peoplestatuses or playerroles.
        /// </summary>
        private static DataTemplate GetLhLookupCodesTemplate()
        {
            // Sets no edit, update or delete command, so those keep DataTemplate's defaults. The
            // key LookupCode_ID is the same name GetLookupCodeTemplate uses, but the item type
            // here is LhLookupCodes.
            DataTemplate myTemplate = new DataTemplate();
            myTemplate.DataItemType = typeof(LhLookupCodes);
            myTemplate.ListCommand = "getlhlookups";
            myTemplate.KeyField = "LookupCode_ID";
            myTemplate.ServerSideObject = "com.norlania.servlets.AdminServlet";
            myTemplate.Source = "LHLOOKUPCODES";
            myTemplate.ServerClass = "com.norlania.dataclasses.bsicommon.LhLookupCodes";
            return myTemplate;
        }
    }
}
