/*
 * Handles the main window's ribbon commands and their results. Each handler reads the instance
 * selected in the instances grid (currentInstance), opens a modal dialog or runs a command against
 * it, and then refreshes that one row with RefreshEntry, or the whole list with RefreshList when
 * instances are added or removed. currentInstance is updated through SetCurrentInstance whenever
 * the binding source's current row changes. responseFileParameters holds arguments loaded from a
 * response file or a downloaded recovery kit. Each handler casts it to its own argument type to
 * prefill its dialog and falls back to defaults when the cast yields null. Long-running operations
 * use async void handlers that await a command before refreshing.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Layout.Events;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Extensions;
using SOLROTIA.Console.UI.Form.Base;
using SOLROTIA.Console.UI.Form.DaldevelGateway;
using SOLROTIA.Console.UI.Form.IISFeatures;
using SOLROTIA.Console.UI.Form.Instances;
using SOLROTIA.Console.UI.Form.KeysManagement.ActivateEncryptionAtRest;
using SOLROTIA.Console.UI.Form.KeysManagement.Export;
using SOLROTIA.Console.UI.Form.KeysManagement.Import;
using SOLROTIA.Console.UI.Form.KeysManagement.Regenerate;
using SOLROTIA.Console.UI.Form.LoadResponseFile;
using SOLROTIA.Console.UI.Form.RecoveryKit;
using SOLROTIA.Console.UI.Form.ServerInstall;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Localization;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.Console.UI.UserControls;
using SOLROTIA.SupportPackage.Models;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SOLROTIA.Console.UI.Form
{
    /// <summary>
    /// Represents the main form of the application, inheriting from the FrmBaseRibbon class.
    /// </summary>
    /// <remarks>
    /// This class serves as the primary interface for users, managing various UI components
    /// and operations. It is responsible for initializing and displaying the main window,
    /// ensuring that the application provides a seamless user experience.
    /// </remarks>
    public partial class FrmMain : FrmBaseRibbon
    {
        /// <summary>
        /// Selected grid instance, kept in step by BindingSourceInstanceSummary_CurrentChanged.
        /// Many handlers read its Id, Name, InstanceType or InstallationPath, and several return
        /// early when it is null.
        /// </summary>
        private IInstanceSummary currentInstance;
        private ExternalFileOpener externalFileOpener;
        private bool gatewayIsInstalled;
        private bool hasAccessToCurrentInstance;
        private bool isLoadingList;
        /// <summary>
        /// Holds parsed response-file or recovery-kit arguments. In this code it is assigned only
        /// just before OpenFormFromResponseFile and reset to null right after. A dialog opened by
        /// that dispatch sees the loaded values, while later plain clicks get a failed cast and use
        /// defaults.
        /// </summary>
        private SOLROTIACommandArguments responseFileParameters;
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.BarSubItem lblKestrelWebServer;
        private DevExpress.XtraBars.BarButtonItem butKestrelAdvancedInstallation;
        private DevExpress.XtraBars.BarSubItem lblIISWebServer;
        private DevExpress.XtraGrid.GridControl gridControlInstances;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewInstances;
        private DevExpress.XtraGrid.Columns.GridColumn gbName;
        private DevExpress.XtraGrid.Columns.GridColumn gbVersion;
        private DevExpress.XtraGrid.Columns.GridColumn gbDatabaseVersion;
        private DevExpress.XtraGrid.Columns.GridColumn gbPath;
        private DevExpress.XtraGrid.Columns.GridColumn gbScheduler;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox gbSchedulerImageCombo;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl;
        private DevExpress.XtraBars.Ribbon.RibbonPage tpServer;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup gbNew;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup gbResponseFile;
        private DevExpress.XtraBars.BarButtonItem butEdit;
        private DevExpress.XtraBars.BarButtonItem butUpdate;
        private DevExpress.XtraBars.BarButtonItem butUninstall;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupExistingServer;
        private SOLROTIA.Console.UI.UserControls.UCInstanceDetails ucInstanceDetails;
        private DevExpress.XtraBars.Docking.DockManager dockManager1;
        private DevExpress.XtraBars.BarButtonItem butImport;
        private DevExpress.XtraBars.BarButtonItem butExport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup lblKeysManagement;
        private DevExpress.XtraBars.Ribbon.RibbonPage tpTools;
        private System.Windows.Forms.BindingSource bindingSourceInstanceSummary;
        private DevExpress.XtraBars.BarButtonItem butInstallSchedulerService;
        private DevExpress.XtraBars.BarButtonItem butUninstallSchedulerService;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup gbSchedulerService;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraBars.BarButtonItem mnuPassword;
        private DevExpress.XtraBars.PopupMenu popupMenu1;
        private DevExpress.XtraBars.BarButtonItem butSetConsolePassword;
        private DevExpress.XtraBars.BarButtonItem butChangeConsolePassword;
        private DevExpress.XtraBars.BarButtonItem butDisableConsolePassword;
        private DevExpress.XtraBars.BarButtonItem butServerOnlineOffline;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager;
        private DevExpress.XtraBars.BarButtonItem butNavigateToWebSite;
        private DevExpress.XtraBars.BarButtonItem butOpenResponseFile;
        private DevExpress.XtraBars.BarButtonItem butLogs;
        private DevExpress.XtraBars.BarButtonItem butRefresh;
        private DevExpress.XtraBars.Ribbon.RibbonPage tpCompanions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup gbDatabase;
        private DevExpress.XtraBars.BarButtonItem butExplore;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupRefresh;
        private DevExpress.XtraBars.Ribbon.RibbonPage mnuAdministration;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem butUsers;
        private DevExpress.XtraBars.BarButtonItem butUserGroups;
        private DevExpress.XtraBars.BarButtonItem butVaults;
        private DevExpress.XtraBars.BarButtonItem butSystemSettings;
        private DevExpress.XtraBars.BarButtonItem butSystemPermissions;
        private DevExpress.XtraBars.BarButtonItem butBackupManager;
        private DevExpress.XtraBars.BarButtonItem butApplicationLogs;
        private DevExpress.XtraBars.Ribbon.RibbonPage mnuSupport;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroupSupport;
        private DevExpress.XtraBars.BarButtonItem butRebuildIndexes;
        private DevExpress.XtraBars.BarButtonItem butGenerateSupportPackage;
        private DevExpress.XtraBars.BarButtonItem butRegenerate;
        private DevExpress.XtraBars.BarButtonItem butCheckForUpdates;
        private DevExpress.XtraBars.PopupMenu popupMenuInstances;
        private DevExpress.XtraEditors.LabelControl lblVersion;
        private DevExpress.XtraBars.BarButtonItem butOpenInstallationBackupFolder;
        private DevExpress.XtraBars.BarButtonItem butStartStopSchedulerService;
        private DevExpress.XtraBars.BarButtonItem butOptions;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraGrid.Columns.GridColumn gbState;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox gbStateImagesCombo;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraBars.BarButtonItem butRemoveSecurityProvider;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup gbSecurityProvider;
        private DevExpress.XtraBars.BarButtonItem butActivateEncryptionAtRest;
        private DevExpress.XtraBars.BarButtonItem butInstallDaldevelGatewayStandalone;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup gbDaldevelGateway;
        private DevExpress.XtraBars.BarButtonItem butUninstallDaldevelGateway;
        private DevExpress.XtraBars.BarButtonItem butUpdateDaldevelGateway;
        private DevExpress.XtraBars.BarButtonItem butEditDaldevelGateway;
        private DevExpress.XtraBars.BarButtonItem mnuInstallGateway;
        private DevExpress.XtraBars.PopupMenu popupMenuInstallGateway;
        private DevExpress.XtraBars.BarButtonItem butInstallDaldevelGatewaySideBySide;
        private DevExpress.XtraBars.BarButtonItem butServerStartStop;
        private DevExpress.XtraBars.BarButtonItem butIISDiagnostic;
        private DevExpress.XtraBars.BarButtonItem butGenerateRecoveryKit;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup gbRecoveryKit;
        private DevExpress.XtraBars.BarButtonItem butBasicInstallation;
        private DevExpress.XtraBars.PopupMenu popupMenuInstallServer;
        private DevExpress.XtraBars.BarButtonItem butNew;
        private DevExpress.XtraBars.BarButtonItem butAdvancedInstallation;
        private DevExpress.XtraBars.BarButtonItem butDownloadRecoveryKit;
        private DevExpress.XtraBars.BarButtonItem butMigrateSqlDataSource;
        private DevExpress.XtraGrid.Columns.GridColumn gbId;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox gbInstanceTypeImageCombo;
        private DevExpress.XtraGrid.Columns.GridColumn gbInstanceType;
        private DevExpress.XtraBars.BarButtonItem butExploreGateway;

        /// <summary>
        /// Order matters here: the base setup runs first, then InitializeComponent creates the
        /// designer controls. Every later line touches those controls (images, lblVersion,
        /// gbVersion, the ribbon) and needs them to exist.
        /// </summary>
        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            // Standard initialization.
            InitializeComponent();

            InitializeImages();

            // First time, we enable tool buttons.
            SetCurrentInstance(true);

            // Setting version.
            lblVersion.Text = AssemblyHelper.AssemblyVersion.ToString();

            // CustomTranslation runs on each Translating event, letting this form adjust texts
            // that the generic translation does not cover.
            this.Translating += CustomTranslation;
            // Keeps the version column at least as wide as the update-needed image, so that icon
            // is not clipped when the column shrinks.
            this.gbVersion.MinWidth = NeedUpdateImage.Width;
            this.ribbonControl.ItemPanelStyle = RibbonItemPanelStyle.AutoSize;

            // The Kestrel advanced-install item reuses the generic advanced-installation caption,
            // set after InitializeComponent so it replaces the designer text.
            this.butKestrelAdvancedInstallation.Caption = UIResources.lblAdvancedInstallation;
        }

        /// <summary>
        /// Shared by the migrate and activate-encryption handlers: it wraps the key arguments in an
        /// ActivateEncryptionAtRestCommand and awaits UICommandRunner with closeOnSuccess set, so
        /// callers continue only after the run ends.
        /// </summary>
        private async Task ActivateEncryptionAtRest(RegenerateKeysArguments keysArguments)
        {
            var command = new ActivateEncryptionAtRestCommand(keysArguments);
            await UICommandRunner.Run(command, closeOnSuccess: true);
        }

        private void barButtonItemAdministationRoles_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each administration button differs only in the page key it passes to
            // NavigateToAdministrationPage: "roles" here, then "backup-manager",
            // "data-source-permissions", "data-source-settings", "users" and "vaults".
            NavigateToAdministrationPage("roles");
        }

        private void barButtonItemAdministrationBackupManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            NavigateToAdministrationPage("backup-manager");
        }

        private void barButtonItemAdministrationSystemPermissions_ItemClick(object sender, ItemClickEventArgs e)
        {
            NavigateToAdministrationPage("data-source-permissions");
        }

        private void barButtonItemAdministrationSystemSettings_ItemClick(object sender, ItemClickEventArgs e)
        {
            NavigateToAdministrationPage("data-source-settings");
        }

        private void barButtonItemAdministrationUsers_ItemClick(object sender, ItemClickEventArgs e)
        {
            NavigateToAdministrationPage("users");
        }

        private void barButtonItemAdministrationVaults_ItemClick(object sender, ItemClickEventArgs e)
        {
            NavigateToAdministrationPage("vaults");
        }

        private void barButtonItemBrowseDirectory_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (currentInstance == null)
            {
                return;
            }

            // Opens the selected instance's installation folder through OpenFile, the same helper
            // used for log files and the gateway folder.
            OpenFile(currentInstance.InstallationPath);
        }

        private void barButtonItemBrowseUrl_ItemClick(object sender, ItemClickEventArgs e)
        {
            NavigateToCurrentInstance();
        }

        private void barButtonItemChangeConsolePassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The ConsolePasswordAction value decides which password operation the shared dialog
            // performs. Only an OK result refreshes the row, so a cancelled dialog leaves the grid
            // as it was.
            using var form = new FrmConfigurePassword(currentInstance, ConsolePasswordAction.ChangePassword);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                RefreshEntry(currentInstance.Id);
            }
        }

        private void barButtonItemDisableConsolePassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            using var form = new FrmConfigurePassword(currentInstance, ConsolePasswordAction.DisablePassword);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                RefreshEntry(currentInstance.Id);
            }
        }

        private void barButtonItemEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (currentInstance == null)
            {
                return;
            }

            // An instance whose console database connection is valid gets the full edit dialog.
            // Otherwise only its connection string can be edited, through
            // EditInstanceConnectionString.
            if (currentInstance.IsConsoleDatabaseConnectionValid)
            {
                EditInstance();
            }
            else
            {
                EditInstanceConnectionString();
            }
        }

        private void barButtonItemExport_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The `as ... ?? new()` pattern uses loaded export arguments when the response file
            // carried them. Any other argument type, or none, gives a fresh default
            // ExportKeysArguments.
            var defaults = responseFileParameters as ExportKeysArguments ?? new();
            using var exportKeysForm = new FrmExportKeys(defaults, currentInstance);
            exportKeysForm.ShowDialog(this);
        }

        private void barButtonItemIISAdvancedInstallation_ItemClick(object sender, ItemClickEventArgs e)
        {
            // IIS prerequisites are installed before the install dialog opens, so the installation
            // itself does not have to handle missing features.
            InstallPrerequesiteIfNeeded();

            var defaults = responseFileParameters as InstallArguments;
            // With response-file InstallArguments the dialog starts prefilled; otherwise the
            // parameterless constructor gives an empty form.
            using var form = defaults != null ? new FrmServerInstall(defaults) : new FrmServerInstall();

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // A new instance adds a grid row, so the whole list is reloaded. The gateway menu
                // state is recomputed because the instance set it depends on may have changed.
                RefreshList();
                UpdateDaldevelGatewayMenuState();
            }
        }

        private void barButtonItemImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            var defaults = responseFileParameters as ImportKeysArguments ?? new();

            using var form = new FrmImportKeys(defaults, currentInstance);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                RefreshList();
            }
        }

        private void BarButtonItemInstallSchedulerService_ItemClick(object sender, ItemClickEventArgs e)
        {
            var defaults = responseFileParameters as InstallSchedulerArguments;
            // The scheduler dialog always receives the current instance; the second argument is
            // the response-file arguments or null.
            using var form = defaults != null ? new FrmSchedulerInstall(currentInstance, defaults) : new FrmSchedulerInstall(currentInstance, null);

            if (form.ShowDialog(this) == DialogResult.OK)
            {
                RefreshEntry(currentInstance.Id);
            }
        }

        private void barButtonItemKestrelAdvancedInstallation_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same prefill rule as the IIS install, using KestrelAdvancedInstallArguments. A
            // successful install reloads the full list.
            var defaults = responseFileParameters as KestrelAdvancedInstallArguments;
            using var form = defaults != null ? new FrmKestrelAdvancedServerInstall(defaults) : new FrmKestrelAdvancedServerInstall();
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                RefreshList();
            }
        }

        private async void barButtonItemMigrate_ItemClick(object sender, ItemClickEventArgs e)
        {
            InstallPrerequesiteIfNeeded();

            // When a response file supplied InstallArguments, `defaults` is that same object, so
            // setting IsSqlMigration changes the loaded arguments too. The flag makes
            // FrmServerInstall run as a SQL data source migration.
            var defaults = responseFileParameters as InstallArguments ?? new();
            defaults.IsSqlMigration = true;

            using var form = new FrmServerInstall(defaults);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                // The dialog's final parameters are read after it closes, because the user may
                // have changed the migration and encryption choices inside it.
                var sqlMigrationArguments = form.parameters;

                RefreshList();

                // Encryption at rest is activated only when all three hold: the run was a
                // migration, encryption was requested, and the install command succeeded. In every
                // other case the handler stops after the list refresh.
                if (
                    !sqlMigrationArguments.IsSqlMigration
                    || !sqlMigrationArguments.EncryptDataAtRest
                    || !form.CommandRanSuccessfully)
                {
                    return;
                }

                // The newly installed instance is found in the refreshed list by matching
                // AccessUri. This is why RefreshList runs before this lookup. With no match, a
                // warning is shown and activation is skipped.
                IInstanceSummary? installedInstance = bindingSourceInstanceSummary.GetInstances().FirstOrDefault(
                    instance => instance.AccessUri == sqlMigrationArguments.AccessUri);

                if (installedInstance == null)
                {
                    MessageHelper.Warning(this, MsgResources.CouldNotFindNewlyInstalledDaldevelServerInstance);
                    return;
                }

                // Activation reuses the migration's installation path and its backup encryption
                // keys password, with Verbose on for detailed command output.
                var argument = new RegenerateKeysArguments()
                {
                    SOLROTIAPath = sqlMigrationArguments.SOLROTIAPath,
                    Password = sqlMigrationArguments.BackupEncryptionKeysPassword,
                    Verbose = true
                };

                await ActivateEncryptionAtRest(argument);
            }
        }

        private void barButtonItemRefresh_ItemClick(object sender, ItemClickEventArgs e)
        {
            RefreshList();
        }

        private void barButtonItemRegenerate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The regenerate dialog's result is not checked: the selected row is refreshed whether
            // or not keys were regenerated.
            var defaults = responseFileParameters as RegenerateKeysArguments ?? new();

            using var form = new FrmRegenerateKeys(defaults, currentInstance);
            form.ShowDialog(this);
            RefreshEntry(currentInstance.Id);
        }

        private async void barButtonItemServerOnlineOffline_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (currentInstance == null)
            {
                return;
            }

            // IsOnline decides the direction of the toggle. The row refresh comes after the
            // awaited switch, so the grid shows the new state.
            if (currentInstance.IsOnline())
            {
                await ServerGoOffline();
            }
            else
            {
                await ServerGoOnline();
            }

            RefreshEntry(currentInstance.Id);
        }

        private void barButtonItemSetConsolePassword_ItemClick(object sender, ItemClickEventArgs e)
        {
            using var form = new FrmConfigurePassword(currentInstance, ConsolePasswordAction.SetPassword);
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                RefreshEntry(currentInstance.Id);
            }
        }

        private async void BarButtonItemUninstallSchedulerService_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Nothing happens without a selected instance, or unless the user answers Yes. The
            // confirmation text inserts the scheduler label into the generic uninstall message.
            if (currentInstance == null || MessageHelper.Confirmation(this, string.Format(MsgResources.DoYouReallyWantToUninstallX, UIResources.lblSchedulerStatus)) != DialogResult.Yes)
            {
                return;
            }

            await SchedulerUninstall();
            RefreshEntry(currentInstance.Id);
        }

        private async void barButtonItemUninstall_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (currentInstance == null)
            {
                return;
            }

            string content;

            // IIS instances get the general uninstall message; every other instance type gets the
            // Kestrel-specific one, with the instance name inserted into either.
            if (currentInstance.InstanceType == InstanceType.IIS)
            {
                content = string.Format(MsgResources.AreYouSureYouWantToUninstall, currentInstance.Name);
            }
            else
            {
                content = string.Format(MsgResources.AreYouSureYouWantToUninstallKestrelInstanceX, currentInstance.Name);
            }

            // Three gates in order: a selected instance, CanUninstallInstance, then a Yes answer.
            // The whole list is reloaded afterwards because the uninstalled row goes away.
            if (currentInstance == null || !CanUninstallInstance() || MessageHelper.Confirmation(this, content) != DialogResult.Yes)
            {
                return;
            }

            await ServerUninstall();
            RefreshList();
        }

        private void barButtonItemUpgrade_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only IIS upgrades install prerequisites first; other instance types go straight to
            // UpgradeInstance.
            if (currentInstance.InstanceType == InstanceType.IIS)
            {
                InstallPrerequesiteIfNeeded();
            }

            UpgradeInstance(currentInstance);
        }

        private void barButtonItemViewLogs_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (currentInstance == null)
            {
                return;
            }

            // The log viewer is opened modeless with Show and no using block. It stays open beside
            // the main form while the user keeps working.
            FrmSolrotiaServerLogs frmLogs = new FrmSolrotiaServerLogs(currentInstance.Id, currentInstance.InstanceType);
            frmLogs.Show();
        }

        private void BindingSourceInstanceSummary_CurrentChanged(object sender, EventArgs e)
        {
            // Fires when the grid's current row changes, so currentInstance and the button states
            // follow the user's selection.
            SetCurrentInstance();
        }

        private async void butActivateEncryptionAtRest_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Activation needs a selected instance that passes CanActivateEncryptionAtRest, then
            // an OK in the confirmation dialog. Any other answer ends the handler without changes.
            if (currentInstance == null || !CanActivateEncryptionAtRest(currentInstance))
            {
                return;
            }

            using var confirmation = new FrmActivateEncryptionAtRestConfirmation();
            if (confirmation.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The path and type come from the selected instance and override any set in the
            // confirmation form.
            var argument = confirmation.KeysArguments;
            argument.SOLROTIAPath = currentInstance.InstallationPath;
            argument.InstanceType = currentInstance.InstanceType;
            await ActivateEncryptionAtRest(argument);
            RefreshEntry(currentInstance.Id);
        }

        private void butApplicationLogs_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A missing log file is reported with an error message. Execution then continues to
            // OpenFile with the same path.
            if (!File.Exists(FileLocationHelper.LogFileName))
            {
                MessageHelper.Error(this, string.Format(MsgResources.LogFileDoesntExistsX, FileLocationHelper.LogFileName));
            }

            OpenFile(FileLocationHelper.LogFileName);
        }

        private async void ButCheckForUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            // As an async void handler, an exception that escaped here would not reach any caller.
            // It is instead logged and shown as an unreachable-update-server message.
            try
            {
                await UpdateManager.CheckForUpdate(this);
            }
            catch (Exception ex)
            {
                LogManager.GetLogger().LogError(ex);
                MessageHelper.Error(this.ParentForm, MsgResources.UnableToReachUpdateServerSeeLogsForMoreInformation, false);
            }
        }

        private void butDownloadRecoveryKit_ItemClick(object sender, ItemClickEventArgs e)
        {
            using var downloadForm = new FrmDownloadRecoveryKit();
            if (downloadForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            // Only a kit download that asks to start a new install goes further. Its parameters
            // and command type are then dispatched exactly like a loaded response file.
            if (downloadForm.StartNewInstall)
            {
                this.responseFileParameters = downloadForm.Parameters;
                var commandFromResponse = downloadForm.CommandType;

                // The error appears when the download produced no parameters or when
                // OpenFormFromResponseFile returns false for the command type.
                if (responseFileParameters == null || (!OpenFormFromResponseFile(commandFromResponse)))
                {
                    MessageHelper.Error(this, MsgResources.BRAROVANInstallationNotFound);
                }
                // Cleared after dispatch so later clicks do not prefill from this download.
                responseFileParameters = null;
            }
        }

        private void butEditDaldevelGateway_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Gateway edit arguments come from the response file when it holds
            // InstallDaldevelGatewayArguments; otherwise DaldevelGatewayManager supplies the
            // current gateway settings.
            SOLROTIA.Console.Common.Business.Argument.DaldevelGateway.InstallDaldevelGatewayArguments arguments = this.responseFileParameters as SOLROTIA.Console.Common.Business.Argument.DaldevelGateway.InstallDaldevelGatewayArguments;
            if (arguments == null)
            {
                arguments = new DaldevelGatewayManager().GetDaldevelGatewayArguments();
            }

            // The gateway public key is read from the selected instance's AppSettings, through the
            // IIS manager for IIS instances and the Kestrel manager otherwise. The
            // null-conditional chain yields null when any step returns null.
            string param = currentInstance?.InstanceType == InstanceType.IIS ?
                new IISInstanceManager(LogManager.GetLogger())?.GetInstance(currentInstance?.Id)?.AppSettings?.GatewayPublicKey :
                new KestrelInstanceManager(LogManager.GetLogger())?.GetInstance(currentInstance?.Id)?.AppSettings?.GatewayPublicKey;

            using (FrmDaldevelGatewayEdit frm = new FrmDaldevelGatewayEdit(arguments, param, currentInstance?.Name))
            {
                frm.ShowDialog(this);
            }
        }

        private void butExploreGateway_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the folder held in sideBysideGatewayInstallationPath through the same OpenFile
            // helper as the other browse actions.
            OpenFile(this.sideBysideGatewayInstallationPath);
        }

        private void butGenerateRecoveryKit_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The recovery kit is generated for the selected instance, identified to the dialog by
            // its Id, Name and InstanceType.
            using (var frm = new FrmGenerateRecoveryKit(currentInstance.Id, currentInstance.Name, currentInstance.InstanceType))
            {
                frm.ShowDialog(this);
            }
        }

        private void butGenerateSupportPackage_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (currentInstance == null)
            {
                return;
            }

            // The support package dialog takes the whole instance summary and is skipped when
            // nothing is selected.
            using (var frm = new FrmSupportPackage(currentInstance))
            {
                frm.ShowDialog(this);
            }
        }

        private void butIISDiagnostic_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Shows the IIS features dialog, which needs no selected instance.
            using (var frm = new FrmIISFeatures())
            {
                frm.ShowDialog(this);
            }
        }

        private void butInstallDaldevelGatewaySideBySide_ItemClick(object sender, ItemClickEventArgs e)
        {
            var arguments = this.responseFileParameters as InstallDaldevelGatewaySideBySideArguments;
            // The side-by-side gateway dialog starts in the selected instance's installation
            // folder, with response-file arguments when they are of the matching type.
            string initialDirectory = currentInstance.InstallationPath;

            using (var gateway = new FrmDaldevelGatewayInstallSideBySide(initialDirectory, arguments))
            {
                gateway.ShowDialog(this);
                // The gateway menu state is recomputed after the dialog closes, whatever its
                // result, because an install may have happened.
                UpdateDaldevelGatewayMenuState();
            }
        }

        private void butInstallDaldevelGatewayStandalone_ItemClick(object sender, ItemClickEventArgs e)
        {
            var arguments = this.responseFileParameters as InstallDaldevelGatewayArguments;

            string brarovanPublicKey = string.Empty;
            // The instance's gateway public key is read only when the response file does not
            // already carry a provisioner key. Otherwise brarovanPublicKey stays empty and the form
            // uses the value from the arguments.
            if (string.IsNullOrEmpty(arguments?.GatewayProvisionerPublicKeyBase64))
            {
                brarovanPublicKey = currentInstance?.InstanceType == InstanceType.IIS ?
                new IISInstanceManager(LogManager.GetLogger())?.GetInstance(currentInstance?.Id)?.AppSettings?.GatewayPublicKey :
                new KestrelInstanceManager(LogManager.GetLogger())?.GetInstance(currentInstance?.Id)?.AppSettings?.GatewayPublicKey;
            }

            // The form receives the instance name and id, the key read above (empty when the
            // response file supplied one), and the response-file arguments or null. Menu state is
            // recomputed after it closes.
            using (var gatewayNew = new FrmDaldevelGatewayInstall(currentInstance?.Name, brarovanPublicKey, currentInstance?.Id, arguments))
            {
                gatewayNew.ShowDialog(this);
                UpdateDaldevelGatewayMenuState();
            }
        }

        private void butLoadResponseFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The loaded parameters and command type are used only after the dialog returns OK; a
            // cancel leaves responseFileParameters untouched.
            using var loadResponseFileForm = new FrmLoadResponseFile(true);
            if (loadResponseFileForm.ShowDialog(this) != DialogResult.OK)
            {
                return;
            }

            this.responseFileParameters = loadResponseFileForm.Parameters;
            var commandFromResponse = loadResponseFileForm.CommandType;

            // OpenFormFromResponseFile picks the dialog matching the command type, and that dialog
            // reads responseFileParameters while it is set. Missing parameters or a false return
            // show the installation-not-found error.
            if (responseFileParameters == null || (!OpenFormFromResponseFile(commandFromResponse)))
            {
                MessageHelper.Error(this, MsgResources.BRAROVANInstallationNotFound);
            }
            // Reset after dispatch so later clicks do not inherit these arguments.
            responseFileParameters = null;
        }
    }
}
