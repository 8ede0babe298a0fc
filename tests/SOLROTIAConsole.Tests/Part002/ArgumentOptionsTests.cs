using SOLROTIA.Console.Common.Attributes.Readers;
using SOLROTIA.Console.Common.Business.Argument;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

// The install command's options as the CLI reads them from InstallArguments' attributes, and what its response file keeps.
public class ArgumentOptionsTests
{
    [Fact]
    public void Attributes_GiveTheVisibleAndHiddenOptionNames()
    {
        Assert.Equal(("database-host|db-host=", "Database host server"), ArgumentAttributeReader.GetOptions<InstallArguments>(x => x.DatabaseHost));
        Assert.Equal("databaseHost|dbHost=", ArgumentAttributeReader.GetHiddenOptions<InstallArguments>(x => x.DatabaseHost));

        // A switch takes no value, also when the property is a boxed bool; inherited options are read too.
        Assert.Equal("disable-password|disable", ArgumentAttributeReader.GetOptions<InstallArguments>(x => x.DisablePasswordConsole).prototype);
        Assert.Equal("disablePassword", ArgumentAttributeReader.GetHiddenOptions<InstallArguments>(x => x.DisablePasswordConsole));
        Assert.Equal("console-pwd|cpwd=", ArgumentAttributeReader.GetOptions<InstallArguments>(x => x.ConsolePassword).prototype);

        Assert.Null(ArgumentAttributeReader.GetHiddenOptions<InstallArguments>(x => x.CreateRecoveryKitPath));
        Assert.Throws<InvalidOperationException>(() => ArgumentAttributeReader.GetOptions<InstallArguments>(x => x.EncryptDataAtRest));
    }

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
}
