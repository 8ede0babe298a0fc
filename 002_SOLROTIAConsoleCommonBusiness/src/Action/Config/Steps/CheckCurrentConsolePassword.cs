using SOLROTIA.Console.Common.Business.Validation;

namespace SOLROTIA.Console.Common.Business.Action.Config.Steps;

/// <summary>
/// The current password must match the stored hash before it can be replaced or turned off; a
/// password never set or disabled needs none.
/// </summary>
internal class CheckCurrentConsolePassword : TaskChainStep<ConfigurePasswordConfiguration>
{
    public CheckCurrentConsolePassword(ConfigurePasswordConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        var result = new ConsolePasswordValidation(Configuration.DatabaseAdapter, Configuration.EncryptionConfig).Validate(Configuration.Arguments.ConsolePassword);
        if (result == ConsolePasswordValidationResult.PasswordInvalid)
        {
            LogError("The current console password is empty or incorrect.");
            return false;
        }

        return true;
    }
}
