using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Argument.DaldevelGateway;
using SOLROTIA.Console.Common.Business.Helper;
using SOLROTIA.Console.Common.Business.SupportPackage;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;
using SOLROTIAConsole.Tests.Part002;
using Xunit;

namespace SOLROTIAConsole.Tests.Part003;

/// <summary>
/// The main window's tool jobs, through the command models and helpers as the window joins them.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class ToolJobsTests : IDisposable
{
    private readonly IISSqliteInstance instance = new();
    private readonly HostStandInCollection.Log log = new();

    public void Dispose() => instance.Dispose();

    [Fact]
    public void ResponseFile_SavedByTheGatewayWizard_OpensTheGatewayInstallWithItsValues()
    {
        var saved = new DaldevelGatewayInstallCommand(new InstallDaldevelGatewayArguments { GatewayExternalUrl = "http://gw.example.test:7171", GatewayTcpListenerPort = 8282 }).GetResponseFile(false);

        var command = ResponseFileHelper.GetCommandType(saved, out var processed);
        var arguments = Assert.IsType<InstallDaldevelGatewayArguments>(ResponseFileHelper.GetParameters(command, processed));

        Assert.Equal(CLICommand.DaldevelGatewayInstall, command);
        Assert.Equal("http://gw.example.test:7171", arguments.GatewayExternalUrl);
        Assert.Equal(8282, arguments.GatewayTcpListenerPort);
    }

    [Fact]
    public void Diagnostic_RunOnTheWindowsThread_SavesThePackageOfEveryProvider()
    {
        var path = Path.Combine(instance.Root, "diagnostic.zip");
        var done = false;
        // The window's thread runs the action and dispatches nothing meanwhile.
        var thread = new Thread(() =>
        {
            SynchronizationContext.SetSynchronizationContext(new BusyWindowThread());
            done = new ServerDiagnosticCommand(new ServerDiagnosticArguments { SavePath = path }).ToConsoleAction(log).Execute();
        }) { IsBackground = true };
        thread.Start();

        Assert.True(thread.Join(TimeSpan.FromMinutes(2)), "the diagnostic hung");
        Assert.True(done, string.Join("; ", log.Errors));
        var unzipped = Path.Combine(instance.Root, "diagnostic");
        Assert.True(ZipHelper.UnzipFile(path, unzipped, false));
        Assert.Contains($"Successful: {ProviderRegistry.GetAllProviders().Count}", File.ReadAllText(Path.Combine(unzipped, "Summary.txt")));
        Assert.Contains("SERVER INFORMATION", File.ReadAllText(Path.Combine(unzipped, "server-information", "Server Information.txt")));
    }

    private sealed class BusyWindowThread : SynchronizationContext
    {
        public override void Post(SendOrPostCallback d, object? state)
        {
        }
    }
}
