using DevExpress.XtraEditors;
using SOLROTIA.Console.Common.Business.Action.Scheduler;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.UI.Business.Managers;
using SOLROTIA.Console.UI.Form;
using SOLROTIA.Console.UI.Form.ServerInstall;
using SOLROTIA.Console.UI.Interfaces;
using SOLROTIA.Console.UI.UserControls;
using SOLROTIA.Console.Windows;
using SOLROTIAConsole.Tests.Part002;
using System.Drawing;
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
    public void KestrelAdvancedInstall_WithoutSqlServer_CanLeaveSqlExpressForTheDatabaseSettings()
    {
        BrarovanConsoleServiceRegistry.Register();
        using var wizard = new FrmKestrelAdvancedServerInstall();
        wizard.Show();
        var toggle = (Button)wizard.Controls.Find("btnToggleSqlInstall", true).Single();

        Assert.True(Reachable(toggle), "the 'Use existing sql instance' button is hidden");
        toggle.PerformClick();
        Application.DoEvents();

        Assert.True(Reachable(wizard.Controls.Find("txtPasswordDatabase", true).Single()), "the database password box is hidden");
    }

    [Fact]
    public void DatabasePage_OffersSqlServerFirst_UnderItsOwnName()
    {
        using var page = new UCDatabaseInformation();

        Assert.Equal("SQL Server", page.Controls.Find("cbDatabaseEngine", true).Single().Text);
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

    [Fact]
    public void MainWindow_StartsWithoutWritingToStandardOutput()
    {
        BrarovanConsoleServiceRegistry.Register();
        LocalizationManager.Initialize(true);
        var output = new StringWriter();
        var standardOutput = System.Console.Out;
        System.Console.SetOut(output);
        try
        {
            using var main = new FrmMain();
        }
        finally
        {
            System.Console.SetOut(standardOutput);
        }

        Assert.Equal(string.Empty, output.ToString());
    }

    /// <summary>Shown inside each parent's visible area, and the topmost control at its centre.</summary>
    private static bool Reachable(Control control)
    {
        var area = control.RectangleToScreen(control.ClientRectangle);
        var centre = control.Parent.PointToClient(new Point(area.X + area.Width / 2, area.Y + area.Height / 2));
        for (var parent = control.Parent; parent != null; parent = parent.Parent)
        {
            if (!parent.RectangleToScreen(parent.ClientRectangle).Contains(area)) return false;
        }

        return control.Visible && control.Parent.GetChildAtPoint(centre) == control;
    }
}
