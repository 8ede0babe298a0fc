using SOLROTIA.Console.Common.Business.Action.Config;
using SOLROTIA.Console.Common.Business.Action.Server.ValidateConsolePassword;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Database.Entities;
using SOLROTIA.Console.Common.Business.Exceptions;
using Xunit;

namespace SOLROTIAConsole.Tests.Part002;

[Collection(HostStandInCollection.Name)]
public class ConsolePasswordTests : IDisposable
{
    private readonly IISSqliteInstance instance = new();
    private readonly HostStandInCollection.Log log = new();

    public void Dispose() => instance.Dispose();

    private bool Configure(string current, string password, bool disable = false)
    {
        var arguments = new PasswordCommandArguments { SOLROTIAPath = instance.SiteName, ConsolePassword = current, Password = password, DisablePassword = disable };
        return new ConfigurePasswordAction(new ConfigurePasswordConfiguration(arguments, log)).Execute();
    }

    private bool Validate(string password)
    {
        var arguments = new PasswordCommandArguments { SOLROTIAPath = instance.SiteName, ConsolePassword = password };
        return new ValidateConsolePasswordAction<PasswordCommandArguments>(new ConfigurePasswordConfiguration(arguments, log)).Execute();
    }

    private ConsolePassword Stored() => instance.Database.GetSOLROTIAConsolePassword(instance.EncryptionConfig);

    [Fact]
    public void Password_IsSetValidatedChangedAndDisabled()
    {
        Assert.True(Validate(null));

        Assert.True(Configure(null, "First1!"));
        Assert.Equal(SOLROTIAConsolePasswordState.Initialized, Stored().PasswordState);
        Assert.True(Validate("First1!"));
        Assert.Throws<SolrotiaException>(() => Validate("first1!"));

        Assert.True(Configure("First1!", "Second2!"));
        Assert.True(Validate("Second2!"));

        Assert.True(Configure("Second2!", null, disable: true));
        Assert.Equal(SOLROTIAConsolePasswordState.PasswordDisabled, Stored().PasswordState);
        Assert.Null(Stored().PasswordSaved);
        Assert.True(Validate(null));
    }

    [Fact]
    public void WrongCurrentPassword_IsRefused_AndTheHashIsKept()
    {
        Assert.True(Configure(null, "First1!"));
        var hash = Stored().PasswordSaved;

        Assert.False(Configure("Wrong1!", "Second2!"));
        Assert.False(Configure(null, null, disable: true));

        Assert.Equal(hash, Stored().PasswordSaved);
        Assert.Equal(SOLROTIAConsolePasswordState.Initialized, Stored().PasswordState);
        Assert.Equal(2, log.Errors.Count(e => e.Contains("current console password")));
    }

    [Fact]
    public void NewPasswordAndDisable_AreRefusedTogetherAndBothMissing()
    {
        Assert.False(Configure(null, "First1!", disable: true));
        Assert.False(Configure(null, null));

        Assert.Equal(SOLROTIAConsolePasswordState.PasswordDisabled, Stored().PasswordState);
        Assert.Equal(2, log.Errors.Count);
    }
}
