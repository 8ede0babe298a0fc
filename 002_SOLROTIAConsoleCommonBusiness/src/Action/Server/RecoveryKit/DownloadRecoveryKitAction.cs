/*
 * Defines the recovery kit download as a fixed list of four steps sharing one configuration
 * object: an announcement message, argument validation, the download itself and opening the
 * folder. A failure is reported with FailedActionMessage.
 */
using System;
using SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using Message = SOLROTIA.Console.Common.Business.Action.Steps.Message;

namespace SOLROTIA.Console.Common.Business.Action.Server.RecoveryKit;

/// <summary>
///     Action that downloads a recovery kit to a path.
/// </summary>
public class DownloadRecoveryKitAction : BaseAction<DownloadRecoveryKitConfiguration>
{
    public DownloadRecoveryKitAction(DownloadRecoveryKitConfiguration configuration) : base(configuration)
    {
    }

    public override string FailedActionMessage => "Downloading recovery kit failed.";

    /// <summary>
    /// Returns a new array on each call, and the order of the array is the order of the steps.
    /// </summary>
    protected override BaseTaskChainStep[] CreateSteps(DownloadRecoveryKitConfiguration configuration)
    {
        return new BaseTaskChainStep[]
        {
            new Message(configuration, "Downloading recovery kit..."),
            new ValidateDownloadArguments(configuration),
            new DownloadRecoveryKit(configuration),
            new OpenFolder(configuration)
        };
    }
}
