using SOLROTIA.Console.Common.Business.Action.Server.Install;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Kestrel;
using SOLROTIA.Console.UI.Helper;
using SOLROTIA.Console.UI.Models;
using SOLROTIAConsole.Tests.Part002;
using Xunit;

namespace SOLROTIAConsole.Tests.Part003;

/// <summary>
/// Jobs the desktop program opens from a response file (Open response file, or a recovery kit's install settings).
/// </summary>
[Collection(HostStandInCollection.Name)]
public class ResponseFileJobsTests
{
    [Fact]
    public void KestrelResponseFile_InstallsWithTheKestrelAction()
    {
        // As the Kestrel wizard saves it.
        var saved = new ServerInstallCommand(new KestrelInstallHelper(new InstallArguments()).GetInstallArguments()).GetResponseFile(false);

        var command = ResponseFileHelper.GetCommandType(saved, out var processed);
        var arguments = Assert.IsType<KestrelAdvancedInstallArguments>(ResponseFileHelper.GetParameters(command, processed));

        Assert.IsType<KestrelInstallAction>(new ServerInstallCommand(arguments).ToConsoleAction(new HostStandInCollection.Log()));
    }
}
