/*
 * Strips the security provider from an instance through a chain of steps. The chain checks that a
 * provider is configured, asks for confirmation, stops the scheduler and takes the server offline.
 * It then initializes the provider so it can decrypt, rewrites every entry the adapter returns
 * without it, and clears the provider settings before restarting the scheduler and going back
 * online. All steps share one RemoveSecurityProviderConfiguration, which caches the provider and
 * the re-encryption adapter they use.
 */
using System;
using SOLROTIA.Console.Common.Business.Action.Server.GoOffline.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.GoOnline.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.SecurityProvider.Steps;
using SOLROTIA.Console.Common.Business.Action.Server.Upgrade.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps;
using SOLROTIA.Console.Common.Business.Action.Steps.Confirm;

namespace SOLROTIA.Console.Common.Business.Action.Server.SecurityProvider;

/// <summary>
///     Action that removes security provider from sql encrypted data and settings
/// </summary>
// ReSharper disable once InconsistentNaming
public class RemoveSecurityProviderAction : BaseAction<RemoveSecurityProviderConfiguration>
{
    public RemoveSecurityProviderAction(RemoveSecurityProviderConfiguration configuration) : base(configuration)
    {
    }

    public override string FailedActionMessage => "Failed to remove security provider. Please manually restore the database and restart the app pool and scheduler service.";

    protected override BaseTaskChainStep[] CreateSteps(RemoveSecurityProviderConfiguration configuration)
    {
        return new BaseTaskChainStep[]
        {
            new HasSecurityProvider(configuration),
            new Message(configuration, "Starting to remove security provider..."),
            new Business.Action.Steps.Confirm.Confirm<RemoveSecurityProviderConfiguration>(configuration,
                Daldevel.RemoteDesktopManager.Properties.MsgResources
                    .RemovingSecurityProviderYesNo),
            // We need to shutdown the scheduler and go offline.
            new Scheduler.StopSchedulerStep(configuration),
            new GoOfflineStep(configuration),

            new InitializeSecurityProvider(configuration),

            new RemoveEntriesSecurityProvider(configuration),
            new RemoveSettingsSecurityProvider(configuration),

            new Scheduler.StartSchedulerStep(configuration),
            // go online again after scheduler has started.
            new GoOnlineStep(configuration)
        };
    }
}
