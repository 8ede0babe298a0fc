using SOLROTIA.Console.CLI.Command;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Windows;
using SOLROTIAConsole.Tests.Part002;
using Xunit;

namespace SOLROTIAConsole.Tests.Part001;

/// <summary>
/// The gateway commands of the command-line program, run through its command set as Program runs them.
/// </summary>
[Collection(HostStandInCollection.Name)]
public class GatewayOptionsTests
{
    [Fact]
    public void GatewayInstall_ReadsTheCommonOptions_SoSkippingTheSignatureCheckAsksNothing()
    {
        BrarovanConsoleServiceRegistry.Register();
        var msi = Path.GetTempFileName();
        var temp = Path.Combine(Path.GetTempPath(), "DaldevelGateway");
        var before = Directory.Exists(temp) ? Directory.GetDirectories(temp) : new string[0];
        var output = new StringWriter();
        var (previousOut, previousIn) = (Console.Out, Console.In);
        Console.SetOut(output);
        Console.SetIn(new StringReader("n\n"));
        try
        {
            // An unsigned installer, and no external URL: the install stops at its argument check.
            new SOLROTIACommandSet(InstanceType.IIS).Run(new[] { "gateway", "install", "--skip-signature-validation", $"--gateway-msi={msi}" });
        }
        finally
        {
            Console.SetOut(previousOut);
            Console.SetIn(previousIn);
            File.Delete(msi);
            foreach (var folder in (Directory.Exists(temp) ? Directory.GetDirectories(temp) : new string[0]).Except(before))
            {
                Directory.Delete(folder, true);
            }
        }

        Assert.DoesNotContain("Do you want to continue", output.ToString());
        Assert.Contains("GatewayExternalUrl is not a valid URL", output.ToString());
    }
}
