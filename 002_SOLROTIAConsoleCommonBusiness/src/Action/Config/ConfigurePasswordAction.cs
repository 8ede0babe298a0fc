using SOLROTIA.Console.Common.Business.Action.Config.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;

namespace SOLROTIA.Console.Common.Business.Action.Config;

/// <summary>
/// Sets, changes or disables the console password of an instance. The current password is checked
/// first, so the desktop, which runs no separate validation, cannot skip it.
/// </summary>
public class ConfigurePasswordAction : BaseAction<ConfigurePasswordConfiguration>
{
    public ConfigurePasswordAction(ConfigurePasswordConfiguration configuration) : base(configuration)
    {
    }

    public override string FailedActionMessage => "Configuring the console password failed.";

    protected override BaseTaskChainStep[] CreateSteps(ConfigurePasswordConfiguration configuration)
    {
        return new BaseTaskChainStep[]
        {
            new Message(configuration, "Configuring console password..."),
            new CheckInstanceIsValid(configuration),
            new ValidatePasswordArguments(configuration),
            new CheckCurrentConsolePassword(configuration),
            new SaveConsolePassword(configuration)
        };
    }
}
