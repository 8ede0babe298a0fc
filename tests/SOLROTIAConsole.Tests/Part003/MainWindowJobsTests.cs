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
    public void GoOffline_ReachesTheIISInstanceByItsInstallationFolder_AsTheMainWindowPassesIt()
    {
        var log = new HostStandInCollection.Log();
        var arguments = new SOLROTIACommandArguments { SOLROTIAPath = instance.InstallationPath };

        Assert.True(new ServerGoOfflineCommand(arguments).ToConsoleAction(log).Execute(), string.Join("\n", log.Errors));
        Assert.True(File.Exists(Path.Combine(instance.InstallationPath, "app_offline.htm")));
    }
}
