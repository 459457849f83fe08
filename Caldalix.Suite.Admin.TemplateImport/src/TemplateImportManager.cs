/*
 * Finds templates, either in a local folder tree or through a web server's template list, shows
 * them in a modal browser for selection, and hands the chosen ones to the uploader. A search runs
 * on the page's FindBackgroundWorker: DoWork calls ListTemplatesInFolder or ListTemplatesOnWeb,
 * and RunWorkerCompleted opens the browser through ListTemplates unless the search came back
 * cancelled. The static webDownload records which kind of search ran last. The import handler uses
 * it to decide whether the selected files must first be downloaded into the temporary directory
 * held in downloadedFilesDirectory. Closing the module stops downloads and disposes that
 * directory.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Xml;
using Caldalix;
using Caldalix.Suite;
using Caldalix.Suite.Data;
using Caldalix.Suite.Net;
using Caldalix.UI;
using NullableTypes;

namespace Caldalix.Suite.Admin.TemplateImport
{
    public class TemplateImportManager :SMModuleManager
    {
        /// <summary>
        /// Matches the page's SetStatusText(string, bool) signature, so DoWork's error handler can
        /// hand it to Control.Invoke when it runs off the UI thread.
        /// </summary>
        private delegate void VoidStringBooleanDelegate(string status, bool error);

        public const string ECounselStandard = "eCounsel Standard";

        /// <summary>
        /// BuildTemplatesList keeps a listed directory only when its Category equals one of
        /// HotDocsHotForms, ServerSideCrystal, ServerSideCrystal2, BOCrystal or BOCrystal2; all
        /// other categories are dropped.
        /// </summary>
        public const string HotDocsHotForms = "Documents/HotDocs/";

        public const string HotDocsHotFormsType = "server side HotDocs/HotForms";

        public const string ReportWizard = "Report Wizard";

        public const string ReportWizardForm = "Report Wizard Form";

        public const string ServerSideCrystal = "ServerSide Crystal";

        public const string ServerSideCrystal2 = "Reports/ServerSide Crystal Reports/";

        public const string BOCrystal = "Server Side Business Objects";

        public const string BOCrystal2 = "Reports/Server Side Business Objects/";

        private const string xmlFilesPattern = "*.xml";

        private const string xmlFiles = "*.rtf.manifest.xml";

        /// <summary>
        /// Static, so it outlives any single browser dialog. It is replaced before each web import
        /// and disposed when the module closes, but only if its directory still exists.
        /// </summary>
        public static TempFileDisposer downloadedFilesDirectory;

        private TemplateImportDocklet page;

        /// <summary>
        /// Filled by BuildTemplatesList and read by ListTemplatesFromWebList. It is created on
        /// first use and cleared, not replaced, on every later listing.
        /// </summary>
        private ArrayList myTemplateList;

        /// <summary>
        /// Set by ListTemplatesOnWeb and cleared by ListTemplatesInFolder. A non-null value tells
        /// the import handler that the templates live on the web server and must be downloaded
        /// before upload.
        /// </summary>
        public static WebDirective webDownload;

        /// <summary>
        /// Parses the XML file into the given Output and adds it to the list when its program is
        /// accepted. The result is true only when the Output was added. error is set only for an
        /// XmlException; any other exception propagates to the caller.
        /// </summary>
        private static bool AddToListIfProgramMatches(Output output, string path, IList list, bool includeECounsel, bool includeSecretariat, out string error)
        {
            error = null;
            bool result = false;
            try
            {
                output.InitFromXmlTemplateFile(path);
                // A null Program_id is accepted whatever the include flags are. For example, a
                // Secretariat template with includeSecretariat false returns false with error
                // still null, so the caller treats it as filtered out rather than corrupt.
                if (output.Program_id.IsNull || (output.Program_id.Value == Program.ECounsel && includeECounsel) || (output.Program_id.Value == Program.Secretariat && includeSecretariat))
                {
                    list.Add(output);
                    result = true;
                }
            }
            catch (XmlException ex)
            {
                error = path + Environment.NewLine + ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Any platform other than Oracle maps to the "SQL Server" folder name.
        /// </summary>
        private static string DatabasePlatformSubdirectory()
        {
            if (SessionState.GetInstance().AppCredentials.DatabasePlatform == DatabasePlatform.Oracle)
            {
                return "Oracle";
            }
            return "SQL Server";
        }

        private static void SelectAllOrNone(TemplateImportBrowser browser, bool selected)
        {
            // Returning here on an empty list keeps the Templates[0] access below from going out
            // of range.
            if (browser.Templates.Count == 0)
            {
                return;
            }
            ((Output)browser.Templates[0]).Included = (selected ? "T" : "F");
            browser.CarryIncludedColumn();
        }

        /// <summary>
        /// The same button both starts an import and cancels one, and the browser's
        /// ImportInProgress flag decides which.
        /// </summary>
        private static void TemplateImportBrowser_ImportTemplatesOrCancel(object sender, EventArgs e)
        {
            TemplateImportBrowser templateImportBrowser = (TemplateImportBrowser)sender;
            // This branch can only run while an import is on the call stack. The download step
            // calls Application.DoEvents, which lets a second click re-enter this handler; that
            // click only sets the uploader's Cancel flag and returns.
            if (templateImportBrowser.ImportInProgress)
            {
                templateImportBrowser.SetStatusText("Operation canceled", false);
                JavaServerTemplateUploader.Cancel = true;
                return;
            }
            templateImportBrowser.SetStatusText(null, false);
            templateImportBrowser.ImportInProgress = true;
            try
            {
                // A web search leaves only listing metadata in the Output rows, so the files are
                // fetched first. A fresh TempFileDisposer is created for each import, and the
                // previous one is disposed when its directory still exists.
                if (webDownload != null)
                {
                    if (downloadedFilesDirectory != null && Directory.Exists(TemplateImportManager.downloadedFilesDirectory.Path))
                    {
                        downloadedFilesDirectory.Dispose();
                    }
                    downloadedFilesDirectory = new TempFileDisposer(true);
                    WebServerTemplateDownloader.DownloadSelectedTemplates(downloadedFilesDirectory.Path, webDownload, templateImportBrowser.Templates);
                }
                // The browser's Templates list is copied into an Output array. The browser itself
                // is passed along with the templates to UploadTemplates.
                bool uploaded = JavaServerTemplateUploader.UploadTemplates((Output[])ArrayList.Adapter(templateImportBrowser.Templates).ToArray(typeof(Output)), templateImportBrowser);
                // The success message is shown only when the upload reports true and no cancel was
                // requested during it.
                if (uploaded && !JavaServerTemplateUploader.Cancel)
                {
                    templateImportBrowser.SetStatusText("The selected templates were successfully imported.", false);
                }
            }
            catch (ServerLogicException ex)
            {
                // Only a ServerLogicException becomes a status message here; any other exception
                // leaves the handler.
                templateImportBrowser.SetStatusText(ex.Message, true);
            }
            finally
            {
                // Reset in finally, so a failure never leaves the button stuck in its cancel role.
                templateImportBrowser.ImportInProgress = false;
            }
        }

        private static void TemplateImportBrowser_SelectAll(object sender, EventArgs e)
        {
            SelectAllOrNone((TemplateImportBrowser)sender, true);
        }

        private static void TemplateImportBrowser_SelectNone(object sender, EventArgs e)
        {
            SelectAllOrNone((TemplateImportBrowser)sender, false);
        }

        public TemplateImportManager(TemplateImportModule module) : base(module)
        {
            // Subscribing here ties download cancellation and temp-directory cleanup to the
            // docklet's lifetime.
            this.mainDocklet.ModuleClosed += new EventHandler(this.mainDocklet_ModuleClosed);
        }

        protected override void AddPages()
        {
            this.page = new TemplateImportDocklet();
            // Both worker handlers are attached before the page is added, so a search started from
            // the page always reaches this manager.
            this.page.FindBackgroundWorker.DoWork += new DoWorkEventHandler(this.page_FindBackgroundWorker_DoWork);
            this.page.FindBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.page_FindBackgroundWorker_RunWorkerCompleted);
            this.page.ValidateTemplateTypeOptions();
            this.mainDocklet.AddPage(this.page);
        }

        /// <summary>
        /// Runs on the UI thread from RunWorkerCompleted. A null result means there is nothing to
        /// show, and an empty one throws; that exception is caught by RunWorkerCompleted and shown
        /// as the page's status.
        /// </summary>
        private void ListTemplates(FindResult findResult)
        {
            TemplateImportBrowser templateImportBrowser;
            if (findResult == null)
            {
                return;
            }
            if (findResult.Templates.Count == 0)
            {
                throw new Exception("No templates were found in the specified location.");
            }
            // Files that failed to parse are left out of the list, but their messages are passed
            // to the browser alongside a warning.
            if (findResult.Errors.Length > 0)
            {
                templateImportBrowser = new TemplateImportBrowser("One or more templates were found to be corrupt and are not shown in this list.", findResult.Errors);
            }
            else
            {
                templateImportBrowser = new TemplateImportBrowser();
            }
            templateImportBrowser.Templates = findResult.Templates;
            templateImportBrowser.ImportTemplatesOrCancel += new EventHandler(TemplateImportBrowser_ImportTemplatesOrCancel);
            templateImportBrowser.SelectAll += new EventHandler(TemplateImportBrowser_SelectAll);
            templateImportBrowser.SelectNone += new EventHandler(TemplateImportBrowser_SelectNone);
            UIObject.GetInstance().BreadCrumbTrail = "Template Import » Templates";
            DetailsForm detailsForm = new DetailsForm();
            detailsForm.Text = "Templates to Import";
            detailsForm.AddTab(templateImportBrowser);
            detailsForm.Preload();
            // A cancel requested while the dialog was being built still stops it from opening.
            // This matters when a cancelled folder scan returned a partial, non-null result.
            if (this.page.FindBackgroundWorker.CancellationPending)
            {
                return;
            }
            // The busy look is cleared before ShowDialog because ShowDialog blocks until the
            // dialog closes.
            this.page.UseBusyAppearance = false;
            detailsForm.ShowDialog();
        }

        /// <summary>
        /// With no subdirectories only the folder itself is scanned. Otherwise each subdirectory is
        /// searched in its known layout: eCounsel Standard, Report Wizard and Report Wizard Form
        /// under the platform folder, and Documents/HotDocs; the root folder is searched once first.
        /// Clearing webDownload marks the result as local so no download happens on import.
        /// </summary>
        public FindResult ListTemplatesInFolder(FolderDirective directive)
        {
            string[] directories;
            // A null folder is treated like an empty one and rejected with an ArgumentException.
            // DoWork catches it and shows the message.
            if (ZenvitiaUtil.NullToEmptyString(directive.Folder).Trim().Length == 0)
            {
                throw new ArgumentException("Please specify a folder.", "directive");
            }
            TemplateImportManager.webDownload = null;
            DataList dataList = new DataList();
            dataList.Manager = new DataListManager();
            DataFactory dataFactory = new DataFactory();
            List<string> errors = new List<string>();
            // Only the top level is listed here; the fixed layout inside each subdirectory is
            // searched below instead of recursing.
            directories = Directory.GetDirectories(directive.Folder);
            if (directories.Length == 0)
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(directive.Folder);
                this.processImportFilesInDirectory(dataList, directoryInfo, directive, dataFactory, errors);
            }
            else
            {
                this.processImportFilesInDirectory(dataList, new DirectoryInfo(directive.Folder), directive, dataFactory, errors);
                foreach (string directory in directories)
                {
                    // Returning null makes DoWork mark the search as cancelled, so no partial list
                    // is shown.
                    if (this.page.FindBackgroundWorker.CancellationPending)
                    {
                        return null;
                    }
                    // For example, with Oracle as the platform, subdirectory X yields X/eCounsel
                    // Standard, X/Report Wizard/Oracle, X/Report Wizard Form/Oracle and
                    // X/Documents/HotDocs/. Paths that do not exist are skipped by
                    // processImportFilesInDirectory.
                    string[] searchPaths = new string[] { Path.Combine(Path.Combine(directive.Folder, directory), "eCounsel Standard"), Path.Combine(Path.Combine(Path.Combine(directive.Folder, directory), "Report Wizard"), TemplateImportManager.DatabasePlatformSubdirectory()), Path.Combine(Path.Combine(Path.Combine(directive.Folder, directory), "Report Wizard Form"), TemplateImportManager.DatabasePlatformSubdirectory()), Path.Combine(Path.Combine(directive.Folder, directory), "Documents/HotDocs/") };
                    StringCollection searchPathCollection = new StringCollection();
                    searchPathCollection.AddRange(searchPaths);
                    foreach (string searchPath in searchPathCollection)
                    {
                        if (this.page.FindBackgroundWorker.CancellationPending)
                        {
                            return null;
                        }
                        DirectoryInfo searchDirectory = new DirectoryInfo(searchPath);
                        this.processImportFilesInDirectory(dataList, searchDirectory, directive, dataFactory, errors);
                    }
                }
            }
            return new FindResult(dataList, errors.ToArray());
        }

        /// <summary>
        /// Appends each accepted template in one directory to the templates list, and each parse
        /// error to errorList. A missing directory adds nothing.
        /// </summary>
        public void processImportFilesInDirectory(DataList templates, DirectoryInfo subDirectory, FolderDirective directive, DataFactory dataFactory, List<string> errorList)
        {
            string error;
            if (!subDirectory.Exists)
            {
                return;
            }
            foreach (FileInfo fileInfo in subDirectory.GetFiles("*.xml"))
            {
                // Breaking here rather than returning keeps what was found so far; the callers
                // check cancellation themselves afterwards.
                if (this.page.FindBackgroundWorker.CancellationPending)
                {
                    break;
                }
                Output output = (Output)dataFactory.CreateItem(TemplateImportManager.DataTemplates.Output);
                string fileName = fileInfo.ToString();
                // A file is skipped silently when its name contains "rtf.manifest" (it is not
                // parsed at all), when it was added, or when it parsed but was filtered by
                // program. Only a parse failure reaches errorList, and it is recorded as the path
                // plus the XmlException message.
                if (fileName.IndexOf("rtf.manifest") != -1 || TemplateImportManager.AddToListIfProgramMatches(output, fileInfo.FullName, templates, directive.IncludeECounsel, directive.IncludeSecretariat, out error) || error == null)
                {
                    continue;
                }
                errorList.Add(error);
            }
        }

        /// <summary>
        /// Builds Output rows from the downloaded listing without reading any file. The template
        /// content is fetched later, at import time, using TemplateName. The error list is always
        /// empty here.
        /// </summary>
        public FindResult ListTemplatesFromWebList()
        {
            DataList dataList = new DataList();
            dataList.Manager = new DataListManager();
            DataFactory dataFactory = new DataFactory();
            List<string> errors = new List<string>();
            foreach (TemplateInfo templateInfo in this.myTemplateList)
            {
                if (this.page.FindBackgroundWorker.CancellationPending)
                {
                    return null;
                }
                Output output = (Output)dataFactory.CreateItem(TemplateImportManager.DataTemplates.Output);
                output.OutputName = templateInfo.outputname;
                output.OutputType_cd = templateInfo.type;
                output.OutputFileName = templateInfo.name;
                output.TemplateName = templateInfo.templateName;
                output.OutputFileType = templateInfo.subtype;
                output.Description = templateInfo.description;
                dataList.Add(output);
            }
            return new FindResult(dataList, errors.ToArray());
        }

        public FindResult ListTemplatesOnWeb(WebDirective directive)
        {
            if (ZenvitiaUtil.NullToEmptyString(directive.Address).Trim().Length == 0)
            {
                throw new ArgumentException("Please specify a web server address.", "directive");
            }
            // Stored before the listing is fetched, so even a failed or cancelled web search
            // clears the earlier folder mode.
            TemplateImportManager.webDownload = directive;
            // False means the login prompt was dismissed; returning null turns that into a
            // cancelled search.
            if (this.BuildTemplatesList(directive))
            {
                return this.ListTemplatesFromWebList();
            }
            return null;
        }

        /// <summary>
        /// Fetches the server's template listing, prompting for Basic credentials on a 401, and
        /// fills myTemplateList. It returns false if the user dismisses the prompt, and throws on
        /// other web failures.
        /// </summary>
        public bool BuildTemplatesList(WebDirective directive)
        {
            Exceptions.ThrowIfNull(directive, "directive");
            Exceptions.ThrowIfNull(directive.Address, "directive");
            if (this.myTemplateList == null)
            {
                this.myTemplateList = new ArrayList();
            }
            else
            {
                this.myTemplateList.Clear();
            }
            System.Net.WebClient webClient = WebServerTemplateDownloader.BuildWebClient(directive);
            string listXml = null;
            // Up to four attempts. Each attempt either sets listXml, throws, returns false, or
            // stores new credentials and loops again. For example, a 401 on attempt 1 prompts the
            // user and attempt 2 retries with those credentials; a 401 on attempt 4 is rethrown.
            for (int i = 1; i <= 4; i++)
            {
                if (listXml != null)
                {
                    break;
                }
                try
                {
                    try
                    {
                        // Three listing endpoints are tried in order: getlist.aspx, then
                        // getlist.exe/getlist, then getlist.php. Any WebException from the first
                        // moves on to the second.
                        listXml = webClient.DownloadString("getlist.aspx");
                    }
                    catch (System.Net.WebException)
                    {
                        try
                        {
                            listXml = webClient.DownloadString("getlist.exe/getlist");
                        }
                        catch (System.Net.WebException innerException)
                        {
                            // A protocol error (an HTTP status response) from the second endpoint
                            // goes straight to the outer handler without trying getlist.php. Any
                            // other failure falls through to getlist.php.
                            if (innerException.Status == System.Net.WebExceptionStatus.ProtocolError)
                            {
                                throw;
                            }
                            else
                            {
                                listXml = webClient.DownloadString("getlist.php");
                            }
                        }
                    }
                }
                catch (System.Net.WebException webException)
                {
                    // Only an HTTP status error on attempts 1 to 3 can lead to a login prompt;
                    // everything else is rethrown to DoWork.
                    if (webException.Status != System.Net.WebExceptionStatus.ProtocolError || i > 3)
                    {
                        throw;
                    }
                    System.Net.HttpWebResponse response = webException.Response as System.Net.HttpWebResponse;
                    if (response == null || response.StatusCode != System.Net.HttpStatusCode.Unauthorized)
                    {
                        throw;
                    }
                    // Credentials are cleared before prompting, so a dismissed prompt does not
                    // leave the old ones in place.
                    webClient.Credentials = null;
                    string userName = null;
                    string password = null;
                    if (InputBox.Prompt("Log In", "User name:", ref userName) != System.Windows.Forms.DialogResult.OK || InputBox.PromptForPassword("Log In", "Password:", ref password) != System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }
                    System.Net.NetworkCredential networkCredential = new System.Net.NetworkCredential(userName, password);
                    System.Net.CredentialCache credentialCache = new System.Net.CredentialCache();
                    // The credentials are registered for the directive's address with the Basic
                    // scheme only.
                    credentialCache.Add(new Uri(directive.Address), "Basic", networkCredential);
                    webClient.Credentials = credentialCache;
                }
            }
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, the listing XML cannot make the parser fetch external DTDs or
            // entities.
            xmlDocument.XmlResolver = null;
            xmlDocument.LoadXml(listXml);
            try
            {
                // The expected shape is templates/dir elements, each with a name and files
                // children, and file elements inside files.
                foreach (XmlNode dirNode in xmlDocument.SelectNodes("//templates/dir"))
                {
                    foreach (XmlNode filesNode in dirNode.SelectNodes("files"))
                    {
                        // A dir is skipped unless its Category is one of the five accepted
                        // constants and its files node has text.
                        if (WebServerTemplateDownloader.Category(dirNode["name"].InnerText) != TemplateImportManager.HotDocsHotForms && WebServerTemplateDownloader.Category(dirNode["name"].InnerText) != TemplateImportManager.ServerSideCrystal && WebServerTemplateDownloader.Category(dirNode["name"].InnerText) != TemplateImportManager.ServerSideCrystal2 && WebServerTemplateDownloader.Category(dirNode["name"].InnerText) != TemplateImportManager.BOCrystal2 && WebServerTemplateDownloader.Category(dirNode["name"].InnerText) != TemplateImportManager.BOCrystal || filesNode == null || filesNode.InnerText.Length <= 0)
                        {
                            continue;
                        }
                        foreach (XmlNode fileNode in filesNode.SelectNodes("file"))
                        {
                            if (fileNode.InnerText.Length <= 0)
                            {
                                continue;
                            }
                            TemplateInfo templateInfo = new TemplateInfo();
                            // The listed name serves as both the file name and the TemplateName.
                            // TemplateName is the path DownloadSelectedTemplates later fetches.
                            templateInfo.name = fileNode["name"].InnerText;
                            templateInfo.templateName = fileNode["name"].InnerText;
                            templateInfo.type = fileNode["type"].InnerText;
                            templateInfo.subtype = fileNode["subtype"].InnerText;
                            templateInfo.outputname = fileNode["outputname"].InnerText;
                            templateInfo.description = fileNode["description"].InnerText;
                            this.myTemplateList.Add(templateInfo);
                        }
                    }
                }
            }
            catch (System.Threading.ThreadInterruptedException)
            {
                // A ThreadInterruptedException raised during parsing is reported as false, the
                // same as a dismissed login prompt.
                return false;
            }
            return true;
        }

        private void mainDocklet_ModuleClosed(object sender, EventArgs e)
        {
            // Setting the downloader's Cancel flag makes its next ThrowIfCanceled check end a
            // download in progress.
            WebServerTemplateDownloader.Cancel = true;
            if (TemplateImportManager.downloadedFilesDirectory != null && Directory.Exists(TemplateImportManager.downloadedFilesDirectory.Path))
            {
                TemplateImportManager.downloadedFilesDirectory.Dispose();
            }
        }

        /// <summary>
        /// Runs on the worker thread. e.Argument picks the search: a WebDirective searches the web
        /// server, and anything else is cast to FolderDirective.
        /// </summary>
        private void page_FindBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (!(e.Argument is WebDirective))
                {
                    e.Result = this.ListTemplatesInFolder((FolderDirective)e.Argument);
                    // A null result (a cancelled scan) is turned into a cancelled outcome, so
                    // RunWorkerCompleted never opens the browser for it.
                    e.Cancel = e.Result == null;
                }
                else
                {
                    e.Result = this.ListTemplatesOnWeb((WebDirective)e.Argument);
                    e.Cancel = e.Result == null;
                }
            }
            catch (Exception ex)
            {
                // Any failure also counts as a cancel. Its message is shown on the page through
                // Invoke, because page controls belong to the UI thread.
                e.Cancel = true;
                VoidStringBooleanDelegate voidStringBooleanDelegate = new VoidStringBooleanDelegate(this.page.SetStatusText);
                if (!this.page.InvokeRequired)
                {
                    voidStringBooleanDelegate(ex.Message, true);
                }
                else
                {
                    this.page.Invoke(voidStringBooleanDelegate, new object[] { ex.Message, true });
                }
            }
        }

        private void page_FindBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // BackgroundWorker throws when Result is read after a cancel, so the result is
                // only read in the not-cancelled branch.
                if (!e.Cancelled)
                {
                    this.ListTemplates((FindResult)e.Result);
                }
                else
                {
                    // A search that failed, or whose login prompt was dismissed, is a cancel too:
                    // the page leaves the busy look as after the user's cancel.
                    this.page.UseBusyAppearance = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from ListTemplates, such as the "no templates" message, end up here.
                this.page.UseBusyAppearance = false;
                this.page.SetStatusText(ex.Message, true);
            }
        }

        /// <summary>
        /// The static constructor loads the Output data template once, on first use, and every
        /// later CreateItem call shares it.
        /// </summary>
        private static class DataTemplates
        {
            public readonly static DataTemplate Output;

            static DataTemplates()
            {
                TemplateImportManager.DataTemplates.Output = AdminTemplates.GetOutputTemplate();
            }
        }
    }
}
