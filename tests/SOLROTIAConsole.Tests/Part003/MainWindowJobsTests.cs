using Microsoft.Web.Administration;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.Response;
using SOLROTIA.Console.UI.Models;
using SOLROTIAConsole.Tests.Part002;
using Xunit;

namespace SOLROTIAConsole.Tests.Part003;

/// <summary>
/// The jobs of the desktop program's main window, run through its command models as the window runs them.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class MainWindowJobsTests : IDisposable
{
    private readonly IISSqliteInstance instance = new();

    public void Dispose() => instance.Dispose();

    [Fact]
    public void ServerList_ListsTheInstanceOfTheIISStandIn_WithItsNameAndPath()
    {
        EnvironnementHelper.IISCachedInfoReady = false;

        var summary = Assert.IsType<IISInstanceSummary>(Assert.Single(new ServerListCommand().GetInstanceSummaries()));

        Assert.Equal(instance.SiteName, summary.WebSiteName);
        Assert.Equal(instance.InstallationPath, summary.InstallationPath);
    }

    [Fact]
    public void ServerUninstall_AsTheMainWindowBuildsIt_RemovesTheSiteFoundByItsInstallationFolder()
    {
        EnvironnementHelper.IISCachedInfoReady = false;
        var summary = Assert.Single(new ServerListCommand().GetInstanceSummaries());
        var log = new HostStandInCollection.Log();

        // As FrmMain.ServerUninstall: the instance's installation folder, a Linux path written with '/'.
        var uninstalled = new ServerUninstallCommand(new UninstallServerArguments
        {
            SOLROTIAPath = summary.InstallationPath,
            InstanceType = summary.InstanceType,
            Verbose = true,
        }).ToConsoleAction(log).Execute();

        Assert.True(uninstalled, string.Join("; ", log.Errors));
        using var serverManager = new ServerManager();
        Assert.DoesNotContain(serverManager.Sites, site => site.Name == instance.SiteName);
    }
}
