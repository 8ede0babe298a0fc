using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Form;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.UserControls;
using SOLROTIA.Console.Windows;
using SOLROTIAConsole.Tests.Part002;
using System.ServiceProcess;
using System.Windows.Forms;
using Xunit;

namespace SOLROTIAConsole.Tests.Part003;

/// <summary>
/// The desktop program's wizard pages and main window as a user meets them, on the DevExpress stand-in
/// (Windows Forms on Mono: the tests need a display, as the program does).
/// </summary>
[Collection(HostStandInCollection.Name)]
public class WizardStandInJobsTests : IDisposable
{
    private readonly IISSqliteInstance instance = new();

    public void Dispose() => instance.Dispose();

    [Fact]
    public void IISSettingsPage_ApplicationNameTypedOnAnExistingSite_SavesThePoolThatFollowsIt()
    {
        using var page = new UCIISSettings();
        var arguments = new InstallArguments { WebsiteName = instance.SiteName, WebApplicationName = "/" };
        ((IWizardPage)page).Parameters = arguments;
        var applicationName = (TextEdit)page.Controls.Find("txtWebApplicationName", true).Single();

        // While the name is "/", the pool box shows the site's name, an existing pool; then the user types on.
        foreach (var typed in new[] { "/u", "/uiiis" })
        {
            applicationName.Text = typed;
        }

        Assert.Equal("uiiis", arguments.AppPoolName);
    }

    [Fact]
    public void MainWindow_ShowsAStoppedSchedulerAsStopped()
    {
        BrarovanConsoleServiceRegistry.Register();
        EnvironnementHelper.IISCachedInfoReady = false;
        var scheduler = new ServiceHelper(new SchedulerSettings(instance.SiteName, instance.InstallationPath).ServiceName());
        scheduler.Register("Scheduler", "test scheduler", Path.Combine(instance.Root, "scheduler.exe"), ServiceAccount.LocalService);
        try
        {
            using var main = new FrmMain();
            main.Show();
            Application.DoEvents();
            var grid = (DataGridView)main.Controls.Find("gridControlInstances", true).Single();

            Assert.Equal("Stopped", grid.Rows[0].Cells["gbScheduler"].FormattedValue);
        }
        finally
        {
            scheduler.Unregister();
        }
    }
}
