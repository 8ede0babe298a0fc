using SOLROTIA.Console.Common.Business.Argument;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

// What the install and instance commands' response files keep.
public class ArgumentOptionsTests
{
    [Fact]
    public void ResponseFile_LeavesOutSensitiveValues_UnlessAsked()
    {
        var arguments = new InstallArguments { DatabaseHost = "sql01", DatabasePassword = "Db#Secret", ConsolePassword = "Console#Secret", SOLROTIAServerSerialKey = "SERIAL-VALUE" };

        var json = arguments.ToJson();

        Assert.Contains("sql01", json);
        Assert.DoesNotContain("Db#Secret", json);
        Assert.DoesNotContain("Console#Secret", json);
        Assert.DoesNotContain("SERIAL-VALUE", json);
        Assert.Equal("Db#Secret", arguments.DatabasePassword);
        Assert.Contains("Console#Secret", arguments.ToJson(serializeSensitiveInformation: true));
    }

    [Fact]
    public void InstanceResponseFile_LeavesOutTheKestrelServicePassword()
    {
        var arguments = new InstanceArguments();
        arguments.KestrelServicePassword.ImportArg(true, "Service#Secret");

        Assert.DoesNotContain("Service#Secret", arguments.ToJson());
        Assert.Equal("Service#Secret", arguments.KestrelServicePassword.Value);
    }
}
