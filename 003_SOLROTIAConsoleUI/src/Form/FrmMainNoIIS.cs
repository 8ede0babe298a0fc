/*
 * Main ribbon window for hosts where IIS is not available, as the warning shown on start makes
 * clear. It lets the user install, update, uninstall, start and stop the scheduler service and
 * install, edit, update and uninstall the Daldevel Gateway, and it shows each service's status and
 * installation path. The install, uninstall and start/stop handlers, and the scheduler update
 * handler, finish by recomputing the menu state and calling RefreshServiceDetails, so buttons and
 * labels match the new service state. A loaded response file is kept in responseFileParameters
 * only while OpenFormFromResponseFile replays the matching ribbon click, and each handler casts it
 * to its own argument type. Support actions cover logs, the backup folder, a support package,
 * options and update checks, and closing is refused while UpdateManager reports busy work.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Form.DaldevelGateway;
using SOLROTIA.Console.UI.Form.LoadResponseFile;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Localization;
using SOLROTIA.Console.UI.Models;
using Daldevel.RemoteDesktopManager.Managers;
using Daldevel.RemoteDesktopManager.Properties;
using SOLROTIA.Console.UI.Form.Base;
using Microsoft.Extensions.Configuration;
using System.Diagnostics;

namespace SOLROTIA.Console.UI.Form
{
    public partial class FrmMainNoIIS : FrmBaseRibbon
    {
        /// <summary>
        /// Long-lived helper for the scheduler service; SetSchedulerMenuState calls
        /// RefreshServiceInfo on it before reading IsSchedulerInstalled and IsSchedulerRunning.
        /// </summary>
        private readonly ServiceHelper schedulerServiceHelper;

        /// <summary>
        /// Result of the last DaldevelGatewayHelper.IsInstalled check, written by
        /// SetDaldevelGatewayMenuState.
        /// </summary>
        private bool gatewayIsInstalled;

        /// <summary>
        /// Arguments parsed from a response file. It is non-null only inside
        /// butLoadResponseFile_ItemClick, between reading the dialog result and the reset that
        /// follows OpenFormFromResponseFile; otherwise the handlers' "as" casts yield null and they
        /// fall back to their defaults.
        /// </summary>
        private SOLROTIACommandArguments responseFileParameters;

        public FrmMainNoIIS()
        {
            // Created before the calls below because SetMenusState reads IsSchedulerInstalled and
            // IsSchedulerRunning through this helper.
            schedulerServiceHelper = new ServiceHelper(SchedulerSettings.ServiceBaseName(false));

            // These calls touch designer controls, so InitializeComponent, called from
            // OnInitializingComponent, must already have run.
            InitializeImages();

            RefreshServiceDetails();
            SetMenusState();
        }

        private bool IsSchedulerInstalled => schedulerServiceHelper.IsRegistered;

        private bool IsSchedulerRunning => schedulerServiceHelper.IsRunning;

        /// <summary>
        /// Builds the designer controls and then adjusts them: the version label replaces the
        /// designer's placeholder text, and CustomTranslation is hooked so localized captions
        /// replace the designer's hard-coded English ones.
        /// </summary>
        protected override void OnInitializingComponent()
        {
            base.OnInitializingComponent();

            InitializeComponent();

            lblVersion.Text = AssemblyHelper.AssemblyVersion.ToString();
            Translating += CustomTranslation;
        }
        private void BarButtonItemInstallSchedulerService_ItemClick(object sender, ItemClickEventArgs e)
        {
            // If no response file is being replayed, or it holds another argument type, the dialog
            // receives null.
            using (var frm = new FrmSchedulerInstallStandalone(responseFileParameters as InstallSchedulerStandaloneArguments))
            {
                frm.ShowDialog(this);

                // Runs after the modal dialog closes, so the buttons and labels reflect whatever
                // the dialog installed.
                SetSchedulerMenuState();
                RefreshServiceDetails();
            }
        }

        private async void BarButtonItemUninstallSchedulerService_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Any answer other than Yes leaves the service untouched.
            if (MessageHelper.Confirmation(this,string.Format(MsgResources.DoYouReallyWantToUninstallX, UIResources.lblSchedulerStatus)) != DialogResult.Yes)
            {
                return;
            }
            // Awaited so the menu state and status labels are read only after the uninstall
            // command has finished.
            await SchedulerUninstall();
            SetSchedulerMenuState();
            RefreshServiceDetails();
        }

        private void butApplicationLogs_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Checked first so a missing log file produces a message naming the expected path
            // instead of a failed open.
            if (!File.Exists(FileLocationHelper.LogFileName))
            {
                MessageHelper.Error(this, string.Format(MsgResources.LogFileDoesntExistsX, FileLocationHelper.LogFileName), false);
                return;
            }

            ExternalFileOpener fileOpener = new SOLROTIA.Console.UI.Helper.ExternalFileOpener();
            fileOpener.OpenFile(this, FileLocationHelper.LogFileName);
        }

        /// <summary>
        /// Manual update check: failures are logged and reported to the user, unlike the automatic
        /// check in FrmMainNoIIS_Shown, which only logs.
        /// </summary>
        private async void ButCheckForUpdate_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                await UpdateManager.CheckForUpdate(this,false);
            }
            catch (Exception exception)
            {
                LogManager.GetLogger().LogError(exception);
                MessageHelper.Error(ParentForm, MsgResources.UnableToReachUpdateServerSeeLogsForMoreInformation, false);
            }
        }
        private void butEditDaldevelGateway_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Without response file values, the dialog is seeded with the current gateway
            // arguments from DaldevelGatewayManager.
            using (FrmDaldevelGatewayEdit frm = new (
                       responseFileParameters as InstallDaldevelGatewayArguments ??
                       new DaldevelGatewayManager().GetDaldevelGatewayArguments(),
                       null,
                       null))
            {
                frm.ShowDialog(this);
            }
        }

        private void butGenerateSupportPackage_ItemClick(object sender, ItemClickEventArgs e)
        {
            using FrmSupportPackage frm = new FrmSupportPackage(null);
            frm.ShowDialog(this);
        }

        private void butInstallDaldevelGatewayStandalone_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Same pattern as the scheduler install: response file arguments when they are of the
            // gateway type, otherwise null, then a menu and status refresh after the dialog
            // closes.
            using (FrmDaldevelGatewayInstall frm = new FrmDaldevelGatewayInstall(responseFileParameters as InstallDaldevelGatewayArguments))
            {
                frm.ShowDialog(this);

                SetDaldevelGatewayMenuState();
                RefreshServiceDetails();
            }
        }

        /// <summary>
        /// Loads a response file and replays the ribbon action its command type names. Cancelling
        /// the dialog does nothing; a null Parameters shows an installation-not-found error.
        /// </summary>
        private void butLoadResponseFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FrmLoadResponseFile frm = new FrmLoadResponseFile(false))
            {
                if (frm.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }

                // Must be set before OpenFormFromResponseFile, because the replayed click handler
                // reads this field to seed its dialog.
                responseFileParameters = frm.Parameters;
                var commandType = frm.CommandType;

                // OpenFormFromResponseFile returns true for every command type, so in practice the
                // error here depends only on Parameters being null.
                if (responseFileParameters == null || !OpenFormFromResponseFile(commandType))
                {
                    MessageHelper.Error(this, MsgResources.BRAROVANInstallationNotFound, false);
                }

                // Cleared so later manual clicks open their dialogs without the response file
                // values.
                responseFileParameters = null;
            }
        }

        private void ButOpenInstallationBackupFolder_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passing null builds the configuration whose TempRootServerDirectory is opened as the
            // installation backup folder.
            var tempFolder = new TempFolderConfiguration(null);

            // UseShellExecute is required to open a folder in the shell; with it false,
            // Process.Start would try to run the directory as an executable.
            Process.Start(new ProcessStartInfo(tempFolder.TempRootServerDirectory) { UseShellExecute = true });
        }
        private void butOptions_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FrmOptions frm = new FrmOptions())
            {
                // The restart notice appears only when the dialog is confirmed and reports that a
                // changed option needs a restart.
                if (frm.ShowDialog(this) == DialogResult.OK && frm.RestartRequired)
                {
                    MessageHelper.Information(this, MsgResources.ChangesWillOnlyBeAppliedAfterRestart);
                }
            }
        }

        /// <summary>
        /// One button serves both actions: a running scheduler gets the stop command, anything else
        /// gets the start command. Default arguments are used, ignoring any response file.
        /// </summary>
        private async void ButStartStopSchedulerService_ItemClick(object sender, ItemClickEventArgs e)
        {
            var args = new InstallSchedulerStandaloneArguments();

            IConsoleCommand consoleCommand = ConsoleCommandFactory.Get(IsSchedulerRunning ?
                    CLICommand.SchedulerStopStandalone : CLICommand.SchedulerStartStandalone,
                    args);
            // Awaited so the caption and icon flip only after the command has completed.
            await UICommandRunner.Run(consoleCommand, true);

            SetSchedulerMenuState();
            RefreshServiceDetails();
        }
        private async void butUninstallDaldevelGateway_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (MessageHelper.Confirmation(this, string.Format(MsgResources.DoYouReallyWantToUninstallX, StaticResources.DaldevelGateway)) != DialogResult.Yes)
            {
                return;
            }

            // The actual gateway removal is delegated to FrmMain's static routine.
            await FrmMain.UninstallDaldevelGateway();

            SetDaldevelGatewayMenuState();
            RefreshServiceDetails();
        }

        private void butUpdateDaldevelGateway_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Without matching response file arguments, the update dialog starts from a new, empty
            // argument object.
            using (FrmDaldevelGatewayUpdate frm = new FrmDaldevelGatewayUpdate(responseFileParameters as InstallMsiDaldevelGatewayArguments ?? new InstallMsiDaldevelGatewayArguments()))
            {
                frm.ShowDialog(this);
            }
        }

        private void butUpdateScheduler_ItemClick(object sender, ItemClickEventArgs e)
        {
            using (FrmSchedulerUpdateStandalone frm = new FrmSchedulerUpdateStandalone(responseFileParameters as InstallSchedulerStandaloneArguments))
            {
                frm.ShowDialog(this);

                SetSchedulerMenuState();
                RefreshServiceDetails();
            }
        }
        /// <summary>
        /// Raised through the Translating event; it resets every caption and label text that has a
        /// resource, so the designer values only show until the first translation.
        /// </summary>
        private void CustomTranslation(object sender, TranslatingArgs e)
        {
            // Scheduler
            butInstallSchedulerService.Caption = UIResources.lblInstall;
            butUpdateSchedulerService.Caption = UIResources.lblUpdate;
            butUninstallSchedulerService.Caption = UIResources.lblUninstall;

            // Daldevel Gateway
            mnuInstallGateway.Caption = UIResources.lblInstall;
            butInstallDaldevelGatewayStandalone.Caption = UIResources.lblStandardInstallation;
            butUninstallDaldevelGateway.Caption = UIResources.lblUninstall;
            butUpdateDaldevelGateway.Caption = UIResources.lblUpdate;
            butEditDaldevelGateway.Caption = UIResources.lblEdit;
            gbDaldevelGatewayDetails.Text = StaticResources.DaldevelGateway;

            gbSchedulerServiceDetail.Text = UIResources.lblSchedulerStatus;
            lblStatusGateway.Text = UIResources.lblStatus;
            lblStatusScheduler.Text = UIResources.lblStatus;
            lblInstallationPathGateway.Text = UIResources.lblInstallationPath;
            lblInstallationPathScheduler.Text = UIResources.lblInstallationPath;

            mnuSupport.Text = UIResources.lblSupport;
        }
        private void FrmMainNoIIS_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancels the close when UpdateManager.ConfirmNotBusy returns false.
            e.Cancel = !UpdateManager.ConfirmNotBusy(this);
        }

        private void FrmMainNoIIS_Load(object sender, EventArgs e)
        {

        }

        private async void FrmMainNoIIS_Shown(object sender, EventArgs e)
        {
            // Shown on every display of this form, before any update work starts.
            MessageHelper.Warning(this, MsgResources.ToInstallADVLSInstanceYouMustEnableIIS7OrHigherOnYourServerAndRestartTheConsole);

            // Cleanup and the update check sit in separate try blocks, so a cleanup failure is
            // logged and the check still runs.
            try
            {
                UpdateManager.CleanUpPastUpdates();
            }
            catch (Exception exception)
            {
                LogManager.GetLogger().LogError(exception);
            }

            try
            {
                // Automatic check at startup; errors are only logged and no message reaches the
                // user.
                await UpdateManager.CheckForUpdate(this, true);
            }
            catch (Exception exception)
            {
                LogManager.GetLogger().LogError(exception);
            }
        }

        /// <summary>
        /// Maps a service to one of three labels. Registration is tested first, so an unregistered
        /// service reads Not installed whatever its running state; a registered one is Stopped or
        /// Running.
        /// </summary>
        private string GetServiceStatus(ServiceHelper serviceHelper)
        {
            if (!serviceHelper.IsRegistered)
            {
                return UIResources.lblNotInstalled;
            }

            if (!serviceHelper.IsRunning)
            {
                return UIResources.lblStopped;
            }

            return UIResources.lblRunning;
        }

        /// <summary>
        /// Assigns a small and a large SVG for each ribbon button; the start/stop button is left
        /// out because SetSchedulerMenuState sets its images according to the running state.
        /// </summary>
        private void InitializeImages()
        {
            butInstallSchedulerService.ImageOptions.Image = ImageResources.GetSvgSmallImage("BRAROVANSchedulerInstall");
            butInstallSchedulerService.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("BRAROVANSchedulerInstall");

            butUninstallSchedulerService.ImageOptions.Image = ImageResources.GetSvgSmallImage("BRAROVANSchedulerUninstall");
            butUninstallSchedulerService.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("BRAROVANSchedulerUninstall");

            butUpdateSchedulerService.ImageOptions.Image = ImageResources.GetSvgSmallImage("BRAROVANSchedulerUpdate");
            butUpdateSchedulerService.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("BRAROVANSchedulerUpdate");

            mnuInstallGateway.ImageOptions.Image = ImageResources.GetSvgSmallImage("DaldevelGatewayInstall");
            mnuInstallGateway.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DaldevelGatewayInstall");

            butUninstallDaldevelGateway.ImageOptions.Image = ImageResources.GetSvgSmallImage("DaldevelGatewayUninstall");
            butUninstallDaldevelGateway.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DaldevelGatewayUninstall");

            butUpdateDaldevelGateway.ImageOptions.Image = ImageResources.GetSvgSmallImage("DaldevelGatewayUpdate");
            butUpdateDaldevelGateway.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DaldevelGatewayUpdate");

            butEditDaldevelGateway.ImageOptions.Image = ImageResources.GetSvgSmallImage("DaldevelGatewayEdit");
            butEditDaldevelGateway.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DaldevelGatewayEdit");

            butCheckForUpdates.ImageOptions.Image = ImageResources.GetSvgSmallImage("CheckVersion");
            butCheckForUpdates.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("CheckVersion");

            butOptions.ImageOptions.Image = ImageResources.GetSvgSmallImage("Options");
            butOptions.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Options");

            butOpenResponseFile.ImageOptions.Image = ImageResources.GetSvgSmallImage("Open");
            butOpenResponseFile.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Open");

            butOpenInstallationBackupFolder.ImageOptions.Image = ImageResources.GetSvgSmallImage("Folder");
            butOpenInstallationBackupFolder.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Folder");

            butApplicationLogs.ImageOptions.Image = ImageResources.GetSvgSmallImage("ViewApplicationLog");
            butApplicationLogs.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("ViewApplicationLog");

            butGenerateSupportPackage.ImageOptions.Image = ImageResources.GetSvgSmallImage("Diagnostic");
            butGenerateSupportPackage.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("Diagnostic");
        }

        /// <summary>
        /// Replays the ribbon click for the command type so the same handler and dialog run as for
        /// a manual click. Unmapped command types select null, and the null-conditional call then
        /// does nothing.
        /// </summary>
        private bool OpenFormFromResponseFile(CLICommand commandType)
        {
            BarButtonItem barButtonItem = commandType switch
            {
                CLICommand.SchedulerInstallStandalone => butInstallSchedulerService,
                CLICommand.SchedulerUpdateStandalone => butUpdateSchedulerService,
                CLICommand.DaldevelGatewayInstall => butInstallDaldevelGatewayStandalone,
                CLICommand.DaldevelGatewayUpdate => butUpdateDaldevelGateway,
                CLICommand.DaldevelGatewayEdit => butEditDaldevelGateway,
                _ => null
            };

            barButtonItem?.PerformClick();
            return true;
        }

        private void RefreshServiceDetails()
        {
            // A new helper is created here instead of reusing schedulerServiceHelper, so this
            // method reads the service info without depending on that field's last refresh.
            ServiceHelper schedulerHelper = new ServiceHelper(SchedulerSettings.ServiceBaseName(false));

            lblStatusSchedulerValue.Text = GetServiceStatus(schedulerHelper);

            // The path label stays empty while the scheduler is not registered.
            lblPathSchedulerValue.Text = schedulerHelper.IsRegistered
                    ? SchedulerServiceManager.GetSchedulerDirectory(schedulerHelper.ExePath)
                    : string.Empty;

            // The gateway is looked up by its service name, independently of
            // DaldevelGatewayHelper, which drives the menu state.
            ServiceHelper gatewayHelper = new ("DaldevelGateway");

            lblStatusGatewayValue.Text = GetServiceStatus(gatewayHelper);

            string gatewayPath = null;

            if (!string.IsNullOrEmpty(gatewayHelper.ExePath))
            {
                var volatileExePath = gatewayHelper.ExePath;

                // The registered command line is cut at the first occurrence of the quoted
                // --service marker. If the marker is missing, gatewayPath stays null and the label
                // shows nothing.
                var index = volatileExePath.IndexOf("\" --service", StringComparison.Ordinal);

                if (index >= 0)
                {
                   gatewayPath = volatileExePath.Substring(0,index); 
                }
            }

            // The label shows the folder one level above the executable's folder: for a prefix
            // ending in \Gateway\bin\gw.exe it shows the folder ending in \Gateway. Empty if the
            // service is unregistered or a parent directory is missing.
            lblPathGatewayValue.Text = gatewayPath != null && gatewayHelper.IsRegistered
                ? new FileInfo(gatewayPath)
                    .Directory?
                    .Parent?
                    .FullName ?? string.Empty
                : string.Empty;
        }

        #region Tasks
        /// <summary>
        /// Runs the standalone uninstall command with default arguments and returns its output once
        /// the command completes.
        /// </summary>
        private async Task<CommandOutput> SchedulerUninstall()
        {
            var args = new InstallSchedulerStandaloneArguments();

            var output = await UICommandRunner.Run(ConsoleCommandFactory.Get(CLICommand.SchedulerUninstallStandalone, args), true);

            return output;
        }

        private void SetDaldevelGatewayMenuState()
        {
            // Menu state comes from DaldevelGatewayHelper.IsInstalled. The status label uses the
            // service registration instead, so the two are computed independently.
            gatewayIsInstalled = DaldevelGatewayHelper.IsInstalled();

            // Install and the uninstall, update and edit actions are mutually exclusive: only
            // install is enabled when the gateway is absent, only the other three when present.
            mnuInstallGateway.Enabled = !gatewayIsInstalled;
            butInstallDaldevelGatewayStandalone.Enabled = !gatewayIsInstalled;
            butUninstallDaldevelGateway.Enabled = gatewayIsInstalled;
            butUpdateDaldevelGateway.Enabled = gatewayIsInstalled;
            butEditDaldevelGateway.Enabled = gatewayIsInstalled;
        }

        /// <summary>
        /// Initial state for both groups; each is also refreshed on its own after operations on its
        /// service.
        /// </summary>
        private void SetMenusState()
        {
            SetSchedulerMenuState();
            SetDaldevelGatewayMenuState();
        }

        private void SetSchedulerMenuState()
        {
            // Refreshes the cached service info first; without it the properties below could
            // report the state from before the last operation.
            schedulerServiceHelper.RefreshServiceInfo();
            var isInstalled = IsSchedulerInstalled;
            butInstallSchedulerService.Enabled = !isInstalled;
            butUninstallSchedulerService.Enabled = isInstalled;
            butUpdateSchedulerService.Enabled = isInstalled;

            // The enabled flag is the same in both branches; only the caption and icons differ, so
            // the button offers Stop while the service runs and Start otherwise.
            if (IsSchedulerRunning)
            {
                butStartStopSchedulerService.Enabled = isInstalled;
                butStartStopSchedulerService.Caption = UIResources.lblStop;
                butStartStopSchedulerService.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DaldevelSchedulerStop");
                butStartStopSchedulerService.ImageOptions.Image = ImageResources.GetSvgSmallImage("DaldevelSchedulerStop");
            }
            else
            {
                butStartStopSchedulerService.Enabled = isInstalled;
                butStartStopSchedulerService.Caption = UIResources.lblStart;
                butStartStopSchedulerService.ImageOptions.LargeImage = ImageResources.GetSvgLargeImage("DaldevelSchedulerStart");
                butStartStopSchedulerService.ImageOptions.Image = ImageResources.GetSvgSmallImage("DaldevelSchedulerStart");
            }
        }
        #endregion
    }
}
