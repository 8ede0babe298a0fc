/*
 * Manages the main window's instance list: instance summaries are read into a grid through a
 * binding source, the selected row becomes the current instance, and toolbar and menu items are
 * enabled to match its state. Button handlers run commands or open dialogs for the current
 * instance, then reread either its row (RefreshEntry) or the whole list (RefreshList). Both
 * refresh paths end in SetCurrentInstance, which also refreshes the gateway menu. Version
 * comparisons are cached per release type in latestVersions, so the repository is asked once per
 * type for the life of the form. When the grid is empty it draws a clickable link that opens the
 * basic install dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using SOLROTIA.Console.Common.Business;
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Manager;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.Common.Business.Response.Interfaces;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Localization;
using SOLROTIA.Console.UI.Models;
using SOLROTIA.SupportPackage.Models;

using DM = Daldevel.RemoteDesktopManager.Managers;
using DP = Daldevel.RemoteDesktopManager.Properties;

namespace SOLROTIA.Console.UI.Form;

public partial class FrmMain
{
    /// <summary>
    /// Latest known version per release type, filled lazily by SetNeedUpdateStatus and never
    /// cleared here. A null value records that there is nothing to compare against, either because
    /// the repository returned no version or because the lookup threw. TryGetValue still finds such
    /// an entry, so that type is not queried again.
    /// </summary>
    private readonly Dictionary<ReleaseType, Version> latestVersions = new();

    /// <summary>
    /// Installs prerequisites first, then shows the basic install dialog. The list and the gateway
    /// menu are refreshed only on OK, but the advanced installation opens whenever the dialog
    /// requests it, even after Cancel. When this is called from the empty-grid link, e is null and
    /// is passed on unchanged.
    /// </summary>
    private void butNewBasic_ItemClick(object? sender, ItemClickEventArgs e)
    {
        InstallPrerequesiteIfNeeded();

        using var frm = new FrmBasicServerInstall();
        if (frm.ShowDialog(this) == DialogResult.OK)
        {
            RefreshList();
            UpdateDaldevelGatewayMenuState();
        }

        // The dialog is still usable here because `using var` disposes it only at the end of the
        // method.
        if (frm.OpenAdvancedInstallation)
        {
            barButtonItemIISAdvancedInstallation_ItemClick(sender, e);
        }
    }

    private void ButOpenInstallationBackupFolder_ItemClick(object? sender, ItemClickEventArgs e)
    {
        // The configuration is built with a null argument, and only its root server directory is
        // opened.
        var tempFolderConfiguration = new TempFolderConfiguration(null);
        var tempRootIISDirectory = tempFolderConfiguration.TempRootServerDirectory;

        OpenFile(tempRootIISDirectory);
    }

    private void butOptions_ItemClick(object? sender, ItemClickEventArgs e)
    {
        using var frm = new FrmOptions();
        // The restart notice needs both an OK result and a change that requires a restart;
        // settings saved without one show no message.
        if (frm.ShowDialog(this) == DialogResult.OK && frm.RestartRequired)
        {
            MessageHelper.Information(this, Daldevel.RemoteDesktopManager.Properties.MsgResources.ChangesWillOnlyBeAppliedAfterRestart);
        }
    }

    /// <summary>
    /// Runs the rebuild inside its own progress form. Unlike most handlers here, it does not reread
    /// the row afterwards.
    /// </summary>
    private async void ButRebuildIndexes_ItemClick(object? sender, ItemClickEventArgs e)
    {
        var databaseArguments = new DatabaseArguments
        {
            SOLROTIAPath = currentInstance.InstallationPath,
            InstanceType = currentInstance.InstanceType,
        };

        var frm = new FrmRunAsyncCommand();
        await frm.Run(new RebuildIndexesCommand(databaseArguments));
    }

    private async void butRemoveSecurityProvider_ItemClick(object? sender, ItemClickEventArgs e)
    {
        var arguments = new RemoveSecurityProviderArguments
        {
            SOLROTIAPath = currentInstance.InstallationPath,
            InstanceType = currentInstance.InstanceType
        };

        var cmd = new RemoveSecurityProviderCommand(arguments);
        // Lets the command ask the user during its run; any answer other than Yes returns false to
        // the command.
        cmd.Confirm = message => MessageHelper.Confirmation(this, message) == DialogResult.Yes;
        var result = await UICommandRunner.Run(cmd, true);


        // The success message depends on the Success exit code, but the row is reread in every
        // case so a partial change still shows.
        if (result.ExitCode == (int)ExitCode.Success)
        {
            MessageHelper.Information(this, "The security provider was successfuly removed.");
        }

        RefreshEntry(currentInstance.Id);
    }

    private async void butServerStartStop_ItemClick(object? sender, ItemClickEventArgs e)
    {
        if (currentInstance is null)
            return;

        // Start or stop is chosen from the state in the summary last loaded. The row is then
        // reread so the caption and state follow the result.
        if (currentInstance.IsApplicationStarted())
        {
            await ServerStopAppPool();
        }
        else
        {
            await ServerStartAppPool();
        }

        RefreshEntry(currentInstance.Id);
    }

    private async void ButStartStopSchedulerService_ItemClick(object? sender, ItemClickEventArgs e)
    {
        var arguments = new SOLROTIACommandArguments
        {
            SOLROTIAPath = currentInstance.InstallationPath,
            Verbose = true,
            InstanceType = currentInstance.InstanceType
        };

        // Stop or start is chosen from the cached IsServiceRunning flag. The factory turns the CLI
        // command into the matching command object.
        var cliCommand = currentInstance.IsServiceRunning ? CLICommand.SchedulerStop : CLICommand.SchedulerStart;
        var cmd = ConsoleCommandFactory.Get(cliCommand, arguments);
        await UICommandRunner.Run(cmd, true);

        RefreshEntry(currentInstance.Id);
    }

    private async void butUninstallDaldevelGateway_ItemClick(object? sender, ItemClickEventArgs e)
    {
        // Uninstalls only on Yes, then rereads the installed state so the gateway menu items flip.
        if (MessageHelper.Confirmation(this, string.Format(Daldevel.RemoteDesktopManager.Properties.MsgResources.DoYouReallyWantToUninstallX, Daldevel.RemoteDesktopManager.Properties.StaticResources.DaldevelGateway)) == DialogResult.Yes)
        {
            await UninstallDaldevelGateway();
            UpdateDaldevelGatewayMenuState();
        }
    }

    private void butUpdateDaldevelGateway_ItemClick(object? sender, ItemClickEventArgs e)
    {
        // Reuses the response-file parameters when they are gateway install arguments; otherwise
        // the form starts from empty arguments.
        using var frm = new DaldevelGateway.FrmDaldevelGatewayUpdate(responseFileParameters as InstallMsiDaldevelGatewayArguments ?? new InstallMsiDaldevelGatewayArguments());
        frm.ShowDialog(this);
    }

    /// <summary>
    /// Returns false silently when data is already encrypted. It shows an error and returns false
    /// when either the attachment storage key or the data encryption key is missing. It returns
    /// true only when both keys exist and the data is not yet encrypted.
    /// </summary>
    private bool CanActivateEncryptionAtRest(IInstanceSummary instanceSummary)
    {
        if (instanceSummary.DataAtRestIsEncrypted)
            return false;

        if (!instanceSummary.HasAttachmentStorageKey || !instanceSummary.HasDataEncryptionKey)
        {
            MessageHelper.Error(this, DP.MsgResources.EncryptionKeyIsMissingPleaseRegenerateKeys, false);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Any current instance that is not an IIS instance, including null, passes. An IIS instance
    /// passes when WebApplicationFullName is longer than one character, or when its web site holds
    /// no application or virtual directory; otherwise an error is shown. For example, a name of "/"
    /// (length 1) makes the outcome depend on the site check.
    /// </summary>
    private bool CanUninstallInstance()
    {
        if (currentInstance is not IISInstanceSummary instance)
            return true;

        if (instance?.WebApplicationFullName.Length > 1 || !new Common.Business.Helper.IIS.IISHelper().WebSiteHasAppOrVirtualDirectory(instance?.WebSiteName))
            return true;

        // Some virtual directory exists alongside the instance, we cannot uninstall
        MessageHelper.Error(this, string.Format(DP.MsgResources.CannotUninstallXBecauseItsWebsiteYContainsWebApplicationsOrVirtualDirectories, currentInstance?.Name, instance?.WebSiteName), false);
        return false;
    }

    /// <summary>
    /// Runs on translation and resets these bar item captions from the resource strings, replacing
    /// whatever text translation applied.
    /// </summary>
    private void CustomTranslation(object? sender, TranslatingArgs e)
    {
        // keeping this here just in case
        butInstallSchedulerService.Caption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblInstall;
        butUninstallSchedulerService.Caption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblUninstall;

        // DESKTOP-419
        mnuInstallGateway.Caption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblInstall;
        butInstallDaldevelGatewayStandalone.Caption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblStandardInstallation;
        butInstallDaldevelGatewaySideBySide.Caption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblSideBySideInstallation;
        butUninstallDaldevelGateway.Caption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblUninstall;
        butUpdateDaldevelGateway.Caption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblUpdate;
        butEditDaldevelGateway.Caption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblEdit;
        butExploreGateway.Caption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblExplore;
        mnuSupport.Text = Daldevel.RemoteDesktopManager.Properties.UIResources.lblSupport;
        butGenerateRecoveryKit.Caption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblGenerate;
        butDownloadRecoveryKit.Caption = Daldevel.RemoteDesktopManager.Properties.UIResources.lblRecover;
    }

    /// <summary>
    /// Full details are loaded fresh instead of using the summary. When the result is not an
    /// IInstanceDetailed, the method returns without opening a form.
    /// </summary>
    private void EditInstance()
    {
        var instanceModel = new ServerInstanceCommand();


        Instances.Edit.FrmEditInstance frm;
        if (instanceModel.GetInstanceDetails(currentInstance) is IInstanceDetailed data)
        {
            frm = new Instances.Edit.FrmEditInstance(data);
        }
        else { return; }

        using (frm)
        {
            // On OK the row is reread by the id from the detailed data, so the grid shows the
            // edited values.
            if (frm.ShowDialog(this) == DialogResult.OK)
            {
                RefreshEntry(data.Id);
            }
        }
    }

    private void EditInstanceConnectionString()
    {
        // On OK the row is reread so IsConsoleDatabaseConnectionValid and the buttons that depend
        // on it reflect the new connection.
        using var frm = new Instances.FrmSolrotiaDatabaseInformation(currentInstance);
        if (frm.ShowDialog(this) == DialogResult.OK)
        {
            RefreshEntry(currentInstance.Id);
        }
    }

    /// <summary>
    /// Ensures that the current instance connection string is valid.
    /// </summary>	
    private void EnsureValidConnectionString()
    {
        // A missing current instance counts as valid, so nothing is shown when no row is selected.
        if (currentInstance?.IsConsoleDatabaseConnectionValid ?? true)
            return;

        // When the connection cannot be modified, only an error is shown, since the edit dialog
        // could not save it.
        if (!currentInstance.CanModifyConnectionString)
        {
            MessageHelper.Error(this, Daldevel.RemoteDesktopManager.Properties.MsgResources.InstanceWebConfigFileIsNotAccessible, false);
            return;
        }

        if (MessageHelper.Confirmation(this, Daldevel.RemoteDesktopManager.Properties.MsgResources.MaintenanceToolDatabaseConnectionIsInvalidDoYouWishToEditTheConnectionParametersNow) == DialogResult.Yes)
        {
            EditInstanceConnectionString();
        }
    }

    private void FrmMain_FormClosing(object? sender, FormClosingEventArgs e)
    {
        // Closing is cancelled whenever ConfirmNotBusy returns false.
        e.Cancel = !UpdateManager.ConfirmNotBusy(this);
    }

    private void FrmMain_Load(object? sender, EventArgs e)
    {
        // These run on Load, before Shown triggers the first list load, so the empty-grid drawing
        // and state images are ready when rows arrive.
        InitializeCustomDrawEmptyForeground(gridControlInstances, gridViewInstances);
        InitializeGridStateColumnImages();
        InitializeInstanceTypeColumnImages();
    }

    private async void FrmMain_Shown(object? sender, EventArgs e)
    {
        RefreshList();
        UpdateDaldevelGatewayMenuState();

        // Cleanup and the update check each have their own try, so a failed cleanup still lets the
        // check run; errors from either are only logged.
        try
        {
            UpdateManager.CleanUpPastUpdates();
        }
        catch (Exception ex)
        {
            LogManager.GetLogger().LogError(ex);
        }

        try
        {
            await UpdateManager.CheckForUpdate(this, true);
        }
        catch (Exception ex)
        {
            LogManager.GetLogger().LogError(ex);
        }
    }

    private IInstanceSummary? GetInstanceModel(int rowIndex)
    {
        // Returns null unless the data source is a List<IInstanceSummary>. rowIndex must be a data
        // source index, not a grid row handle, and an index outside the list throws.
        return bindingSourceInstanceSummary.DataSource is List<IInstanceSummary> list
            ? list[rowIndex]
            : null;
    }

    /// <summary>
    /// With no id, every instance is listed. With an id, the query is narrowed using the current
    /// instance's type, so callers pass the id of the current instance. Every call also runs
    /// SetNeedUpdateStatus on the result.
    /// </summary>
    private IEnumerable<IInstanceSummary> GetInstancesSummary(string? intanceId = null)
    {
        var cmd = new ServerListCommand();

        if (!string.IsNullOrWhiteSpace(intanceId))
        {
            cmd.Arguments.Instance = intanceId;
            cmd.Arguments.InstanceType = currentInstance.InstanceType;
        }

        var instances = cmd.GetInstanceSummaries();

        SetNeedUpdateStatus(instances);
        return instances;
    }

    private void gridControlInstances_DoubleClick(object? sender, MouseEventArgs e)
    {
        if (gridControlInstances.FocusedView is not GridView view)
            return;

        // Only a hit on a data row reacts; headers and empty space are ignored.
        if (view.CalcHitInfo(e.Location).HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.Row)
        {
            // The grid row handle is converted to a data source index, so sorting or grouping in
            // the grid does not select the wrong item.
            bindingSourceInstanceSummary.Position = view.GetDataSourceRowIndex(view.CalcHitInfo(e.Location).RowHandle);

            // Double-clicking the instance that is already current opens the editor, provided it
            // is accessible and no load is running. Any other row is made current, and its
            // connection string is checked.
            if (bindingSourceInstanceSummary.Current == currentInstance && hasAccessToCurrentInstance && !isLoadingList && currentInstance != null)
            {
                EditInstance();
            }
            else
            {
                SetCurrentInstance(true, null, true);
            }
        }
    }

    private void GridViewInstances_CustomDrawCell(object? sender, RowCellCustomDrawEventArgs e)
    {
        // Only the version column is custom drawn; every other cell keeps default drawing.
        if (e.Column == gbVersion)
        {
            VersionCustomDraw(e);
        }
    }

    private void gridViewInstances_MouseDown(object? sender, MouseEventArgs e)
    {
        var view = (GridView)sender;

        // Ignore right-click when "empty foreground is displayed"
        if (e.Button == MouseButtons.Right && view.CalcHitInfo(e.Location).HitTest == DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.Row)
        {
            // The clicked row is made current before the menu opens, so menu actions apply to that
            // row.
            bindingSourceInstanceSummary.Position = view.GetDataSourceRowIndex(view.CalcHitInfo(e.Location).RowHandle);
            popupMenuInstances.ShowPopup(gridControlInstances.PointToScreen(e.Location));
        }
    }

    /// <summary>
    /// Registers three handlers that share the captured installBounds and
    /// installBoundsContainCursor. Paint computes the link rectangle, mouse move hit-tests it, and
    /// mouse down acts on it. The fonts and brush are created once and live as long as the
    /// handlers.
    /// </summary>
    private void InitializeCustomDrawEmptyForeground(GridControl gridControl, GridView gridView)
    {
        Font noInstanceTextFont = new Font("Tahoma", 12);
        Font installTextFont = new Font("Tahoma", 15, FontStyle.Italic);
        Font installTextFontBold = new Font(installTextFont, FontStyle.Italic | FontStyle.Bold);

        // We want the blue color of a clickable link
        var buttonColor = DevExpress.Skins.EditorsSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel).Colors["HyperLinkTextColor"];
        System.Drawing.SolidBrush linkBrush = new System.Drawing.SolidBrush(buttonColor);

        string noInstanceFoundText = DP.MsgResources.NoBRAROVANInstanceFound;
        string installNewInstanceText = DP.MsgResources.InstallNewInstance;

        // Placeholder location for "Install new instance" - will be modified during OnPaint
        Rectangle installBounds = Rectangle.Empty;
        bool installBoundsContainCursor = false;

        int offset = 10; // Space between the 2 lines of text

        // This event fires only while the view has no rows to show.
        gridView.CustomDrawEmptyForeground += (s, e) =>
        {
            try
            {
                e.DefaultDraw();

                // During a load only the default background is drawn, so neither text nor link
                // appears. installBounds keeps its last value in that case.
                if (isLoadingList || isInitialLoading)
                    return;

                e.Appearance.Options.UseFont = true;

                // Horizontally center "No instance found"
                e.Appearance.Font = noInstanceTextFont;
                var noInstanceSize = e.Appearance.CalcTextSize(e.Cache, noInstanceFoundText, e.Bounds.Width).ToSize();
                // For a 600 px wide area and 200 px of text, x is 200. The result is not offset by
                // e.Bounds.X.
                int noInstanceX = (e.Bounds.Width - noInstanceSize.Width) / 2;
                int noInstanceY = e.Bounds.Y + offset;
                var noInstanceBounds = new Rectangle(new Point(noInstanceX, noInstanceY), noInstanceSize);
                e.Appearance.DrawString(e.Cache, noInstanceFoundText, noInstanceBounds);

                // Horizontally center "Install new instance" below "No instance found"
                e.Appearance.Font = installBoundsContainCursor ? installTextFontBold : installTextFont;
                var installSize = e.Appearance.CalcTextSize(e.Cache, installNewInstanceText, e.Bounds.Width).ToSize();
                // Centers the link under the first line. With the first line at x=200 and 200
                // wide, a 240 px link starts at 200 - 20 = 180.
                int installX = noInstanceBounds.X - (installSize.Width - noInstanceBounds.Width) / 2;
                int installY = noInstanceBounds.Bottom + offset;
                // Widening happens after centering, so the rectangle extends offset pixels to the
                // right only; for example, 240 becomes 250.
                installSize.Width += offset;
                installBounds = new Rectangle(new Point(installX, installY), installSize);
                e.Appearance.DrawString(e.Cache, installNewInstanceText, installBounds, linkBrush);
            }
            catch { }
        };

        gridView.MouseMove += (s, e) =>
        {
            // The hover state is recomputed on every move. Invalidating the link area repaints it,
            // which switches between the bold and normal fonts.
            installBoundsContainCursor = installBounds.Contains(e.Location);
            gridControl.Cursor = installBoundsContainCursor ? Cursors.Hand : Cursors.Default;
            gridView.InvalidateRect(installBounds); // Force redraw of "Install new instance"
        };

        gridView.MouseDown += (s, e) =>
        {
            // Clicks are ignored while the list is loading. The handler is called with null event
            // args.
            if (installBoundsContainCursor && !isLoadingList)
            {
                butNewBasic_ItemClick(s, null);
            }
        };
    }

    /// <summary>
    /// One image collection serves both combos, with indexes 0 Checked, 1 Error, 2 Warning and 3
    /// GoOffline. Error and NotResponding get the warning image; Stopped, StoppedOrInvalid and
    /// Loading get the error image; Unauthorized gets the offline image.
    /// </summary>
    private void InitializeGridStateColumnImages()
    {
        var images = new DevExpress.Utils.ImageCollection();
        images.AddImage(DM.ImageResources.GetSvgSmallImage("Checked", Daldevel.Images.ImagePaletteType.Success));
        images.AddImage(DM.ImageResources.GetSvgSmallImage("Error", Daldevel.Images.ImagePaletteType.Danger));
        images.AddImage(DM.ImageResources.GetSvgSmallImage("Warning", Daldevel.Images.ImagePaletteType.Warning));
        images.AddImage(DM.ImageResources.GetSvgSmallImage("GoOffline", Daldevel.Images.ImagePaletteType.Off));

        gbStateImagesCombo.SmallImages = images;

        gbStateImagesCombo.Items.Add(InstanceState.Ok.GetEnumText(), InstanceState.Ok, imageIndex: 0);
        gbStateImagesCombo.Items.Add(InstanceState.Unauthorized.GetEnumText(), InstanceState.Unauthorized, imageIndex: 3);
        gbStateImagesCombo.Items.Add(InstanceState.Error.GetEnumText(), InstanceState.Error, imageIndex: 2);
        gbStateImagesCombo.Items.Add(InstanceState.NotResponding.GetEnumText(), InstanceState.NotResponding, imageIndex: 2);
        gbStateImagesCombo.Items.Add(InstanceState.Stopped.GetEnumText(), InstanceState.Stopped, imageIndex: 1);
        gbStateImagesCombo.Items.Add(InstanceState.StoppedOrInvalid.GetEnumText(), InstanceState.StoppedOrInvalid, imageIndex: 1);
        gbStateImagesCombo.Items.Add(InstanceState.Loading.GetEnumText(), InstanceState.Loading, imageIndex: 1);

        // The scheduler combo reuses InstanceState values as keys: Ok means running, Unauthorized
        // means not installed, and Unknown means stopped.
        gbSchedulerImageCombo.SmallImages = images;
        gbSchedulerImageCombo.Items.Add(DP.UIResources.lblRunning, InstanceState.Ok, 0); //green
        gbSchedulerImageCombo.Items.Add(DP.UIResources.lblNotInstalled, InstanceState.Unauthorized, 3); //grey
        gbSchedulerImageCombo.Items.Add(DP.UIResources.lblStopped, InstanceState.Unknown, 2); //red
    }

    /// <summary>
    /// Draws the version cell, with the update indicator beside the version of an instance that
    /// has a newer version available.
    /// </summary>
    private void VersionCustomDraw(RowCellCustomDrawEventArgs e)
    {
        // The row handle is converted to a data source index before the list lookup, so the right
        // instance is read under sorting.
        var instance = GetInstanceModel(gridViewInstances.GetDataSourceRowIndex(e.RowHandle));
        // Returning without setting Handled leaves the cell to the grid's normal drawing.
        if (instance == null || !instance.NeedUpdate || !instance.ShowNewVersionIndicator)
        {
            return;
        }

        e.DefaultDraw();
        // The image is right-aligned with a 2 px margin and vertically centered. For bounds right
        // 300, top 10, height 20 and a 16x16 image, it lands at x=282, y=12.
        e.Cache.DrawImage(NeedUpdateImage, new Rectangle(e.Bounds.Right - NeedUpdateImage.Width - 2, e.Bounds.Top + (e.Bounds.Height - NeedUpdateImage.Height) / 2, NeedUpdateImage.Width, NeedUpdateImage.Height));
        // Handled stops the grid from drawing the cell again over the image.
        e.Handled = true;
    }

    /// <summary>
    /// Loads every instance into the grid, keeping the selected one selected when it is still
    /// there.
    /// </summary>
    private void RefreshList()
    {
        // The id is kept because the list is replaced with new objects, so the old reference
        // cannot be used to find the row.
        var selectedId = currentInstance?.Id;
        // While set, this flag blocks double-click editing, the empty-grid text and the empty-grid
        // link.
        isLoadingList = true;
        splashScreenManager.ShowWaitForm();
        try
        {
            var instances = GetInstancesSummary().ToList();
            // The grid reads the old position when the list is replaced, which is past the end of
            // a shorter list (after an uninstall), so the first row is made current first.
            bindingSourceInstanceSummary.Position = 0;
            bindingSourceInstanceSummary.DataSource = instances;
            // FindIndex returns -1 when the id is missing or null, and Math.Max then selects the
            // first row.
            var position = instances.FindIndex(i => i.Id == selectedId);
            bindingSourceInstanceSummary.Position = Math.Max(position, 0);
        }
        catch (Exception ex)
        {
            LogManager.GetLogger().LogError(ex);
            MessageHelper.Error(this, ex.Message, false);
        }
        finally
        {
            // The flags are cleared in finally, so a failed load still re-enables the empty-grid
            // text and link. isInitialLoading turns off after the first attempt, whatever its
            // outcome.
            splashScreenManager.CloseWaitForm();
            isLoadingList = false;
            isInitialLoading = false;
        }

        gridControlInstances.Invalidate();
        // Force makes the buttons and details panel refresh even when the current row is still the
        // same object.
        SetCurrentInstance(true);
    }

    /// <summary>
    /// Reads one instance again and replaces its row.
    /// </summary>
    private void RefreshEntry(string instanceId)
    {
        // Falls back to a full reload when no list is bound yet, when the row is not in the list,
        // or when the instance is no longer reported.
        if (bindingSourceInstanceSummary.DataSource is not List<IInstanceSummary> list)
        {
            RefreshList();
            return;
        }

        var index = list.FindIndex(i => i.Id == instanceId);
        // GetInstancesSummary filters with the current instance's type, so this expects instanceId
        // to belong to the current instance.
        var entry = GetInstancesSummary(instanceId).FirstOrDefault();
        if (index < 0 || entry == null)
        {
            RefreshList();
            return;
        }

        list[index] = entry;
        // ResetItem tells the bound grid that only this row changed, so the selection and scroll
        // position stay put.
        bindingSourceInstanceSummary.ResetItem(index);
        // The replaced row is a new object; force ensures the buttons and details are rebuilt from
        // it.
        SetCurrentInstance(true);
    }

    /// <summary>
    /// Makes the binding source's current row the current instance, and sets the buttons and the
    /// details panel for it.
    /// </summary>
    private void SetCurrentInstance(bool force = false, IInstanceSummary instance = null, bool ensureValidConnectionString = false)
    {
        // An explicit instance wins. Otherwise the binding source's current row is used, which is
        // null for an empty list.
        instance ??= bindingSourceInstanceSummary.Current as IInstanceSummary;
        // Without force, selecting the same object again changes nothing.
        if (!force && ReferenceEquals(instance, currentInstance))
        {
            return;
        }

        currentInstance = instance;
        var hasInstance = instance != null;
        // Access requires a valid instance whose state is not Unauthorized.
        hasAccessToCurrentInstance = hasInstance && instance.IsValid && instance.State != InstanceState.Unauthorized;
        // Managing additionally requires a valid console database connection.
        var canManage = hasAccessToCurrentInstance && instance.IsConsoleDatabaseConnectionValid;

        ucInstanceDetails.SetInstance(instance);

        // These items need only a selected instance, not access.
        foreach (var item in new BarItem[] { butEdit, butUninstall, butNavigateToWebSite, butExplore, butLogs })
        {
            item.Enabled = hasInstance;
        }

        // These items need access. Several of them are narrowed again below, so these later
        // assignments must stay after this loop.
        foreach (var item in new BarItem[] { butUpdate, butServerOnlineOffline, butServerStartStop, mnuPassword, butExport, butImport, butRegenerate, butActivateEncryptionAtRest, butGenerateRecoveryKit, butRebuildIndexes, butRemoveSecurityProvider, butGenerateSupportPackage, butInstallDaldevelGatewaySideBySide })
        {
            item.Enabled = hasAccessToCurrentInstance;
        }

        butActivateEncryptionAtRest.Enabled = canManage && !instance.DataAtRestIsEncrypted;
        butRemoveSecurityProvider.Enabled = canManage && instance.HasSecurityProvider;
        butRebuildIndexes.Enabled = canManage;
        butServerOnlineOffline.Caption = hasInstance && instance.IsOnline() ? DP.UIResources.lblGoOffline : DP.UIResources.lblGoOnline;
        butServerStartStop.Caption = hasInstance && instance.IsApplicationStarted() ? DP.UIResources.lblStop : DP.UIResources.lblStart;

        butSetConsolePassword.Enabled = hasAccessToCurrentInstance && !instance.IsConsolePasswordProtected;
        butChangeConsolePassword.Enabled = hasAccessToCurrentInstance && instance.IsConsolePasswordProtected;
        butDisableConsolePassword.Enabled = hasAccessToCurrentInstance && instance.IsConsolePasswordProtected;

        butInstallSchedulerService.Enabled = canManage && !instance.IsServiceInstalled;
        // Uninstall and start/stop of the scheduler need only an instance with the service
        // installed, not access or a valid connection.
        butUninstallSchedulerService.Enabled = hasInstance && instance.IsServiceInstalled;
        butStartStopSchedulerService.Enabled = hasInstance && instance.IsServiceInstalled;
        butStartStopSchedulerService.Caption = hasInstance && instance.IsServiceRunning ? DP.UIResources.lblStop : DP.UIResources.lblStart;

        // The gateway menu reads hasAccessToCurrentInstance, so it must be refreshed after that
        // field is set above.
        UpdateDaldevelGatewayMenuState();

        // Only callers that ask for it, such as the double-click path, prompt about an invalid
        // connection.
        if (ensureValidConnectionString)
        {
            EnsureValidConnectionString();
        }
    }

    private void UpdateDaldevelGatewayMenuState()
    {
        // The installed state is queried again on every call and kept in the field.
        gatewayIsInstalled = DaldevelGatewayHelper.IsInstalled();

        mnuInstallGateway.Enabled = !gatewayIsInstalled;
        butInstallDaldevelGatewayStandalone.Enabled = !gatewayIsInstalled;
        // Side-by-side installation also needs access to the current instance.
        butInstallDaldevelGatewaySideBySide.Enabled = !gatewayIsInstalled && hasAccessToCurrentInstance;
        butUninstallDaldevelGateway.Enabled = gatewayIsInstalled;
        butUpdateDaldevelGateway.Enabled = gatewayIsInstalled;
        butEditDaldevelGateway.Enabled = gatewayIsInstalled;
        // Explore additionally needs the side-by-side installation folder to exist on disk.
        butExploreGateway.Enabled = gatewayIsInstalled && System.IO.Directory.Exists(sideBysideGatewayInstallationPath);
    }

    /// <summary>
    /// Marks the instances for which the update repository lists a newer version of their
    /// release type; when the repository cannot be reached, none is marked.
    /// </summary>
    private void SetNeedUpdateStatus(IEnumerable<IInstanceSummary> instances)
    {
        foreach (var instance in instances)
        {
            try
            {
                if (!latestVersions.TryGetValue(instance.ReleaseType, out var latest))
                {
                    // A null result, when the repository has no version for the type, is cached
                    // like any other value.
                    latestVersions[instance.ReleaseType] = latest = SOLROTIAVersionRepository.GetLatestVersion(instance.ReleaseType)?.Version;
                }

                // Example: version "1.4.2" against a latest of 1.5.0 gives true. An unparsable
                // version or an unknown latest gives false.
                instance.NeedUpdate = latest != null && Version.TryParse(instance.Version, out var version) && version < latest;
            }
            catch (Exception ex)
            {
                // On failure, null is cached so later instances of the same type skip the
                // repository, and NeedUpdate for this instance is left unchanged.
                latestVersions[instance.ReleaseType] = null;
                LogManager.GetLogger().LogError(ex);
            }
        }
    }

    private bool TryGetCurrentInstanceUrl(out string url)
    {
        // url is assigned even when it is empty, but the method returns false with an error for a
        // null or blank AccessUri.
        url = currentInstance?.AccessUri;
        if (string.IsNullOrWhiteSpace(url))
        {
            MessageHelper.Error(this, DP.MsgResources.InvalidAccessUri, false);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Opens the form of the command a response file holds, as a click on its button would.
    /// </summary>
    private bool OpenFormFromResponseFile(CLICommand commandType)
    {
        // Maps each command to the button that opens its form. A server install picks the Kestrel
        // advanced button when the parameters are Kestrel arguments.
        BarButtonItem barButtonItem = commandType switch
        {
            CLICommand.ServerInstall => responseFileParameters is KestrelAdvancedInstallArguments ? butKestrelAdvancedInstallation : butAdvancedInstallation,
            CLICommand.ServerInstallBasic => butBasicInstallation,
            CLICommand.ServerUpdate => butUpdate,
            CLICommand.ServerKeysImport => butImport,
            CLICommand.ServerKeysExport => butExport,
            CLICommand.ServerKeysRegenerate => butRegenerate,
            CLICommand.SchedulerInstall => butInstallSchedulerService,
            CLICommand.DaldevelGatewayInstall => butInstallDaldevelGatewayStandalone,
            CLICommand.DaldevelGatewayInstallSideBySide => butInstallDaldevelGatewaySideBySide,
            CLICommand.DaldevelGatewayUpdate => butUpdateDaldevelGateway,
            CLICommand.DaldevelGatewayEdit => butEditDaldevelGateway,
            _ => null
        };

        // PerformClick runs the same handler as a user click. Commands with no mapping return
        // false, and nothing is clicked.
        barButtonItem?.PerformClick();
        return barButtonItem != null;
    }

    private void UpgradeInstance(IInstanceSummary instance)
    {
        if (instance == null)
        {
            return;
        }

        // The response-file parameters are passed only when they are UpgradeArguments; otherwise
        // null is passed.
        using var form = new FrmServerUpdate(instance, responseFileParameters as UpgradeArguments);
        if (form.ShowDialog(this) == DialogResult.OK)
        {
            // A full reload is done here rather than a single row update.
            RefreshList();
        }
    }

    /// <summary>
    /// Builds fresh arguments from currentInstance on each call, so the current instance must be
    /// set first.
    /// </summary>
    private SOLROTIACommandArguments GetCurrentInstanceArguments() => new SOLROTIACommandArguments
    {
        SOLROTIAPath = currentInstance.InstallationPath,
        InstanceType = currentInstance.InstanceType,
        Verbose = true,
    };

    /// <summary>
    /// Each wrapper runs its command through UICommandRunner with the same true flag, using the
    /// current instance's arguments.
    /// </summary>
    private Task<CommandOutput> ServerGoOnline() => UICommandRunner.Run(new ServerGoOnlineCommand(GetCurrentInstanceArguments()), true);

    private Task<CommandOutput> ServerGoOffline() => UICommandRunner.Run(new ServerGoOfflineCommand(GetCurrentInstanceArguments()), true);

    private Task<CommandOutput> ServerStartAppPool() => UICommandRunner.Run(new ServerStartAppPoolCommand(GetCurrentInstanceArguments()), true);

    private Task<CommandOutput> ServerStopAppPool() => UICommandRunner.Run(new ServerStopAppPoolCommand(GetCurrentInstanceArguments()), true);

    private Task<CommandOutput> SchedulerUninstall() => UICommandRunner.Run(new SchedulerUnInstallCommand(GetCurrentInstanceArguments()), true);

    /// <summary>
    /// Uninstall uses its own argument type but carries the same three values as
    /// GetCurrentInstanceArguments.
    /// </summary>
    private Task<CommandOutput> ServerUninstall() => UICommandRunner.Run(new ServerUninstallCommand(new UninstallServerArguments
    {
        SOLROTIAPath = currentInstance.InstallationPath,
        InstanceType = currentInstance.InstanceType,
        Verbose = true,
    }), true);

    /// <summary>
    /// Static, because it needs no instance: only Verbose is set and no installation path is given.
    /// </summary>
    internal static async Task<CommandOutput> UninstallDaldevelGateway()
    {
        return await UICommandRunner.Run(
            new DaldevelGatewayUninstallCommand(new SOLROTIACommandArguments { Verbose = true }), true);
    }
}
