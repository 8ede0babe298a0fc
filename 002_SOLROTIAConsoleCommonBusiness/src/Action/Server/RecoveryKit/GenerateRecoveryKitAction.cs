/*
 * Defines recovery kit generation as an ordered list of steps over one configuration: a message, a
 * check that the instance is valid, argument validation and then creation of the kit. The instance
 * check, taken from the install steps, comes before the argument check.
 */
using System;
using SOLROTIA.Console.Common.Business.Action.Server.Install.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using Message = SOLROTIA.Console.Common.Business.Action.Steps.Message;

namespace SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;

/// <summary>
///     Action that creates a recovery kit from current instance.
/// </summary>
public class GenerateRecoveryKitAction : BaseAction<GenerateRecoveryKitConfiguration>
{
    public GenerateRecoveryKitAction(GenerateRecoveryKitConfiguration configuration) : base(configuration)
    {
    }

    public override string FailedActionMessage => "Generating recovery kit failed.";

    /// <summary>
    /// Returns a new step array on each call, and CreateRecoveryKit receives true as its second
    /// constructor argument.
    /// </summary>
    protected override BaseTaskChainStep[] CreateSteps(GenerateRecoveryKitConfiguration configuration)
    {
        return new BaseTaskChainStep[]
        {
            new Message(configuration, "Generating recovery kit..."),
            new CheckInstanceIsValid(configuration),
            new ValidateGenerateArguments(configuration),
            new CreateRecoveryKit(configuration, true)
        };
    }
}
