/*
 * Runs a wizard that installs a server instance. One InstallArguments object is handed to every
 * page it shows, and activeLink walks an InstallPageChain to decide the next, previous and last
 * page. The navigation methods dereference activeLink, so it must hold a link before they run.
 * CheckOrMigrateLicenseJWT loads licences from the target database, migrates them and keeps them
 * in MigratedLicenses. The page-changing handler passes them to the missing-serial page and reads
 * them back, and the confirmation function saves them. The licence service and database
 * information are cached for one database host and name, and are dropped when that pair changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Services;
using SOLROTIA.Console.UI.Business;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Business.Models;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Form.Event;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Localization;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;

namespace SOLROTIA.Console.UI.Form.ServerInstall
{
    public partial class FrmBaseServerInstall : FrmWizard
    {
        /// <summary>
        /// Every page gets this same instance in PageChanged, so its edits land here, and
        /// GetConsoleCommand passes these values on.
        /// </summary>
        public InstallArguments parameters { get; set; } = new InstallArguments();
        /// <summary>
        /// GetNextPage and GetPreviousPage move this link. HasPrev and IsOnLastPage only look at
        /// its neighbours.
        /// </summary>
        protected InstallPageChain activeLink;
        /// <summary>
        /// Holds the host and name the two caches below were built for. It is null until the first
        /// UpdateDatabaseFingerPrint call.
        /// </summary>
        private string databaseFingerprint;
        private SolrotiaDatabaseInformation databaseInformation;
        private LicenseService licenseService;
        private ILogger logger = new GeneralAppFileLogger();
        /// <summary>
        /// The Desktop folder, used as the starting directory of the passwords-file save dialog.
        /// </summary>
        private readonly string DefaultPasswordsFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

        public FrmBaseServerInstall()
        {
            PageChanging += FrmServerInstall_PageChanging;
        }

        /// <summary>
        /// Null means no migration has run yet for the current database. GetLicenseService sets it
        /// back to null whenever it builds a new service.
        /// </summary>
        public ICollection<DataSourceLicense> MigratedLicenses { get; set; }

        public override string OperationFailedMessage => MsgResources.InstallationFailedSeeLogsForMoreInformation; 
        public override string OperationSuccessfullMessage => string.Format(MsgResources.XInstalledSuccessfully, parameters.SOLROTIAServerName);

        protected override bool ShowEulaConfirmationLabel => true;

        /// <summary>
        /// Returns true when licences do not block the install. The fingerprint is updated first,
        /// so a changed host or name clears the caches before any check reads them. If
        /// MigratedLicenses is already set, it only checks for missing JWT tokens and does not
        /// migrate again.
        /// </summary>
        protected bool CheckOrMigrateLicenseJWT()
        {
            UpdateDatabaseFingerPrint();

            if (!GetSolrotiaDatabaseInformation().IsSolrotiaDatabase)
            {
                // A database that is not a SOLROTIA database has no licences to migrate, so the check
                // passes.
                return true;
            }

            // Passes null as the first argument, together with the install version. Only versions
            // that need the migration go on past this point.
            if (!VersionHelper.Requires20251LicenseMigration(null, parameters.InstallVersion))
            {
                return true;
            }

            // After a database change this call builds a new service, which nulls
            // MigratedLicenses, so the check below then migrates again from the new database.
            var serviceLicenses = GetLicenseService();

            if (MigratedLicenses != null)
            {
                return !serviceLicenses.HasMissingJwtTokens(MigratedLicenses);
            }

            // A SQL migration reads licences from the SQL data source. Any other install reads all
            // licences through the service.
            var licensesFromDataSource =
                parameters.IsSqlMigration ?
                serviceLicenses.GetAllLicensesFromSQLDataSource() :
                serviceLicenses.GetAllLicenses();

            var result = serviceLicenses.AutoMigrateLicensesTo2025(licensesFromDataSource, out var migratedLicenses);

            // Stored whatever the result is, so the missing-serial page can show the migrated list
            // even when the migration reports failure.
            MigratedLicenses = migratedLicenses;

            return result;
        }
        
        /// <summary>
        /// When the missing-serial page is about to appear, it receives the current
        /// MigratedLicenses. When it is left, its list, minus invalid and unsupported entries,
        /// replaces MigratedLicenses.
        /// </summary>
        protected virtual void FrmServerInstall_PageChanging(object sender, PageChangingEventArgs e)
        {
            if (e.NextPage is UCAddMissingSerialJWT nextServer2025)
            {
                nextServer2025.SetLicenses(MigratedLicenses);
            }

            if (e.CurrentPage is UCAddMissingSerialJWT currentServer2025)
            {
                MigratedLicenses = GetLicenseService().RemoveInvalidAndUnsupported(currentServer2025.GetLicenses());
            }
        }

        protected override IConsoleCommand GetConsoleCommand()
        {
            return ConsoleCommandFactory.Get(CLICommand.ServerInstall, parameters);
        }

        protected override IWizardPage GetNextPage()
        {
            activeLink = activeLink.GetNextLink();
            return activeLink.Page;
        }

        protected override string GetOkButtonCaption()
        {
            return UIResources.lblInstall;
        }

        protected override IWizardPage GetPreviousPage()
        {
            activeLink = activeLink.GetPreviousLink();
            return activeLink.Page;
        }

        protected override bool HasPrev()
        {
            return activeLink.GetPreviousLink() != null;
        }

        /// <summary>
        /// The confirmation first saves any migrated licences; if the save fails, it shows an error
        /// and returns false. For SQL Express or basic installations, the &amp;&amp; means the
        /// passwords-file dialog only opens after the confirmation dialog returns OK, and both must
        /// succeed.
        /// </summary>
        protected virtual void InitializePages()
        {
            ConfirmationFunction = () =>
            {
                if (MigratedLicenses != null && !GetLicenseService().SaveLicenses(MigratedLicenses))
                {
                    MessageHelper.Error(this, MsgResources.UnableToSaveMigratedLicenses, false);
                    return false;
                }

                if (parameters.InstallSqlExpress || parameters.BasicInstallation)
                {
                    using (FrmInstallConfirmation frmConfirmation = new FrmInstallConfirmation(parameters))
                    {
                        return frmConfirmation.ShowDialog(this) == DialogResult.OK && 
                            SelectPasswordFilePath();
                    }
                }
                else
                {
                    return true;
                }
            };
        }

        protected override bool IsOnLastPage()
        {
            return activeLink.GetNextLink() == null;
        }

        /// <summary>
        /// The designer components are built after the base setup and before InitializePages
        /// assigns the confirmation function and the title is set.
        /// </summary>
        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();
            InitializeComponent();

            InitializePages();
            Text = UIResources.lblInstallNewServerInstance;
        }

        /// <summary>
        /// A null page is skipped. Otherwise the page gets the shared parameters object.
        /// </summary>
        protected override void PageChanged(IWizardPage page)
        {
            base.PageChanged(page);

            if (page != null)
            {
                page.Parameters = parameters;
            }
        }

        /// <summary>
        /// Translates every page linked in the chain, not only the current one. Pages that are not
        /// Controls are skipped.
        /// </summary>
        protected void TranslatePages(object sender, TranslatingArgs e)
        {
            foreach (var pageControl in activeLink.GetAllLinkedPages().OfType<Control>())
            {
                e.TranslateControl(pageControl);
            }
        }

        private string GetDatabaseFingerprint()
        {
            // Example: host "sql01" and database "solrotia" give "sql01;solrotia". Credentials are not part
            // of it.
            return parameters.DatabaseHost + ";" + parameters.DatabaseName;
        }

        /// <summary>
        /// The result is cached until UpdateDatabaseFingerPrint clears it, even when the database
        /// is not a SOLROTIA database. The connection uses the console database username and
        /// password.
        /// </summary>
        private SolrotiaDatabaseInformation GetSolrotiaDatabaseInformation()
        {
            if (databaseInformation != null)
            {
                return databaseInformation;
            }

            var databaseManager = new DatabaseManager(SOLROTIA.Console.Common.Business.Manager.LogManager.GetLogger());
            var sqlConnectionString = parameters.BuildConnectionString(parameters.ConsoleDatabaseUsername, parameters.ConsoleDatabasePassword);

            return databaseInformation = databaseManager.GetSolrotiaDatabaseInformation(ConnectionStringParameters.FromSqlConnectionString(sqlConnectionString));
        }

        /// <summary>
        /// Building a new service clears MigratedLicenses, so licences taken from an earlier
        /// database are not reused.
        /// </summary>
        private LicenseService GetLicenseService()
        {
            if (licenseService != null)
            {
                return licenseService;
            }

            MigratedLicenses = null;
            
            var sqlConnectionString = parameters.BuildConnectionString(parameters.ConsoleDatabaseUsername, parameters.ConsoleDatabasePassword);
            var databaseAdapter = DatabaseAdapterFactory.GetDatabaseAdapter(sqlConnectionString, logger);
            
            return licenseService = new LicenseService(databaseAdapter, logger);
        }

        /// <summary>
        /// Suggests a file name built from the web application name. If the dialog is cancelled, it
        /// returns false and PasswordsFilePath is left unchanged.
        /// </summary>
        private bool SelectPasswordFilePath()
        {
            using (var saveFileDialog = new XtraSaveFileDialog())
            {
                saveFileDialog.Filter = "txt files (*.txt)|*.txt";
                saveFileDialog.InitialDirectory =  DefaultPasswordsFilePath;
                saveFileDialog.FileName = BasicInstallHelper.GetPasswordFileName(parameters.WebApplicationName);

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    parameters.PasswordsFilePath = saveFileDialog.FileName;
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// On the first call the fingerprint is null, so the caches are always cleared and the
        /// fingerprint is recorded.
        /// </summary>
        private void UpdateDatabaseFingerPrint()
        {
            // Compared case-insensitively, so "SQL01;SOLROTIA" counts as "sql01;solrotia" and keeps the
            // caches.
            if (databaseFingerprint == null || !databaseFingerprint.Equals(GetDatabaseFingerprint(), StringComparison.OrdinalIgnoreCase))
            {
                licenseService = null;
                databaseInformation = null;
                databaseFingerprint = GetDatabaseFingerprint();
            }
        }
    }
}
