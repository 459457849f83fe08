/*
 * Runs a login dialog with two pages: a web-site credential page (index 0) and a database login
 * page (index 1). When the server needs no HTTP authentication, it shows only the database panel.
 * User edits pass through updatePageLogic into UpdateRequirePages, which writes the web fields
 * into the shared HttpConnectionSettings, decides which pages and buttons are enabled, and can
 * start web authentication. Slow handlers run on a BackgroundWorker through ExecuteHandler and
 * report back through ShowStatus and ConnectionState, which queue RealShowStatus and
 * RealConnectionState onto the UI thread with BeginInvoke. The initialized flag gates most
 * handlers: it stays false until the form is shown and is cleared again while fields are filled by
 * code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Web;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Threading;
using System.Xml;

using Caldalix;
using Caldalix.UI;

using AxSHDocVw;
using System.Security.Permissions;
using Caldalix.Net;
using Caldalix.Suite.Net;
namespace Caldalix.Suite.Authentication {
    /// <summary>
    /// Background work reports through the status members, which hand their UI changes to the UI
    /// thread with BeginInvoke instead of touching controls directly. Callers read the outcome
    /// through the public events and through Database, LoginName, Password and Platform.
    /// </summary>
    public class LoginForm : ZenvitiaForm, IStatusUpdater, ISynchronizeInvoke {
        ///////////////////////////////////////////////////////////
        // public methods
        public bool ShowUserInfo {
            get {
                return showUserInfo;
            }
            // The new value takes visible effect only when the queued RealConnectionState reaches
            // UpdateShowUserInfo. With false and the override box unchecked, the login fields
            // switch to single sign-on mode, which reads the forms login name from AppCredentials.
            set {
                showUserInfo = value;
                // BeginInvoke needs the window handle to exist. This reapplies the current
                // connection state to refresh the fields.
                BeginInvoke(new ConnectionStateDelegate(this.RealConnectionState), new Object[] { connectionState });
            }
        }
        /// <summary>
        /// Within this class it is null from construction until a SAML dialog closes with OK, and
        /// it is not cleared after that.
        /// </summary>
        public XmlDocument XmlLogin;
        /// <summary>
        /// Raised by the Cancel button, and by a user close while no login is in progress. In the
        /// close case the FormClosingEventArgs is passed on as the event argument.
        /// </summary>
        public event EventHandler CancelClicked;
        /// <summary>
        /// Raised synchronously on the UI thread, from the page-1 Login button and after a SAML
        /// dialog returns OK. In both cases controls are disabled and okClicked is true while the
        /// handlers run.
        /// </summary>
        public event EventHandler LoginClicked;
        public event EventHandler LoginClickedSaml;
        /// <summary>
        /// Raised from the handler that ExecuteHandler passes to the background worker, once web
        /// credentials are complete and differ from the last ones tried, or when no connection
        /// exists.
        /// </summary>
        public event EventHandler WebLoginClicked;
        /// <summary>
        /// Raised after F8 opens the settings dialog and the user accepts it, through
        /// ExecuteHandler like the other background handlers.
        /// </summary>
        public event EventHandler ServerUrlChanged;
        /// <summary>
        /// Raised at most once per new database and platform pair, and only while the server needs
        /// HTTP authentication.
        /// </summary>
        public event EventHandler DatabaseChanged;
        /// <summary>
        /// Raised from a Next click when the save type changed, or when a credential covered by the
        /// current save type differs from the stored value. Cookies are cleared just before it
        /// fires.
        /// </summary>
        public event EventHandler SettingsChanged;
        /// <summary>
        /// Set to true by RealShowStatus after a red error while not connected, and back to false
        /// by an error shown while connected. While true, every status update keeps the SAML button
        /// disabled.
        /// </summary>
        private bool samlDisabled = false;
        public bool SamlDisabled {
            get {
                return samlDisabled;
            }
            set {
                samlDisabled = value;
            }
        }

        /// <summary>
        /// Backs databasesHiddenBool. When true, SetDatabases ignores the list it is given and puts
        /// only the remembered database name into the combo text. This is separate from
        /// DatabasesHidden, which changes the combo style.
        /// </summary>
        public bool databasesHiddenFlag {
            get {
                return databasesHiddenBool;
            }
            set {
                databasesHiddenBool = value;
            }
        }
        /// <summary>
        /// Counts page-1 Login clicks. SAML logins do not count, and nothing in this class resets
        /// it.
        /// </summary>
        private int attempts = 0;
        /// <summary>
        /// showUserInfo is the requested mode and shownUserInfo the mode last applied. They start
        /// as true and false, so the first UpdateShowUserInfo call always writes the saved login
        /// and password into the fields.
        /// </summary>
        private bool showUserInfo = true;
        private bool shownUserInfo = false;
        /// <summary>
        /// Holds what the user typed while single sign-on mode covers the fields. It starts as the
        /// operating-system user name and an empty password.
        /// </summary>
        private string saveLoginText = Environment.UserName, savePasswordText = "";
        /// <summary>
        /// The values for which DatabaseChanged or web authentication was last started.
        /// HandleUpdateTick and UpdateRequirePages compare them with the current settings to decide
        /// whether to run again.
        /// </summary>
        private string currentDb = "", httpUser = "", httpPassword = "", httpDomain = "";
        /// <summary>
        /// The credentials snapshot taken on a successful connection. Preauthenticated compares the
        /// live fields against it.
        /// </summary>
        private string preauthUser = "", preauthPassword = "";
        private string preauthHttpUser = "", preauthHttpPassword = "", preauthHttpDomain = "";
        /// <summary>
        /// The same settings object the connection manager holds. UpdateRequirePages writes typed
        /// web credentials straight into it.
        /// </summary>
        private HttpConnectionSettings settings = null;
        /// <summary>
        /// The preferred database name. It is reselected after the list is refilled and is replaced
        /// by the user's choice only while connected.
        /// </summary>
        private string database;
        /// <summary>
        /// The display text of the preferred platform, applied to platformCombo in SetupDialog and
        /// updated only while connected.
        /// </summary>
        private string platform;
        private string applicationName;

        /// <summary>
        /// True only while every credential still matches the snapshot taken in RealConnectionState
        /// on a successful connection. Unless the override box was checked, the database login and
        /// password are not compared, because those fields then show the single sign-on
        /// placeholder. The web user, password and domain must always still match.
        /// </summary>
        public bool Preauthenticated {
            get {
                bool passed = (preauthUser == this.loginText.Text && preauthPassword == this.passwordText.Text);
                if (!preauthOverride) {
                    passed = true;
                }
                return preauthenticated && passed && (
                        preauthHttpUser == this.TextServerUser.Text &&
                        preauthHttpPassword == this.TextServerPassword.Text &&
                        preauthHttpDomain == this.TextServerDomain.Text
                    );
            }
            set {
                preauthenticated = value;
                BeginInvoke(new ConnectionStateDelegate(this.RealConnectionState), new Object[] { connectionState });
            }
        }
        public int Attempts {
            get { return attempts; }
        }
        /// <summary>
        /// Updated by both database combo handlers even before initialization. It can therefore
        /// hold text that is not in the list when the combo allows typing.
        /// </summary>
        public string Database {
            get { return selectedDatabase; }
        }
        public string LoginName {
            get { return selectedLoginName; }
        }
        /// <summary>
        /// Copied from passwordText in updatePageLogic. In single sign-on mode it can hold the
        /// placeholder text rather than a real password.
        /// </summary>
        public string Password {
            get { return selectedPassword; }
        }
        public DatabasePlatform Platform {
            get { return selectedPlatform; }
        }
        /// <summary>
        /// A value set here lasts only until UpdateRequirePages next runs and recomputes the button
        /// from the page's fields.
        /// </summary>
        public bool loginButtonEnabled {
            get { return this.loginButton.Enabled; }
            set { this.loginButton.Enabled = value; }
        }
        public bool cancelButtonEnabled {
            get { return this.cancelButton.Enabled; }
            set { this.cancelButton.Enabled = value; }
        }

        /// <summary>
        /// DropDown lets the user type a database name that is not in the list.
        /// </summary>
        public bool DatabasesHidden {
            set { databaseCombo.DropDownStyle = value ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
            get { return this.databaseCombo.DropDownStyle == ComboBoxStyle.DropDown; }
        }

        ///////////////////////////////////////////////////////////
        // private code/state
        #region codevar
        private bool databasesHiddenBool = false;
        /// <summary>
        /// Paired with currentDb. ResetLogin sets both, so the next database tick counts as a
        /// change.
        /// </summary>
        private DatabasePlatform currentPlatform = null;

        /// <summary>
        /// preauthenticated is set from outside through Preauthenticated. preauthOverride mirrors
        /// the override box and decides whether the login and password take part in the comparison.
        /// </summary>
        private bool preauthenticated = false;
        private bool preauthOverride = false;
        #endregion

        /// <summary>
        /// A manual-reset event: after a Cancel click it stays signalled until ExecuteHandler
        /// resets it for the next run.
        /// </summary>
        private ManualResetEvent cancelHandle = new ManualResetEvent(false);
        /// <summary>
        /// The start message of the latest background run. On failure the completion handler turns
        /// it into a text such as "Executing login validation failed!".
        /// </summary>
        private string currentInitialMessage = "";

        private void buttonsPanel_Paint(object sender, PaintEventArgs e) {
        }

        /// <summary>
        /// The application credentials are cleared before listeners hear of the cancel.
        /// </summary>
        private void cancelButton_Click(object sender, System.EventArgs e) {
            Caldalix.Suite.Net.SessionState.GetInstance().AppCredentials = null;
            OnCancelClicked(EventArgs.Empty);
        }

        /// <summary>
        /// The components container owns showHideTimer, because the timer was created with it, so
        /// disposing the container disposes the timer as well.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private Caldalix.UI.ZenvitiaButton loginButton;
        private Caldalix.UI.ZenvitiaButton cancelButton;
        private Caldalix.UI.ZenvitiaPanel buttonsPanel;
        private Caldalix.UI.ZenvitiaSpacer spacer;
        private Caldalix.UI.ZenvitiaTabControl loginPanels;
        private Caldalix.UI.ZenvitiaTabPage zenvitiaTabPage1;
        private Caldalix.UI.ZenvitiaFieldLabel LabelServerAuthType;
        internal Caldalix.UI.ZenvitiaComboBox ComboServerAuthType;
        private Caldalix.UI.ZenvitiaFieldLabel zenvitiaFieldLabel1;
        internal Caldalix.UI.ZenvitiaTextBox TextServerDomain;
        private System.Windows.Forms.ComboBox ComboServerSaveType;
        internal Caldalix.UI.ZenvitiaTextBox TextServerPassword;
        private Caldalix.UI.ZenvitiaFieldLabel LabelDomain;
        private Caldalix.UI.ZenvitiaFieldLabel LabelServerUser;
        internal Caldalix.UI.ZenvitiaTextBox TextServerUser;
        private Caldalix.UI.ZenvitiaFieldLabel LabelServerPassword;
        private Caldalix.UI.ZenvitiaTabPage zenvitiaTabPage2;
        private Caldalix.UI.ZenvitiaPanel justLoginPanel;
        private System.Windows.Forms.Label lastError2;
        private Caldalix.UI.ZenvitiaCheckBox overrideFormLogin;
        private System.Windows.Forms.ComboBox platformCombo;
        private Caldalix.UI.ZenvitiaFieldLabel platformLabel;
        private System.Windows.Forms.ComboBox databaseCombo;
        private Caldalix.UI.ZenvitiaFieldLabel databaseLabel;
        private Caldalix.UI.ZenvitiaFieldLabel passwordLabel;
        private Caldalix.UI.ZenvitiaTextBox passwordText;
        private Caldalix.UI.ZenvitiaFieldLabel loginLabel;
        private Caldalix.UI.ZenvitiaTextBox loginText;
        private Caldalix.UI.ZenvitiaButton dbReload;
        private Panel loginPanel;
        private Label loginStatus;
        private ProgressBar loginProgress;
        private Button loginCancel;
        private System.Windows.Forms.Timer showHideTimer;
        /// <summary>
        /// The height change per animation tick: positive while showing, negative while hiding, 0
        /// when idle. RealShowStatus reads its sign to avoid restarting an animation already
        /// heading the same way.
        /// </summary>
        private int loginPanelChange = 0;
        /// <summary>
        /// The user's current choices, which the public read-only properties return.
        /// updatePageLogic refreshes them from the controls.
        /// </summary>
        private string selectedDatabase;
        private DatabasePlatform selectedPlatform;
        private string selectedLoginName;
        private string selectedPassword;
        private System.ComponentModel.BackgroundWorker loginWorker;
        /// <summary>
        /// True only while LoginClicked handlers run. LoginForm_FormClosing uses it to tell a close
        /// caused by a login from a user cancel.
        /// </summary>
        private bool okClicked = false;
        private Label lastError1;
        private Caldalix.UI.ZenvitiaSpacer zenvitiaSpacer1;
        public System.Windows.Forms.Button SAMLBotton;
        /// <summary>
        /// connectionState is true after a successful web connection and false after ResetLogin.
        /// canLoginPanel tells whether page 1 may be entered.
        /// </summary>
        private bool connectionState = false, canLoginPanel = false;
        /// <summary>
        /// Captured right after InitializeComponent. ShowWebLogin restores these sizes, or shrinks
        /// the form relative to them.
        /// </summary>
        private int initialWidth, initialHeight;
        /// <summary>
        /// False until LoginForm_Shown. Code that fills fields programmatically clears it as well,
        /// so that change handlers return early.
        /// </summary>
        private bool initialized = false;
        /// <summary>
        /// Null until SetDatabases receives a list. Each list replaces both arrays, and the
        /// platform handler then copies one of them into databaseCombo.
        /// </summary>
        private String[] oraDbs = null;
        private String[] sqlDbs = null;
        private HttpConnectionManager conMan;

        /// <summary>
        /// Order matters: InitializeComponent must create the controls before the size is captured.
        /// ResetLogin and SetupDialog then run with initialized still false, so no handler reacts
        /// and UpdateRequirePages returns at once. The full setup repeats in LoginForm_Shown.
        /// </summary>
        public LoginForm(HttpConnectionManager conMan, string platform, string database, string applicationName) {
            XmlLogin = null;
            this.database = database;
            this.applicationName = applicationName;
            this.platform = platform;
            this.settings = conMan.Settings;
            this.conMan = conMan;
            using (TraceUtil.TraceMethod()) {
                InitializeComponent();
                initialWidth = this.Width;
                initialHeight = this.Height;
                ResetLogin();
                SetupDialog(false);
            }
        }

        /// <summary>
        /// Creates and wires all controls with layout suspended, then resumes it in one pass.
        /// loginPanel is added straight to the form and moved above BackPanel, so once SetupDialog
        /// sets its height to 0 it can grow over the pages as a status overlay. The web fields and
        /// login fields share updatePageLogic as their TextChanged handler. The save-type items
        /// listed here are rebuilt in SetupDialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.loginButton = new Caldalix.UI.ZenvitiaButton();
            this.cancelButton = new Caldalix.UI.ZenvitiaButton();
            this.buttonsPanel = new Caldalix.UI.ZenvitiaPanel();
            this.dbReload = new Caldalix.UI.ZenvitiaButton();
            this.zenvitiaSpacer1 = new Caldalix.UI.ZenvitiaSpacer();
            this.SAMLBotton = new System.Windows.Forms.Button();
            this.spacer = new Caldalix.UI.ZenvitiaSpacer();
            this.loginPanels = new Caldalix.UI.ZenvitiaTabControl();
            this.zenvitiaTabPage1 = new Caldalix.UI.ZenvitiaTabPage();
            this.lastError1 = new System.Windows.Forms.Label();
            this.LabelServerAuthType = new Caldalix.UI.ZenvitiaFieldLabel();
            this.ComboServerAuthType = new Caldalix.UI.ZenvitiaComboBox();
            this.zenvitiaFieldLabel1 = new Caldalix.UI.ZenvitiaFieldLabel();
            this.TextServerDomain = new Caldalix.UI.ZenvitiaTextBox();
            this.ComboServerSaveType = new System.Windows.Forms.ComboBox();
            this.TextServerPassword = new Caldalix.UI.ZenvitiaTextBox();
            this.LabelDomain = new Caldalix.UI.ZenvitiaFieldLabel();
            this.LabelServerUser = new Caldalix.UI.ZenvitiaFieldLabel();
            this.TextServerUser = new Caldalix.UI.ZenvitiaTextBox();
            this.LabelServerPassword = new Caldalix.UI.ZenvitiaFieldLabel();
            this.zenvitiaTabPage2 = new Caldalix.UI.ZenvitiaTabPage();
            this.justLoginPanel = new Caldalix.UI.ZenvitiaPanel();
            this.lastError2 = new System.Windows.Forms.Label();
            this.overrideFormLogin = new Caldalix.UI.ZenvitiaCheckBox();
            this.platformCombo = new System.Windows.Forms.ComboBox();
            this.platformLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.databaseCombo = new System.Windows.Forms.ComboBox();
            this.databaseLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.passwordLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.passwordText = new Caldalix.UI.ZenvitiaTextBox();
            this.loginLabel = new Caldalix.UI.ZenvitiaFieldLabel();
            this.loginText = new Caldalix.UI.ZenvitiaTextBox();
            this.loginPanel = new System.Windows.Forms.Panel();
            this.loginStatus = new System.Windows.Forms.Label();
            this.loginProgress = new System.Windows.Forms.ProgressBar();
            this.loginCancel = new System.Windows.Forms.Button();
            this.showHideTimer = new System.Windows.Forms.Timer(this.components);
            this.loginWorker = new System.ComponentModel.BackgroundWorker();
            this.BackPanel.SuspendLayout();
            this.buttonsPanel.SuspendLayout();
            this.zenvitiaSpacer1.SuspendLayout();
            this.loginPanels.SuspendLayout();
            this.zenvitiaTabPage1.SuspendLayout();
            this.zenvitiaTabPage2.SuspendLayout();
            this.justLoginPanel.SuspendLayout();
            this.loginPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackPanel
            // 
            this.BackPanel.Controls.Add(this.loginPanels);
            this.BackPanel.Controls.Add(this.buttonsPanel);
            this.BackPanel.Location = new System.Drawing.Point(4, 30);
            this.BackPanel.Padding = new System.Windows.Forms.Padding(16);
            this.BackPanel.Size = new System.Drawing.Size(438, 299);
            this.BackPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.BackPanel_Paint);
            // 
            // loginButton
            // 
            this.loginButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.loginButton.Location = new System.Drawing.Point(254, 0);
            this.loginButton.Name = "loginButton";
            this.loginButton.Size = new System.Drawing.Size(72, 24);
            this.loginButton.TabIndex = 0;
            this.loginButton.Text = "Login";
            this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Dock = DockStyle.Right;
            this.cancelButton.Location = new System.Drawing.Point(334, 0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(72, 24);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // buttonsPanel
            // 
            this.buttonsPanel.Controls.Add(this.dbReload);
            this.buttonsPanel.Controls.Add(this.zenvitiaSpacer1);
            this.buttonsPanel.Controls.Add(this.loginButton);
            this.buttonsPanel.Controls.Add(this.spacer);
            this.buttonsPanel.Controls.Add(this.cancelButton);
            this.buttonsPanel.Dock = DockStyle.Bottom;
            this.buttonsPanel.Location = new System.Drawing.Point(16, 259);
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(406, 24);
            this.buttonsPanel.TabIndex = 6;
            this.buttonsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.buttonsPanel_Paint);
            // 
            // dbReload
            // 
            this.dbReload.Dock = System.Windows.Forms.DockStyle.Right;
            this.dbReload.Location = new System.Drawing.Point(3, 0);
            this.dbReload.Name = "dbReload";
            this.dbReload.Size = new System.Drawing.Size(72, 24);
            this.dbReload.TabIndex = 3;
            this.dbReload.Text = "Reload";
            this.dbReload.Click += new System.EventHandler(this.dbReload_Click);
            // 
            // zenvitiaSpacer1
            // 
            this.zenvitiaSpacer1.Controls.Add(this.SAMLBotton);
            this.zenvitiaSpacer1.Dock = System.Windows.Forms.DockStyle.Right;
            this.zenvitiaSpacer1.Location = new System.Drawing.Point(75, 0);
            this.zenvitiaSpacer1.Name = "zenvitiaSpacer1";
            this.zenvitiaSpacer1.Size = new System.Drawing.Size(179, 24);
            this.zenvitiaSpacer1.TabIndex = 2;
            // 
            // SAMLBotton
            // 
            this.SAMLBotton.Enabled = false;
            this.SAMLBotton.Location = new System.Drawing.Point(98, 1);
            this.SAMLBotton.Name = "SAMLBotton";
            this.SAMLBotton.Size = new System.Drawing.Size(75, 23);
            this.SAMLBotton.TabIndex = 0;
            this.SAMLBotton.Text = "SAML Login";
            this.SAMLBotton.UseVisualStyleBackColor = true;
            this.SAMLBotton.Click += new System.EventHandler(this.SAMLBotton_Click);
            // 
            // spacer
            // 
            this.spacer.Dock = System.Windows.Forms.DockStyle.Right;
            this.spacer.Location = new System.Drawing.Point(326, 0);
            this.spacer.Name = "spacer";
            this.spacer.Size = new System.Drawing.Size(8, 24);
            this.spacer.TabIndex = 1;
            // 
            // loginPanels
            // 
            this.loginPanels.Controls.Add(this.zenvitiaTabPage1);
            this.loginPanels.Controls.Add(this.zenvitiaTabPage2);
            this.loginPanels.Location = new System.Drawing.Point(3, 0);
            this.loginPanels.Name = "loginPanels";
            this.loginPanels.Size = new System.Drawing.Size(432, 246);
            this.loginPanels.TabIndex = 7;
            this.loginPanels.SelectedTabPageChanging += new System.EventHandler<Caldalix.UI.ZenvitiaTabCancelEventArgs>(this.loginPanels_SelectedTabPageChanging);
            // 
            // zenvitiaTabPage1
            // 
            this.zenvitiaTabPage1.Controls.Add(this.lastError1);
            this.zenvitiaTabPage1.Controls.Add(this.LabelServerAuthType);
            this.zenvitiaTabPage1.Controls.Add(this.ComboServerAuthType);
            this.zenvitiaTabPage1.Controls.Add(this.zenvitiaFieldLabel1);
            this.zenvitiaTabPage1.Controls.Add(this.ComboServerSaveType);
            this.zenvitiaTabPage1.Controls.Add(this.TextServerDomain);
            this.zenvitiaTabPage1.Controls.Add(this.TextServerPassword);
            this.zenvitiaTabPage1.Controls.Add(this.LabelDomain);
            this.zenvitiaTabPage1.Controls.Add(this.LabelServerUser);
            this.zenvitiaTabPage1.Controls.Add(this.TextServerUser);
            this.zenvitiaTabPage1.Controls.Add(this.LabelServerPassword);
            this.zenvitiaTabPage1.Name = "zenvitiaTabPage1";
            this.zenvitiaTabPage1.Padding = new System.Windows.Forms.Padding(8);
            this.zenvitiaTabPage1.TabIndex = 0;
            this.zenvitiaTabPage1.Tag = "0";
            this.zenvitiaTabPage1.Text = "Website Login";
            // 
            // lastError1
            // 
            this.lastError1.BackColor = System.Drawing.Color.Transparent;
            this.lastError1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lastError1.ForeColor = System.Drawing.Color.DarkGreen;
            this.lastError1.Location = new System.Drawing.Point(11, 174);
            this.lastError1.Name = "lastError1";
            this.lastError1.Size = new System.Drawing.Size(405, 33);
            this.lastError1.TabIndex = 20;
            // 
            // LabelServerAuthType
            // 
            this.LabelServerAuthType.AssociatedControl = ((System.Windows.Forms.Control)(this.ComboServerAuthType));
            this.LabelServerAuthType.Location = new System.Drawing.Point(13, 8);
            this.LabelServerAuthType.Name = "LabelServerAuthType";
            this.LabelServerAuthType.Size = new System.Drawing.Size(64, 32);
            this.LabelServerAuthType.TabIndex = 19;
            this.LabelServerAuthType.Text = "Type:";
            // 
            // ComboServerAuthType
            // 
            this.ComboServerAuthType.Items.AddRange(new object[] {
            "Basic",
            "Digest",
            "NTLM",
            "Kerberos",
            "Form"});
            this.ComboServerAuthType.Location = new System.Drawing.Point(85, 14);
            this.ComboServerAuthType.Name = "ComboServerAuthType";
            this.ComboServerAuthType.Size = new System.Drawing.Size(328, 22);
            this.ComboServerAuthType.TabIndex = 19;
            // 
            // zenvitiaFieldLabel1
            // 
            this.zenvitiaFieldLabel1.AssociatedControl = ((System.Windows.Forms.Control)(this.TextServerDomain));
            this.zenvitiaFieldLabel1.Location = new System.Drawing.Point(13, 139);
            this.zenvitiaFieldLabel1.Name = "zenvitiaFieldLabel1";
            this.zenvitiaFieldLabel1.Size = new System.Drawing.Size(64, 32);
            this.zenvitiaFieldLabel1.TabIndex = 17;
            this.zenvitiaFieldLabel1.Text = "Save:";
            // 
            // TextServerDomain
            // 
            this.TextServerDomain.Location = new System.Drawing.Point(85, 113);
            this.TextServerDomain.Name = "TextServerDomain";
            this.TextServerDomain.Size = new System.Drawing.Size(328, 21);
            this.TextServerDomain.TabIndex = 17;
            this.TextServerDomain.TextChanged += new System.EventHandler(this.updatePageLogic);
            // 
            // ComboServerSaveType
            // 
            this.ComboServerSaveType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboServerSaveType.FormattingEnabled = true;
            this.ComboServerSaveType.Items.AddRange(new object[] {
            "Don\'t Save Credentials",
            "Save Domain",
            "Save Domain and User Name",
            "Save Domain, User Name and Password"});
            this.ComboServerSaveType.Location = new System.Drawing.Point(85, 146);
            this.ComboServerSaveType.Name = "ComboServerSaveType";
            this.ComboServerSaveType.Size = new System.Drawing.Size(328, 21);
            this.ComboServerSaveType.TabIndex = 10;
            // 
            // TextServerPassword
            // 
            this.TextServerPassword.Location = new System.Drawing.Point(85, 81);
            this.TextServerPassword.Name = "TextServerPassword";
            this.TextServerPassword.Size = new System.Drawing.Size(328, 21);
            this.TextServerPassword.TabIndex = 13;
            this.TextServerPassword.UseSystemPasswordChar = true;
            this.TextServerPassword.TextChanged += new System.EventHandler(this.updatePageLogic);
            // 
            // LabelDomain
            // 
            this.LabelDomain.AssociatedControl = ((System.Windows.Forms.Control)(this.TextServerDomain));
            this.LabelDomain.Location = new System.Drawing.Point(13, 107);
            this.LabelDomain.Name = "LabelDomain";
            this.LabelDomain.Size = new System.Drawing.Size(64, 32);
            this.LabelDomain.TabIndex = 17;
            this.LabelDomain.Text = "Domain:";
            // 
            // LabelServerUser
            // 
            this.LabelServerUser.AssociatedControl = ((System.Windows.Forms.Control)(this.TextServerUser));
            this.LabelServerUser.Location = new System.Drawing.Point(13, 43);
            this.LabelServerUser.Name = "LabelServerUser";
            this.LabelServerUser.Size = new System.Drawing.Size(64, 32);
            this.LabelServerUser.TabIndex = 12;
            this.LabelServerUser.Text = "User Name:";
            // 
            // TextServerUser
            // 
            this.TextServerUser.Location = new System.Drawing.Point(85, 49);
            this.TextServerUser.Name = "TextServerUser";
            this.TextServerUser.Size = new System.Drawing.Size(328, 21);
            this.TextServerUser.TabIndex = 12;
            this.TextServerUser.TextChanged += new System.EventHandler(this.updatePageLogic);
            // 
            // LabelServerPassword
            // 
            this.LabelServerPassword.AssociatedControl = ((System.Windows.Forms.Control)(this.TextServerPassword));
            this.LabelServerPassword.Location = new System.Drawing.Point(13, 75);
            this.LabelServerPassword.Name = "LabelServerPassword";
            this.LabelServerPassword.Size = new System.Drawing.Size(64, 32);
            this.LabelServerPassword.TabIndex = 14;
            this.LabelServerPassword.Text = "Password:";
            // 
            // zenvitiaTabPage2
            // 
            this.zenvitiaTabPage2.Controls.Add(this.justLoginPanel);
            this.zenvitiaTabPage2.Name = "zenvitiaTabPage2";
            this.zenvitiaTabPage2.Padding = new System.Windows.Forms.Padding(8);
            this.zenvitiaTabPage2.TabIndex = 1;
            this.zenvitiaTabPage2.Tag = "1";
            this.zenvitiaTabPage2.Text = "Database Login";
            // 
            // justLoginPanel
            // 
            this.justLoginPanel.Controls.Add(this.lastError2);
            this.justLoginPanel.Controls.Add(this.overrideFormLogin);
            this.justLoginPanel.Controls.Add(this.platformCombo);
            this.justLoginPanel.Controls.Add(this.platformLabel);
            this.justLoginPanel.Controls.Add(this.databaseCombo);
            this.justLoginPanel.Controls.Add(this.databaseLabel);
            this.justLoginPanel.Controls.Add(this.passwordLabel);
            this.justLoginPanel.Controls.Add(this.loginLabel);
            this.justLoginPanel.Controls.Add(this.passwordText);
            this.justLoginPanel.Controls.Add(this.loginText);
            this.justLoginPanel.Location = new System.Drawing.Point(0, 0);
            this.justLoginPanel.Name = "justLoginPanel";
            this.justLoginPanel.Size = new System.Drawing.Size(428, 220);
            this.justLoginPanel.TabIndex = 0;
            // 
            // lastError2
            // 
            this.lastError2.BackColor = System.Drawing.Color.Transparent;
            this.lastError2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lastError2.ForeColor = System.Drawing.Color.DarkGreen;
            this.lastError2.Location = new System.Drawing.Point(12, 177);
            this.lastError2.Name = "lastError2";
            this.lastError2.Size = new System.Drawing.Size(405, 33);
            this.lastError2.TabIndex = 31;
            // 
            // overrideFormLogin
            // 
            this.overrideFormLogin.AutoSize = true;
            this.overrideFormLogin.Location = new System.Drawing.Point(87, 82);
            this.overrideFormLogin.Name = "overrideFormLogin";
            this.overrideFormLogin.Size = new System.Drawing.Size(159, 17);
            this.overrideFormLogin.TabIndex = 30;
            this.overrideFormLogin.Text = "Override Single Signon User";
            this.overrideFormLogin.UseVisualStyleBackColor = true;
            this.overrideFormLogin.CheckedChanged += new System.EventHandler(this.zenvitiaCheckBox1_CheckedChanged);
            // 
            // platformCombo
            // 
            this.platformCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.platformCombo.Location = new System.Drawing.Point(87, 109);
            this.platformCombo.Name = "platformCombo";
            this.platformCombo.Size = new System.Drawing.Size(327, 21);
            this.platformCombo.TabIndex = 27;
            this.platformCombo.SelectedValueChanged += new System.EventHandler(this.PlatformCombo_SelectionChangeCommitted);
            // 
            // platformLabel
            // 
            this.platformLabel.Location = new System.Drawing.Point(12, 103);
            this.platformLabel.Name = "platformLabel";
            this.platformLabel.Size = new System.Drawing.Size(64, 32);
            this.platformLabel.TabIndex = 27;
            this.platformLabel.Text = "Pl&atform:";
            this.platformLabel.AssociatedControl = platformCombo;
            // 
            // databaseCombo
            // 
            this.databaseCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.databaseCombo.Location = new System.Drawing.Point(87, 141);
            this.databaseCombo.Name = "databaseCombo";
            this.databaseCombo.Size = new System.Drawing.Size(327, 21);
            this.databaseCombo.Sorted = true;
            this.databaseCombo.TabIndex = 28;
            this.databaseCombo.SelectedIndexChanged += new System.EventHandler(this.databaseCombo_SelectedIndexChanged);
            this.databaseCombo.TextChanged += new System.EventHandler(this.databaseCombo_TextChanged);
            // 
            // databaseLabel
            // 
            this.databaseLabel.Location = new System.Drawing.Point(12, 135);
            this.databaseLabel.Name = "databaseLabel";
            this.databaseLabel.Size = new System.Drawing.Size(64, 32);
            this.databaseLabel.TabIndex = 29;
            this.databaseLabel.Text = "&Database:";
            this.databaseLabel.AssociatedControl = databaseCombo;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new System.Drawing.Point(12, 43);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(64, 32);
            this.passwordLabel.TabIndex = 25;
            this.passwordLabel.Text = "&Password:";
            this.passwordLabel.AssociatedControl = passwordText;
            // 
            // passwordText
            // 
            this.passwordText.Location = new System.Drawing.Point(87, 49);
            this.passwordText.Name = "passwordText";
            this.passwordText.Size = new System.Drawing.Size(327, 21);
            this.passwordText.TabIndex = 25;
            this.passwordText.UseSystemPasswordChar = true;
            this.passwordText.TextChanged += new System.EventHandler(this.updatePageLogic);
            // 
            // loginLabel
            // 
            this.loginLabel.Location = new System.Drawing.Point(12, 11);
            this.loginLabel.Name = "loginLabel";
            this.loginLabel.Size = new System.Drawing.Size(64, 32);
            this.loginLabel.TabIndex = 23;
            this.loginLabel.Text = "&Login:";
            this.loginLabel.AssociatedControl = loginText;
            // 
            // loginText
            // 
            this.loginText.Location = new System.Drawing.Point(87, 17);
            this.loginText.Name = "loginText";
            this.loginText.Size = new System.Drawing.Size(327, 21);
            this.loginText.TabIndex = 23;
            this.loginText.TextChanged += new System.EventHandler(this.updatePageLogic);
            // 
            // loginPanel
            // 
            this.loginPanel.BackColor = System.Drawing.SystemColors.Window;
            this.loginPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.loginPanel.Controls.Add(this.loginStatus);
            this.loginPanel.Controls.Add(this.loginProgress);
            this.loginPanel.Controls.Add(this.loginCancel);
            this.loginPanel.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.loginPanel.Location = new System.Drawing.Point(67, 25);
            this.loginPanel.Name = "loginPanel";
            this.loginPanel.Size = new System.Drawing.Size(320, 65);
            this.loginPanel.TabIndex = 5;
            // 
            // loginStatus
            // 
            this.loginStatus.Location = new System.Drawing.Point(7, 39);
            this.loginStatus.Name = "loginStatus";
            this.loginStatus.Size = new System.Drawing.Size(301, 18);
            this.loginStatus.TabIndex = 2;
            // 
            // loginProgress
            // 
            this.loginProgress.Location = new System.Drawing.Point(10, 15);
            this.loginProgress.Name = "loginProgress";
            this.loginProgress.Size = new System.Drawing.Size(211, 15);
            this.loginProgress.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.loginProgress.TabIndex = 1;
            this.loginProgress.Value = 100;
            // 
            // loginCancel
            // 
            this.loginCancel.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.loginCancel.Location = new System.Drawing.Point(236, 10);
            this.loginCancel.Name = "loginCancel";
            this.loginCancel.Size = new System.Drawing.Size(72, 23);
            this.loginCancel.TabIndex = 0;
            this.loginCancel.Text = "Cancel";
            this.loginCancel.UseVisualStyleBackColor = true;
            this.loginCancel.Click += new System.EventHandler(this.loginCancel_Click);
            // 
            // showHideTimer
            // 
            this.showHideTimer.Interval = 10;
            this.showHideTimer.Tick += new System.EventHandler(this.showHideTimer_Tick);
            // 
            // loginWorker
            // 
            this.loginWorker.WorkerSupportsCancellation = true;
            this.loginWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.loginWorker_DoWork);
            this.loginWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.loginWorker_RunWorkerCompleted);
            // 
            // LoginForm
            // 
            this.AcceptButton = this.loginButton;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(446, 333);
            this.Controls.Add(this.loginPanel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(446, 320);
            this.Name = "LoginForm";
            this.Padding = new System.Windows.Forms.Padding(4, 30, 4, 4);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Shown += new System.EventHandler(this.LoginForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginForm_FormClosing);
            this.Controls.SetChildIndex(this.BackPanel, 0);
            this.Controls.SetChildIndex(this.loginPanel, 0);
            this.BackPanel.ResumeLayout(false);
            this.buttonsPanel.ResumeLayout(false);
            this.zenvitiaSpacer1.ResumeLayout(false);
            this.loginPanels.ResumeLayout(false);
            this.zenvitiaTabPage1.ResumeLayout(false);
            this.zenvitiaTabPage1.PerformLayout();
            this.zenvitiaTabPage2.ResumeLayout(false);
            this.justLoginPanel.ResumeLayout(false);
            this.justLoginPanel.PerformLayout();
            this.loginPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// On page 0 the button acts as Next: it saves the web fields, may start authentication,
        /// and moves on only if already connected. On page 1 the LoginClicked handlers run
        /// synchronously with the controls disabled. okClicked stays true during them, so a close
        /// raised by a handler is not treated as a cancel.
        /// </summary>
        private void loginButton_Click(object sender, System.EventArgs e) {
            if (this.loginPanels.SelectedIndex == 0) {
                // With executeClick true, this writes the typed web fields into settings, may
                // raise SettingsChanged, and starts web authentication when the credentials differ
                // from the last ones tried.
                UpdateRequirePages(true, this.loginPanels.SelectedIndex);

                // When not connected, this resets the login and starts web authentication. Inside
                // ExecuteHandler it first waits for any run started by the line above.
                HandleUpdateTick(0);

                // The authentication just started runs in the background, so usually the switch to
                // page 1 comes later from RealConnectionState when the run reports success.
                if (canLoginPanel && connectionState)
                {
                    this.loginPanels.SelectedIndex = 1;
                }
            }
            else {
                // Counted before the handlers run, so handlers already see the new attempt number.
                attempts++;
                okClicked = true;
                try {

                    // The current states are saved so the finally block can restore exactly what
                    // was enabled before, instead of enabling everything.
                    bool ce = this.controlsEnabled;
                    bool saml = this.SAMLBotton.Enabled;
                    try {
                        ControlsEnabled = false;
                        SAMLBotton.Enabled = false;
                        OnLoginClicked(EventArgs.Empty);
                    }
                    finally {
                        // Restores the earlier enabled states even when a handler throws.
                        ControlsEnabled = ce;
                        SAMLBotton.Enabled = saml;
                    }
                }
                finally {
                    okClicked = false;
                }
            }
        }

        /// <summary>
        /// The null check guards against raising an event that has no subscribers.
        /// </summary>
        protected virtual void OnCancelClicked(EventArgs e) {
            if (CancelClicked != null) CancelClicked(this, e);
        }

        protected virtual void OnLoginClicked(EventArgs e) {
            if (LoginClicked != null) LoginClicked(this, e);
        }

        protected virtual void OnSettingsChanged(EventArgs e) {
            if (SettingsChanged != null) SettingsChanged(this, e);
}

        /// <summary>
        /// Passes on the sender it receives rather than this form.
        /// </summary>
        protected virtual void OnWebLoginClicked(object sender, EventArgs e) {
            if (WebLoginClicked != null) WebLoginClicked(sender, e);
        }
        protected virtual void OnDatabaseChanged(object sender, EventArgs e) {
            if (DatabaseChanged != null)
                DatabaseChanged(sender, e);
        }

        protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e) {
            // F8 is ignored while controls are disabled, so settings cannot change during a
            // background run.
            Exceptions.ThrowIfNull(e, "e");
            
            // F8 opens the settings dialog, only while controls are enabled (no background run).
            // Login state is reset first, and if the settings are accepted the dialog reloads and
            // reconnects.
            if ((e.KeyCode).Equals(Keys.F8) && controlsEnabled) {
                e.Handled = true;
                // Resetting first clears cookies and the cached credentials, so the reconnect
                // below cannot reuse the old session.
                ResetLogin();
                if (conMan.ShowSettings()) {
                    SetupDialog(true);
                    // Runs on the background worker like the other handlers, with the given text
                    // as its start message.
                    ExecuteHandler(OnServerUrlChanged,
                        "Reinitializing new Server connection"
                    );
                }
            }
            base.OnKeyDown(e);
        }

        protected virtual void OnServerUrlChanged(object sender, System.EventArgs e) {
            Exceptions.ThrowIfNull(e, "e");
            
            if (ServerUrlChanged != null) {
                ServerUrlChanged(sender, e);
            }
        }
        
        /// <summary>
        /// selectedPlatform is updated even before initialization so the bound DataSource value is
        /// captured. The platform is remembered only once connected. initialized is false while the
        /// database list is refilled, so databaseCombo handlers do not fire for each change.
        /// </summary>
        private void PlatformCombo_SelectionChangeCommitted(object sender, System.EventArgs e) {

            // The DataSource items are DatabasePlatform instances, so the cast holds. A null
            // SelectedItem gives null. This runs even while not initialized, because setting
            // DataSource in SetupDialog raises this event.
            selectedPlatform = (DatabasePlatform)platformCombo.SelectedItem;
	        
            if (!initialized) return;

	        // The platform is remembered only while connected, so choices made before a connection
	        // do not override the caller's value.
	        if (connectionState && selectedPlatform != null)
	            platform = selectedPlatform.DisplayText;

	        updatePageLogic(sender, e);

	        initialized = false;
	        try {
		        // When the platform is neither Oracle nor SQL Server, or a list has not been
		        // received yet, the combo stays empty after this clear.
		        databaseCombo.Items.Clear();

		        // These are reference comparisons against the shared DatabasePlatform instances.
		        if (platformCombo.SelectedItem == DatabasePlatform.Oracle) {
		            if (oraDbs != null)
			            databaseCombo.Items.AddRange(oraDbs);
		        } else if (platformCombo.SelectedItem == DatabasePlatform.SqlServer) {
		            if (sqlDbs != null)
			            databaseCombo.Items.AddRange(sqlDbs);
		        } else if (platformCombo.SelectedItem != null) {
		            if ((string)platformCombo.SelectedItem == "") {
		            }
		        }

		        // For example, with database "A" and the list {"A","B"}, "A" is selected. If "A"
		        // is missing, the combo keeps no selection.
		        if (databaseCombo.Items.Count > 0)
				        if ((database != null) && (databaseCombo.Items.IndexOf(database) > -1))
					        databaseCombo.Text = database;

	        } finally {
		        initialized = true;
	        }
        }
        /// <summary>
        /// Every entry that is not Oracle goes into the SQL Server list. For example, 3 entries
        /// with 2 Oracle give oraDbs length 2 and sqlDbs length 1.
        /// </summary>
        public void SetDatabases(DatabaseInfo[] dbs) {
            // The caller's flag is saved so the finally block can restore it, whichever path
            // exits.
            bool init = this.initialized;
	        this.initialized = false;
	        try {

		        databaseCombo.Items.Clear();

		        if (dbs == null || this.databasesHiddenBool) {
			        databaseCombo.Text = database;
                    // initialized was cleared above, so this call returns at once. The early
                    // return also skips the call at the end of the method.
                    HandleUpdateTick(1);
			        return;
		        }

		        int oraCount = 0, sqlCount = 0;
		        
		        // The first pass only counts, so both arrays can be created with their exact sizes
		        // before the second pass fills them.
		        for (int i=0; i<dbs.Length; i++) {
			        if (dbs[i].IsOracle)
				        oraCount++;
			        else
				        sqlCount++;
		        }

                // The arrays from any earlier call are replaced, not merged.
                oraDbs = new string[oraCount];
                sqlDbs = new string[sqlCount];
		        
		        int o = 0, s = 0;
		        
		        for (int i=0; i<dbs.Length; i++) {
			        if (dbs[i].IsOracle)
				        oraDbs[o++] = dbs[i].UniqueId;
			        else
				        sqlDbs[s++] = dbs[i].UniqueId;
		        }

		        // The caller's initialized value is briefly restored so the platform handler
		        // refills the combo. It is then cleared so setting Text below does not fire
		        // handlers.
		        this.initialized = init;
		        PlatformCombo_SelectionChangeCommitted(this, EventArgs.Empty);
		        this.initialized = false;

		        if (this.databaseCombo.Items.Count > 0)
			        this.databaseCombo.Text = this.database;
	        
	        } finally {
		        this.initialized = init;
	        }
            // Runs after initialized is restored, so when the form was already initialized it can
            // raise DatabaseChanged for the new selection.
            HandleUpdateTick(1);
        }
        private void databaseCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
            // The selection is captured even during programmatic filling. SAML is enabled whenever
            // an item is chosen, but this handler never disables it.
            this.selectedDatabase = databaseCombo.Text;
            if (this.databaseCombo.SelectedIndex != -1)
            {
                this.SAMLBotton.Enabled = true;
            }
            if (!this.initialized)
                return;

            // Only a choice made while connected replaces the remembered database.
            if (this.connectionState)
                this.database = selectedDatabase;
            this.updatePageLogic(sender, e);
            // Only a selection change reaches this tick. Typing in the combo goes through
            // databaseCombo_TextChanged, which does not raise DatabaseChanged.
            HandleUpdateTick(1);
            Exceptions.ThrowIfNull(e, "e");
        }

        private void databaseCombo_TextChanged(object sender, EventArgs e)
        {
            this.selectedDatabase = databaseCombo.Text;
            // An empty database name disables SAML; any text enables it, even text not in the
            // list.
            if (databaseCombo.Text != null && databaseCombo.Text != "")
            {
                this.SAMLBotton.Enabled = true;
            }
            else
            {
                this.SAMLBotton.Enabled = false;
            }
            if (!this.initialized)
                return;

            if (this.connectionState)
                this.database = selectedDatabase;

            this.updatePageLogic(sender, e);

            Exceptions.ThrowIfNull(e, "e");
        }


        /// <summary>
        /// shownUserInfo records the mode last applied, so the texts are swapped only on a
        /// transition. Entering single sign-on mode stashes the typed login and password and shows
        /// the forms login name plus an unmasked placeholder. Leaving it restores the stash.
        /// Entering that mode needs AppCredentials to be non-null.
        /// </summary>
        private void UpdateShowUserInfo() 
        {
            // For example, with showUserInfo false and the override box checked, showInfo is true.
            // The fields become editable again and the stashed login and password come back.
            bool showInfo = this.showUserInfo || this.overrideFormLogin.Checked;

            if (showInfo) {
                // In normal mode the fields follow controlsEnabled, so they lock during a
                // background run.
                this.loginText.Enabled = this.controlsEnabled;
                this.loginLabel.Enabled = this.controlsEnabled;
                this.passwordText.Enabled = this.controlsEnabled;
                this.passwordLabel.Enabled = this.controlsEnabled;

                if (shownUserInfo != showInfo) {
                    shownUserInfo = showInfo;
                    this.passwordText.UseSystemPasswordChar = true;
                    passwordText.Text = savePasswordText;
                    loginText.Text = saveLoginText;
                }
            }
            else {
                this.loginText.Enabled = false;
                this.loginLabel.Enabled = false;
                this.passwordText.Enabled = false;
                this.passwordLabel.Enabled = false;

                if (shownUserInfo != showInfo) {
                    shownUserInfo = showInfo;
                    saveLoginText = loginText.Text;
                    savePasswordText = passwordText.Text;
                    loginText.Text = SessionState.GetInstance().AppCredentials.FormsLoginName;
                    this.passwordText.UseSystemPasswordChar = false;
                    passwordText.Text = "-- single signon --";
                }
            }
            // The override box always follows controlsEnabled, whichever mode is active.
            this.overrideFormLogin.Enabled = this.controlsEnabled;
        }

        /// <summary>
        /// Index 1 raises DatabaseChanged once per new database and platform pair, and only when
        /// web auth is needed and someone subscribed. Any other index reruns web authentication
        /// when not connected or when the credentials changed.
        /// </summary>
        private void HandleUpdateTick(int panelIndex) {
            // Before the form is shown nothing is started, so construction and SetupDialog never
            // launch background work.
            if (!this.initialized)
                return;

            if (panelIndex == 1) {
                // For example, choosing the same database on another platform counts as a change,
                // because the platform reference differs from currentPlatform.
                if (DatabaseChanged != null &&
                    (selectedDatabase != currentDb || selectedPlatform != currentPlatform) &&
                    settings.NeedHttpAuth) {
                    // The pair is recorded before the handler starts, so repeated ticks for the
                    // same pair do not queue a second validation.
                    currentDb = selectedDatabase;
                    currentPlatform = selectedPlatform;
                    ExecuteHandler(new EventHandler(OnDatabaseChanged),
                       "Executing login validation"
                    );
                }
            }
            else {
                bool changed = false;

                if (settings.HttpUser != httpUser)
                    changed = true;
                if (settings.HttpPassword != httpPassword)
                    changed = true;
                if (settings.HttpDomain != httpDomain)
                    changed = true;

                // && binds tighter than ||, so this reads: not connected, or (something changed
                // and (no web auth needed, or user and password both non-empty)). A change to
                // incomplete credentials does not start a new authentication.
                if (!connectionState ||
                    changed && (!settings.NeedHttpAuth || 
                         settings.HttpUser != "" && settings.HttpPassword != "")) {

                    // ResetLogin writes placeholders into the cache. The real values are copied in
                    // right after, so the next comparison sees no change unless the settings move
                    // again.
                    ResetLogin();

                    httpUser = settings.HttpUser;
                    httpPassword = settings.HttpPassword;
                    httpDomain = settings.HttpDomain;

                    ExecuteHandler(new EventHandler(OnWebLoginClicked),
                        "Executing web site authentication"
                    );
                }
            }
        }

        /// <summary>
        /// Nothing happens before initialization, so SetupDialog and RealConnectionState can
        /// uncheck the box without changing the display mode.
        /// </summary>
        private void zenvitiaCheckBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (!initialized)
                return;

            // While checked, Preauthenticated also compares the database login and password with
            // the snapshot.
            preauthOverride = overrideFormLogin.Checked;

            UpdateShowUserInfo();
        }
        /// <summary>
        /// NTLM and Kerberos also need a domain. Other types need only user name and password.
        /// </summary>
        private bool UpdateWebLogin()
        {
            bool result = false;

            // When no HTTP authentication is needed, the web page counts as complete.
            if (!settings.NeedHttpAuth) {
                return true;
            }

            if (TextServerUser.Text.Length != 0 && TextServerPassword.Text.Length != 0) {
                // The auth type is compared as exact, case-sensitive text.
                if (settings.HttpAuthType == "NTLM" || settings.HttpAuthType == "Kerberos") {
                    if (TextServerDomain.Text.Length != 0)
		                    result = true;
	            }
	            else 
		                result = true;
	        }
	
	        return result;
        }
        /// <summary>
        /// Only login and password are required. The database selection is not checked. In single
        /// sign-on mode the placeholder password always passes the check.
        /// </summary>
        bool UpdateLogin() {
            bool result = 
                loginText.Text.Length != 0 &&
		        passwordText.Text.Length != 0;
	
	        return result;		
        }

        /// <summary>
        /// Works out the enabled state of pages, buttons and fields. With executeClick true it also
        /// saves the web fields, may raise SettingsChanged, and may start web authentication. Every
        /// path ends by refreshing the login fields through UpdateShowUserInfo.
        /// </summary>
        private void UpdateRequirePages(bool executeClick, int pageIndex)
        {
            if (!this.initialized)
                return;

            // Decides whether the Login or Next button may be pressed on the page given by
            // pageIndex.
            bool nextAllowed = false;

            // Without HTTP authentication, the tab control is hidden and only the database fields
            // count.
            if (!settings.NeedHttpAuth) {
                ShowWebLogin(false);
                nextAllowed = UpdateLogin();
            }
            else {
                ShowWebLogin(true);

                if (UpdateWebLogin()) {
                    bool changed = false;
                    
                    // Compared with the combo index, so picking another save level counts as a
                    // change even when no text changed.
                    if (settings.HttpSaveType != ComboServerSaveType.SelectedIndex)
                        changed = true;

                    // The save type decides which differences count as a change: 3 compares
                    // password, user and domain, 2 compares user and domain, 1 compares domain, 0
                    // compares nothing. A change in the save type itself also counts. On a change,
                    // cookies are cleared and SettingsChanged fires. All three typed values are
                    // always copied into settings, whatever the save type.
                    if (executeClick) {
                        switch (this.settings.HttpSaveType) {
                            case HttpConnectionSettings.AUTH_SAVE_ALL:
                                if (settings.HttpPassword != this.TextServerPassword.Text)
                                    changed = true;
                                if (settings.HttpUser != this.TextServerUser.Text)
                                    changed = true;
                                if (settings.HttpDomain != this.TextServerDomain.Text)
                                    changed = true;
                                break;
                            case HttpConnectionSettings.AUTH_SAVE_DOMAIN_USERNAME:
                                if (settings.HttpUser != this.TextServerUser.Text)
                                    changed = true;
                                if (settings.HttpDomain != this.TextServerDomain.Text)
                                    changed = true;
                                break;
                            case HttpConnectionSettings.AUTH_SAVE_DOMAIN:
                                if (settings.HttpDomain != this.TextServerDomain.Text)
                                    changed = true;
                                break;
                        }

                        // Written only on an executed click, so plain typing never alters the
                        // shared settings.
                        settings.HttpUser = TextServerUser.Text;
                        settings.HttpPassword = TextServerPassword.Text;
                        settings.HttpDomain = TextServerDomain.Text;
                        settings.HttpSaveType = ComboServerSaveType.SelectedIndex;
                        if (changed)
                        {
                            HttpConnector.ClearCookies();
                            OnSettingsChanged(EventArgs.Empty);
                        }
                    }

                    // Page 1 can be entered only after a successful connection. Page 0 always
                    // stays reachable.
                    this.loginPanels.TabPages[0].Enabled =
                        canWebPanel = true;
                    this.loginPanels.TabPages[1].Enabled =
                       this.canLoginPanel = this.connectionState;

                    // On page 0 a complete web form is enough. Page 1 also needs login and
                    // password.
                    nextAllowed = (pageIndex == 0) || UpdateLogin();
                }
                else {
                    // Incomplete web credentials block both the button and page 1.
                    nextAllowed = false;
                    this.loginPanels.TabPages[0].Enabled =
                        canWebPanel = true;
                    this.loginPanels.TabPages[1].Enabled =
                        this.canLoginPanel = false;
                }
            }

            // Compares the settings just saved with the values last used to start authentication.
            // For example, typing a new web password and pressing Next makes HttpPassword differ
            // from httpPassword, and authentication starts again. Without a click, nothing runs.
            if (executeClick) {
                bool changed = false;

                if (settings.HttpUser != httpUser)
                    changed = true;
                if (settings.HttpPassword != httpPassword)
                    changed = true;
                if (settings.HttpDomain != httpDomain)
                    changed = true;
                if (changed) {
                    // The same rule as in HandleUpdateTick: an authenticated server needs both
                    // user and password before a run is started.
                    if (!settings.NeedHttpAuth || 
                            settings.HttpUser != "" && settings.HttpPassword != "") {
                            
                        httpUser = settings.HttpUser;
                        httpPassword = settings.HttpPassword;
                        httpDomain = settings.HttpDomain;

                        ExecuteHandler(
                            new EventHandler(OnWebLoginClicked),
                                    "Executing web site authentication"
                        );
                    }
                }
            }

            // Next on page 0 means the click moves on to database login instead of logging in.
            if (pageIndex == 0 && settings.NeedHttpAuth) {
                this.loginButton.Text = "Next";
            }
            else {
                this.loginButton.Text = "Login";
            }

            // The login button also needs the current page's fields to be complete.
            this.loginButton.Enabled = controlsEnabled ? nextAllowed : false;
            // Cancel, the tab control and Reload lock only while controls are disabled, not
            // because of field contents.
            this.cancelButton.Enabled = controlsEnabled;
            this.loginPanels.Enabled = this.controlsEnabled;
            this.dbReload.Enabled = this.controlsEnabled;

            // Called after controlsEnabled has been applied above, so the login fields lock and
            // unlock with the other controls.
            UpdateShowUserInfo();
            
            this.zenvitiaTabPage1.Enabled = this.controlsEnabled;
            this.zenvitiaTabPage2.Enabled = this.controlsEnabled;
            this.databaseCombo.Enabled = this.controlsEnabled;
            this.platformCombo.Enabled = this.controlsEnabled;
        }

        /// <summary>
        /// False while a LoginClicked handler or a SAML login runs. loginWorker_RunWorkerCompleted
        /// sets it back to true.
        /// </summary>
        private bool controlsEnabled = true;

        /// <summary>
        /// Setting this re-evaluates every page control's enabled state.
        /// </summary>
        public bool ControlsEnabled {
            // Write-only. Each set immediately recomputes the page state for the current tab.
            set {
                controlsEnabled = value;
                UpdateRequirePages(false, this.loginPanels.SelectedIndex);
            }
        }

        /// <summary>
        /// The tab page Tag ("0" or "1") is the target page index. Leaving page 0 is cancelled
        /// unless the web form is complete and a connection exists. Leaving page 1 resets the
        /// login, so going back to page 0 forces authentication again.
        /// </summary>
        private void loginPanels_SelectedTabPageChanging(object sender, ZenvitiaTabCancelEventArgs e)
        {
            // Before initialization every tab change is allowed, including the SelectedIndex
            // changes made during setup.
            if (!this.initialized)
                return;

            // The current page is 0, so the change being checked is a move to page 1.
            if (this.loginPanels.SelectedIndex == 0) {
                // The first rule: page 1 needs a connection.
                e.Cancel = !canLoginPanel;

                if (!UpdateWebLogin()) {
                    e.Cancel = true;
                }
                else {
                    // Recomputed for the target page. If that leaves canLoginPanel false, the
                    // switch is cancelled.
                    this.UpdateRequirePages(false, Convert.ToInt32(e.TabPage.Tag));
                    if (!canLoginPanel)
                        e.Cancel = true;
                }
            }
            else {
                // Leaving page 1 resets the connection, and UpdateRequirePages then sets
                // canLoginPanel to false from the cleared state.
                e.Cancel = !canWebPanel;
                if (canWebPanel)
                    this.ResetLogin();
                this.UpdateRequirePages(false, Convert.ToInt32(e.TabPage.Tag));
            }
            // Runs whether or not the change was cancelled, so the login fields always match the
            // current mode.
            this.UpdateShowUserInfo();
        }

        bool canWebPanel = true;

        /// <summary>
        /// Shared TextChanged handler for the web and login fields, also called from the combo
        /// handlers. It refreshes the cached selections and re-evaluates the page without executing
        /// anything.
        /// </summary>
        private void updatePageLogic(object sender, System.EventArgs e)
        {
            if (!this.initialized)
                return;

            selectedPlatform = (DatabasePlatform)platformCombo.SelectedItem;
            selectedDatabase = databaseCombo.Text;
            selectedLoginName = loginText.Text;
            selectedPassword = passwordText.Text;
            UpdateRequirePages(false, this.loginPanels.SelectedIndex);
        }

        /// <summary>
        /// Clears cookies and puts placeholder text into the cached web credentials, the database
        /// pair and the pre-auth snapshot. A real entry is unlikely to equal these, so the next
        /// comparison in HandleUpdateTick or UpdateRequirePages sees a change and web
        /// authentication runs again. Preauthenticated also reads false until a new successful
        /// connection.
        /// </summary>
        public void ResetLogin() {
            Caldalix.Suite.Net.HttpConnector.ClearCookies();
            connectionState = false;
            // With showUserInfo back at true, the UpdateShowUserInfo call below brings back any
            // stashed login and password.
            showUserInfo = true;
            currentDb = "###############";
            currentPlatform = null;
            httpUser = "###############";
            httpPassword = "###############";
            httpDomain = "###############";
            this.preauthenticated = false;
            this.preauthUser = "###############";
            this.preauthPassword = "###############";
            this.preauthHttpUser = "###############";
            this.preauthHttpPassword = "###############";
            this.preauthHttpDomain = "################";
            this.preauthOverride = false;
            this.lastError1.Text = "";
            this.lastError2.Text = "";
            // Called last so the field contents match the reset mode.
            UpdateShowUserInfo();
        }

        /// <summary>
        /// Fills every field from settings while initialized is false, so TextChanged and selection
        /// handlers return early. The prior value is restored afterwards. Only after that can
        /// UpdateRequirePages act. With executeClick true it may start web authentication, and it
        /// then opens page 1 if a connection already exists.
        /// </summary>
        public void SetupDialog(bool executeClick)
        {
            // Saved so the method works both before the form is shown (false) and from Shown or F8
            // (true).
            bool priorInitialized = this.initialized;
            try {
                this.initialized = false;
                okClicked = false;
                lastError1.Text = "";
                lastError2.Text = "";
                // Collapses the status overlay, which the timer grows again when a status is
                // shown.
                loginPanel.Height = 0;
                this.loginPanels.TabPages[0].Enabled =
                   this.canWebPanel = true;
                this.loginPanels.TabPages[1].Enabled =
                   this.canLoginPanel = false;

                // Clearing the credentials means single sign-on mode can only come back after a
                // new successful authentication sets them.
                SessionState.GetInstance().AppCredentials = null;
                saveLoginText = Environment.UserName;
                savePasswordText = "";
                // initialized is false here, so unchecking does not reach the CheckedChanged
                // logic.
                overrideFormLogin.Checked = false;
                // The box stays hidden until RealConnectionState reports a preauthenticated
                // success.
                overrideFormLogin.Visible = false;

                loginText.Text = saveLoginText;
                passwordText.Text = savePasswordText;
                TextServerUser.Text = settings.HttpUser;
                TextServerDomain.Text = settings.HttpDomain;
                TextServerPassword.Text = settings.HttpPassword;
                // The auth type is shown for information only. It comes from settings and cannot
                // be changed here.
                ComboServerAuthType.Enabled = false;
                ComboServerAuthType.Text = settings.HttpAuthType;
                ComboServerSaveType.Items.Clear();

                // Items are added in level order, so a combo index equals the HttpSaveType number
                // used in UpdateRequirePages. For example, HttpSaveTypeLimit 2 gives indexes 0 to
                // 2. With only the first item, the combo is disabled.
                ComboServerSaveType.Items.Add("Don't Save Credentials");
                if (settings.HttpSaveTypeLimit > 0)
                    ComboServerSaveType.Items.Add("Save Domain");
                if (settings.HttpSaveTypeLimit > 1)
                    ComboServerSaveType.Items.Add("Save Domain and User Name");
                if (settings.HttpSaveTypeLimit > 2)
                    ComboServerSaveType.Items.Add("Save Domain, User Name and Password");
                // HttpSaveType must not exceed the last index added above, because ComboBox throws
                // for an index past its items. An index of -1 is accepted and replaced by 0 below.
                ComboServerSaveType.SelectedIndex = settings.HttpSaveType;
                if (ComboServerSaveType.SelectedIndex == -1)
                    ComboServerSaveType.SelectedIndex = 0;
                if (ComboServerSaveType.Items.Count == 1) {
                    ComboServerSaveType.Enabled = false;
                }

                // Binding DataSource raises the selection handler, which records selectedPlatform
                // and returns early because initialized is false.
                platformCombo.DisplayMember = "DisplayText";
                platformCombo.ValueMember = "ValueText";
                platformCombo.DataSource = DatabasePlatform.GetAll();
                // Selects the entry whose display text matches the remembered platform name.
                platformCombo.Text = platform;

                databaseCombo.Text = database;

            } finally {
                // Restored before the page evaluation, which does nothing while initialized is
                // false.
                this.initialized = priorInitialized;
            }

            // Evaluated for page 0, because a fresh setup starts from web credentials.
            UpdateRequirePages(executeClick, 0);

            if (executeClick) {
                // canLoginPanel is true only if connectionState was still true when
                // UpdateRequirePages ran above.
                if (this.canLoginPanel) {
                    this.loginPanels.SelectedIndex = 1;
                }
                else {
                    this.loginPanels.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// The first point where initialized becomes true; every earlier handler returns early. The
        /// help caption button is hidden only when exactly one control has that name.
        /// </summary>
        private void LoginForm_Shown(object sender, EventArgs e) {
            // Set before SetupDialog so its page evaluation and any authentication it starts
            // actually run.
            initialized = true;
            SetupDialog(true);

	        // Searches all nested controls. Finding zero or several matches leaves every caption
	        // button as it is.
	        Control[] found = this.Controls.Find("formHelpCaptionButton", true);
            if (found != null && found.Length == 1) {
	            Control ctrl = found[0];
                if (ctrl != null)
		            ctrl.Visible = false;
            }
        }

        /// <summary>
        /// Moves justLoginPanel between the second tab page and BackPanel. The Parent check makes
        /// each move happen only once per transition.
        /// </summary>
        private void ShowWebLogin(bool show) {
            // Shown moves the panel into page 2 of the tab control. Hidden moves it onto BackPanel
            // and hides the tab control.
            if (show) {
                if (this.justLoginPanel.Parent != this.zenvitiaTabPage2) {
                    // The full initial size is restored because the single-panel layout shrank the
                    // form.
                    this.Width = initialWidth;
                    this.Height = initialHeight;

                    this.loginPanels.Show();

                    // A control has only one parent, so it is removed from the old container
                    // before being added to the new one.
                    BackPanel.Controls.Remove(this.justLoginPanel);
                    this.zenvitiaTabPage2.Controls.Add(this.justLoginPanel);

                    this.justLoginPanel.BackgroundStyle =
                        ZenvitiaControlBackgroundStyle.Lowered;

                    this.justLoginPanel.PerformLayout();
                }
            }
            else
            {

                if (this.justLoginPanel.Parent != this.BackPanel)
                    {
                    // The form shrinks by the gap between the tab control and the panel. For
                    // example, 432x246 against 428x220 removes 4 from the width and 26 from the
                    // height.
                    this.Height = initialHeight - ((this.loginPanels.Height) - (this.justLoginPanel.Height));
                    this.Width = initialWidth - (this.loginPanels.Width - this.justLoginPanel.Width);

                    // The labels are shown explicitly because the panel keeps them as children
                    // during the move.
                    this.zenvitiaTabPage2.Controls.Remove(this.justLoginPanel);
                    this.BackPanel.Controls.Add(this.justLoginPanel);
                    this.justLoginPanel.Show();
                    this.loginLabel.Show();
                    this.passwordLabel.Show();
                    this.databaseLabel.Show();
                    this.platformLabel.Show();

                    this.loginPanels.Hide();

                    this.justLoginPanel.BackgroundStyle =
                        ZenvitiaControlBackgroundStyle.None;

                    // Without these calls there is still some stuff hanger
                    //     around in the lower right corner
                    this.justLoginPanel.PerformLayout();
                }
            }
        }

        /// <summary>
        /// A user close without a login in progress counts as a cancel and drops the application
        /// credentials.
        /// </summary>
        private void LoginForm_FormClosing(object sender, FormClosingEventArgs e) {
            // okClicked is true while a login handler runs, so a close caused by that login does
            // not count as a cancel.
            if (e.CloseReason == CloseReason.UserClosing && !okClicked) {
                SessionState.GetInstance().AppCredentials = null;
                OnCancelClicked(e);
            }
        }

        #region IStatusUpdater Members

        /// <summary>
        /// Animates loginPanel between height 0 and 65. Showing steps +10 (0 to 65 in 7 ticks);
        /// hiding steps -2 (65 to 0 in 33 ticks). After the first tick, each further tick comes 10
        /// ms later.
        /// </summary>
        private void showHideTimer_Tick(object sender, EventArgs e) {

            // The height is clamped to 0..65. The last step of a show goes from 60 to 70 and is
            // cut to 65.
            int newHeight = this.loginPanel.Height + this.loginPanelChange;
            if (newHeight > 65) {
                newHeight = 65;
            }
            else if (newHeight < 0) {
                newHeight = 0;
            }

            this.loginPanel.Height = newHeight;

            bool done = false;

            // The sign of the step decides which end means done.
            if (loginPanelChange > 0) {
                done = this.loginPanel.Height == 65;
            }
            else {
                done = this.loginPanel.Height == 0;
            }

            // Stops the timer and marks the animation idle, so the next show or hide can start.
            if (done) {
                this.showHideTimer.Enabled = false;
                this.loginPanelChange = 0;
            }
            else {
                // Overrides the longer first interval set by RealShowStatus, so the animation
                // delay applies only once.
                showHideTimer.Interval = 10;
            }
        }

        /// <summary>
        /// May be called from the worker thread. The field is set right away; the UI work is
        /// marshalled with BeginInvoke.
        /// </summary>
        public void ConnectionState(bool state)
        {
            // Written on the calling thread, so UI-thread code such as loginButton_Click may see
            // the new value before the queued RealConnectionState runs.
            connectionState = state;
            BeginInvoke(new ConnectionStateDelegate(this.RealConnectionState), new Object[] { state });
        }

        /// <summary>
        /// Runs on the UI thread. On success it snapshots all credentials for Preauthenticated and
        /// opens page 1. The override box is shown only for one application name, compared without
        /// case.
        /// </summary>
        void RealConnectionState(bool state) {

            if (state) {
                // The snapshot holds exactly what was in the fields at the moment of success.
                // Later edits make Preauthenticated read false.
                preauthUser = loginText.Text;
                preauthPassword = passwordText.Text;
                preauthHttpUser = TextServerUser.Text;
                preauthHttpPassword = TextServerPassword.Text;
                preauthHttpDomain = TextServerDomain.Text;
                // Unchecking raises CheckedChanged once initialized. preauthOverride is set
                // directly as well, so it is false even before initialization.
                overrideFormLogin.Checked = false;
                preauthOverride = overrideFormLogin.Checked;
                lastError1.ForeColor = Color.DarkGreen;
                // Green marks the next error text as a success message, and RealShowStatus then
                // leaves the user on the current page.
                lastError2.ForeColor = Color.DarkGreen;

                this.loginPanels.TabPages[1].Enabled =
                    this.canLoginPanel = true;

                // Opens database login right after a successful connection, without waiting for
                // another click.
                this.loginPanels.SelectedIndex = 1;

                if (preauthenticated) {
                    // With a single sign-on success the overlay hides and the message appears in
                    // both status labels.
                    RealShowStatus(false, null, 100, "Single sign-on successful");
                    overrideFormLogin.Visible = this.applicationName.Equals("SuiteMan", StringComparison.OrdinalIgnoreCase);
                }
            }
            else
            {
                // Red makes the next error text send the user back to page 0 and disable SAML.
                lastError1.ForeColor = Color.DarkRed;
                lastError2.ForeColor = Color.DarkRed;
            }
            // The page state is recomputed for whichever page is now selected, and the login
            // fields are refreshed.
            UpdateRequirePages(false, this.loginPanels.SelectedIndex);
            UpdateShowUserInfo();
        }

        /// <summary>
        /// Runs on the UI thread, queued by ShowStatus or called from the worker completion. It
        /// drives the overlay animation, the status text, the progress bar and the error labels.
        /// </summary>
        private void RealShowStatus(
            bool showHide,
            string status,
            int percentage,
            string error
        ) {
            // SAML stays off while disabled or while no database name is entered.
            if (SamlDisabled || databaseCombo.Text == "")
            {
                SAMLBotton.Enabled = false;
            }
            else
                SAMLBotton.Enabled = true;
            // Starts a show or hide only if one is not already running in that direction. The
            // longer first interval delays the animation.
            if (showHide) {
                // For example, if a hide is running (change -2), a show request flips it to +10.
                // If a show is already running, nothing restarts.
                if (loginPanelChange <= 0) {
                    loginPanelChange = 10;
                    showHideTimer.Enabled = true;
                    showHideTimer.Interval = 500;
                }
            }
            else {
                if (loginPanelChange >= 0) {
                    loginPanelChange = -2;
                    showHideTimer.Enabled = true;
                    showHideTimer.Interval = 1000;
                }
            }

            if (status != null) {
                // A null status keeps the previous text, so callers can update only the progress
                // or the error.
                loginStatus.Text = status;
            }

            // -1 switches to marquee. Other values go straight into Value, which must lie in the
            // bar's range, 0 to 100 by default.
            if (percentage != -1) {
                loginProgress.Style = ProgressBarStyle.Blocks;
                loginProgress.Value = percentage;
            }
            else {
                loginProgress.Style = ProgressBarStyle.Marquee;
                // In marquee style the bar animates on its own, and Value only keeps it full.
                loginProgress.Value = 100;
            }

            // The error text goes into both pages' labels. The colour set by RealConnectionState
            // marks success (green) or failure (red). A red error while not connected returns the
            // user to page 0 and disables SAML.
            if (error != null)
            {
                lastError1.Text = error;
                lastError2.Text = error;
                // The user is sent back only when not connected and the web page is available.
                if (!connectionState && this.canWebPanel)
                {
                this.loginPanels.SelectedIndex = 0;
                    if (lastError1.ForeColor == Color.DarkRed || lastError2.ForeColor == Color.DarkRed)
                    { 
                        SamlDisabled = true;
                        return;
                    }
                }
                else
                {
                    // Also reached while connected, so a connected error text turns SAML back on.
                    SamlDisabled = false;
                }
            }
        }

        public void DataStatus(string type, int percentage) {
        }

        /// <summary>
        /// Called from background work. CheckForCancel throws on a pending cancel, which ends the
        /// worker's handler. The UI update is queued, not awaited.
        /// </summary>
        public void ShowStatus(
            bool showHide,
            string status,
            int percentage,
            string error
        ) {
            // Checked before queuing, so a canceled run stops at its next status report instead of
            // showing it.
            CheckForCancel();

            // BeginInvoke returns at once. Updates from one thread are queued in order but may
            // land after the worker has moved on.
            BeginInvoke(new ShowStatusDelegate(this.RealShowStatus), new Object[] {showHide, status, percentage, error});
        }
        #endregion

        #region UI Delegates
        /// <summary>
        /// Private delegates used only to queue the two Real methods through BeginInvoke.
        /// </summary>
        private delegate void ConnectionStateDelegate(bool state);

        private delegate void ShowStatusDelegate(bool showHide, string status, int percentage, string error);
        #endregion

        /// <summary>
        /// Signals code waiting on CancelHandle and also requests cooperative cancellation of the
        /// worker.
        /// </summary>
        private void loginCancel_Click(object sender, EventArgs e) {
            // The handle is set even when no run is busy. It then stays set until ExecuteHandler
            // resets it.
            cancelHandle.Set();
	        if (loginWorker.IsBusy)
                loginWorker.CancelAsync();
        }

        /// <summary>
        /// Blocks until any previous background run ends, because RunWorkerAsync throws while the
        /// worker is busy. DoEvents keeps the UI thread pumping so the earlier run's
        /// RunWorkerCompleted and queued BeginInvoke calls can run. Resetting cancelHandle stops an
        /// earlier cancel from aborting the new run.
        /// </summary>
        public void ExecuteHandler(EventHandler handler, string initialMessage) {
            // Polls every 200 ms while keeping the UI responsive. Calls made on the UI thread
            // therefore return only after any earlier run completes.
            while (this.loginWorker.IsBusy) {
                System.Windows.Forms.Application.DoEvents();
                Thread.Sleep(200);
            }

            cancelHandle.Reset();
            currentInitialMessage = initialMessage;
            // The form, the handler and the message travel to the worker as one argument.
            loginWorker.RunWorkerAsync(new EventThread(this, handler, initialMessage));
        }

        private void loginWorker_DoWork(Object sender, DoWorkEventArgs e) {
            // The start message is stored as the result before the handler runs.
            e.Result = ((EventThread) e.Argument).InitialMessage;
            ((EventThread) e.Argument).DoWork(e);
        }

        /// <summary>
        /// Raised on the thread that created the form. A handler that threw, including the cancel
        /// exception from CheckForCancel, arrives as e.Error. For example, a canceled web login
        /// shows "Executing web site authentication failed!" with "Error: User canceled
        /// operation.".
        /// </summary>
        private void loginWorker_RunWorkerCompleted(Object sender, RunWorkerCompletedEventArgs e) {
	        // Re-enabling triggers a full page evaluation before the final status is shown.
	        ControlsEnabled = true;
	        if (e.Error != null)
		        RealShowStatus(false, currentInitialMessage + " failed!", 100, "Error: " + e.Error.Message);
	        else
		        RealShowStatus(false, null, 100, null);
        }

        /// <summary>
        /// Background handlers call this to stop at a safe point when the user cancels.
        /// </summary>
        public void CheckForCancel() {
            // Handlers must call this, or a status method that calls it, for a cancel to take
            // effect. CancelAsync alone only sets the flag.
            if (loginWorker.CancellationPending)
                throw new Exception("User canceled operation.");
        }

        /// <summary>
        /// Lets handlers poll for cancellation without throwing.
        /// </summary>
        public bool Canceled {
            get {
                return loginWorker.CancellationPending; ;
            }
        }

        /// <summary>
        /// Lets handlers wait on the Cancel click, for example when blocking on network calls.
        /// </summary>
        public WaitHandle CancelHandle {
            get {
                return cancelHandle;
            }
        }

        /// <summary>
        /// Reload drops the cached state so web authentication runs again and the database list
        /// refreshes.
        /// </summary>
        private void dbReload_Click(object sender, EventArgs e) {
	        // After the reset connectionState is false, so the tick below always starts web
	        // authentication again.
	        ResetLogin();
	        this.HandleUpdateTick(0);
        }

        private void BackPanel_Paint(object sender, PaintEventArgs e) {

            // The version of the executing assembly is drawn on each repaint, at the lower left of
            // BackPanel.
            string versionString = "Version " + Assembly.GetExecutingAssembly().GetName().Version.ToString();

            // The baseline is the panel's bottom minus one line height of the buttons panel font,
            // so the text sits in the last line.
            Point stringPoint = new Point(0, ((Control)sender).Height - (int) buttonsPanel.Font.GetHeight(e.Graphics));
            stringPoint.Offset(1, 1);
            // The half-transparent white copy one pixel lower right forms a shadow under the black
            // text.
            using (Brush shadowBrush = new SolidBrush(Color.FromArgb(128, Color.White))) {
                e.Graphics.DrawString(versionString, this.Font, shadowBrush, stringPoint);
            }

            stringPoint.Offset(-1, -1);
            using (Brush stringBrush = new SolidBrush(Color.FromArgb(128, Color.Black))) {
                e.Graphics.DrawString(versionString, this.Font, stringBrush, stringPoint);
            }
        }

        /// <summary>
        /// A null URL means the chosen database offers no SAML, so the button is disabled. On OK
        /// the returned XML is stored before LoginClicked fires, and okClicked keeps the close from
        /// counting as a cancel.
        /// </summary>
        private void SAMLBotton_Click(object sender, EventArgs e)
        {
            LoginManager samlLm = new LoginManager();
            samlLm.ApplicationName = this.applicationName;
            string database = this.databaseCombo.Text;
            // The request uses the database text as typed, so a name not in the list is also
            // tried.
            string samlUrl = samlLm.SAMLRequest(database);
            if (samlUrl != null){
                SAMLLogin sLogin = new SAMLLogin(samlUrl);
                // Modal and owned by this form. Only OK continues to the login.
                DialogResult closed = sLogin.ShowDialog(this);
                if (closed == DialogResult.OK)
                {
                    // Saved so the finally block restores the earlier enabled state even when a
                    // handler throws.
                    bool ce = this.controlsEnabled;
                    try {
                        ControlsEnabled = false;
                        this.XmlLogin = sLogin.xDoc;
                        okClicked = true;
                        OnLoginClicked(EventArgs.Empty);
                    }
                    finally {
                        ControlsEnabled = ce;
                        okClicked = false;
                    }
                }
            }
            else
            {
                // The button stays disabled until a database selection or status update enables it
                // again.
                this.SAMLBotton.Enabled = false;
                MessageBox.Show("The " + database + " DataBase doesn't have access to SAML Authentication");
            }
        }
    }
}
