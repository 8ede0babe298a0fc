/*
 * Drives the console's update workflow through one shared UpdateContext, held in a static field
 * and created under a ReaderWriterLockSlim. A check moves State from Ready to CheckingNeedUpdate,
 * loads the available versions and asks the user through FrmCheckForUpdate. It may then download
 * the setup behind a progress window and either install at once or hold it in WaitForExit. In that
 * state, InstallOnClose or the install options dialog launches it. The public entry points
 * dispatch on State. When a step reports it is finished, ResetContext disposes the context, so the
 * next access creates a fresh one starting in Ready.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Update;
using SOLROTIA.Console.UI.Form.Update;
using SOLROTIA.Console.UI.Helper;
using Daldevel.RemoteDesktopManager;
using Daldevel.RemoteDesktopManager.Properties;
using System;
using System.Threading;
using SOLROTIA.Console.UI.Business.Managers.Localization;

namespace SOLROTIA.Console.UI.Business.Managers;

public static partial class UpdateManager
{
	/// <summary>
	/// Ready is the zero value, so a freshly created UpdateContext starts in it.
	/// </summary>
	private enum UpdateState
	{
		Ready,
		CheckingNeedUpdate,
		DowloadingUpdate,
		Installing,
		WaitForExit,
		ShowUserUpdates
	}

	private partial class UpdateContext : IDisposable
	{
		private readonly Lazy<CancellationTokenSource> downloadCancellationTokenSource = new(() => new CancellationTokenSource());
		private WaitFormHelper CheckingForUpdateWaitForm { get; } = new(MsgResources.CheckingForUpdates);
		private FrmUpdateDownloadProgress downloadProgressForm;

		public bool Silent { get; set; }

		public UpdateState State
		{
			get;
			private set;
		}

		private ConsoleProductVersion[] AvailableVersions { get; set; }
		private CancellationTokenSource DownloadCancellationTokenSource => downloadCancellationTokenSource.Value;
		private string SetupPath { get; set; }
		private ConsoleProductVersion TargetVersion { get; set; }
		private ConsoleUpdater Updater { get; } = new();

		/// <summary>
		/// OK launches the saved setup, Cancel keeps waiting for exit, and Abort deletes the
		/// downloaded files. A true result asks the caller to reset the context, and any other
		/// dialog result throws.
		/// </summary>
		public static bool ShowInstallOptions(IWin32Window owner)
		{
			if (Context.State != UpdateState.WaitForExit)
			{
				return false;
			}

			using var form = new FrmInstallOptions();
			switch (form.ShowDialog(owner))
			{
				case DialogResult.OK:
					Context.LaunchSetup();
					return true;
				case DialogResult.Cancel:
					return false;
				case DialogResult.Abort:
					ConsoleUpdater.CleanUpDownloadFolder();
					return true;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		public void CancelDownload()
		{
			if (Context.State == UpdateState.DowloadingUpdate)
			{
				DownloadCancellationTokenSource.Cancel();
			}
		}

		public void Dispose()
		{
			downloadProgressForm?.Dispose();
			CheckingForUpdateWaitForm?.Dispose();
		}

		public void LaunchSetup()
		{
			State = UpdateState.Installing;
			Updater.Install(SetupPath);
		}

		public void ShowCheckingForUpdate()
		{
			CheckingForUpdateWaitForm.ShowWaitForm();
		}

		public void ShowDownloadProgress()
		{
			if (downloadProgressForm is { IsDisposed: false })
			{
				return;
			}

			downloadProgressForm = new FrmUpdateDownloadProgress();
			// Clearing the field on close lets the next call open a new progress window.
			downloadProgressForm.FormClosed += (sender, args) => downloadProgressForm = null;
			downloadProgressForm?.Show();
		}

		/// <summary>
		/// Returns true when the context can be discarded. The only false result is a successful
		/// Later download, which must keep SetupPath and the WaitForExit state.
		/// </summary>
		public async Task<bool> StartCheckForUpdate(IWin32Window owner)
		{
			State = UpdateState.CheckingNeedUpdate;
			if (!Silent)
			{
				ShowCheckingForUpdate();
			}

			try
			{
				await LoadLatestVersions();
			}
			catch (Exception e)
			{
				LogManager.GetLogger().LogError(e);
				if (!Silent)
				{
					MessageHelper.Error(owner, MsgResources.UnableToReachUpdateServerSeeLogsForMoreInformation);
				}

				return true;
			}
			finally
			{
				// Runs even after a failed load, so the wait form always closes and State leaves
				// CheckingNeedUpdate.
				State = UpdateState.ShowUserUpdates;
				CheckingForUpdateWaitForm.CloseWaitForm();
			}

			TargetVersion = GetTargetVersion(OptionManager.Options.AutoUpdateReleaseType);
			SetupPath = null;

			// A silent check stops when the target is not newer; a non-silent one always shows the
			// dialog.
			if (!ConsoleUpdater.IsGreaterThanCurrentVersion(TargetVersion) && Silent)
			{
				return true;
			}

			var updateAction = ShowNewUpdateAvailable(owner);
			return await ProcessUpdateAction(owner, updateAction);
		}

		private void CloseProgressWindow()
		{
			if (downloadProgressForm is not { IsDisposed: false })
			{
				return;
			}

			downloadProgressForm?.Close();
		}

		private async Task DownloadSetup()
		{
			State = UpdateState.DowloadingUpdate;
			ShowDownloadProgress();
			try
			{
				// Progress<double> posts each report through the SynchronizationContext captured
				// here, and SetProgress ignores reports once the window is gone.
				var progress = new Progress<double>((percentage) => { SetProgress(percentage); });
				SetupPath = await Updater.Download(TargetVersion, progress, DownloadCancellationTokenSource.Token);
			}
			finally
			{
				CloseProgressWindow();
			}
		}

		private ConsoleProductVersion GetTargetVersion(ReleaseType autoReleaseType)
		{
			// Picks the first version whose tag matches the configured release type, or null when
			// none does.
			return AvailableVersions.FirstOrDefault(v => v.ProductReleaseTag.Equals(ConsoleUpdater.GetVersionTag(autoReleaseType)));
		}

		private async Task LoadLatestVersions()
		{
			AvailableVersions = await Updater.GetLatestVersionsInformation();
		}

		private async Task<bool> ProcessUpdateAction(IWin32Window owner, UpdateAction updateAction)
		{
			try
			{
				switch (updateAction)
				{
					case UpdateAction.Ignore:
					case UpdateAction.DoNotUpdate:
						return true;
					case UpdateAction.Skip:
						SkipVersion();
						return true;
					case UpdateAction.Later:
						await DownloadSetup();
						SetupInstallOnClose();
						return false;
					case UpdateAction.Manual:
						BrowserHelper.Open(TargetVersion.InstallerUrl, new MessageLogger(owner));
						return true;
					case UpdateAction.Install:
						await DownloadSetup();
						LaunchSetup();
						return true;
					default:
						throw new ArgumentOutOfRangeException(nameof(updateAction), updateAction, null);
				}
			}
			catch (OperationCanceledException)
			{
				// A cancelled download ends quietly and still leads to a reset. Other failures are
				// logged and shown unless Silent.
				return true;
			}
			catch (System.Net.WebException e) when (e.Status == System.Net.WebExceptionStatus.RequestCanceled)
			{
				return true;
			}
			catch (Exception e)
			{
				LogManager.GetLogger().LogError(e);
				if (!Silent)
				{
					MessageHelper.Error(owner, MsgResources.UnableToProcessUpdateSeeLogsForMoreInformation);
				}

				return true;
			}
		}

		private void SetProgress(double percentage)
		{
			if (downloadProgressForm is { IsDisposed: false })
			{
				// Convert.ToInt32 rounds half to even: 42.5 shows 42 and 43.5 shows 44.
				downloadProgressForm?.SetProgress(Convert.ToInt32(percentage));
			}
		}

		private void SetupInstallOnClose()
		{
			State = UpdateState.WaitForExit;
		}

		private UpdateAction ShowNewUpdateAvailable(IWin32Window owner)
		{
			using var form = new FrmCheckForUpdate(TargetVersion, AvailableVersions);
			if (form.ShowDialog(owner) != DialogResult.OK)
			{
				return UpdateAction.Ignore;
			}

			// The version chosen in the dialog replaces the one picked from the options before any
			// download.
			TargetVersion = form.TargetVersion;
			return form.UpdateAction;
		}
	}

	private static UpdateContext context;

	private static UpdateContext Context
	{
		get
		{
			try
			{
				// Only creation takes the write lock. The upgradeable read lock lets just one
				// caller at a time decide whether to create.
				Lock.EnterUpgradeableReadLock();
				if (context == null)
				{
					Lock.EnterWriteLock();
					context = new UpdateContext();
					Lock.ExitWriteLock();
					return context;
				}
			}
			finally
			{
				// Released here on both paths, including the early return right after creation.
				if (Lock.IsUpgradeableReadLockHeld)
				{
					Lock.ExitUpgradeableReadLock();
				}
			}

			return context;
		}
	}

	private static ReaderWriterLockSlim Lock { get; } = new();

	/// <summary>
	/// The context is reset right away, so the next access starts in Ready even while the cancelled
	/// download is still unwinding.
	/// </summary>
	public static void CancelUpdate()
	{
		Context.CancelDownload();
		ResetContext();
	}

	public static async Task CheckForUpdate(IWin32Window owner, bool silent = false)
	{
		// Silent is overwritten on the current context even when a check or download is already in
		// progress.
		Context.Silent = silent;

		bool closeContext;
		switch (Context.State)
		{
			case UpdateState.Ready:
				closeContext = await Context.StartCheckForUpdate(owner);
				break;
			case UpdateState.DowloadingUpdate:
				Context.ShowDownloadProgress();
				closeContext = false;
				break;
			case UpdateState.WaitForExit:
				closeContext = UpdateContext.ShowInstallOptions(owner);
				break;
			// A silent call during a check falls to the default case and does nothing.
			case UpdateState.CheckingNeedUpdate when !silent:
				Context.ShowCheckingForUpdate();
				closeContext = false;
				break;
			default:
				closeContext = false;
				break;
		}

		if (closeContext)
		{
			ResetContext();
		}
	}

	public static void CleanUpPastUpdates()
	{
		ConsoleUpdater.CleanUpDownloadFolder();
	}

	public static bool ConfirmNotBusy(IWin32Window owner)
	{
		// The prompt only appears during a download. Any answer other than No cancels the download
		// and allows closing.
		if (Context.State == UpdateState.DowloadingUpdate &&
			MessageHelper.Confirmation(owner, MsgResources.AnUpdateIsBeingDownloadedDoYouWantToCloseTheConsoleAndCancelTheDownload) == DialogResult.No)
		{
			return false;
		}

		Context.CancelDownload();
		return true;
	}

	/// <summary>
	/// Launches a setup left by a Later choice; in any other state nothing happens.
	/// </summary>
	public static void InstallOnClose()
	{
		if (Context.State != UpdateState.WaitForExit)
		{
			return;
		}

		Context.LaunchSetup();
	}

	private static void ResetContext()
	{
		Lock.EnterWriteLock();
		// The null check lets a reset pass without error after CancelUpdate has already cleared
		// the context.
		context?.Dispose();
		context = null;
		Lock.ExitWriteLock();
	}
}
