/*
 * Maps the install command to one of two actions. A Kestrel install gets a KestrelInstallAction;
 * otherwise an InstallAction runs, with pre-install checks that report through the logger.
 */
using SOLROTIA.Console.Common.Business.Action;
using SOLROTIA.Console.Common.Business.Action.Server.Install;
using SOLROTIA.Console.Common.Business.Argument;
using SOLROTIA.Console.Common.Business.Helper.Log;
using SOLROTIA.Console.Common.Business.PreInstallCheck;
using SOLROTIA.Console.UI.Enums;
using Microsoft.Extensions.Configuration;

namespace SOLROTIA.Console.UI.Models;

public class ServerInstallCommand : BaseCliCommand<InstallArguments>
{
    public ServerInstallCommand(InstallArguments arguments)
     : base(CLICommand.ServerInstall, arguments)
    {
    }

    public override IConsoleAction ToConsoleAction(ILogger logger)
    {
        // Choosing the Kestrel branch requires Arguments to actually be
        // KestrelAdvancedInstallArguments; the explicit cast throws InvalidCastException
        // otherwise.
        if (Arguments.KestrelInstallation)
        {
            return new KestrelInstallAction(new KestrelInstallConfiguration((KestrelAdvancedInstallArguments)Arguments, logger));
        }
        else
        {
            // The pre-install check context routes failures to LogError, warnings to LogWarning
            // and information to LogInfo.
            return new InstallAction(
                new InstallConfiguration(Arguments, logger)
                {
                    PreInstallCheckContext = new PreInstallCheckContext
                    {
                        ShowCheckFailed = logger.LogError,
                        ShowWarning = logger.LogWarning,
                        ShowInformation = logger.LogInfo,
                        CurrentInstanceInformation = null
                    }
                });
        }
    }
}
