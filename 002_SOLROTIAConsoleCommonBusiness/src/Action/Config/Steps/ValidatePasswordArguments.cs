namespace SOLROTIA.Console.Common.Business.Action.Config.Steps;

/// <summary>
/// Exactly one of a new password and the disable switch must be given.
/// </summary>
internal class ValidatePasswordArguments : TaskChainStep<ConfigurePasswordConfiguration>
{
    public ValidatePasswordArguments(ConfigurePasswordConfiguration configuration) : base(configuration)
    {
    }

    protected override bool Run()
    {
        var arguments = Configuration.Arguments;
        if (string.IsNullOrEmpty(arguments.Password) && !arguments.DisablePassword)
        {
            LogError("Provide a new password using the \"password\" option or use the \"disable-password\" option.");
            return false;
        }

        if (!string.IsNullOrEmpty(arguments.Password) && arguments.DisablePassword)
        {
            LogError("Provide only one option: a new password or the disable option.");
            return false;
        }

        return true;
    }
}
