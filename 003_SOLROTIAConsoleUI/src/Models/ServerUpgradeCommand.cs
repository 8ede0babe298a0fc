/*
 * Builds an UpgradeAction whose pre-install checks report through the logger and receive the
 * current instance's information. It picks an IIS or Kestrel instance manager from
 * Arguments.InstanceType and looks up the instance at the path given in Arguments.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Upgrade;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.Instance;
using SOLROTIA.Console.Common.Business.Instance.Enums;
using SOLROTIA.Console.Common.Business.Instance.Interfaces;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using SOLROTIA.Console.UI.Enums;
using SOLROTIA.Console.UI.Strategies;
using System;

namespace SOLROTIA.Console.UI.Models;

public class ServerUpgradeCommand : BaseCliCommand<UpgradeArguments>
{
    public ServerUpgradeCommand(UpgradeArguments arguments) : base(CLICommand.ServerUpdate, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        // The configuration receives a WinFormsLockResolutionStrategy instance along with the
        // arguments and logger.
        var updateConfig = new UpgradeConfiguration(Arguments, logger, new WinFormsLockResolutionStrategy());
        Lazy<IInstanceManager> instanceLazy = new Lazy<IInstanceManager>(() =>
        {
            // Any instance type other than IIS falls through to the Kestrel manager.
            return Arguments.InstanceType == InstanceType.IIS
                ? new IISInstanceManager(logger)
                : (IInstanceManager)new KestrelInstanceManager(logger);
        });

        updateConfig.PreInstallCheckContext = new PreInstallCheckContext
        {
            ShowCheckFailed = logger.LogError,
            ShowWarning = logger.LogWarning,
            ShowInformation = logger.LogInfo,
            CurrentInstanceInformation = instanceLazy.Value.GetInstance(Arguments.SOLROTIAPath)
        };

        return new UpgradeAction(updateConfig);
    }
}
