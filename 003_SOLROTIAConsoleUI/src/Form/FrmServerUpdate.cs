/*
 * Runs the wizard that updates an existing server instance, from file information through access
 * URI and license pages to a final confirmation. The constructor fills one shared UpgradeArguments
 * object from the instance summary, and every page receives that object as it is shown. A linked
 * chain of pages, held through activeLink, supplies the next and previous pages and whether either
 * exists. When the 2025.1 license migration applies, licenses are migrated in memory during
 * navigation and saved only after the user accepts the update prompts in ConfirmUpdate. The final
 * command is built from the same arguments object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Business;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.Common.Business.Services;
using SOLROTIA.Console.UI.Business;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Form.Event;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.Localization;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;

namespace SOLROTIA.Console.UI.Form
{
    public partial class FrmServerUpdate : FrmWizard
    {
        /// <summary>
        /// Current position in the page chain; GetNextPage and GetPreviousPage move it, while
        /// HasPrev and IsOnLastPage only look at its neighbours.
        /// </summary>
        private InstallPageChain activeLink;
        private readonly UpgradeArguments parameters = new UpgradeArguments();
        /// <summary>
        /// Deferred so that no database adapter or logger is created unless the license checks or
        /// the save actually use the service.
        /// </summary>
        private Lazy<LicenseService> licenseService;

        public FrmServerUpdate(IInstanceSummary instanceSummary, UpgradeArguments upgradeArguments = null)
        {
            InstanceSummary = instanceSummary;

            Text = $"{UIResources.lblUpdateServerInstance}: {InstanceSummary.Id}";

            // Supplied arguments are used as given; only when none are passed are the path and
            // release type taken from the instance summary.
            if (upgradeArguments != null)
            {
                parameters = upgradeArguments;
            }
            else
            {
                // IIS instances are addressed by their Id, all others by their installation path.
                parameters.SOLROTIAPath = InstanceSummary.InstanceType == Common.Business.Instance.Enums.InstanceType.IIS ? InstanceSummary.Id : InstanceSummary.InstallationPath;
                parameters.ReleaseType = InstanceSummary.ReleaseType.ToString();
            }

            // Set in both branches, so supplied arguments also get the instance type of this
            // summary.
            parameters.InstanceType = InstanceSummary.InstanceType;

            AllowResponseFileWithPassword = false;
            ConfirmationFunction = ConfirmUpdate;
            // The connection string is read when LicenseService is first used, not here.
            licenseService = new Lazy<LicenseService>(() =>
            {
                GeneralAppFileLogger logger = new GeneralAppFileLogger();
                return new LicenseService(
                    DatabaseAdapterFactory.GetDatabaseAdapter(InstanceSummary.ConsoleConnectionString, logger),
                    logger
                );
            });

            // Fills in each page's data just before it is shown.
            PageChanging += FrmServerUpdate_PageChanging;

            // Set the active link to the first link otherwise, we get the last link and we are lost
            SetActivePage(activeLink.Page);
        }

        /// <summary>
        /// Gets or sets the Instance Summary of the server being upgraded. By extension, it gets the console's database connection,
        /// the IIS location, and  the database type.
        /// </summary>
        public IInstanceSummary InstanceSummary { get; set; }

        public LicenseService LicenseService => licenseService.Value;

        public ICollection<DataSourceLicense> MigratedLicenses { get; set; }

        protected override bool IsUpdate => true;

        protected override bool ShowEulaConfirmationLabel => true;

        protected override IConsoleCommand GetConsoleCommand()
        {
            // Built from the same object the pages have been editing, so it carries every value
            // entered in the wizard.
            return ConsoleCommandFactory.Get(CLICommand.ServerUpdate, parameters);
        }

        protected override IWizardPage GetNextPage()
        {
            activeLink = activeLink.GetNextLink();
            return activeLink.Page;
        }

        protected override string GetOkButtonCaption() => UIResources.lblUpdate;

        protected override IWizardPage GetPreviousPage()
        {
            activeLink = activeLink.GetPreviousLink();
            return activeLink.Page;
        }

        protected override bool HasPrev()
        {
            return activeLink.GetPreviousLink() != null;
        }

        protected override bool IsOnLastPage()
        {
            return activeLink.GetNextLink() == null;
        }

        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            // InitializePages creates activeLink; the constructor relies on it being set when it
            // calls SetActivePage.
            InitializeComponent();
            InitializePages();
        }

        private bool CheckOrMigrateLicenseJWT()
        {
            // True when Requires20251LicenseMigration says the move from the installed version to
            // the target version needs no license migration.
            bool currentVersionIsNot2025 = !VersionHelper.Requires20251LicenseMigration(InstanceSummary.Version, parameters.UpgradeVersion);

            // skip migration if not needed
            // this prevents pages from showing up if not necessary
            if (currentVersionIsNot2025)
            {
                return true;
            }

            // prevents from running the migration more than once
            if (MigratedLicenses != null)
            {
                // Later calls reuse the stored list, which the missing JWT page may have edited,
                // and only check it for missing tokens.
                return !LicenseService.HasMissingJwtTokens(MigratedLicenses);
            }

            // First call migrates every license in memory; the list is kept even when migration
            // reports failure, so the missing JWT page can show it.
            bool migrated = LicenseService.AutoMigrateLicensesTo2025(LicenseService.GetAllLicenses(), out var migratedLicenses);
            MigratedLicenses = migratedLicenses;
            return migrated;
        }

        /// <summary>
        /// Function used to help prompt the user for confirmation in case we encounter certain conditions.
        /// </summary>
        /// <returns>true to continue, false to abort installation</returns>
        private bool ConfirmUpdate()
        {
            // With no target version, no prompt is shown and no migrated licenses are saved.
            if (string.IsNullOrEmpty(parameters.UpgradeVersion))
            {
                return true;
            }
            
            // Used only for the JIT elevation check below.
            var adapter = DatabaseAdapterFactory.GetDatabaseAdapter(InstanceSummary.ConsoleConnectionString, new GeneralAppFileLogger());

            // Check Pedm jit elevation CVE warning
            if (JITElevationCVEWarningService.IsJITElevationCVEWarningRequired(InstanceSummary.Version, adapter, out var miniDatabaseConnectionToCheck, out var databaseVersion))
            {
                var results = MessageHelper.Confirmation(this, databaseVersion);
                if (results != DialogResult.Yes)
                {
                    return false;
                }
            }

            // Check Office365 warning
            if (InstanceSummary.AuthenticationWithAzureAD && VersionHelper.IsOffice365BreakingChangeInvolved(InstanceSummary.Version, parameters.UpgradeVersion))
            {
                // Set before the prompt, so it stays set even if the user declines.
                parameters.LogOffice365BreakingChangeWarning = true;
                var results = MessageHelper.ConfirmationWithHyperlink(this, string.Format(MsgResources.Office365BreakingChangeWarning, parameters.UpgradeVersion), MessageBoxIcon.Warning);
                if (results != DialogResult.Yes)
                {
                    return false;
                }
            }
            else
            {
                // The general backup prompt appears only when the Office 365 warning does not
                // apply, so the user sees one of the two.
                var results = MessageHelper.Confirmation(this, string.Format(MsgResources.BackupIsRecommendedDoYouReallyWantToUpdateToVersionX, parameters.UpgradeVersion), MessageBoxIcon.Question);
                if (results != DialogResult.Yes)
                {
                    return false;
                }
            }

            // Saving happens last, so licenses are persisted only after every prompt was accepted;
            // a failed save cancels the update.
            if (MigratedLicenses != null && !LicenseService.SaveLicenses(MigratedLicenses))
            {
                MessageHelper.Error(this, MsgResources.UnableToSaveMigratedLicenses, false);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Prepares all pages when moving to the next one.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmServerUpdate_PageChanging(object sender, PageChangingEventArgs e)
        {
            // Every page gets the same arguments instance, so a value set on one page is visible
            // to later pages and to GetConsoleCommand.
            e.NextPage.Parameters = parameters;

            if (e.NextPage is UCAccessUriServerUpdate accessUriServerUpdatePage)
            {
                accessUriServerUpdatePage.ForceHttps = InstanceSummary.ForceHttps;
                accessUriServerUpdatePage.WebApplicationName = InstanceSummary.Name;
                accessUriServerUpdatePage.SetAccessUri(InstanceSummary.DnsName);
            }

            // Add missing JWT page - restore user input
            if (e.NextPage is UCAddMissingSerialJWT addSerialJwtNext)
            {
                // Moving onto the JWT page shows the licenses last stored, including edits made
                // before going back.
                addSerialJwtNext.SetLicenses(MigratedLicenses);
            }

            // Add missing JWT page - save user input
            if (e.CurrentPage is UCAddMissingSerialJWT addSerialJwtCurrent)
            {
                // Leaving the JWT page stores its edits after dropping invalid and unsupported
                // licenses; CheckOrMigrateLicenseJWT then checks this list.
                MigratedLicenses =  LicenseService.RemoveInvalidAndUnsupported(addSerialJwtCurrent.GetLicenses());
            }
        }

        private void InitializePages()
        {
            UCFileInformationServerUpdate firstPage = new UCFileInformationServerUpdate();

            activeLink = new InstallPageChain
            {
                Page = firstPage
            };

            // Each condition decides whether its page is needed. The access URI condition is true
            // when the target version does not support an access URI or one is already set, and
            // CheckOrMigrateLicenseJWT returns true when no license tokens are missing. The
            // confirmation page has no condition.
            activeLink
                .SetNextLink(new UCAccessUriServerUpdate(),
                    () => !VersionHelper.IsAccessUriSupported(parameters.UpgradeVersion) || !string.IsNullOrEmpty(InstanceSummary.AccessUri))
                .SetNextLink(new UCAddMissingSerialJWT(), CheckOrMigrateLicenseJWT)
                .SetNextLink(new UCConfirmation(() => InstanceSummary));

            // Translate for all pages
            Translating += TranslatePages;
        }

        private void TranslatePages(object sender, TranslatingArgs e)
        {
            // Translates every page in the chain, not only the one on screen, so pages shown later
            // already use the current language.
            foreach (Control page in activeLink.GetAllLinkedPages().OfType<Control>())
            {
                e.TranslateControl(page);
            }
        }
    }
}
