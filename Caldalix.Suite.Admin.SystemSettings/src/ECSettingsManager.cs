/*
 * Builds and runs the system settings admin area. Initialize creates the settings page and hooks
 * its Load event. The load handler then reads each settings object from the server, binds it to an
 * editor and adds that editor as a sub page. The editors' save, browse, selection and preview
 * events call back into this class. It writes changed data through DataFactory or the settings
 * objects' Put method and sets SessionDataChanged on the session state. Matter number rules for
 * the current generation style are held in autoMatterNumbers and reloaded after each change.
 * Initialize must run first, because every handler reads editor fields that the load handler
 * fills.
 */
using Caldalix.Suite.Net;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Caldalix.Suite.Data;
using System.Collections;
using Caldalix;
using System.Xml;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.SystemSettings
{
    /// <summary>
    /// Each instance owns one settings page and the editors placed on it. Apart from the Legal
    /// Section category ID and the data templates, which are static, all state is held in instance
    /// fields.
    /// </summary>
    public class ECSettingsManager
    {
        /// <summary>
        /// Holds the six data templates used by the DataFactory calls in this class. The static
        /// constructor fetches all of them once, before the first of these fields is read.
        /// </summary>
        private static class DataTemplates
        {
            static DataTemplates()
            {
                AutoMatterNumber = AdminTemplates.GetAutoMatterNumberTemplate();
                Company = AdminTemplates.GetCompanyTemplate();
                LogicalGroup = AdminTemplates.GetLogicalGroupTemplate();
                LookupCode = AdminTemplates.GetLookupCodeTemplate();
                LookupCodeCategory = AdminTemplates.GetLookupCodeCategoryTemplate();
                Person = AdminTemplates.GetPersonTemplate();
            }

            public static readonly DataTemplate AutoMatterNumber;
            public static readonly DataTemplate Company;
            public static readonly DataTemplate LogicalGroup;
            public static readonly DataTemplate LookupCode;
            public static readonly DataTemplate LookupCodeCategory;
            public static readonly DataTemplate Person;
        }

        /// <summary>
        /// The ID of the lookup category named Legal Section. The property below queries and stores
        /// it while it is null, and because it is static every instance shares it.
        /// </summary>
        private static NullableInt32 legalSectionLookupCodeCategory_ID;
        private AdminTreePage adminTreePage;
        
        /// <summary>
        /// Rules for the style currently chosen in matterNumbersEditor, each with its Preview
        /// filled in. InitAutoMatterNumbers replaces this list, and it is shown in
        /// matterNumbersDetailBrowser.
        /// </summary>
        private IExtBindingList autoMatterNumbers;

        private EbillingSettingsManager ebillingManager;
        private CorridorSettingsManager corridorManager;

        private ECGeneralSettingsEditor generalEditor;
        /// <summary>
        /// The key choices offered when a new rule is created. legalSections, logicalGroups and
        /// matterTypes are each loaded by their Init method only from Show, and only for new rules.
        /// </summary>
        private IList legalSections;
        private IList logicalGroups;

        /// <summary>
        /// Set by ShowAutoMatterNumbers. It stays null until the rule browser has been opened once,
        /// which is why RefreshAutoMatterNumbers checks it before use.
        /// </summary>
        private ECMatterNumbersSettingsDetailBrowser matterNumbersDetailBrowser;
        /// <summary>
        /// Replaced by a new editor each time a detail dialog opens. The save and preview handlers
        /// read GenerationStyle and IsNew from this field, so they always see the most recent
        /// dialog.
        /// </summary>
        private ECMatterNumbersSettingsDetailEditor matterNumbersDetailEditor;
        private ECMatterNumbersSettingsEditor matterNumbersEditor;
        /// <summary>
        /// Read in the load handler. The style handler keeps its generation type in step with the
        /// editor, and matterNumbersEditor_OnSave writes it back. The editor itself is bound to a
        /// separate object that is read at the same time.
        /// </summary>
        private ECMatterNumbersSettings matterNumbersSettings;

        private IList matterTypes;
        private IList playerTypes;
        /// <summary>
        /// Maps each player type from InitPlayerAndRoleTypes to its list of role codes. The three
        /// contact selection handlers index it with the selected player type.
        /// </summary>
        private IDictionary<LookupCode, System.Collections.IList> playerRoles;

        private ECInvoiceSettings invoiceSettings;
        private ECInvoiceSettingsEditor invoiceSettingsEditor;

        private HomePageMessage messageSettings;
        private SuiteHomePageMessageSettingsEditor messageEditor; 
        /// <summary>
        /// Asks the server for the lookup category named Legal Section and stores its ID only if
        /// the returned name matches, ignoring case. If nothing comes back or the name differs, the
        /// field stays null and the next read queries again.
        /// </summary>
        public static NullableInt32 LegalSectionLookupCodeCategory_ID
        {
            get
            {
                if (legalSectionLookupCodeCategory_ID.IsNull)
                {
                    DataFactory factory = new DataFactory();
                    System.Collections.Generic.IDictionary<string, string> serverParameters = new System.Collections.Generic.Dictionary<string, string>();
                    serverParameters.Add("categoryName", "Legal Section");

                    // The category name is the only server parameter, and a null result is allowed
                    // and checked below.
                    LookupCodeCategory legalSectionCategory = (LookupCodeCategory)factory.GetItem(DataTemplates.LookupCodeCategory, serverParameters, null, false);

                    if (legalSectionCategory != null)
                    {
                        if (!legalSectionCategory.CategoryName.IsNull)
                        {
                            if (legalSectionCategory.CategoryName.Value.Equals("Legal Section", StringComparison.InvariantCultureIgnoreCase))
                            {
                                legalSectionLookupCodeCategory_ID = legalSectionCategory.LookupCodeCategory_ID;
                            }
                        }
                    }
                }
                return legalSectionLookupCodeCategory_ID;
            }
        }

        /// <summary>
        /// Returns the caption for the key column of a rule list. ForEntireSystem, or any other
        /// style without a case here, returns null.
        /// </summary>
        public static string KeyCaption(ECMatterNumbersSettings.GenerationStyle generationStyle)
        {
            switch (generationStyle)
            {
                case ECMatterNumbersSettings.GenerationStyle.ByMatterType:
                    return "Matter Type";

                case ECMatterNumbersSettings.GenerationStyle.ByLogicalGroup:
                    return "Logical Group";

                case ECMatterNumbersSettings.GenerationStyle.ByLegalSection:
                    return "Legal Section";
            }
            return null;
        }

        /// <summary>
        /// Runs once when the settings page loads and adds the sub pages in this order: home page
        /// message, general settings, matter numbers, ebilling, corridor, invoice settings and the
        /// last panel. Each editor gets its data and event handlers before it is added.
        /// </summary>
        private void adminTreePage_Load(object sender, EventArgs e)
        {
            DataFactory dataFactory = new DataFactory();

            // read database for the message (it should be only 1 row).
            System.Collections.IList list = GetHomePageMessage();
            // If no message is stored, a new item is created from the template so the editor
            // always has data. Saving it later goes through UpdateItem in ecMessageEditor_OnSave.
            if (list != null && list.Count > 0)
            {
                messageSettings = (HomePageMessage)list[0];
            }
            else
            {
                messageSettings = (HomePageMessage)dataFactory.CreateItem(AdminTemplates.GetHomePageMessageTemplate());
            }

            // create the admin tree editor page for the home page messages
            this.messageEditor = new SuiteHomePageMessageSettingsEditor();
            this.messageEditor.Data = this.messageSettings;
            this.messageEditor.OnSave += new EventHandler<SaveEventArgs>(this.ecMessageEditor_OnSave);
            // add the message editor to the admin tree.
            this.adminTreePage.AddSubPage(this.messageEditor);            

            // building the admin tree
            this.generalEditor = new ECGeneralSettingsEditor();
            this.generalEditor.BrowseForOurCompanyEntity += new EventHandler(this.generalEditor_BrowseForOurCompanyEntity);
            this.generalEditor.OnSave += new EventHandler<SaveEventArgs>(this.generalEditor_OnSave);

            this.generalEditor.SelectedPrimaryVendorContactPlayerTypeChanged += new EventHandler(this.generalEditor_SelectedPrimaryVendorContactPlayerTypeChanged);
            this.generalEditor.SelectedPrimaryClientContactPlayerTypeChanged += new EventHandler(this.generalEditor_SelectedPrimaryClientContactPlayerTypeChanged);
            this.generalEditor.SelectedPrimaryLegalContactPlayerTypeChanged += new EventHandler(this.generalEditor_SelectedPrimaryLegalContactPlayerTypeChanged);            

            // Must run before PlayerTypes is set below, because it fills both playerTypes and the
            // playerRoles dictionary that the selection handlers index.
            this.InitPlayerAndRoleTypes();

            // Player lists and role lists both show and bind by CodeName, so a selected value is
            // the code name string.
            this.generalEditor.PlayerTypesDisplayMember = "CodeName";
            this.generalEditor.PlayerTypesValueMember = "CodeName";
            this.generalEditor.RoleTypesDisplayMember = "CodeName";
            this.generalEditor.RoleTypesValueMember = "CodeName";

            this.generalEditor.PlayerTypes = this.playerTypes;

            ECGeneralSettings settings = new ECGeneralSettings();
            settings.Get();
            
            this.generalEditor.Data = settings;
            // OurCompanyName is read from the settings just loaded, so Get must run first.
            this.generalEditor.OurCompanyEntityDisplayText = settings.OurCompanyName();
            this.generalEditor.SetPrimaryContactCheck();

            this.adminTreePage.AddSubPage(this.generalEditor);

            this.matterNumbersSettings = new ECMatterNumbersSettings();
            this.matterNumbersSettings.Get();

            this.matterNumbersEditor = new ECMatterNumbersSettingsEditor();
            // If no type is stored, the editor's style is left as it is.
            if (!this.matterNumbersSettings.MatterNumberGenerationType.IsNull)
            {
                // The stored integer is cast straight to the enum, so stored values must match the
                // enum's numeric values. GenerationStyleChanged converts back the same way with an
                // int cast.
                this.matterNumbersEditor.GenerationStyle = (ECMatterNumbersSettings.GenerationStyle)this.matterNumbersSettings.MatterNumberGenerationType.Value;
            }

            this.matterNumbersEditor.CustomizeMatterNumberGeneration += new EventHandler(this.matterNumbersEditor_CustomizeMatterNumberGeneration);
            this.matterNumbersEditor.GenerationStyleChanged += new EventHandler(this.matterNumbersEditor_GenerationStyleChanged);
            this.matterNumbersEditor.OnSave += new EventHandler<SaveEventArgs>(this.matterNumbersEditor_OnSave);            

            ECMatterNumbersSettings settings2 = new ECMatterNumbersSettings();
            settings2.Get();

            this.matterNumbersEditor.Data = settings2;
            this.adminTreePage.AddSubPage(this.matterNumbersEditor);

            // The ebilling and corridor managers handle their own settings, and only their
            // docklets are added here.
            this.ebillingManager = new EbillingSettingsManager();
            this.adminTreePage.AddSubPage(this.ebillingManager.EbillingSettingsDocklet);

            // corridor manager
            this.corridorManager = new CorridorSettingsManager();
            this.adminTreePage.AddSubPage(this.corridorManager.CorridorSettingsDocklet);

            this.invoiceSettingsEditor = new ECInvoiceSettingsEditor();

            // Create invoice settings
            this.invoiceSettings = new ECInvoiceSettings();
            this.invoiceSettings.Get();
            // Bind invoice settings to invoice settings editor
            this.invoiceSettingsEditor.Data = this.invoiceSettings;

            // The invoice editor's save and approver events are handled in the Invoice Settings
            // region below.
            this.invoiceSettingsEditor.OnSave += new EventHandler<Caldalix.SaveEventArgs>(InvoiceSettings_OnSave);

            this.invoiceSettingsEditor.AssociatePerson += new EventHandler<AssociatePersonEventArgs>(this.InvoiceSettings_OnAssociateApprover);
            this.adminTreePage.AddSubPage(this.invoiceSettingsEditor);

            this.adminTreePage.AddSubPage(new ECMLHMainPanel());
        }

        /// <summary>
        /// Saves the edited home page message. Data of any other type is ignored without error.
        /// </summary>
        private void ecMessageEditor_OnSave(object sender, SaveEventArgs e)
        {
            using (TraceUtil.TraceMethod())
            {
                object messageData = e.Data;
                HomePageMessage message = null;
                if (messageData is HomePageMessage)
                {
                    message = (HomePageMessage)messageData;
                    // Program ID 1 is the same value GetHomePageMessage filters by, so the saved
                    // row is the one found on the next load.
                    message.Program_id = 1;
                    DataFactory factory = new DataFactory();
                    DataTemplate template = AdminTemplates.GetHomePageMessageTemplate();
                    factory.UpdateItem(template, message);
                    SessionState.GetInstance().SessionDataChanged = true;
                }
            }
        }

        /// <summary>
        /// obtains the home page message for its use in the projects home page
        /// </summary>        
        private System.Collections.IList GetHomePageMessage()
        {
            // Reads the home page message rows stored under program ID 1. The load handler uses
            // only the first row.
            DataFactory dataFactory = new DataFactory();
            // Turned off before the query. The caller handles a null or empty list by creating a
            // new message.
            dataFactory.CreateDummyItem = false;
            System.Collections.Generic.Dictionary<string, string> serverParameters = new System.Collections.Generic.Dictionary<string, string>();
            serverParameters.Add("program_id", (1).ToString());
            IExtBindingList list = dataFactory.GetItems(AdminTemplates.GetHomePageMessageTemplate(), serverParameters, true); 
            return list;
        }

        /// <summary>
        /// Refresh handler for the company picker. If the filter ID is null and the filter text
        /// converts to null, it clears the list and makes no query.
        /// </summary>
        private void CompanySearchBrowser_RefreshList(object sender, EventArgs e)
        {
            CompanySearchBrowser browser = (CompanySearchBrowser)sender;

            if (browser.FilterID.IsNull && ZenvitiaUtil.EmptyStringToNull(browser.FilterText) == null)
            {
                browser.Companies = null;
                return;
            }

            DataFactory factory = new DataFactory();
            factory.DataType = typeof(Entity);

            Dictionary<string, string> serverParameters = new Dictionary<string, string>();
          
            // The ID filter wins over the text, so exactly one server parameter is sent.
            if (browser.FilterID.IsNull)
            {
                serverParameters.Add("nameFilter", browser.FilterText);
            }
            else
            {
                serverParameters.Add("entity_eid", browser.FilterID.ToString());
            }

            // Queries with the genericcompanylist command and Entity as the item type, so the
            // browser holds Entity objects that the picker code later casts.
            browser.Companies = factory.GetItems(ECSettingsManager.DataTemplates.Company, "genericcompanylist", serverParameters, false);
        }

        /// <summary>
        /// Deletes a rule by its ID string. The browser delete handler reloads the list afterwards.
        /// </summary>
        public void Delete(Data.AutoMatterNumber autoMatterNumber)
        {
            DataFactory factory = new DataFactory();
            factory.DeleteItem(ECSettingsManager.DataTemplates.AutoMatterNumber, autoMatterNumber.AutoMatterNumber_ID.ToString());
        }

        /// <summary>
        /// Opens a modal company picker, pre-filtered to the currently chosen company ID. On OK it
        /// writes the choice into the bound settings object, or null if nothing is selected, and
        /// the value is only stored when the general editor saves. Any other dialog result changes
        /// nothing.
        /// </summary>
        private void generalEditor_BrowseForOurCompanyEntity(object sender, EventArgs e)
        {
            CompanySearchBrowser companyBrowser = new CompanySearchBrowser();
            // The browser asks this class for its list through RefreshCompanies, which runs
            // CompanySearchBrowser_RefreshList.
            companyBrowser.RefreshCompanies += new EventHandler(this.CompanySearchBrowser_RefreshList);

            ECGeneralSettings settings = (ECGeneralSettings)this.generalEditor.Data;
            companyBrowser.FilterID = settings.OurCompanyEntity_EID;

            DetailsForm form = new DetailsForm();
            form.Text = "Choose Our Company Entity";
            form.AddTab(companyBrowser);

            if (form.ShowDialog() == DialogResult.OK)
            {
                Entity entity = (Entity)companyBrowser.SelectedCompany;
                if (entity == null)
                {
                    this.generalEditor.OurCompanyEntityDisplayText = null;
                    settings.OurCompanyEntity_EID = NullableTypes.NullableInt32.Null;
                }
                else
                {
                    this.generalEditor.OurCompanyEntityDisplayText = entity.Name.ToString();
                    settings.OurCompanyEntity_EID = entity.Entity_eid;
                }
            }
        }

        /// <summary>
        /// Put writes the settings. Save also sets SessionDataChanged, so setting it again here has
        /// the same result.
        /// </summary>
        private void generalEditor_OnSave(object sender, SaveEventArgs e)
        {
            this.Save((ECGeneralSettings)e.Data);
            SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Loads the role list for the selected vendor contact player type, and clears it when the
        /// selection is cleared. The selected item must be a key added by InitPlayerAndRoleTypes,
        /// or the dictionary indexer throws KeyNotFoundException.
        /// </summary>
        private void generalEditor_SelectedPrimaryVendorContactPlayerTypeChanged(object sender, EventArgs e)
        {
            if (this.generalEditor.SelectedPrimaryVendorContactPlayerType == null)
            {
                this.generalEditor.PrimaryVendorContactRoleTypes = null;
                return;
            }

            this.generalEditor.PrimaryVendorContactRoleTypes = this.playerRoles[(LookupCode)this.generalEditor.SelectedPrimaryVendorContactPlayerType];
        }

        /// <summary>
        /// Same lookup as the vendor handler, applied to the client contact role list.
        /// </summary>
        private void generalEditor_SelectedPrimaryClientContactPlayerTypeChanged(object sender, EventArgs e)
        {
            if (this.generalEditor.SelectedPrimaryClientContactPlayerType == null)
            {
                this.generalEditor.PrimaryClientContactRoleTypes = null;
                return;
            }

            this.generalEditor.PrimaryClientContactRoleTypes = this.playerRoles[(LookupCode)this.generalEditor.SelectedPrimaryClientContactPlayerType];
        }

        /// <summary>
        /// Same lookup as the vendor handler, applied to the legal contact role list.
        /// </summary>
        private void generalEditor_SelectedPrimaryLegalContactPlayerTypeChanged(object sender, EventArgs e)
        {
            if (this.generalEditor.SelectedPrimaryLegalContactPlayerType == null)
            {
                this.generalEditor.PrimaryLegalContactRoleTypes = null;
                return;
            }

            this.generalEditor.PrimaryLegalContactRoleTypes = this.playerRoles[(LookupCode)this.generalEditor.SelectedPrimaryLegalContactPlayerType];
        }

        /// <summary>
        /// Builds a preview for one rule. The style is sent as its integer and every rule field as
        /// a string, with each null field sent as an empty string. For example, a rule with
        /// LastNumber 41, ZeroFillSize 5 and no suffix sends lastNumber "41", zeroFillSize "5" and
        /// suffix "".
        /// </summary>
        public string GenerateMatterNumberPreview(ECMatterNumbersSettings.GenerationStyle style, Data.AutoMatterNumber parameters)
        {
            System.Collections.Generic.IDictionary<string, string> serverParams = new System.Collections.Generic.Dictionary<string, string>();
            serverParams.Add("generationType", ((int)style).ToString());
            serverParams.Add("type_cd", parameters.Type_CD.IsNull ? "" : parameters.Type_CD.ToString());
            serverParams.Add("logicalGroup_id", parameters.LogicalGroup_ID.IsNull ? "" : parameters.LogicalGroup_ID.ToString());
            serverParams.Add("usePrefix", parameters.UsePrefix.IsNull ? "" : parameters.UsePrefix.ToString());
            serverParams.Add("prefix", parameters.Prefix.IsNull ? "" : parameters.Prefix.ToString());
            serverParams.Add("prefixSeparator", parameters.PrefixSeparator.IsNull ? "" : parameters.PrefixSeparator.ToString());
            serverParams.Add("sequence", parameters.Sequence.IsNull ? "" : parameters.Sequence.ToString());
            serverParams.Add("lastNumber", parameters.LastNumber.IsNull ? "" : parameters.LastNumber.ToString());
            serverParams.Add("zeroFill", parameters.ZeroFill.IsNull ? "" : parameters.ZeroFill.ToString());
            serverParams.Add("zeroFillSize", parameters.ZeroFillSize.IsNull ? "" : parameters.ZeroFillSize.ToString());
            serverParams.Add("useSuffix", parameters.UseSuffix.IsNull ? "" : parameters.UseSuffix.ToString());
            serverParams.Add("suffix", parameters.Suffix.IsNull ? "" : parameters.Suffix.ToString());
            serverParams.Add("suffixSeparator", parameters.SuffixSeparator.IsNull ? "" : parameters.SuffixSeparator.ToString());
            serverParams.Add("type_cat", parameters.Type_Cat.IsNull ? "" : parameters.Type_Cat.ToString());
            return this.GenerateMatterNumberPreviewImpl(serverParams);
        }

        /// <summary>
        /// Builds a preview for the system-wide scheme, with the style fixed to ForEntireSystem.
        /// Settings fields are mapped onto the parameter names the rule overload uses: ZeroPadding
        /// goes to zeroFill and FillWithDigits to zeroFillSize. No type, group, last number or
        /// category parameters are sent.
        /// </summary>
        public string GenerateMatterNumberPreview(ECMatterNumbersSettings parameters)
        {
            System.Collections.Generic.IDictionary<string, string> serverParams = new System.Collections.Generic.Dictionary<string, string>();

            serverParams.Add("generationType", ((int)ECMatterNumbersSettings.GenerationStyle.ForEntireSystem).ToString());
            serverParams.Add("sequence", parameters.MatterNumberGenerationSequence.IsNull ? "" : parameters.MatterNumberGenerationSequence.ToString());
            serverParams.Add("usePrefix", parameters.MatterNumberGenerationHasPrefix.IsNull ? "" : parameters.MatterNumberGenerationHasPrefix.ToString());
            serverParams.Add("prefix", parameters.MatterNumberGenerationPrefix.IsNull ? "" : parameters.MatterNumberGenerationPrefix.ToString());
            serverParams.Add("prefixSeparator", parameters.MatterNumberGenerationPrefixSeparator.IsNull ? "" : parameters.MatterNumberGenerationPrefixSeparator.ToString());
            serverParams.Add("zeroFill", parameters.MatterNumberGenerationZeroPadding.IsNull ? "" : parameters.MatterNumberGenerationZeroPadding.ToString());
            serverParams.Add("zeroFillSize", parameters.MatterNumberGenerationFillWithDigits.IsNull ? "" : parameters.MatterNumberGenerationFillWithDigits.ToString());
            serverParams.Add("useSuffix", parameters.MatterNumberGenerationHasSuffix.IsNull ? "" : parameters.MatterNumberGenerationHasSuffix.ToString());
            serverParams.Add("suffix", parameters.MatterNumberGenerationSuffix.IsNull ? "" : parameters.MatterNumberGenerationSuffix.ToString());
            serverParams.Add("suffixSeparator", parameters.MatterNumberGenerationSuffixSeparator.IsNull ? "" : parameters.MatterNumberGenerationSuffixSeparator.ToString());
            
            return this.GenerateMatterNumberPreviewImpl(serverParams);
        }

        /// <summary>
        /// Runs the preview command on the server-side matter object and returns the MATTERNUMBER
        /// value read from the XML response.
        /// </summary>
        private string GenerateMatterNumberPreviewImpl(System.Collections.Generic.IDictionary<string, string> serverParams)
        {
            ServerLogicExecutor executor = new ServerLogicExecutor();
            executor.ServerSideObject = "com.norlania.servlets.MatterServlet";
            executor.ServerCommand = "automatternumberpreview";
            executor.AddServerParams(serverParams);
            executor.Execute();
            XmlTraverser serverMsg = new XmlTraverser(executor.ResponseAsXmlDocument());

            return serverMsg.GetSimpleStringValue("MATTERNUMBER");
        }
        
        /// <summary>
        /// Entry point. It creates the settings page and leaves all loading to the page's Load
        /// event, so nothing is read from the server until the page loads.
        /// </summary>
        public IAdminPage Initialize()
        {
            adminTreePage = new ECSettingsBrowser();
            adminTreePage.Load += new EventHandler(adminTreePage_Load);
            return adminTreePage;
        }

        /// <summary>
        /// Loads the rules for the style currently set on matterNumbersEditor, then computes each
        /// rule's preview, one server call per rule. It depends on the load handler having created
        /// matterNumbersEditor.
        /// </summary>
        private void InitAutoMatterNumbers()
        {            
            DataFactory factory = new DataFactory();

            IDictionary<string, string> filters = new Dictionary<string, string>();
            filters.Add("matterNumberGenerationStyle", ((int)matterNumbersEditor.GenerationStyle).ToString());

            autoMatterNumbers = factory.GetItems(ECSettingsManager.DataTemplates.AutoMatterNumber, filters, true);

            // The preview loop is skipped when DataList.IsEmpty reports the list as empty.
            if (!DataList.IsEmpty(autoMatterNumbers))
            {
                foreach (Caldalix.Suite.Data.AutoMatterNumber item in autoMatterNumbers)
                {
                    item.Preview = GenerateMatterNumberPreview(matterNumbersEditor.GenerationStyle, item); 
                }
            }
        }

        /// <summary>
        /// Loads the lookup codes of the Legal Section category. The filter uses the static
        /// category ID, which the property fetches first if it is still null.
        /// </summary>
        private void InitLegalSections()
        {            
            DataFactory factory = new DataFactory();

            IDictionary<string, string> filters = new Dictionary<string, string>();
            filters.Add("lookupCodeCategory_id", LegalSectionLookupCodeCategory_ID.ToString());

            legalSections = factory.GetItems(ECSettingsManager.DataTemplates.LookupCode, filters, false);
        }

        /// <summary>
        /// Loads only logical groups whose group type is Matter.
        /// </summary>
        private void InitLogicalGroups()
        {
            DataFactory factory = new DataFactory();

            IDictionary<string, string> filters = new Dictionary<string, string>();
            filters.Add("groupType", "Matter");

            logicalGroups = factory.GetItems(ECSettingsManager.DataTemplates.LogicalGroup, filters, false);
        }

        /// <summary>
        /// Filters by the fixed category value 38, the same number Show stores in Type_Cat for new
        /// rules of the ByMatterType style.
        /// </summary>
        private void InitMatterTypes()
        {
            DataFactory factory = new DataFactory();

            IDictionary<string, string> filters = new Dictionary<string, string>();
            filters.Add("lookupCodeCategory_id", 38.ToString());

            matterTypes = factory.GetItems(ECSettingsManager.DataTemplates.LookupCode, filters, false);
        }

        /// <summary>
        /// Fetches player types and their roles in one server call. The response holds a
        /// MATTERPLAYERTYPE list and, for each type, a list named MATTERPLAYERROLES_ followed by
        /// the type's ID. For a type with ID 7, the roles are read from MATTERPLAYERROLES_7.
        /// </summary>
        private void InitPlayerAndRoleTypes()
        {            
            ServerLogicExecutor executor = new ServerLogicExecutor();
            executor.ServerSideObject = "com.norlania.servlets.MatterServlet";
            executor.ServerCommand = "matterplayerroletypelist";
            
            executor.Execute();

            XmlTraverser serverMessage = new XmlTraverser(executor.ResponseAsXmlDocument());

            DataFactory factory = new DataFactory();
            factory.DataType = typeof(LookupCode);

            playerTypes = factory.GetItems(serverMessage, "MATTERPLAYERTYPE");
            // Capacity is set to the type count because each type adds exactly one entry. Two
            // equal LookupCode keys would make Add throw ArgumentException.
            playerRoles = new Dictionary<LookupCode, System.Collections.IList>(playerTypes.Count);

            IExtBindingList list;
            LookupCode role;
            foreach (LookupCode item in playerTypes)
            {
                // Each type gets a new list, so a type with no role entries maps to an empty list,
                // not null.
                list = new DataList();

                foreach (System.Collections.IDictionary wrapper in serverMessage.GetAll("MATTERPLAYERROLES_" + item.LookupCode_ID.ToString()))
                {
                    role = new LookupCode();
                    // Each role wrapper holds its code under a SUBCODE node, which initialises a
                    // new LookupCode.
                    role.Init(serverMessage.Get((XmlNode)wrapper["SUBCODE"]));
                    list.Add(role);
                }
                playerRoles.Add(item, list);
            }
        }

        /// <summary>
        /// Deletes the rule, then reloads so the open browser no longer shows it.
        /// </summary>
        private void matterNumbersDetailBrowser_OnDelete(object sender, DeleteEventArgs e)
        {
            Delete((Data.AutoMatterNumber)e.Data);
            RefreshAutoMatterNumbers();
        }

        /// <summary>
        /// Show blocks on a modal dialog, so the refresh runs only after the editor closes.
        /// </summary>
        private void matterNumbersDetailBrowser_OnEdit(object sender, EditEventArgs e)
        {
            Show((Data.AutoMatterNumber)e.Data, this.matterNumbersEditor.GenerationStyle);
            RefreshAutoMatterNumbers();
        }

        /// <summary>
        /// Opens a new-rule editor for the current style. The reload after the dialog closes picks
        /// up any rule that was saved.
        /// </summary>
        private void matterNumbersDetailBrowser_OnNew(object sender, NewEventArgs e)
        {
            Show(this.matterNumbersEditor.GenerationStyle);
            RefreshAutoMatterNumbers();
        }

        /// <summary>
        /// Handles saves from the detail editor, choosing by data type: either one rule or the
        /// system-wide settings. A new rule gets default numbering and its chosen key before the
        /// write.
        /// </summary>
        private void matterNumbersDetailEditor_OnSave(object sender, SaveEventArgs e)
        {
            if (e.Data is Data.AutoMatterNumber)
            {
                Data.AutoMatterNumber data = (Data.AutoMatterNumber)e.Data;
                if (matterNumbersDetailEditor.IsNew)
                {
                    // Defaults for a new rule. If neither value is set, both start at 1. If only
                    // Sequence is set, say to 100, LastNumber becomes 100 too. A LastNumber that
                    // is already set is kept.
                    if (data.LastNumber.IsNull && data.Sequence.IsNull)
                    {
                        data.LastNumber = 1;
                        data.Sequence = 1;
                    }
                    else
                    {
                        if (data.LastNumber.IsNull)
                        {
                            data.LastNumber = data.Sequence;
                        }
                    }

                    // Matter type and legal section rules keep their key code string in Type_CD,
                    // and logical group rules keep the group ID. Each cast unboxes, so
                    // SelectedKeyValue must hold exactly that nullable type.
                    switch (matterNumbersDetailEditor.GenerationStyle)
                    {
                        case ECMatterNumbersSettings.GenerationStyle.ByMatterType:
                        case ECMatterNumbersSettings.GenerationStyle.ByLegalSection:
                            data.Type_CD = (NullableTypes.NullableString)matterNumbersDetailEditor.SelectedKeyValue;
                            break;

                        case ECMatterNumbersSettings.GenerationStyle.ByLogicalGroup:
                            data.LogicalGroup_ID = (NullableTypes.NullableInt32)matterNumbersDetailEditor.SelectedKeyValue;
                            break;
                    }
                }
                // Save also reloads the rule list and sets SessionDataChanged.
                Save(data);
                SessionState.GetInstance().SessionDataChanged = true;
            }
            else if (e.Data is ECMatterNumbersSettings)
            {
                Save((ECMatterNumbersSettings)e.Data);
                SessionState.GetInstance().SessionDataChanged = true;
            }
        }

        /// <summary>
        /// Recomputes the preview for whatever object the detail editor is showing, using the rule
        /// overload or the system-wide overload by type. Any other object is ignored.
        /// </summary>
        private void matterNumbersDetailEditor_RefreshPreview(object sender, ObjectEventArgs e)
        {
            if (e.Object is Data.AutoMatterNumber)
            {
                ((Data.AutoMatterNumber)e.Object).Preview = GenerateMatterNumberPreview(this.matterNumbersDetailEditor.GenerationStyle, (Data.AutoMatterNumber)e.Object);
            }
            else if (e.Object is ECMatterNumbersSettings)
            {
                ((ECMatterNumbersSettings)e.Object).Preview = GenerateMatterNumberPreview((ECMatterNumbersSettings)e.Object);
            }
        }

        /// <summary>
        /// For ForEntireSystem, opens the detail editor on the shared settings object. Any other
        /// style reloads that style's rules and then opens the rule browser, so the browser starts
        /// with fresh data.
        /// </summary>
        private void matterNumbersEditor_CustomizeMatterNumberGeneration(object sender, EventArgs e)
        {
            if (matterNumbersEditor.GenerationStyle == ECMatterNumbersSettings.GenerationStyle.ForEntireSystem)
            {
                ECMatterNumbersSettings data = (ECMatterNumbersSettings)matterNumbersEditor.Data;
                Show(matterNumbersSettings);
            }
            else
            {
                RefreshAutoMatterNumbers();
                ShowAutoMatterNumbers();
            }
        }

        /// <summary>
        /// Copies the editor's style into matterNumbersSettings as an int, so the next save or
        /// system-wide detail view uses the style now chosen.
        /// </summary>
        private void matterNumbersEditor_GenerationStyleChanged(object sender, EventArgs e)
        {
            this.matterNumbersSettings.MatterNumberGenerationType = (int)this.matterNumbersEditor.GenerationStyle; 
        }

        /// <summary>
        /// Writes matterNumbersSettings, whose generation type the style handler above keeps
        /// current.
        /// </summary>
        private void matterNumbersEditor_OnSave(object sender, SaveEventArgs e)
        {            
            Save(matterNumbersSettings);
            SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Clears the browser before reloading, and sets its data again only when rules exist. An
        /// empty result therefore leaves the browser cleared instead of showing the old rows. With
        /// no browser open, only the field is reloaded.
        /// </summary>
        public void RefreshAutoMatterNumbers()
        {
            if(matterNumbersDetailBrowser != null)
            {
                matterNumbersDetailBrowser.Data = null;
            }
            InitAutoMatterNumbers();
            if (matterNumbersDetailBrowser != null && !DataList.IsEmpty(autoMatterNumbers))
            {
                matterNumbersDetailBrowser.Data = autoMatterNumbers;
            }
        }

        /// <summary>
        /// Writes the rule, then reloads so the browser and its previews show the stored values.
        /// </summary>
        public void Save(Data.AutoMatterNumber autoMatterNumber)
        {
            DataFactory factory = new DataFactory();
            factory.UpdateItem(ECSettingsManager.DataTemplates.AutoMatterNumber, autoMatterNumber);
            SessionState.GetInstance().SessionDataChanged = true;
            this.RefreshAutoMatterNumbers();
        }

        /// <summary>
        /// Put writes the general settings to the server.
        /// </summary>
        public void Save(ECGeneralSettings eCGeneralSettings)
        {
            eCGeneralSettings.Put();
            SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Put writes the matter number settings to the server.
        /// </summary>
        public void Save(ECMatterNumbersSettings eCMatterNumbersSettings)
        {
            eCMatterNumbersSettings.Put();
            SessionState.GetInstance().SessionDataChanged = true;
        }

        /// <summary>
        /// Opens a modal editor for one rule, where a null rule means a new one. IsNew is true when
        /// the rule has no ID. Only new rules get a list of keys to choose from, and existing rules
        /// show their Key in the trail and the title instead. A style value outside the enum is
        /// rejected first.
        /// </summary>
        public void Show(Data.AutoMatterNumber autoMatterNumber, ECMatterNumbersSettings.GenerationStyle generationStyle)
        {
            Exceptions.ThrowIfInvalidEnumValue((int)generationStyle, typeof(ECMatterNumbersSettings.GenerationStyle));

            UIObject.GetInstance().BreadCrumbTrail = "System Settings » Matter Number Generation";

            // obtain external data
            if (autoMatterNumber == null)
            {
                DataFactory factory = new DataFactory();
                // A new rule records which lookup category its key comes from: the fixed 38 for
                // matter types, the Legal Section category ID for legal sections, and nothing for
                // logical groups.
                autoMatterNumber = (Data.AutoMatterNumber)factory.CreateItem(ECSettingsManager.DataTemplates.AutoMatterNumber);

                switch (generationStyle)
                {
                    case ECMatterNumbersSettings.GenerationStyle.ByMatterType:
                        autoMatterNumber.Type_Cat = 38;
                        break;

                    case ECMatterNumbersSettings.GenerationStyle.ByLegalSection:
                        autoMatterNumber.Type_Cat = LegalSectionLookupCodeCategory_ID;
                        break;
                }
            }

            string detailFormTitle = null;
            // Stored in the field that matterNumbersDetailEditor_OnSave reads. Its GenerationStyle
            // decides there which key field a new rule gets.
            this.matterNumbersDetailEditor = new ECMatterNumbersSettingsDetailEditor();
            this.matterNumbersDetailEditor.GenerationStyle = generationStyle;
            this.matterNumbersDetailEditor.IsNew = autoMatterNumber.AutoMatterNumber_ID.IsNull;
            this.matterNumbersDetailEditor.OnSave += new EventHandler<SaveEventArgs>(this.matterNumbersDetailEditor_OnSave);
            this.matterNumbersDetailEditor.RefreshPreview += new EventHandler<ObjectEventArgs>(this.matterNumbersDetailEditor_RefreshPreview);

            switch (generationStyle)
            {
                case ECMatterNumbersSettings.GenerationStyle.ByMatterType:
                    UIObject.GetInstance().BreadCrumbTrail += " » By Matter Type";
                    if (matterNumbersDetailEditor.IsNew)
                    {
                        this.InitMatterTypes();
                        this.matterNumbersDetailEditor.Keys = matterTypes;
                        this.matterNumbersDetailEditor.KeysDisplayMember = "CodeName";
                        this.matterNumbersDetailEditor.KeysValueMember = "CodeName";
                        detailFormTitle = "Matter Type";
                    }
                    break;

                case ECMatterNumbersSettings.GenerationStyle.ByLogicalGroup:
                    UIObject.GetInstance().BreadCrumbTrail += " » By Logical Group";
                    if (matterNumbersDetailEditor.IsNew)
                    {
                        this.InitLogicalGroups();
                        this.matterNumbersDetailEditor.Keys = logicalGroups;
                        // Logical groups show Description and bind by LogicalGroup_id, which
                        // matches the LogicalGroup_ID cast on save.
                        this.matterNumbersDetailEditor.KeysDisplayMember = "Description";
                        this.matterNumbersDetailEditor.KeysValueMember = "LogicalGroup_id";
                        detailFormTitle = "Logical Group";
                    }
                    break;

                case ECMatterNumbersSettings.GenerationStyle.ByLegalSection:
                    UIObject.GetInstance().BreadCrumbTrail += " » By Legal Section";
                    if (matterNumbersDetailEditor.IsNew)
                    {
                        this.InitLegalSections();
                        this.matterNumbersDetailEditor.Keys = legalSections;
                        this.matterNumbersDetailEditor.KeysDisplayMember = "CodeName";
                        this.matterNumbersDetailEditor.KeysValueMember = "CodeName";
                        detailFormTitle = "Legal Section";
                    }
                    break;
            }

            // show panel
            if (this.matterNumbersDetailEditor.IsNew)
            {
                UIObject.GetInstance().BreadCrumbTrail += " » New rule";
            }
            else
            {                
                // For an existing rule, Key is used in the trail and as the dialog title,
                // replacing the null title left by the key setup above.
                UIObject.GetInstance().BreadCrumbTrail += " » " + autoMatterNumber.Key.ToString();
                detailFormTitle = autoMatterNumber.Key.ToString();
            }
            
            matterNumbersDetailEditor.Data = autoMatterNumber;

            DetailsForm form = new DetailsForm();
            form.Text = detailFormTitle;
            form.AddTab(this.matterNumbersDetailEditor);
            form.ShowDialog();          
        }

        /// <summary>
        /// Opens the editor for a new rule of the given style.
        /// </summary>
        public void Show(ECMatterNumbersSettings.GenerationStyle generationStyle)
        {
            Show(null, generationStyle);
        }

        /// <summary>
        /// Opens the system-wide detail editor when the settings type is ForEntireSystem. For any
        /// other stored type, it opens a new-rule editor for that style instead. A null argument
        /// throws before any UI changes.
        /// </summary>
        public void Show(ECMatterNumbersSettings eCMatterNumbersSettings)
        {
            Exceptions.ThrowIfNull(eCMatterNumbersSettings, "eCMatterNumbersSettings");

            UIObject.GetInstance().BreadCrumbTrail = "System Settings » Matter Number Generation » Details"; 

            if (eCMatterNumbersSettings.MatterNumberGenerationType == (int)ECMatterNumbersSettings.GenerationStyle.ForEntireSystem)
            {
                DetailsForm form = new DetailsForm();

                // No GenerationStyle or IsNew is set here. The save handler picks the settings
                // branch by the data's type, not by these flags.
                this.matterNumbersDetailEditor = new ECMatterNumbersSettingsDetailEditor();
                this.matterNumbersDetailEditor.OnSave += new EventHandler<SaveEventArgs>(this.matterNumbersDetailEditor_OnSave);
                this.matterNumbersDetailEditor.RefreshPreview += new EventHandler<ObjectEventArgs>(this.matterNumbersDetailEditor_RefreshPreview);

                form.Text = "Matter Number Generation Details";
                matterNumbersDetailEditor.Data = eCMatterNumbersSettings;
                form.AddTab(this.matterNumbersDetailEditor);
                form.ShowDialog();
            }
            else if (!eCMatterNumbersSettings.MatterNumberGenerationType.IsNull)
            {
                Show(null, (ECMatterNumbersSettings.GenerationStyle)eCMatterNumbersSettings.MatterNumberGenerationType.Value);
            }
        }

        /// <summary>
        /// Lists the rules loaded by the last refresh in a modal browser for the editor's current
        /// style. Callers reload first, as the customize handler does. The browser's new, edit and
        /// delete events change rules and then refresh this browser's data.
        /// </summary>
        public void ShowAutoMatterNumbers()
        {
            UIObject.GetInstance().BreadCrumbTrail = "System Settings » Matter Number Generation";

            string formTitle = null;

            switch (matterNumbersEditor.GenerationStyle)
            {
                case ECMatterNumbersSettings.GenerationStyle.ByMatterType:
                    UIObject.GetInstance().BreadCrumbTrail += " » By Matter Type";
                    formTitle = "Matter Types";
                    break;

                case ECMatterNumbersSettings.GenerationStyle.ByLogicalGroup:
                    UIObject.GetInstance().BreadCrumbTrail += " » By Logical Group";
                    formTitle = "Logical Groups";
                    break;

                case ECMatterNumbersSettings.GenerationStyle.ByLegalSection:
                    UIObject.GetInstance().BreadCrumbTrail += " » By Legal Section";
                    formTitle = "Legal Sections";
                    break;

            }

            // Stored in a field so RefreshAutoMatterNumbers can update it while the dialog is
            // open.
            matterNumbersDetailBrowser = new ECMatterNumbersSettingsDetailBrowser();
            matterNumbersDetailBrowser.GenerationStyle = matterNumbersEditor.GenerationStyle;
            matterNumbersDetailBrowser.OnNew += new EventHandler<NewEventArgs>(this.matterNumbersDetailBrowser_OnNew);
            matterNumbersDetailBrowser.OnEdit += new EventHandler<EditEventArgs>(this.matterNumbersDetailBrowser_OnEdit);
            matterNumbersDetailBrowser.OnDelete += new EventHandler<DeleteEventArgs>(this.matterNumbersDetailBrowser_OnDelete);

            if (!DataList.IsEmpty(autoMatterNumbers))
            {
                matterNumbersDetailBrowser.Data = autoMatterNumbers;
            }

            DetailsForm form = new DetailsForm();
            form.Text = formTitle; 
            form.AddTab(matterNumbersDetailBrowser);
            form.ShowDialog();
        }

        #region Invoice Settings
        /// <summary>
        /// Lets the invoice editor choose a master approver. On OK, the chosen person's ID and name
        /// are copied into the event args, and a null ID throws. Any other dialog result sets
        /// Cancel on the args.
        /// </summary>
        private void InvoiceSettings_OnAssociateApprover(object sender, AssociatePersonEventArgs e)
        {
            //Edit the approver
            PeopleSearchBrowser browser = new PeopleSearchBrowser();
            browser.Search += new EventHandler(MasterApproverBrowser_OnSearch);

            DetailsForm form = new DetailsForm();
            form.Text = "Master Approver";
            form.AddTab(browser);

            if (form.ShowDialog() == DialogResult.OK)
            {
                Exceptions.ThrowIfNull(browser.SelectedPerson_id, "Selected Person Id");
                e.Entity_eid = browser.SelectedPerson_id;
                e.EntityName = browser.SelectedPersonName;
            }
            else
            {
                // Cancel 
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Search handler for the approver picker. It clears the results first, then queries people
        /// whose name starts with the search text. Null, empty or all-whitespace text leaves the
        /// list cleared.
        /// </summary>
        private void MasterApproverBrowser_OnSearch(object sender, EventArgs e)
        {
            DataFactory factory = new DataFactory();
            if (sender is PeopleSearchBrowser)
            {
                ((PeopleSearchBrowser)sender).Data = null;
                string searchText = ((PeopleSearchBrowser)sender).SearchText;
                if ((searchText == null) || (searchText.Trim() == ""))
                    return;
                IDictionary<string, string> filters = new Dictionary<string, string>();
                filters.Add("nameStartsWith", searchText);
                IExtBindingList data = factory.GetItems(ECSettingsManager.DataTemplates.Person, filters, false);
                ((PeopleSearchBrowser)sender).Data = data;
            }
        }

        /// <summary>
        /// Writes the invoice settings sent with the event through Put and sets SessionDataChanged.
        /// </summary>
        private void InvoiceSettings_OnSave(object sender, SaveEventArgs e)
        {
            ((ECInvoiceSettings)e.Data).Put();
            SessionState.GetInstance().SessionDataChanged = true;
        }
        #endregion Invoice Settings
    }
}
