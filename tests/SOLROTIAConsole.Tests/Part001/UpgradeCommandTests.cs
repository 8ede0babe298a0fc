using System.IO.Compression;
using SOLROTIA.Console.CLI.Command;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIAConsole.Tests.Part002;
using Xunit;

namespace SOLROTIAConsole.Tests.Part001;

/// <summary>
/// The upgrade command's exit code, through the command-line program's command set as Program runs it.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class UpgradeCommandTests : IDisposable
{
    private readonly ProductPackage package = new();

    public void Dispose() => package.Dispose();

    [Fact]
    public void UpgradeFromAPackageWithoutTheServer_ExitsWithAnError()
    {
        Assert.True(package.Install(package.Arguments<InstallArguments>()), string.Join("; ", package.Log.Errors));
        var emptyZip = Path.Combine(package.Root, "empty.zip");
        ZipFile.CreateFromDirectory(Directory.CreateDirectory(Path.Combine(package.Root, "empty")).FullName, emptyZip);

        var exitCode = new SOLROTIACommandSet(InstanceType.IIS).Run(new[] { "server", "upgrade", "--solrotia=solrotia", "--zip=" + emptyZip, "-q", "--accept-eula", "--skip-signature-validation" });

        Assert.NotEqual(0, exitCode);
    }
}
